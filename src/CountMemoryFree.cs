/*
 * Reports the percentage of physical memory still free, from /proc/meminfo on Unix and from the
 * Win32 GlobalMemoryStatus call on other platforms.
 */
namespace PanoPhoto
{
    using System.Runtime.InteropServices;

    internal class CountMemoryFree
    {
        /// <summary>
        /// The field order and sizes follow the native MEMORYSTATUS layout because the struct is
        /// passed by ref to kernel32. The UIntPtr fields take the size of a pointer on the running
        /// process.
        /// </summary>
        public struct MEMORYSTATUS
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public System.UIntPtr dwTotalPhys;
            public System.UIntPtr dwAvailPhys;
            public System.UIntPtr dwTotalPageFile;
            public System.UIntPtr dwAvailPageFile;
            public System.UIntPtr dwTotalVirtual;
            public System.UIntPtr dwAvailVirtual;
            public uint dwAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll")]
        public static extern void GlobalMemoryStatus(ref CountMemoryFree.MEMORYSTATUS lpBuffer);
        /// <summary>
        /// Returns a value from 0 to 100. On Windows it is 100 minus dwMemoryLoad, so a load of 63
        /// gives 37.
        /// </summary>
        public static long LeftMemory()
        {
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
            { // В Linux нет kernel32: свободная память из /proc/meminfo
                long total = 0, avail = 0;
                foreach (string l in System.IO.File.ReadAllLines("/proc/meminfo"))
                {
                    // "MemAvailable:   8000000 kB" splits into "MemAvailable", "8000000" and "kB",
                    // so s[1] is the number. Both fields use the same unit, so their ratio has no
                    // unit.
                    string[] s = l.Split(new char[] { ' ', ':' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (s[0] == "MemTotal") total = long.Parse(s[1]);
                    if (s[0] == "MemAvailable") avail = long.Parse(s[1]);
                }
                // Multiplying before dividing keeps integer precision. For example, 4000000 * 100
                // / 16000000 = 25.
                return avail * 100L / total;
            }
            CountMemoryFree.MEMORYSTATUS lpBuffer = new CountMemoryFree.MEMORYSTATUS();
            CountMemoryFree.GlobalMemoryStatus(ref lpBuffer);
            return 100L - lpBuffer.dwMemoryLoad;
        }
    }
}
