using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using ObraRo;
using LiveProjectClassLibrary;
using MelnoTia.Windows.PInvokes;

namespace LiveProjectCustomInstaller
{
    /// <summary>
    /// Summary description for LiveProjectCustomInstaller.
    /// </summary>
    [RunInstaller(true)]
    public class LiveProjectCustomInstaller : System.Configuration.Install.Installer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // LiveProjectCustomInstaller
            // 
        }
        #endregion

        public LiveProjectCustomInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        #region Install event
        /// <summary>
        /// Perform custom install-time actions
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            try
            {
                // #############
                // LiveProject.
                // #############

                // ### Register LiveProject file types.
                string getFileAssoc = Context.Parameters["FileAssociation"].ToString();
                // Only the exact text "1" counts as on. A missing parameter gives null, so
                // ToString throws and the catch below quietly skips all registration.
                bool fileAssociation = getFileAssoc == "1";

                string getAssocPerMachine = Context.Parameters["PerMachine"].ToString();
                bool asssocPerMachine = getAssocPerMachine == "1";

                string getOnlyAssocIfNoProj = Context.Parameters["OnlyAssocIfNoProject"].ToString();
                bool onlyAssocIfNoProj = getOnlyAssocIfNoProj == "1";

                // Only FileAssociation triggers registration; PerMachine and
                // OnlyAssocIfNoProject just change how the file types are registered.
                if (fileAssociation)
                {
                    string targetDir = Context.Parameters["TargetDir"].ToString();
                    string pathToLiveProjectExe = Path.Combine(targetDir, "LiveProject.exe");

                    // The first argument is true unless OnlyAssocIfNoProject is "1". The last
                    // argument picks whole-machine over current-user registration.
                    RegistryManagement.RegisterFileTypes(
                        !onlyAssocIfNoProj,
                        null,
                        pathToLiveProjectExe,
                        null,
                        pathToLiveProjectExe,
                        "LiveProject File",
                        asssocPerMachine
                    );

                    Shell32.NotifyOfChange(); // Not sure this is really necessary, but it seems the next sensible thing after registering a file type. :-)
                }
            }
            catch
            {
                // Ignore all errors. Seems more of an issue to cause the installer to abort
                // than it is to leave an error in the registry.
            }
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
        }
        #endregion

        #region Uninstall event
        /// <summary>
        /// Perform custom uninstall actions
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);

            // Remove associations
            try
            {
                // Remove file associations (don't need to worry about restoring previous associations)
                RegistryManagement.RemoveFileAssociations(true);
                // Tells the shell the associations changed, so it stops showing the removed file
                // types.
                Shell32.NotifyOfChange();
            }
            catch
            {
                // Ignore *all* errors. Seems a bit harsh (perhaps one
                // might want to know about failures); however it probably
                // seems quite a bit harsher when it results in the product
                // not being removed.
            }

            // Each step has its own try, so a failure in one never stops the later steps from
            // running.
            try
            {
                // Remove registry entry from HKCU\Software\Microsoft\Windows\CurrentVersion\Run\ if required
                StartupManagement.RemoveAsStartupApplication();
            }
            catch
            {
                // Ignore *all* errors. Registry handling, file handling. Meh.
            }

            // Run the uninstall.exe program.
            try
            {
                // Find uninstall program, hopefully next to us
                string targetDir = Context.Parameters["TargetDir"].ToString();
                string uninstallExe = Path.Combine(targetDir, "uninstall.exe");

                // Skipping a missing uninstaller lets the folder deletion below still happen.
                if (File.Exists(uninstallExe)) // Should always exist, of course, unless someone's deleted it. And that may well happen if they're upgrading...
                {
                    // "/S" is passed so the bundled uninstaller runs without showing any prompts.
                    string strCmdLineArgs = "/S";
                    IOServices.RunProgram(uninstallExe, strCmdLineArgs, 0);
                }
            }
            catch
            {
                // Ignore *all* errors. Nowt we can do about 'em, after all.
            }

            // Remove the install folder, including anything that's been dropped in.
            try
            {
                // TargetDir is read again here, so if it is missing only the folder deletion is
                // skipped.
                string targetDir = Context.Parameters["TargetDir"].ToString();
                // This must run after uninstall.exe, since that program lives in this folder and
                // would be gone otherwise.
                IOServices.DeleteDirectory(targetDir);
            }
            catch
            {
                // Ignore *all* errors. Nowt we can do about 'em, after all.
            }
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            base.OnAfterUninstall(savedState);
        }
        #endregion
    }
}
