/*
 * Shrinks the process footprint: optionally forces a full garbage collection, then, on Windows NT
 * platforms, asks the OS to trim the working set.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ObraRo
{
    public static class MemoryManagementServices
    {
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        public static void FlushMemory()
        {
            FlushMemory(false);
        }

        public static void FlushMemory(bool garbageCollect)
        {
            if (garbageCollect)
            {
                GarbageCollect();
            }

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    using (Process p = Process.GetCurrentProcess())
                    {
                        // Passing -1 for both sizes asks Windows to remove as many pages as
                        // possible from the working set; failures are ignored.
                        SetProcessWorkingSetSize(p.Handle, -1, -1);
                    }
                }
                catch { }
            }
        }

        public static void GarbageCollect()
        {
            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // The second collection reclaims objects whose finalizers ran in between.
                GC.Collect();
            }
            catch { }
        }
    }
}
