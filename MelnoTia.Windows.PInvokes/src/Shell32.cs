using System;
using System.Runtime.InteropServices;

namespace MelnoTia.Windows.PInvokes
{
    /// <summary>
    /// shell32 calls used by the program. Off Windows there is no shell to notify.
    /// </summary>
    public static class Shell32
    {
        const int SHCNE_ASSOCCHANGED = 0x08000000;
        const uint SHCNF_FLUSHNOWAIT = 0x3000;

        [DllImport("shell32.dll")]
        static extern void SHChangeNotify(int wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Tells the shell that file associations changed, so icons and open commands are reloaded.
        /// </summary>
        public static void NotifyOfChange()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSHNOWAIT, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
