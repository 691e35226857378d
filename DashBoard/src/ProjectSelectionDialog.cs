/*
 * Builds a checkable list of projects from three sources and hands back the ticked ones. Setting
 * SelectedProjects rebuilds the list: the given projects ticked, then the local paths saved in the
 * settings and the server resources that pass IsMSProjectExtension, both unticked. AddProject
 * merges entries that name the same project, so each appears once and keeps any tick it has. Add
 * appends the chosen files ticked and records new paths in the list the settings object holds. OK
 * closes the dialog only once enough items are ticked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Picks the projects a viewer shows: the projects already shown, the local files picked here
    /// before (kept in the settings) and, when signed in, the project files on the server. Add
    /// picks more local files.
    /// </summary>
    public class ProjectSelectionDialog : Form
    {
        /// <summary>
        /// A project of the list: a local path or a server resource.
        /// </summary>
        public class ProjectWrapper
        {
            /// <summary>
            /// Each constructor sets exactly one of these two fields and leaves the other null;
            /// ToString and IsSameProject rely on this.
            /// </summary>
            public string path;
            public LPSResource resource;

            public ProjectWrapper(string path)
            {
                this.path = path;
            }

            public ProjectWrapper(LPSResource resource)
            {
                this.resource = resource;
            }

            public override string ToString()
            {
                if (resource != null)
                    return "server://" + resource.resource_data.file_location;
                return path;
            }

            /// <summary>
            /// Two wrappers name the same project when their paths or their resources match.
            /// </summary>
            public bool IsSameProject(ProjectWrapper other)
            {
                // Paths match ordinally, ignoring case: "C:\A.mpp" matches "c:\a.mpp". A path
                // wrapper never matches a resource wrapper, because the other wrapper's path is
                // null. Resource wrappers compare by Filename, not by the location that ToString
                // shows.
                if (path != null)
                    return string.Equals(path, other.path, StringComparison.OrdinalIgnoreCase);
                return other.resource != null && resource.Filename == other.resource.Filename;
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Label descriptionLabel;
        private CheckedListBox projectsCheckedListBox;
        private Button addButton;
        private Button okButton;
        private Button cancelButton;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// The default of 0 means OK always closes the dialog.
        /// </summary>
        private int minimumProjectsRequired = 0;

        public ProjectSelectionDialog()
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

        /// <summary>
        /// OK is refused while fewer projects are ticked.
        /// </summary>
        public int MinimumProjectsRequired
        {
            get { return minimumProjectsRequired; }
            set { minimumProjectsRequired = value; }
        }

        /// <summary>
        /// Set: ticks these projects and lists the others there are. Get: the ticked projects in
        /// list order.
        /// </summary>
        public List<ProjectWrapper> SelectedProjects
        {
            get
            {
                // The order is the list box order: the projects passed to the setter first, then
                // saved local paths, then server resources, then files picked with Add.
                List<ProjectWrapper> selected = new List<ProjectWrapper>();
                foreach (ProjectWrapper project in projectsCheckedListBox.CheckedItems)
                {
                    selected.Add(project);
                }
                return selected;
            }
            set
            {
                // Clearing first makes the setter replace the whole list, and any ticks the user
                // made earlier are lost.
                projectsCheckedListBox.Items.Clear();
                foreach (ProjectWrapper project in value)
                {
                    // Adding the given projects first means the later sources find them already
                    // listed, so they stay ticked and are not listed twice.
                    AddProject(project, true);
                }
                // The settings list is null until a file has been added through Add.
                ArrayList localProjects = Properties.Settings.Default.ProjectSelectionDialogLocalProjects;
                if (localProjects != null)
                {
                    foreach (string file in localProjects)
                    {
                        AddProject(new ProjectWrapper(file), false);
                    }
                }
                // Server resources are listed only when the cache exists.
                if (UserAccountServer.Cache != null)
                {
                    foreach (LPSResource resource in UserAccountServer.Cache.Resources)
                    {
                        if (IOServices.IsMSProjectExtension(resource.Filename))
                            AddProject(new ProjectWrapper(resource), false);
                    }
                }
            }
        }

        /// <summary>
        /// A project listed already is only ticked when asked.
        /// </summary>
        private void AddProject(ProjectWrapper project, bool isChecked)
        {
            // This is a linear scan. Adding "c:\a.mpp" unticked while "C:\A.mpp" is listed ticked
            // leaves a single ticked item.
            for (int i = 0; i < projectsCheckedListBox.Items.Count; i++)
            {
                if (((ProjectWrapper)projectsCheckedListBox.Items[i]).IsSameProject(project))
                {
                    // Passing false never clears a tick that is already there.
                    if (isChecked)
                        projectsCheckedListBox.SetItemChecked(i, true);
                    return;
                }
            }
            projectsCheckedListBox.Items.Add(project, isChecked);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog leaves both the list and the settings unchanged.
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            // The ArrayList is the one the settings object holds, so additions here change the
            // settings directly. A new list is stored back only when none exists yet.
            ArrayList localProjects = Properties.Settings.Default.ProjectSelectionDialogLocalProjects;
            if (localProjects == null)
            {
                localProjects = new ArrayList();
                Properties.Settings.Default.ProjectSelectionDialogLocalProjects = localProjects;
            }
            foreach (string file in openFileDialog.FileNames)
            {
                AddProject(new ProjectWrapper(file), true);
                // ArrayList.Contains compares strings exactly, while IsSameProject ignores case.
                if (!localProjects.Contains(file))
                    localProjects.Add(file);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With a minimum of 2 and one item ticked, this shows "Please select at least 2
            // projects." and the dialog stays open. A minimum of 1 uses "project.".
            if (projectsCheckedListBox.CheckedItems.Count < minimumProjectsRequired)
            {
                MessageBoxPlus.Show(this, "Please select at least " + minimumProjectsRequired + (minimumProjectsRequired == 1 ? " project." : " projects."),
                    "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Setting DialogResult on a form shown modally closes it.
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

        /// <summary>
        /// OK is the AcceptButton, so pressing Enter still goes through okButton_Click's check.
        /// Cancel carries DialogResult.Cancel and closes the dialog without a check. The first
        /// filter also accepts the .lpsec forms of each extension, and CheckOnClick lets a single
        /// click toggle an item.
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.projectsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.addButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Select projects:";
            // 
            // projectsCheckedListBox
            // 
            this.projectsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectsCheckedListBox.CheckOnClick = true;
            this.projectsCheckedListBox.HorizontalScrollbar = true;
            this.projectsCheckedListBox.IntegralHeight = false;
            this.projectsCheckedListBox.Location = new System.Drawing.Point(12, 29);
            this.projectsCheckedListBox.Name = "projectsCheckedListBox";
            this.projectsCheckedListBox.Size = new System.Drawing.Size(460, 250);
            this.projectsCheckedListBox.TabIndex = 1;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addButton.Location = new System.Drawing.Point(12, 289);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(90, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "Add...";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(316, 289);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(397, 289);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;|All files|*.*";
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.Title = "Add projects";
            // 
            // ProjectSelectionDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 324);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.projectsCheckedListBox);
            this.Controls.Add(this.descriptionLabel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "ProjectSelectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Projects";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
