/*
 * Shows one row per project, in the order of the list given to Initialize, and maps the selected
 * row back to that list by index. The caller sets Description, calls Initialize, shows the dialog
 * and reads SelectedProject after OK; OK or a double-click on a row closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Asks which one of a multi-project viewer's projects a command is for.
    /// </summary>
    public class SelectProjectDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label descriptionLabel;
        private ListBox projectsListBox;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Kept from Initialize; row i of the list box is projects[i], so SelectedProject reads it
        /// by index.
        /// </summary>
        private List<DataManagerProject> projects;

        public SelectProjectDialog()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
        }

        public string Description
        {
            get { return descriptionLabel.Text; }
            set { descriptionLabel.Text = value; }
        }

        public void Initialize(List<DataManagerProject> DMPs)
        {
            projects = DMPs;
            projectsListBox.Items.Clear();
            foreach (DataManagerProject DMP in DMPs)
            {
                // Rows show only the name taken from FileName, so two projects with the same file
                // name look alike but stay apart by index.
                projectsListBox.Items.Add(IOServices.GetFileName(DMP.FileName));
            }
            // On an empty list nothing is selected, so OK still closes with SelectedProject null.
            if (projectsListBox.Items.Count > 0)
                projectsListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The project picked, or null.
        /// </summary>
        public DataManagerProject SelectedProject
        {
            get
            {
                int index = projectsListBox.SelectedIndex;
                return (projects != null && index >= 0) ? projects[index] : null;
            }
        }

        private void projectsListBox_DoubleClick(object sender, EventArgs e)
        {
            if (projectsListBox.SelectedIndex >= 0)
                DialogResult = DialogResult.OK;
        }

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
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.projectsListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Select the project:";
            // 
            // projectsListBox
            // 
            this.projectsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectsListBox.IntegralHeight = false;
            this.projectsListBox.Location = new System.Drawing.Point(12, 29);
            this.projectsListBox.Name = "projectsListBox";
            this.projectsListBox.Size = new System.Drawing.Size(360, 150);
            this.projectsListBox.TabIndex = 1;
            this.projectsListBox.DoubleClick += new System.EventHandler(this.projectsListBox_DoubleClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(216, 189);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 189);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // SelectProjectDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 224);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.projectsListBox);
            this.Controls.Add(this.descriptionLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProjectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Project";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
