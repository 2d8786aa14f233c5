// Замена привязки Tao Framework (пространство имён Tao.Platform): внутренние вызовы [DllImport]
// в libX11.so.6 и функции GLX из libGL.so.1 для SimpleOpenGlControl, плюс доступ к X11-драйверу WinForms Mono.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Tao.Platform
{
    internal static class X11
    {
        private const string LibX = "libX11.so.6";
        private const string LibGL = "libGL.so.1";

        public const int GLX_RGBA = 4;
        public const int GLX_DOUBLEBUFFER = 5;
        public const int GLX_RED_SIZE = 8;
        public const int GLX_GREEN_SIZE = 9;
        public const int GLX_BLUE_SIZE = 10;
        public const int GLX_DEPTH_SIZE = 12;
        public const int GLX_STENCIL_SIZE = 13;
        public const int GLX_ACCUM_RED_SIZE = 14;
        public const int GLX_ACCUM_GREEN_SIZE = 15;
        public const int GLX_ACCUM_BLUE_SIZE = 16;

        // Начало структуры XVisualInfo (unsigned long и указатели имеют размер IntPtr).
        [StructLayout(LayoutKind.Sequential)]
        public struct XVisualInfo
        {
            /// <summary>
            /// Only the leading fields of Xlib's XVisualInfo are declared, so this struct is
            /// smaller than the native one. It can be read from a pointer that Xlib returns, but an
            /// instance of it must not be allocated and passed to Xlib as a whole structure.
            /// </summary>
            public IntPtr Visual;
            public IntPtr VisualId;
            public int Screen;
            public int Depth;
        }

        [DllImport(LibX)] public static extern int XDefaultDepth(IntPtr display, int screen);
        [DllImport(LibX)] public static extern IntPtr XCreateColormap(IntPtr display, IntPtr window, IntPtr visual, int alloc);
        [DllImport(LibX)] public static extern int XSync(IntPtr display, bool discard);
        [DllImport(LibX)] public static extern int XFree(IntPtr data);

        [DllImport(LibGL)] public static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attribList);
        [DllImport(LibGL)] public static extern IntPtr glXCreateContext(IntPtr display, IntPtr visualInfo, IntPtr shareList, bool direct);
        [DllImport(LibGL)] public static extern bool glXMakeCurrent(IntPtr display, IntPtr drawable, IntPtr context);
        [DllImport(LibGL)] public static extern void glXSwapBuffers(IntPtr display, IntPtr drawable);
        [DllImport(LibGL)] public static extern void glXDestroyContext(IntPtr display, IntPtr context);

        // Статические поля внутреннего класса System.Windows.Forms.XplatUIX11 из Mono.
        private static readonly Type driver = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");

        public static object GetDriverField(string name)
        {
            return Field(name).GetValue(null);
        }

        public static void SetDriverField(string name, object value)
        {
            Field(name).SetValue(null, value);
        }

        private static FieldInfo Field(string name)
        {
            // The driver type is null when the loaded WinForms assembly has no XplatUIX11 type. In
            // that case, or when the field is missing, every get or set of a driver field throws
            // PlatformNotSupportedException.
            FieldInfo field = driver == null ? null : driver.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (field == null)
            {
                throw new PlatformNotSupportedException("SimpleOpenGlControl needs Mono's X11 WinForms driver (XplatUIX11." + name + ")");
            }
            return field;
        }
    }
}
