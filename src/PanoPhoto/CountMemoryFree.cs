namespace PanoPhoto
{
    using System.Runtime.InteropServices;

    internal class CountMemoryFree
    {
        public struct MEMORYSTATUS
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
            public uint dwAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll")]
        public static extern void GlobalMemoryStatus(ref CountMemoryFree.MEMORYSTATUS lpBuffer);
        public static long LeftMemory()
        {
            CountMemoryFree.MEMORYSTATUS lpBuffer = new CountMemoryFree.MEMORYSTATUS();
            CountMemoryFree.GlobalMemoryStatus(ref lpBuffer);
            return (long) (100L - lpBuffer.dwMemoryLoad);
        }
    }
}
