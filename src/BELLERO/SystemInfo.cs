/*
 * Reads the TotalVisibleMemorySize property of the WMI Win32_OperatingSystem class, reported in
 * kilobytes; only the first nonzero instance value is kept, and 0 comes back when there is none.
 */
using System.Management;

namespace BELLERO
{
    public class SystemInfo
    {
        public static ulong MemorySize()
        {
            ulong size = 0;
            using (var c = new ManagementClass("Win32_OperatingSystem"))
            using (var o = c.GetInstances())
            {
                foreach (ManagementObject m in o)
                {
                    using (m)
                    {
                        ulong s = (ulong)m["TotalVisibleMemorySize"];
                        if (size == 0)
                            size += s;
                    }
                }
            }
            return size;
        }
    }
}
