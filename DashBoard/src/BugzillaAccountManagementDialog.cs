/*
 * A dialog for managing Bugzilla accounts, built on a shared list-management dialog that receives
 * the caller's ArrayList and the BugzillaAccount element type. When the dialog closes, the
 * controller stores the organiser state and settings are saved.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DashBoard
{
	public class BugzillaAccountManagementDialog : BasicListManagementLibrary.BasicListManagementDialog
	{
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Text = "Bugzilla account management";
        }

        /// <summary>
        /// The base dialog works on the list that the caller passes in.
        /// </summary>
        public BugzillaAccountManagementDialog(ArrayList AL)
            : base(AL, typeof(BugzillaAccount), "Bugzilla accounts", "account")
        {


            InitializeComponent();

            // helpProvider1 is declared in the base dialog, so help can be set up here.
            helpProvider1.SetHelpKeyword(this, "BugzillaAccounts.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

		}

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Nothing is stored or saved while no organiser form instance exists.
            if (DashboardOrganiserForm.Instance != null)
            {
                DashboardController.Instance.StoreBugzillaOrganizer();
                DashboardController.SaveSettings();
            }
        }


	}
}
