/*
 * Draws a wireframe reference sphere in OpenGL, with parallels, meridians and numerals built from
 * line strips, and supplies the geometry around it. Proj2Sphere turns azimuth and altitude into
 * scene points for the numerals. DoShowWireSphere builds parallels by rotating one start point in
 * code, and builds meridians by rotating the GL matrix step by step. ProjectPoints maps a pixel of
 * a bitmap in UPhoto.UList onto a quad given by four corners, and can pull it onto a large sphere;
 * it reads the margin fields that RenderUPhoto zeroes. Project2Surface converts latitude,
 * longitude and height into a frame centred on the view point.
 */
using System;
using System.Windows.Forms;
using Tao.OpenGl;
using Tao.DevIl;
using PanoPhoto;

namespace PanoPhoto
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// i - number to draw
        /// </summary>
        private void Draw_Marker_Number(int i, double Azm, double Alt, double delta)
        {
            // d1 is the glyph unit. Each digit spans d1 in azimuth (Azm+2·d1 to Azm+3·d1) and 2·d1
            // in altitude below Alt. For example, delta 5 gives d1 = 2.
            double d1 = delta / 2.5;

            // Digits are drawn least significant first: the last digit goes at the current Azm,
            // then Azm drops by 2·d1 for the next one. For i=42 and delta=5, this draws 2 at Azm
            // and then 4 at Azm−4. The recursive call always receives 0–9, so it never enters this
            // loop. A negative i skips the loop and matches no case, so it produces an empty
            // strip.
            while (i >= 10)
            {
                Draw_Marker_Number(i % 10, Azm, Alt, delta);
                Azm -= d1 * 2.0;
                i /= 10;
            }

            // Six grid points: x1 and x2 lie on row Alt, x3 and x4 at Alt−d1, x5 and x6 at
            // Alt−2·d1. Odd-numbered points sit at Azm+2·d1 and even-numbered ones at Azm+3·d1,
            // all at radius 100, the same radius the wire sphere uses by default.
            Point3D x1 = Proj2Sphere(Azm + d1 * 2.0, Alt, 100);
            Point3D x2 = Proj2Sphere(Azm + d1 * 3.0, Alt, 100);
            Point3D x3 = Proj2Sphere(Azm + d1 * 2.0, Alt - d1, 100);
            Point3D x4 = Proj2Sphere(Azm + d1 * 3.0, Alt - d1, 100);
            Point3D x5 = Proj2Sphere(Azm + d1 * 2.0, Alt - d1 * 2, 100);
            Point3D x6 = Proj2Sphere(Azm + d1 * 3.0, Alt - d1 * 2, 100);


            // Each digit is a single connected polyline through the grid points, so a glyph such
            // as 8 passes through x1 twice to continue the stroke rather than opening a second
            // strip.
            Gl.glBegin(Gl.GL_LINE_STRIP);
            switch (i)
            {
                case 0:
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    break;
                case 1:
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    break;
                case 2:
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    break;
                case 3:
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    break;
                case 4:
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    break;
                case 5:
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    break;
                case 6:
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    break;
                case 7:
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    break;
                case 8:
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x6.X, x6.Y, x6.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    break;
                case 9:
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x3.X, x3.Y, x3.Z);
                    Gl.glVertex3d(x1.X, x1.Y, x1.Z);
                    Gl.glVertex3d(x2.X, x2.Y, x2.Z);
                    Gl.glVertex3d(x4.X, x4.Y, x4.Z);
                    Gl.glVertex3d(x5.X, x5.Y, x5.Z);
                    break;
            }
            Gl.glEnd();
        }//Draw_Marker_Number





        private Point3D Proj2Sphere(double Azm, double Alt, double R)
        {
            Point3D x1 = new Point3D();
            // After the 90° shift, X = R·sin(Azm)·cos(Alt), Z = −R·cos(Azm)·cos(Alt) and Y is up.
            // At altitude 0, azimuth 0 gives (0,0,−R) and azimuth 90 gives (R,0,0); altitude 90
            // gives (0,R,0). Angles are in degrees.
            Azm -= 90;
            x1.Y = R * Math.Sin(Alt * Math.PI / 180);	//геометрия для тригонометрической окружности
            x1.X = R * Math.Cos(Azm * Math.PI / 180) * Math.Cos(Alt * Math.PI / 180);
            x1.Z = R * Math.Sin(Azm * Math.PI / 180) * Math.Cos(Alt * Math.PI / 180);
            return x1;
        }//Proj2Sphere


        private String AngleDegrees(double a)
        {
            String s = "";
            // The sign is emitted first and the parts are taken from the absolute value. Example:
            // −12.5125 gives -12°30'45.0" (0.5125·60 = 30.75, then 0.75·60 = 45.0).
            if (a < 0)
            {
                s += "-";
                a = -a;
            }
            s += ((int)a).ToString() + "°";			//получаем строку с градусами
            a = (a - (int)a) * 60;					//умножаем дробную часть угла на 60 и получаем минуты
            s += ((int)a).ToString() + "\'";		//а также строку с минутами
            a = (a - (int)a) * 60;					//повторяем операцию для секунд
            // Seconds keep one decimal and use the current culture's number format.
            s += a.ToString("0.0") + "\"";
            return s;
        }//AngleDegrees






        /// <summary>
        /// draws the wire sphere: parallels and meridians
        /// </summary>
        private void DoShowWireSphere(bool mult_wirerot, bool show_back_of_sphere, bool main_only = false, bool small_10meters = false)
        {
            // Texturing is switched off so the lines take the plain colours set below. WireRot is
            // multiplied into the current matrix outside the later push, so it remains in effect
            // after this method returns.
            Gl.glDisable(Gl.GL_TEXTURE_2D);
            Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);


            Gl.glColor3f(1, 1, 0);
            if (mult_wirerot)
                Gl.glMultMatrixd(WireRot);
            // t divides the angular step, so parallels come every 5/t degrees: 5° by default, 1°
            // with ShowWire_d, and 25° with main_only, which overrides ShowWire_d.
            float t = 1;		//Level of detail


            if (ShowWire_d && !main_only)
                t = 5;

            if (main_only)
                t = 0.2f;

            double radius = small_10meters ? 5 : 100;

            // latitude lines
            for (float i = 85; i >= -85; i -= 5 / t) // Level of Detail 0.8 -- 20 видимо окружности через каждые 5 градусов
            {
                // -------------------------- PARALLELS

                // main circles
                if (i == (int)i && (int)i % 5 == 0)        //  шаг 5 градусов 
                    switch ((int)Math.Abs(i))
                {
                    // Odd multiples of 5 other than 45 are auxiliary parallels. Here continue
                    // leaves the switch and skips the whole parallel unless ShowWire_d is on and
                    // main_only is off. With main_only the 25° step from 85 visits 85, 60, 35, 10,
                    // −15, −40 and −65, and only 60, 10 and −40 get past this case.
                    case 5:
                    case 15:
                    case 25:
                    case 35:
                    case 55:
                    case 65:
                    case 75:
                    case 85:
                        if (!ShowWire_d || main_only)
                            continue;
                        //  параллели вспомогательные
                        Gl.glColor4f(0.5f, 0.5f, 0.5f, 0.3f);
                        Gl.glLineWidth(0.5f);
                        break;
                    case 0:  // equator
                        Gl.glLineWidth(3);
                        Gl.glColor3f(0, 1, 0);
                        break;

                    case 45:
                        Gl.glLineWidth(1.5f);
                        Gl.glColor3f(0, 1, 0);
                        break;

                    // This case covers the remaining multiples of 10 (10 to 80 in magnitude). The
                    // sign of i picks a bluish colour above zero and orange below.
                    default:
                        Gl.glLineWidth(1);
                        if (i > 0)
                            Gl.glColor3f(0, 0.5f, 1);
                        else
                            Gl.glColor3f(1, 0.5f, 0);
                        break;
                }
                else
                {// Not even 5, -- light gray
                    // This branch is reached only with the 1° step, for integer latitudes that are
                    // not multiples of 5.
                    Gl.glColor4f(0.5f, 0.5f, 0.5f, 0.3f);
                    Gl.glLineWidth(0.5f);
                }



                // a circle for each of the parallels
                Gl.glBegin(Gl.GL_LINE_STRIP);
                // The start point for latitude i has Y = −sin(i), so positive i lies at negative
                // Y. The next step rotates it about the Y axis by j, which keeps Y fixed and
                // sweeps a circle of radius cos(i). Front-only mode runs j from −90 to 90 (181
                // vertices, the half with Z ≥ 0); full mode runs from −180 to 180 (361 vertices).
                Point3D a = new Point3D(0, -DSin(i), DCos(i));
                for (int j = show_back_of_sphere ? -180 : -90; j <= (show_back_of_sphere ? 180 : 90); j++)
                {
                    Point3D b = new Point3D(a.X * DCos(j) - a.Z * DSin(j), a.Y, a.X * DSin(j) + a.Z * DCos(j));
                    Gl.glVertex3d(b.X * radius, b.Y * radius, b.Z * radius);
                }
                Gl.glEnd();
            } // for each parallel


            // рисуем меридианы
            Gl.glPushMatrix();
            // Every meridian strip is the same half circle in the YZ plane. Each pass adds a
            // rotation of 10/t about Y, so the k-th strip sits at the start angle plus k steps.
            // The value of i only chooses colour and width.
            Gl.glRotated(show_back_of_sphere ? -180 : -90, 0, 1, 0);
            // The meridian step is 10/t: 10° by default, 1° with ShowWire_d, and 50° with
            // main_only.
            t = 1;
            if (ShowWire_d)
                t = 10;

            if (main_only)
                t = 0.2f;

            // meridianes lines
            for (float i = show_back_of_sphere ? -180 : -90; i <= (show_back_of_sphere ? 180 : 90); i += 10 / t)
            {
                //meridiana colour defintion
                if ((i > -90) && (i < 90))
                {
                    // Colour comes from i: orange strictly inside ±90, blue beyond ±90, red at
                    // exactly ±90. Any i that is not a multiple of 10 is then overridden to gray.
                    Gl.glColor3f(1, 0.5f, 0);
                }
                else
                {
                    if ((i > 90) || (i < -90))
                        Gl.glColor3f(0, 0, 1);
                    else
                        Gl.glColor3f(1, 0, 0);
                }



                // -------------------------- МЕРИДИАНЫ
                if ((int)i % 10 != 0)
                    Gl.glColor4f(0.5f, 0.5f, 0.5f, 0.3f);        // secondary, gray

                // Negative i is shifted by 180 before matching, so −150 becomes 30 and gets width
                // 2, while −170 becomes 10 and gets width 1. Any i within ±180 maps into the range
                // 0 to 180.
                if ((int)i == i)        //integer part
                    switch ((int)(i < 0 ? i + 180 : i))
                {
                    case 0:
                    case 30:
                    case 60:
                    case 90:
                    case 120:
                    case 150:
                    case 180:
                    case 210:
                    case 240:
                    case 270:
                    case 300:
                    case 330:
                        Gl.glLineWidth(2);
                        break;
                    default:
                        Gl.glLineWidth(1);

                        break;
                }
                else
                { // Not even - Gray / Secondary
                    Gl.glLineWidth(0.5f);
                    Gl.glColor4f(0.5f, 0.5f, 0.5f, 0.3f);
                }


                // Draws the entire meridian
                Gl.glBegin(Gl.GL_LINE_STRIP);
                for (int j = -90; j <= 90; j++)
                {
                    // As j goes from −90 to 90, the vertex runs from (0,1,0) through (0,0,1) to
                    // (0,−1,0).
                    Point3D a = new Point3D(0, -DSin(j), DCos(j));
                    Gl.glVertex3d(a.X * radius, a.Y * radius, a.Z * radius);
                }
                Gl.glEnd();                  // draw/processing done

                // turn to the next meridian
                Gl.glRotated(10 / t, 0, 1, 0);


            };
            // Popping the matrix undoes the initial rotation and every accumulated step, but not
            // the earlier WireRot multiplication.
            Gl.glPopMatrix();

        }//DoShowWireSphere







        /// <summary>
        /// appends a render log line
        /// </summary>
        private void LogRender(int i, int r, int c, int x, int y)
        {
            // The log file beside the executable is opened in append mode on each call. A call
            // with 3, 1, 2, 10, 20 writes "image 3, r=1, c=2, x=10, y=20".
            System.IO.StreamWriter s = new System.IO.StreamWriter(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "LogRender.txt"), true);
            s.WriteLine("image " + i.ToString() + ", r=" + r.ToString() + ", c=" + c.ToString() + ", x=" + x.ToString() + ", y=" + y.ToString());
            s.Close();
        }//LogRender





        /// <summary>
        /// resets the field margins
        /// </summary>
        private void RenderUPhoto(int i)
        {


            // These margins feed the horizontal offset in ProjectPoints. With both at zero, pixel
            // column xx maps to the fraction xx/w along its row.
            left_fld = 0;
            right_fld = 0;





        }//RenderUPhoto



        /// <summary>
        /// point projection (pendulum , sphere, surface of photo)
        /// </summary>
        private Point3D ProjectPoints(int i, Point3D SC, Point3D UL, Point3D UR, Point3D LL, Point3D LR, int xx, int yy)
        {
            // Photo part Height and Width
            int w = UPhoto.UList[i].bmp_W;
            // The bitmap size of entry i is the denominator for the pixel fractions below.
            int h = UPhoto.UList[i].bmp_H;

            // Directing vectors
            Point3D vld = new Point3D(LL.X - UL.X, LL.Y - UL.Y, LL.Z - UL.Z);
            Point3D vrd = new Point3D(LR.X - UR.X, LR.Y - UR.Y, LR.Z - UR.Z);

            // left and right are the points yy/h of the way down the UL→LL and UR→LR edges.
            // Interpolating between them by column gives a bilinear position on the quad. For
            // example, xx = w/2 and yy = h/2 give the midpoint between the two edge midpoints.
            Point3D left = new Point3D(UL.X + yy * vld.X / h, UL.Y + yy * vld.Y / h, UL.Z + yy * vld.Z / h);
            Point3D right = new Point3D(UR.X + yy * vrd.X / h, UR.Y + yy * vrd.Y / h, UR.Z + yy * vrd.Z / h);

            // v spans the current row. The point adds left_fld/(1+left_fld+right_fld) of v as a
            // leading offset, plus xx/(w·(1+right_fld)) of v for the column. A selected index
            // other than 0, 1 or 2 falls through to the final return with this flat point.
            Point3D v = new Point3D(right.X - left.X, right.Y - left.Y, right.Z - left.Z);


            // for surface projection - flat surface
            Point3D Pnt = new Point3D(left.X + v.X * (left_fld / (1 + left_fld + right_fld)) + v.X * xx / (w * (1 + right_fld)), left.Y + v.Y * (left_fld / (1 + left_fld + right_fld)) + v.Y * xx / (w * (1 + right_fld)), left.Z + v.Z * (left_fld / (1 + left_fld + right_fld)) + v.Z * xx / (w * (1 + right_fld)));

            // flat projection, nothing more to do
            if (UPhoto.comboBox_projection.SelectedIndex == 0)
                return Pnt;



            // we need to project on a surface of a sphere

            if (UPhoto.comboBox_projection.SelectedIndex == 1)
            {
                // Real sphere
                double R = 7400000.0;
                // The sphere of radius R is centred R below the origin, so the origin lies on its
                // top. The projection is radial: the centre-to-point vector is scaled to length R,
                // so (0,100,0) maps to (0,0,0).
                Point3D SCsph = new Point3D(0, -R, 0);    // sphere center

                Point3D vSC = new Point3D(Pnt.X - SCsph.X, Pnt.Y - SCsph.Y, Pnt.Z - SCsph.Z);
                double n = Math.Sqrt(Sqr(vSC.X) + Sqr(vSC.Y) + Sqr(vSC.Z));
                return new Point3D(SCsph.X + vSC.X * R / n, SCsph.Y + vSC.Y * R / n, SCsph.Z + vSC.Z * R / n);
            }
            else if (UPhoto.comboBox_projection.SelectedIndex == 2)
            {
                // corrected sphere: move the point along the line from the shooting point
                // until it lies on the sphere

                double R = 7400000.0;
                Point3D SCsph = new Point3D(0, -R, 0);    // sphere center

                // NS is the distance from the sphere centre to SC. SCsph2 is the point on the ray
                // from the centre towards SC at distance Target_center_distance·1000 from the
                // centre.
                double NS = Math.Sqrt(Sqr(SC.X - SCsph.X) + Sqr(SC.Y - SCsph.Y) + Sqr(SC.Z - SCsph.Z));

                Point3D SCsph2 = new Point3D(SCsph.X + (SC.X - SCsph.X) / NS * UPhoto.UList[i].Target_center_distance * 1000.0, SCsph.Y + (SC.Y - SCsph.Y) / NS * UPhoto.UList[i].Target_center_distance * 1000.0, SCsph.Z + (SC.Z - SCsph.Z) / NS * UPhoto.UList[i].Target_center_distance * 1000.0);

                // n1 is the squared distance of Pnt from the centre. The loop stops only when n1
                // is within 100 of R². At R = 7.4e6 that corresponds to a radial error of about
                // 100/(2R) ≈ 6.8e-6.
                double n1 = Sqr(Pnt.X - SCsph.X) + Sqr(Pnt.Y - SCsph.Y) + Sqr(Pnt.Z - SCsph.Z);
                while (Math.Abs(R * R - n1) > 100)
                {
                   
                    if (n1 > Sqr(R) + 100)
                    {
                        // When Pnt is outside the sphere, it moves away from SCsph2 along their
                        // common line by 1% of their difference.
                        Pnt = new Point3D(Pnt.X + (Pnt.X - SCsph2.X) / 100.0, Pnt.Y + (Pnt.Y - SCsph2.Y) / 100.0, Pnt.Z + (Pnt.Z - SCsph2.Z) / 100);
                        n1 = Sqr(Pnt.X - SCsph.X) + Sqr(Pnt.Y - SCsph.Y) + Sqr(Pnt.Z - SCsph.Z);
                    }
                    else
                    {
                     
                        // When Pnt is inside, this is a bisection between Pnt and SCsph2. If the
                        // midpoint lies outside the sphere it replaces SCsph2, otherwise it
                        // replaces Pnt, which halves the bracket on each pass.
                        Point3D Pnt2 = new Point3D((Pnt.X + SCsph2.X) / 2, (Pnt.Y + SCsph2.Y) / 2, (Pnt.Z + SCsph2.Z) / 2);
                        double n2 = Sqr(Pnt2.X - SCsph.X) + Sqr(Pnt2.Y - SCsph.Y) + Sqr(Pnt2.Z - SCsph.Z);
                        if (n2 > Sqr(R))
                        {
                            SCsph2 = Pnt2;
                        }
                        else
                        {
                            Pnt = Pnt2;
                            n1 = n2;
                        }
                      }
                }
            }

            return Pnt;

        }//ProjectPoints









        /// <summary>
        /// projects a latitude/longitude point onto the view coordinates
        /// </summary>
        public static Point3D Project2Surface(double lat, double lon, double H)
        {
          
            // ViewPt_Lat and ViewPt_Lon, read through F1, set the scene origin on a sphere of this
            // radius.
            double Radius = 1.7374e6;
            double Lat0 = F1.ViewPt_Lat;
            double Rad = Radius * Math.Cos(Lat0 * Math.PI / 180);
            double S = 2 * Math.PI * Rad;            // length of the parallel
            double DLon = (lon - F1.ViewPt_Lon) * Math.PI / 180;    //Longitude offset

            S = 2 * Math.PI * Radius;                    // length of the meridian
            double DLat = (lat - F1.ViewPt_Lat) * Math.PI / 180;    //Latitude offset

            // The origin is the view point in a frame with Z as the polar axis and the view
            // meridian in the YZ plane. Its length D equals Radius, because Rad² + (Radius·sin
            // Lat0)² = Radius².
            double x0 = 0, y0 = Rad, z0 = Radius * Math.Sin(Lat0 * Math.PI / 180);   //начало отсчёта, центр сцены

            // The target point is built the same way at latitude Lat0+DLat in radians, then turned
            // by DLon about Z, so x grows with a positive longitude offset.
            double y = Radius * Math.Cos(Lat0 * Math.PI / 180 + DLat);
            double z = Radius * Math.Sin(Lat0 * Math.PI / 180 + DLat);

            double x = y * Math.Sin(DLon);
            y = y * Math.Cos(DLon);


            // A nonzero H scales the point radially to radius Radius+H.
            if (H != 0)
            {
                x = x * (Radius + H) / Radius;
                y = y * (Radius + H) / Radius;
                z = z * (Radius + H) / Radius;
            }

            double D = Math.Sqrt(x0 * x0 + y0 * y0 + z0 * z0);


            // o is the unit vertical at the origin and j is fixed at (1,0,0). The cross product i
            // = o × j works out to (0, o.Z, −o.Y), which is (0,0,−1) when Lat0 is 0.
            LoadKarkasMap.Vertex o = new LoadKarkasMap.Vertex();
            o.X = x0 / D; o.Y = y0 / D; o.Z = z0 / D;

            LoadKarkasMap.Vertex j = new LoadKarkasMap.Vertex();
            j.X = 1; j.Y = 0; j.Z = 0;


            LoadKarkasMap.Vertex i = new LoadKarkasMap.Vertex();
            i.X = o.Y * j.Z - o.Z * j.Y;
            i.Y = o.Z * j.X - o.X * j.Z;
            i.Z = o.X * j.Y - o.Y * j.X;

            // The offset from the origin is projected onto j, i and o; o goes into the result's Y
            // and i into its Z. Example: at the view point's own latitude and longitude with H =
            // 100, the offset is o·100, giving P = (0,100,0).
            x -= x0; y -= y0; z -= z0;
            double coordx = j.X * x + j.Y * y + j.Z * z;
            double coordy = i.X * x + i.Y * y + i.Z * z;
            double coordz = o.X * x + o.Y * y + o.Z * z;

            Point3D P = new Point3D();
            P.X = coordx; P.Y = coordz; P.Z = coordy;

            return P;
        }




        
    }//Class Form1






}//namespace
