/*
 * Runs the custom installer through a per-user install and uninstall and checks the file
 * associations it writes under the current user's classes key. The installer takes its choices
 * only from Context.Parameters, so the test sets them before each call. With association declined,
 * Install must leave GetExecutableLocation null. A real Install must then register the quoted
 * executable and map .mpp to the program's type. Uninstall must clear those values and delete the
 * target folder.
 */
using System.Collections;
using System.Configuration.Install;
using System.IO;
using LiveProjectClassLibrary;
using Microsoft.Win32;
using Xunit;

namespace Tests.Libraries
{
    public class InstallerTests
    {
        [Fact]
        public void InstallRegistersFileTypesAndUninstallCleansUp()
        {
            // Uninstall deletes this folder, so the test uses a randomly named one of its own
            // under the temp path.
            string targetDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(targetDir);
            // Named as the built program, so the associations start that program.
            string exe = Path.Combine(targetDir, Path.GetFileName(typeof(DashBoard.DashboardController).Assembly.Location));
            File.WriteAllText(exe, "");

            // The MSI hands its properties over as context parameters.
            LiveProjectCustomInstaller.LiveProjectCustomInstaller installer = new LiveProjectCustomInstaller.LiveProjectCustomInstaller();
            installer.Context = new InstallContext();
            installer.Context.Parameters["FileAssociation"] = "1";
            // With PerMachine at 0, the checks below read the current user's classes key rather
            // than the machine's.
            installer.Context.Parameters["PerMachine"] = "0";
            installer.Context.Parameters["OnlyAssocIfNoProject"] = "0";
            installer.Context.Parameters["TargetDir"] = targetDir;
            // The installer framework fills this table during Install and reads it back in
            // Uninstall, so the same instance must reach both calls.
            Hashtable state = new Hashtable();

            // Declining file association registers nothing, whatever the other two flags say.
            installer.Context.Parameters["FileAssociation"] = "0";
            installer.Context.Parameters["OnlyAssocIfNoProject"] = "1";
            installer.Install(new Hashtable());
            Assert.Null(RegistryManagement.GetExecutableLocation());
            installer.Context.Parameters["FileAssociation"] = "1";
            installer.Context.Parameters["OnlyAssocIfNoProject"] = "0";

            installer.Install(state);
            // Both the program path and the %1 placeholder are quoted, so paths with spaces reach
            // the program as single arguments.
            Assert.Equal("\"" + exe + "\" \"%1\"", RegistryManagement.GetExecutableLocation());
            using (RegistryKey mpp = Registry.CurrentUser.OpenSubKey(@"Software\Classes\.mpp"))
                Assert.Equal("MelnoTia.LiveProject", mpp.GetValue(string.Empty));

            installer.Uninstall(state);
            Assert.Null(RegistryManagement.GetExecutableLocation());
            using (RegistryKey lpx = Registry.CurrentUser.OpenSubKey(@"Software\Classes\.lpx"))
                Assert.Null(lpx.GetValue(string.Empty));
            Assert.False(Directory.Exists(targetDir));

            // The emptied extension keys are left by the uninstaller; the test removes its own.
            foreach (string ext in new[] { ".lpx", ".lpsec", ".mpp", ".mpt", ".mpx" })
                Registry.CurrentUser.DeleteSubKey(@"Software\Classes\" + ext, false);
        }
    }
}
