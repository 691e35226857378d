/*
 * Exercises two settings helpers: tri-state flags kept under the machine-wide settings key, and a
 * startup shortcut copied from the Start menu. The flag test first shows that a setter writes
 * nothing while the key is missing. It then creates the key, round-trips TRUE and FALSE, and
 * checks that writing NOT_SET makes a later read report NOT_FOUND. Both tests restore machine
 * state in finally blocks.
 */
using System.IO;
using LiveProjectClassLibrary;
using Microsoft.Win32;
using Xunit;

namespace Tests.Libraries
{
    public class RegistryManagementTests
    {
        [Fact]
        public void TriStateSettingsReadWriteAndClear()
        {
            // The settings key is made by the installer; setters never create it.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\MelnoTia\LiveProject", false);
            RegistryManagement.SimplifiedLookAndFeel = RegistryManagement.TriState.TRUE;
            Assert.Equal(RegistryManagement.TriState.NOT_FOUND, RegistryManagement.SimplifiedLookAndFeel);

            // CreateSubKey returns an open handle; closing it at once leaves only the key itself
            // behind for the setters to use.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\MelnoTia\LiveProject").Close();
            try
            {
                RegistryManagement.SimplifiedLookAndFeel = RegistryManagement.TriState.TRUE;
                RegistryManagement.HideBugzillaMenus = RegistryManagement.TriState.FALSE;
                Assert.Equal(RegistryManagement.TriState.TRUE, RegistryManagement.SimplifiedLookAndFeel);
                Assert.Equal(RegistryManagement.TriState.FALSE, RegistryManagement.HideBugzillaMenus);

                RegistryManagement.SimplifiedLookAndFeel = RegistryManagement.TriState.NOT_SET;
                Assert.Equal(RegistryManagement.TriState.NOT_FOUND, RegistryManagement.SimplifiedLookAndFeel);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\MelnoTia\LiveProject", false);
            }
        }

        [Fact]
        public void StartupShortcutIsAddedAndRemoved()
        {
            // The Start menu shortcut is copied into the startup folder and deleted again.
            string original = StartupManagement.originalAppRef();
            // GetFullPath is applied first so the folder is taken from an absolute path, whatever
            // form originalAppRef returns.
            string folder = Path.GetDirectoryName(Path.GetFullPath(original));
            // These two flags record what already existed, so the cleanup deletes only a folder or
            // shortcut this test created and never one that was there before.
            bool madeFolder = !Directory.Exists(folder);
            bool made = !File.Exists(original);
            if (made)
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(original, "shortcut");
            }
            try
            {
                StartupManagement.AddAsStartupApplication();
                Assert.True(StartupManagement.IsAStartupApplication());
                StartupManagement.RemoveAsStartupApplication();
                Assert.False(StartupManagement.IsAStartupApplication());
            }
            finally
            {
                if (made)
                    File.Delete(original);
                if (madeFolder)
                    Directory.Delete(folder);
            }
        }
    }
}
