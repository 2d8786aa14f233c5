// Замена привязки Tao Framework (Tao.OpenGl.Glu): вызовы [DllImport] в libGLU.so.1 (Mesa GLU).
// Только функции, которые использует программа.
using System;
using System.Runtime.InteropServices;

namespace Tao.OpenGl
{
    public static class Glu
    {
        private const string Lib = "libGLU.so.1";

        // Квадрик GLU: обёртка над указателем GLUquadric*.
        public class GLUquadric
        {
            internal IntPtr Handle;

            internal GLUquadric(IntPtr handle)
            {
                Handle = handle;
            }
        }

        [DllImport(Lib, EntryPoint = "gluNewQuadric")]
        private static extern IntPtr NewQuadric();

        [DllImport(Lib, EntryPoint = "gluDeleteQuadric")]
        private static extern void DeleteQuadric(IntPtr quad);

        [DllImport(Lib, EntryPoint = "gluQuadricTexture")]
        private static extern void QuadricTexture(IntPtr quad, byte texture);

        [DllImport(Lib, EntryPoint = "gluCylinder")]
        private static extern void Cylinder(IntPtr quad, double baseRadius, double topRadius, double height, int slices, int stacks);

        [DllImport(Lib, EntryPoint = "gluDisk")]
        private static extern void Disk(IntPtr quad, double inner, double outer, int slices, int loops);

        [DllImport(Lib, EntryPoint = "gluSphere")]
        private static extern void Sphere(IntPtr quad, double radius, int slices, int stacks);

        [DllImport(Lib, EntryPoint = "gluErrorString")]
        private static extern IntPtr ErrorString(int errorCode);

        public static GLUquadric gluNewQuadric()
        {
            return new GLUquadric(NewQuadric());
        }

        public static void gluDeleteQuadric(GLUquadric quad)
        {
            // A null wrapper or a zero handle is skipped. After deletion the handle is set to
            // zero, so deleting the same wrapper a second time does nothing instead of freeing the
            // native quadric again.
            if (quad != null && quad.Handle != IntPtr.Zero)
            {
                DeleteQuadric(quad.Handle);
                quad.Handle = IntPtr.Zero;
            }
        }

        public static void gluQuadricTexture(GLUquadric quad, int texture)
        {
            QuadricTexture(quad.Handle, (byte)(texture != 0 ? 1 : 0));
        }

        public static void gluCylinder(GLUquadric quad, double baseRadius, double topRadius, double height, int slices, int stacks)
        {
            Cylinder(quad.Handle, baseRadius, topRadius, height, slices, stacks);
        }

        public static void gluDisk(GLUquadric quad, double innerRadius, double outerRadius, int slices, int loops)
        {
            Disk(quad.Handle, innerRadius, outerRadius, slices, loops);
        }

        public static void gluSphere(GLUquadric quad, double radius, int slices, int stacks)
        {
            Sphere(quad.Handle, radius, slices, stacks);
        }

        public static string gluErrorString(int errorCode)
        {
            return Marshal.PtrToStringAnsi(ErrorString(errorCode));
        }

        [DllImport(Lib)] public static extern void gluOrtho2D(double left, double right, double bottom, double top);
        [DllImport(Lib)] public static extern void gluPerspective(double fovy, double aspect, double zNear, double zFar);

        [DllImport(Lib)]
        public static extern int gluProject(double objX, double objY, double objZ, double[] model, double[] proj, int[] view,
            out double winX, out double winY, out double winZ);

        [DllImport(Lib)]
        public static extern int gluUnProject(double winX, double winY, double winZ, double[] model, double[] proj, int[] view,
            out double objX, out double objY, out double objZ);
    }
}
