// Замена привязки Tao Framework (Tao.FreeGlut.Glut): вызовы [DllImport] в freeglut libglut.so.3.12.
// Только функции, которые использует программа.
using System.Runtime.InteropServices;

namespace Tao.FreeGlut
{
    public static class Glut
    {
        private const string Lib = "libglut.so.3.12";

        private static bool initialized;

        [DllImport(Lib, EntryPoint = "glutInit")]
        private static extern void Init(ref int argc, string[] argv);

        // freeglut завершает процесс, если glutInit не вызван, и при повторном вызове;
        // поэтому настоящий glutInit вызывается только один раз.
        public static void glutInit()
        {
            if (initialized)
            {
                return;
            }
            int argc = 1;
            Init(ref argc, new string[] { "PanoPhoto", null });
            initialized = true;
        }

        [DllImport(Lib)] public static extern void glutWireCylinder(double baseRadius, double height, int slices, int stacks);
    }
}
