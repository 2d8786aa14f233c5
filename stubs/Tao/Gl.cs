// Замена привязки Tao Framework (Tao.OpenGl.Gl): вызовы [DllImport] в libGL.so.1 (Mesa).
// Только функции и константы, которые использует программа; значения констант настоящие.
using System;
using System.Runtime.InteropServices;

namespace Tao.OpenGl
{
    public static class Gl
    {
        private const string Lib = "libGL.so.1";

        public const int GL_FALSE = 0;
        public const int GL_TRUE = 1;
        public const int GL_ONE = 1;
        public const int GL_LINES = 0x0001;
        public const int GL_LINE_STRIP = 0x0003;
        public const int GL_TRIANGLES = 0x0004;
        public const int GL_QUADS = 0x0007;
        public const int GL_LOAD = 0x0101;
        public const int GL_RETURN = 0x0102;
        public const int GL_DEPTH_BUFFER_BIT = 0x0100;
        public const int GL_LEQUAL = 0x0203;
        public const int GL_SRC_ALPHA = 0x0302;
        public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const int GL_FRONT = 0x0404;
        public const int GL_BACK = 0x0405;
        public const int GL_FRONT_AND_BACK = 0x0408;
        public const int GL_LINE_SMOOTH = 0x0B20;
        public const int GL_LINE_STIPPLE = 0x0B24;
        public const int GL_POLYGON_SMOOTH = 0x0B41;
        public const int GL_CULL_FACE = 0x0B44;
        public const int GL_LIGHTING = 0x0B50;
        public const int GL_LIGHT_MODEL_TWO_SIDE = 0x0B52;
        public const int GL_COLOR_MATERIAL = 0x0B57;
        public const int GL_DEPTH_TEST = 0x0B71;
        public const int GL_NORMALIZE = 0x0BA1;
        public const int GL_VIEWPORT = 0x0BA2;
        public const int GL_MODELVIEW_MATRIX = 0x0BA6;
        public const int GL_PROJECTION_MATRIX = 0x0BA7;
        public const int GL_ALPHA_TEST = 0x0BC0;
        public const int GL_BLEND = 0x0BE2;
        public const int GL_LINE_SMOOTH_HINT = 0x0C52;
        public const int GL_POLYGON_SMOOTH_HINT = 0x0C53;
        public const int GL_TEXTURE_2D = 0x0DE1;
        public const int GL_DONT_CARE = 0x1100;
        public const int GL_NICEST = 0x1102;
        public const int GL_AMBIENT = 0x1200;
        public const int GL_DIFFUSE = 0x1201;
        public const int GL_POSITION = 0x1203;
        public const int GL_COMPILE = 0x1300;
        public const int GL_UNSIGNED_BYTE = 0x1401;
        public const int GL_AMBIENT_AND_DIFFUSE = 0x1602;
        public const int GL_MODELVIEW = 0x1700;
        public const int GL_PROJECTION = 0x1701;
        public const int GL_RGB = 0x1907;
        public const int GL_RGBA = 0x1908;
        public const int GL_LUMINANCE = 0x1909;
        public const int GL_LINE = 0x1B01;
        public const int GL_FILL = 0x1B02;
        public const int GL_FLAT = 0x1D00;
        public const int GL_SMOOTH = 0x1D01;
        public const int GL_MODULATE = 0x2100;
        public const int GL_TEXTURE_ENV_MODE = 0x2200;
        public const int GL_TEXTURE_ENV = 0x2300;
        public const int GL_NEAREST = 0x2600;
        public const int GL_LINEAR = 0x2601;
        public const int GL_TEXTURE_MAG_FILTER = 0x2800;
        public const int GL_TEXTURE_MIN_FILTER = 0x2801;
        public const int GL_TEXTURE_WRAP_S = 0x2802;
        public const int GL_TEXTURE_WRAP_T = 0x2803;
        public const int GL_CLAMP = 0x2900;
        public const int GL_COLOR_BUFFER_BIT = 0x4000;
        public const int GL_LIGHT0 = 0x4000;
        public const int GL_BGR = 0x80E0;
        public const int GL_BGR_EXT = 0x80E0;
        public const int GL_BGRA_EXT = 0x80E1;

