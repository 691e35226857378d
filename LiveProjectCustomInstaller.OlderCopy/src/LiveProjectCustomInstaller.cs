/*
 * Registers and removes LiveProject file associations as a custom action that the install
 * framework finds through the RunInstaller attribute. Install reads three flags from the setup
 * context parameters, where only the string "1" counts as on. When FileAssociation is on, it
 * registers LiveProject.exe in the target directory for the file types and then calls
 * NotifyOfChange. Uninstall removes the file associations, the startup entry and the target
 * directory, in that order. Exceptions from these steps are swallowed, so they never abort setup.
 */
using System.Collections.Generic;
using System.IO;
using ObraRo;
using System.ComponentModel;
using System.Configuration.Install;
using LiveProjectClassLibrary;

namespace LiveProjectCustomInstaller
{
    [System.ComponentModel.RunInstaller(true)]
    public class LiveProjectCustomInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        // dispose of an thing that needs disposing
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

            }


            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

        public LiveProjectCustomInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);

            try
            {
                bool bFileTypes;
                {
                    // A missing parameter returns null, so ToString throws and the empty catch
                    // skips registration entirely; any value other than "1" gives false.
                    if (Context.Parameters["FileAssociation"].ToString() == "1")
                        bFileTypes = true;
                    else
                        bFileTypes = false;
                }

                bool bPerMachine;
                {
                    if (Context.Parameters["PerMachine"].ToString() == "1")
                        bPerMachine = true;
                    else
                        bPerMachine = false;
                }

                bool bOnlyAssocIfNoProject;
                {
                    if (Context.Parameters["OnlyAssocIfNoProject"].ToString() == "1")
                        bOnlyAssocIfNoProject = true;
                    else
                        bOnlyAssocIfNoProject = false;
                }

                // Registration runs only when FileAssociation is set.
                if (bFileTypes == true)
                {
                    string TargetDir = Context.Parameters["TargetDir"].ToString();
                    string path = Path.Combine(TargetDir,
                        "LiveProject.exe");

                    // The first argument is the negation of OnlyAssocIfNoProject, so that flag set
                    // to "1" passes false. The same executable path is passed in both path
                    // positions.
                    RegistryManagement.RegisterFileTypes(
                        bOnlyAssocIfNoProject == false,
                        null,
                        path,
                        null,
                        path,
                        "LiveProject File",
                        bPerMachine);

                    // This runs only if RegisterFileTypes returned without throwing.
                    CommonFunctions.NotifyOfChange();
                }
            }
            catch
            {
            }

        }

        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {

            // The base uninstall runs before the cleanup below.
            base.Uninstall(savedState);

            try
            {
                RegistryManagement.RemoveFileAssociations(true);
                CommonFunctions.NotifyOfChange();
            }
            catch
            {
            }

            // Each cleanup step has its own try block, so a failure in one does not skip the later
            // ones.
            try
            {
                StartupManagement.RemoveAsStartupApplication(false);
            }
            catch
            {
            }

            try
            {
                string TargetDir = Context.Parameters["TargetDir"].ToString();
                // Deleting the directory comes last, after association and startup removal.
                IOServices.DeleteDirectory(TargetDir);
            }
            catch
            {
            }



        }

        protected override void OnAfterUninstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterUninstall(savedState);
        }

    }



}
