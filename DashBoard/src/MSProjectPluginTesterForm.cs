/*
 * Lets a developer pick a file, open it through a ProjectPlugin and then ask whether the opened
 * project has unsaved changes, with each outcome written to the status label. The plugin is
 * created on the first Open click and kept for the life of the form, so the unsaved-changes check
 * always asks the plugin that did the opening.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Developer window (Settings.ShowMSProjectPluginTester) for trying the MS Project plugin that
    /// writes accepted suggestions into plans: opens a file in MS Project through it and reports
    /// what the plugin says.
    /// </summary>
    public class MSProjectPluginTesterForm : Form
    {
        private TextBox fileTextBox;
        private Button browseButton;
        private Button openButton;
        private Button dirtyButton;
        private Label statusLabel;

        /// <summary>
        /// Stays null until Open is first clicked.
        /// </summary>
        private ProjectPlugin plugin;

        public MSProjectPluginTesterForm()
        {
            InitializeComponent();
            this.Icon = ApplicationIcons.favicon;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = CommonFunctions.MSProjectFileFilter2;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.fileTextBox.Text = dialog.FileName;
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (this.plugin == null)
                this.plugin = new ProjectPlugin();
            bool opened = this.plugin.OpenProjectFile(this.fileTextBox.Text);
            // On failure, the plugin's ErrorMessage is appended to the status text.
            this.statusLabel.Text = opened ? "Opened in MS Project." : "Not opened. " + this.plugin.ErrorMessage;
        }

        private void dirtyButton_Click(object sender, EventArgs e)
        {
            // Before any Open click there is no plugin, and the answer is "no unsaved changes"
            // rather than an error.
            this.statusLabel.Text = this.plugin != null && this.plugin.IsProjectDirty() ? "The project has unsaved changes." : "The project has no unsaved changes.";
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.openButton = new System.Windows.Forms.Button();
            this.dirtyButton = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.fileTextBox.Location = new System.Drawing.Point(12, 12);
            this.fileTextBox.Size = new System.Drawing.Size(300, 20);
            this.browseButton.Location = new System.Drawing.Point(318, 10);
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            this.openButton.Location = new System.Drawing.Point(12, 42);
            this.openButton.Size = new System.Drawing.Size(120, 23);
            this.openButton.Text = "Open in MS Project";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            this.dirtyButton.Location = new System.Drawing.Point(138, 42);
            this.dirtyButton.Size = new System.Drawing.Size(120, 23);
            this.dirtyButton.Text = "Unsaved changes?";
            this.dirtyButton.Click += new System.EventHandler(this.dirtyButton_Click);
            this.statusLabel.Location = new System.Drawing.Point(12, 74);
            this.statusLabel.Size = new System.Drawing.Size(381, 40);
            this.ClientSize = new System.Drawing.Size(405, 122);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.dirtyButton);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.fileTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MSProjectPluginTesterForm";
            this.Text = "MS Project plugin tester";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
