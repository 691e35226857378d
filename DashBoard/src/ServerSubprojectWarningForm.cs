using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Asked while a plan loads: several server projects carry the name of an inserted project; the
    /// user picks the one to load, or none.
    /// </summary>
    public class ServerSubprojectWarningForm : Form
    {
        private readonly Label messageLabel = new Label();
        private readonly ListBox projectsListBox = new ListBox();
        private readonly CheckBox dontShowCheckBox = new CheckBox();

        public ServerSubprojectWarningForm(List<LPSResource> subprojects)
        {
            Text = strings.ApplicationName;
            Icon = ApplicationIcons.favicon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 240);
            messageLabel.SetBounds(12, 12, 356, 40);
            projectsListBox.SetBounds(12, 56, 356, 120);
            foreach (LPSResource subproject in subprojects)
                projectsListBox.Items.Add(subproject);
            if (projectsListBox.Items.Count > 0)
                projectsListBox.SelectedIndex = 0;
            dontShowCheckBox.SetBounds(12, 182, 356, 20);
            dontShowCheckBox.Text = "Don't show this warning again (the first project is taken)";
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(206, 208, 78, 23) };
            Button skip = new Button { Text = "Skip", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(290, 208, 78, 23) };
            Controls.AddRange(new Control[] { messageLabel, projectsListBox, dontShowCheckBox, ok, skip });
            AcceptButton = ok;
            CancelButton = skip;
        }

        public string SubprojectName
        {
            set { messageLabel.Text = "Several projects on the server are named '" + value + "'. Choose the one to load as the inserted project:"; }
        }

        /// <summary>The project chosen, or null when the user skipped it.</summary>
        public LPSResource GetSelectedSubproject()
        {
            return DialogResult == DialogResult.OK ? projectsListBox.SelectedItem as LPSResource : null;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (dontShowCheckBox.Checked)
                DashBoard.Properties.Settings.Default.ShowEmbeddedProjectsWarning = false;
            base.OnFormClosed(e);
        }
    }
}
