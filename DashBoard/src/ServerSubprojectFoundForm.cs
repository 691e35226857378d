using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Asked while a plan loads: an inserted project of the plan is on the server; Yes uses the
    /// server's copy, No leaves it out. ToAll keeps the answer for the other inserted projects.
    /// </summary>
    public class ServerSubprojectFoundForm : Form
    {
        private readonly Label messageLabel = new Label();
        private readonly CheckBox toAllCheckBox = new CheckBox();
        private readonly CheckBox dontShowCheckBox = new CheckBox();
        private string subprojectName;

        public ServerSubprojectFoundForm()
        {
            Text = strings.ApplicationName;
            Icon = ApplicationIcons.favicon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 150);
            messageLabel.SetBounds(12, 12, 356, 60);
            toAllCheckBox.SetBounds(12, 76, 356, 20);
            toAllCheckBox.Text = "Do the same for the other inserted projects";
            dontShowCheckBox.SetBounds(12, 98, 356, 20);
            dontShowCheckBox.Text = "Don't show this note again";
            Button yes = new Button { Text = "&Yes", DialogResult = DialogResult.Yes, Bounds = new Rectangle(206, 120, 78, 23) };
            Button no = new Button { Text = "&No", DialogResult = DialogResult.No, Bounds = new Rectangle(290, 120, 78, 23) };
            Controls.AddRange(new Control[] { messageLabel, toAllCheckBox, dontShowCheckBox, yes, no });
            AcceptButton = yes;
            CancelButton = no;
        }

        public string SubprojectName
        {
            get { return subprojectName; }
            set
            {
                subprojectName = value;
                messageLabel.Text = "The inserted project '" + value + "' was not found here, but a project of that name is on the server." +
                    Environment.NewLine + "Load the server's copy?";
            }
        }

        public bool ToAll
        {
            get { return toAllCheckBox.Checked; }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (dontShowCheckBox.Checked)
                DashBoard.Properties.Settings.Default.ShowEmbeddedProjectFoundNote = false;
            base.OnFormClosed(e);
        }
    }
}