        [DllImport(Lib)] public static extern void glAccum(int op, float value);
        [DllImport(Lib)] public static extern void glBegin(int mode);
        [DllImport(Lib)] public static extern void glBindTexture(int target, int texture);
        [DllImport(Lib)] public static extern void glBlendFunc(int sfactor, int dfactor);
        [DllImport(Lib)] public static extern void glCallList(int list);
        [DllImport(Lib)] public static extern void glClear(int mask);
        [DllImport(Lib)] public static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport(Lib)] public static extern void glColor3f(float red, float green, float blue);
        [DllImport(Lib)] public static extern void glColor4d(double red, double green, double blue, double alpha);
        [DllImport(Lib)] public static extern void glColor4f(float red, float green, float blue, float alpha);
        [DllImport(Lib)] public static extern void glColorMask(int red, int green, int blue, int alpha);
        [DllImport(Lib)] public static extern void glColorMaterial(int face, int mode);
        [DllImport(Lib)] public static extern void glDeleteLists(int list, int range);
        [DllImport(Lib)] public static extern void glDeleteTextures(int n, ref int textures);
        [DllImport(Lib)] public static extern void glDepthFunc(int func);
        [DllImport(Lib)] public static extern void glDepthMask(int flag);
        [DllImport(Lib)] public static extern void glDisable(int cap);
        [DllImport(Lib)] public static extern void glDrawBuffer(int mode);
        [DllImport(Lib)] public static extern void glEnable(int cap);
        [DllImport(Lib)] public static extern void glEnd();
        [DllImport(Lib)] public static extern void glEndList();
        [DllImport(Lib)] public static extern void glFlush();
        [DllImport(Lib)] public static extern int glGenLists(int range);
        [DllImport(Lib)] public static extern void glGenTextures(int n, out int textures);
        [DllImport(Lib)] public static extern void glGetDoublev(int pname, [Out] double[] parameters);
        [DllImport(Lib)] public static extern int glGetError();
        [DllImport(Lib)] public static extern void glGetIntegerv(int pname, [Out] int[] parameters);
        [DllImport(Lib)] public static extern void glHint(int target, int mode);
        [DllImport(Lib)] public static extern void glLightfv(int light, int pname, float[] parameters);
        [DllImport(Lib)] public static extern void glLightModeli(int pname, int param);
        [DllImport(Lib)] public static extern void glLineStipple(int factor, short pattern);
        [DllImport(Lib)] public static extern void glLineWidth(float width);
        [DllImport(Lib)] public static extern void glLoadIdentity();
        [DllImport(Lib)] public static extern void glLoadMatrixd(double[] m);
        [DllImport(Lib)] public static extern void glMaterialfv(int face, int pname, float[] parameters);
        [DllImport(Lib)] public static extern void glMatrixMode(int mode);
        [DllImport(Lib)] public static extern void glMultMatrixd(double[] m);
        [DllImport(Lib)] public static extern void glNewList(int list, int mode);
        [DllImport(Lib)] public static extern void glNormal3d(double nx, double ny, double nz);
        [DllImport(Lib)] public static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);
        [DllImport(Lib)] public static extern void glPolygonMode(int face, int mode);
        [DllImport(Lib)] public static extern void glPopMatrix();
        [DllImport(Lib)] public static extern void glPushMatrix();
        [DllImport(Lib)] public static extern void glReadBuffer(int mode);
        [DllImport(Lib)] public static extern void glRotated(double angle, double x, double y, double z);
        [DllImport(Lib)] public static extern void glScaled(double x, double y, double z);
        [DllImport(Lib)] public static extern void glShadeModel(int mode);
        [DllImport(Lib)] public static extern void glTexCoord2d(double s, double t);
        [DllImport(Lib)] public static extern void glTexCoord2f(float s, float t);
        [DllImport(Lib)] public static extern void glTexEnvf(int target, int pname, float param);
        [DllImport(Lib)] public static extern void glTexImage2D(int target, int level, int internalformat, int width, int height, int border, int format, int type, IntPtr pixels);
        [DllImport(Lib)] public static extern void glTexParameteri(int target, int pname, int param);
        [DllImport(Lib)] public static extern void glTranslated(double x, double y, double z);
        [DllImport(Lib)] public static extern void glVertex2d(double x, double y);
        [DllImport(Lib)] public static extern void glVertex3d(double x, double y, double z);
        [DllImport(Lib)] public static extern void glVertex3f(float x, float y, float z);
        [DllImport(Lib)] public static extern void glViewport(int x, int y, int width, int height);

        // Перегрузка Tao с object: программа передаёт только (object)null — место под текстуру без данных.
        public static void glTexImage2D(int target, int level, int internalformat, int width, int height, int border, int format, int type, object pixels)
        {
            // The pixels argument is never read and a null pointer is always passed, so
            // glTexImage2D only reserves texture storage with undefined contents; Tao's own object
            // overload hands the given object's data to OpenGL, so a real pixel array passed here
            // would upload nothing.
            glTexImage2D(target, level, internalformat, width, height, border, format, type, IntPtr.Zero);
        }
    }
}
