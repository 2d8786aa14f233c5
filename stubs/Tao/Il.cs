// Замена привязки Tao Framework (Tao.DevIl.Il): вызовы [DllImport] в DevIL libIL.so.1.
// Только функции, которые использует программа.
using System.Runtime.InteropServices;

namespace Tao.DevIl
{
    public static class Il
    {
        private const string Lib = "libIL.so.1";

        [DllImport(Lib)] public static extern void ilInit();
        [DllImport(Lib)] public static extern void ilShutDown();
        [DllImport(Lib)] public static extern void ilDeleteImage(int num);
    }
}
