/*
 * Finds an object's azimuth and altitude as seen from a sphere's surface, turning 3D points with
 * the OpenGL matrix stack. Get_position places the object on the +Z axis and turns it through its
 * own and the viewer's latitude and longitude, while the viewer stays at (0, 0, radius). Both
 * angles then come from the object's offset from the viewer.
 */
using System;
using Tao.OpenGl;
using Tao.DevIl;
using Tao.FreeGlut;
using Tao.Platform.Windows;

namespace PanoPhoto
{
    public static class SkyPosition
    {
        public static void Get_position(double Planet_radius_km, double Viewer_lat, double Viewer_lon, double Obj_lat, double Obj_lon, double Obj_dist_km, ref double Azm, ref double Alt)
        {
            Form1.Point3D CamPos = new Form1.Point3D(0, 0, Planet_radius_km);

            Form1.Point3D ObjPos = new Form1.Point3D(0, 0, Obj_dist_km);
            
            Rotate(ref ObjPos, Obj_lat, new Form1.Point3D(1, 0, 0));
            Rotate(ref ObjPos, (-Obj_lon), new Form1.Point3D(0, 1, 0));            
            Rotate(ref ObjPos, (Viewer_lon), new Form1.Point3D(0, 1, 0));
            Rotate(ref ObjPos, (-Viewer_lat), new Form1.Point3D(1, 0, 0));

            // After this, ObjPos holds the vector from the viewer to the object.
            ObjPos.Z -= CamPos.Z;

            // Example: a vector along +X gives 90 and one along +Y gives 0, with negative results
            // wrapped into 0..360.
            Azm = -Math.Atan2(ObjPos.Y, ObjPos.X) * 180 / Math.PI + 90;
            if (Azm < 0) Azm += 360;

   	        double ObjShadowDist = Math.Sqrt(ObjPos.X * ObjPos.X + ObjPos.Y * ObjPos.Y);
	        // Altitude is the angle above the XY plane, so a point straight overhead gives 90.
	        Alt = Math.Atan2(ObjPos.Z, ObjShadowDist) * 180 / Math.PI;
        }

        private static Form1.Point3D Vector_mult_vector(Form1.Point3D A, Form1.Point3D B)
        {
            return new Form1.Point3D(A.Y * B.Z - A.Z * B.Y, A.Z * B.X - A.X * B.Z, A.X * B.Y - A.Y * B.X);
        }
        private static double Vector_len(Form1.Point3D V)
        {
            return Math.Sqrt(V.X * V.X + V.Y * V.Y + V.Z * V.Z);
        }
        /// <summary>
        /// A zero vector gives NaN components.
        /// </summary>
        public static Form1.Point3D Normalize(Form1.Point3D V)
        {
            double l = Vector_len(V);
            return new Form1.Point3D(V.X / l, V.Y / l, V.Z / l);
        }

        /// <summary>
        /// Needs a current OpenGL context in modelview matrix mode, because it loads the current
        /// matrix but reads GL_MODELVIEW_MATRIX back. Elements 0, 4 and 8 are row 0 in column-major
        /// order, and glRotated multiplies that row. Push and pop restore the caller's matrix.
        /// </summary>
        public static void Rotate(ref Form1.Point3D Pt,  double Angle, Form1.Point3D Around_axis)
        {
            Gl.glPushMatrix();

            double[] Tm = new double[16];
            Tm[0] = Pt.X;
            Tm[4] = Pt.Y;
            Tm[8] = Pt.Z;
            Tm[5] = 1;
            Tm[10] = 1;
            Tm[15] = 1;

            Gl.glLoadMatrixd(Tm);

            Gl.glRotated(Angle, Around_axis.X, Around_axis.Y, Around_axis.Z);


            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, Tm);

            
            Pt.X = Tm[0];
            Pt.Y = Tm[4];
            Pt.Z = Tm[8];

            Gl.glPopMatrix();
        }

    }
}
