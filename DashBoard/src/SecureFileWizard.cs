/*
 * Guides the user through panels shown one at a time from the steps list, with Back and Next; Next
 * first checks the current step's entries. The public constructors make a new secure file in three
 * steps: source and target, passwords, and visible columns. The protected constructor, given an
 * existing SecureProjectFile, shows only the password and column steps and asks for the current
 * administrator password. Finish re-checks every step and then either builds a new
 * SecureProjectFile or updates the given one, saving it through SecureFile.SaveSecureFile. The
 * dialog returns OK only after a successful save; on failure it shows SecureFile.ErrorMessage and
 * stays open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LiveProjectClassLibrary;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Makes a secure (.lpsec) copy of a project file: the plan encrypted inside, an administrator
    /// password, an optional viewer password and the task and resource columns other viewers may
    /// see. Steps: file, passwords, columns. SecureFileSetupDialog reuses the last two steps to
    /// change an existing secure file.
    /// </summary>
    public class SecureFileWizard : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel filePanel;
        private Label sourceLabel;
        private TextBox sourceTextBox;
        private Button sourceBrowseButton;
        private Label targetLabel;
        private TextBox targetTextBox;
        private Button targetBrowseButton;
        private Panel passwordPanel;
        private Label currentAdminPasswordLabel;
        private TextBox currentAdminPasswordTextBox;
        private Label adminPasswordLabel;
        private TextBox adminPasswordTextBox;
        private Label adminConfirmLabel;
        private TextBox adminConfirmTextBox;
        private Label viewerPasswordLabel;
        private TextBox viewerPasswordTextBox;
        private Label viewerConfirmLabel;
        private TextBox viewerConfirmTextBox;
        private CheckBox openViewerCheckBox;
        private Panel columnsPanel;
        private Label taskColumnsLabel;
        private CheckedListBox taskColumnsCheckedListBox;
        private Label resourceColumnsLabel;
        private CheckedListBox resourceColumnsCheckedListBox;
        private Label stepLabel;
        private Button backButton;
        private Button nextButton;
        private Button finishButton;
        private Button cancelButton;
        private ErrorProvider errorProvider;

        /// <summary>
        /// The panels in the order they are shown, and step indexes into this list. The constructor
        /// used decides whether filePanel is among them.
        /// </summary>
        private List<Panel> steps = new List<Panel>();
        private int step = 0;

        /// <summary>
        /// The secure file being changed; null while a new one is made.
        /// </summary>
        protected SecureProjectFile secureProject;
        /// <summary>
        /// The path the changed file is saved to. Only the protected constructor sets it.
        /// </summary>
        protected string secureFilename;

        /// <summary>
        /// The cast picks the LPSResource overload, since a bare null would match the protected
        /// constructor's signature too. The file step starts with empty text boxes.
        /// </summary>
        public SecureFileWizard()
            : this((LPSResource)null, null)
        {
        }

        /// <summary>
        /// Starts from the plan in filename; for a plan from the server, its original file location
        /// names the secure file, as the viewer looks for it there.
        /// </summary>
        public SecureFileWizard(LPSResource resource, string filename)
        {
            Initialize();
            this.Text = "Secure file wizard";
            string source = filename;
            // When the given path is empty or no longer exists, the resource's
            // original_file_location is used as the source instead.
            if (resource != null && (string.IsNullOrEmpty(source) || !File.Exists(source)))
            {
                source = resource.resource_data.original_file_location;
            }
            if (!string.IsNullOrEmpty(source))
            {
                this.sourceTextBox.Text = source;
                // For example, a location of C:\Plans\A.mpp gives C:\Plans\A.mpp followed by
                // SecureFile.SecureFileExtension. With no source at all, both boxes stay empty and
                // the file step fails validation.
                this.targetTextBox.Text = (resource != null ? resource.resource_data.original_file_location : source) + SecureFile.SecureFileExtension;
            }
            // A new file has no current password to check. ValidateStep only reads this box when
            // secureProject is set.
            this.currentAdminPasswordLabel.Visible = false;
            this.currentAdminPasswordTextBox.Visible = false;
            // The visible columns start as the default project and resource sets, which
            // FillColumns ticks within the full lists.
            FillColumns(DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS),
                DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS));
            this.steps.Add(this.filePanel);
            this.steps.Add(this.passwordPanel);
            this.steps.Add(this.columnsPanel);
            ShowStep(0);
        }

        /// <summary>
        /// For SecureFileSetupDialog: the password and column steps of an existing secure file.
        /// </summary>
        protected SecureFileWizard(SecureProjectFile secureProject, string filename)
        {
            Initialize();
            this.secureProject = secureProject;
            this.secureFilename = filename;
            // Hidden because only CreateSecureFile opens a viewer.
            this.openViewerCheckBox.Visible = false;
            this.adminPasswordLabel.Text = "New administrator password:";
            this.viewerPasswordLabel.Text = "New viewer password:";
            string credentials = null;
            // When GetAdminCredentials returns true, the string it writes into credentials
            // pre-fills the current password. Otherwise the user must type it before the password
            // step passes.
            if (SecureFileCredentialsOrganizer.Instance.GetAdminCredentials(filename, false, ref credentials))
            {
                this.currentAdminPasswordTextBox.Text = credentials;
            }
            FillColumns(secureProject.GetVisibleTaskColumns(), secureProject.GetVisibleResourceColumns());
            this.steps.Add(this.passwordPanel);
            this.steps.Add(this.columnsPanel);
            ShowStep(0);
        }

        private void Initialize()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// After a new secure file is made, open it in a viewer.
        /// </summary>
        public bool ShowOpenViewer
        {
            // Reads the checkbox directly, which starts checked. In the change mode the box is
            // hidden and this value is not used.
            get { return this.openViewerCheckBox.Checked; }
            set { this.openViewerCheckBox.Checked = value; }
        }

        /// <summary>
        /// Only columns from the ALL sets are listed, ticked when the given list holds the same
        /// string. So only these columns can be saved back as visible.
        /// </summary>
        private void FillColumns(List<string> visibleTaskColumns, List<string> visibleResourceColumns)
        {
            foreach (string column in DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS))
            {
                this.taskColumnsCheckedListBox.Items.Add(column, visibleTaskColumns.Contains(column));
            }
            foreach (string column in DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS))
            {
                this.resourceColumnsCheckedListBox.Items.Add(column, visibleResourceColumns.Contains(column));
            }
        }

        /// <summary>
        /// Casts each checked item to string, since FillColumns only adds strings. The order
        /// follows the list, not the order in which items were ticked.
        /// </summary>
        private static List<string> CheckedColumns(CheckedListBox list)
        {
            List<string> columns = new List<string>();
            foreach (object item in list.CheckedItems)
            {
                columns.Add((string)item);
            }
            return columns;
        }

        /// <summary>
        /// All panels share one location, so every panel but the current one is hidden. With three
        /// steps, step 0 shows "Step 1 of 3" with Back disabled and Next enabled; on the last step
        /// Next is disabled. Finish stays enabled on every step.
        /// </summary>
        private void ShowStep(int newStep)
        {
            step = newStep;
            for (int i = 0; i < steps.Count; i++)
            {
                steps[i].Visible = (i == step);
            }
            this.stepLabel.Text = String.Format("Step {0} of {1}", step + 1, steps.Count);
            this.backButton.Enabled = step > 0;
            this.nextButton.Enabled = step < steps.Count - 1;
        }

        /// <summary>
        /// Checks the entries of the current step; shows what is wrong and returns false.
        /// </summary>
        private bool ValidateStep(Panel panel)
        {
            // Old marks are cleared first, and checks stop at the first failure, so at most one
            // control is marked at a time.
            this.errorProvider.Clear();
            if (panel == this.filePanel)
            {
                if (!File.Exists(this.sourceTextBox.Text))
                {
                    this.errorProvider.SetError(this.sourceTextBox, "The project file was not found.");
                    return false;
                }
                // Only the target's name is checked here. An existing file at that path is not
                // rejected by this method.
                if (!SecureFile.IsSecureFile(this.targetTextBox.Text))
                {
                    this.errorProvider.SetError(this.targetTextBox, "The secure file name must end with " + SecureFile.SecureFileExtension + ".");
                    return false;
                }
            }
            else if (panel == this.passwordPanel)
            {
                // A new file needs an administrator password; a change keeps the current one when empty.
                if (this.secureProject == null && this.adminPasswordTextBox.Text.Length == 0)
                {
                    this.errorProvider.SetError(this.adminPasswordTextBox, "Please enter an administrator password.");
                    return false;
                }
                // Checked against the file itself, so a wrong pre-filled password also stops this
                // step.
                if (this.secureProject != null && !this.secureProject.ValidateAdminPassword(this.currentAdminPasswordTextBox.Text))
                {
                    this.errorProvider.SetError(this.currentAdminPasswordTextBox, "The administrator password is not correct.");
                    return false;
                }
                // Each pair must match even when empty. For example, a viewer password "x" with an
                // empty confirmation fails, while both empty passes.
                if (this.adminPasswordTextBox.Text != this.adminConfirmTextBox.Text)
                {
                    this.errorProvider.SetError(this.adminConfirmTextBox, "The passwords do not match.");
                    return false;
                }
                if (this.viewerPasswordTextBox.Text != this.viewerConfirmTextBox.Text)
                {
                    this.errorProvider.SetError(this.viewerConfirmTextBox, "The passwords do not match.");
                    return false;
                }
            }
            // The columns panel has no checks and always passes.
            return true;
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // Next cannot move past the last step, because ShowStep disables it there.
            if (ValidateStep(steps[step]))
            {
                ShowStep(step + 1);
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            ShowStep(step - 1);
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            // Every step is checked again because Finish can be pressed on any step, and entries
            // on earlier panels may have changed after Next.
            foreach (Panel panel in steps)
            {
                if (!ValidateStep(panel))
                {
                    ShowStep(steps.IndexOf(panel));
                    return;
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            // A null secureProject means the wizard creates a new file.
            bool saved = this.secureProject == null ? CreateSecureFile() : UpdateSecureFile();
            Cursor.Current = Cursors.Default;
            if (!saved)
            {
                MessageBoxPlus.Show(this, "The secure file could not be saved." + Environment.NewLine + Environment.NewLine + "Error: " + SecureFile.ErrorMessage,
                    strings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private bool CreateSecureFile()
        {
            // The new password is passed as the credential to every call below, and later becomes
            // the file's administrator password.
            string admin = this.adminPasswordTextBox.Text;
            string target = this.targetTextBox.Text;
            SecureProjectFile secureFile = new SecureProjectFile();
            // The new file has no administrator password yet, so every step below is allowed
            // until UpdateAdminPassword sets it.
            if (!secureFile.ReadFileData(admin, this.sourceTextBox.Text)
                || !secureFile.SetVisibleTaskColumns(admin, CheckedColumns(this.taskColumnsCheckedListBox))
                || !secureFile.SetVisibleResourceColumns(admin, CheckedColumns(this.resourceColumnsCheckedListBox))
                || (this.viewerPasswordTextBox.Text.Length > 0 && !secureFile.UpdateParticipantPassword(admin, this.viewerPasswordTextBox.Text))
                || !secureFile.UpdateAdminPassword(admin, admin)
                || !SecureFile.SaveSecureFile(admin, target, secureFile))
            {
                // Reached when any call fails. The || chain skips every later call, including the
                // save, and the viewer password is only set when one was entered.
                return false;
            }
            // The return value is ignored, so the creation counts as done whatever this call
            // reports.
            SecureFileCredentialsOrganizer.Instance.GetAdminCredentials(target, false, ref admin);
            Statistics.Increment(Statistics.STATISTICS_FIELDS.SECURE_FILE);
            // The file is opened only when the organiser form exists; otherwise it is saved but
            // not opened.
            if (this.ShowOpenViewer && DashboardOrganiserForm.Instance != null)
            {
                DashboardOrganiserForm.Instance.OpenProjectFiles(new List<string>() { target });
            }
            return true;
        }

        private bool UpdateSecureFile()
        {
            // Each change is authorised with the current administrator password, which
            // ValidateStep has already checked.
            string admin = this.currentAdminPasswordTextBox.Text;
            if (!this.secureProject.SetVisibleTaskColumns(admin, CheckedColumns(this.taskColumnsCheckedListBox))
                || !this.secureProject.SetVisibleResourceColumns(admin, CheckedColumns(this.resourceColumnsCheckedListBox))
                || (this.viewerPasswordTextBox.Text.Length > 0 && !this.secureProject.UpdateParticipantPassword(admin, this.viewerPasswordTextBox.Text)))
            {
                return false;
            }
            // The administrator password is changed last, after the columns and viewer password.
            // The save then uses the new password, and an empty box keeps the current one.
            if (this.adminPasswordTextBox.Text.Length > 0)
            {
                if (!this.secureProject.UpdateAdminPassword(admin, this.adminPasswordTextBox.Text))
                    return false;
                admin = this.adminPasswordTextBox.Text;
            }
            if (!SecureFile.SaveSecureFile(admin, this.secureFilename, this.secureProject))
                return false;
            // The return value is ignored, so the update counts as done once the save has
            // succeeded.
            SecureFileCredentialsOrganizer.Instance.GetAdminCredentials(this.secureFilename, false, ref admin);
            return true;
        }

        private void sourceBrowseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.sourceTextBox.Text = dialog.FileName;
                    // Choosing a source always renames the target after it, replacing any typed
                    // target.
                    this.targetTextBox.Text = dialog.FileName + SecureFile.SecureFileExtension;
                }
            }
        }

        private void targetBrowseButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "LiveProject secure files (*.lpsec)|*.lpsec";
                // The save dialog opens at the current target path.
                dialog.FileName = this.targetTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.targetTextBox.Text = dialog.FileName;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Labels get a height of 13 and other controls 20. For example, Place(sourceTextBox, 0,
        /// 26, 350) gives a 350 by 20 box at (0, 26).
        /// </summary>
        private static void Place(Control control, int x, int y, int width)
        {
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new System.Drawing.Size(width, control is Label ? 13 : 20);
        }

        /// <summary>
        /// All three step panels share location (12, 12) and size 440 by 230, so only the one
        /// ShowStep leaves visible is seen. The step label and the buttons below them stay in place
        /// for every step.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.filePanel = new System.Windows.Forms.Panel();
            this.sourceLabel = new System.Windows.Forms.Label();
            this.sourceTextBox = new System.Windows.Forms.TextBox();
            this.sourceBrowseButton = new System.Windows.Forms.Button();
            this.targetLabel = new System.Windows.Forms.Label();
            this.targetTextBox = new System.Windows.Forms.TextBox();
            this.targetBrowseButton = new System.Windows.Forms.Button();
            this.passwordPanel = new System.Windows.Forms.Panel();
            this.currentAdminPasswordLabel = new System.Windows.Forms.Label();
            this.currentAdminPasswordTextBox = new System.Windows.Forms.TextBox();
            this.adminPasswordLabel = new System.Windows.Forms.Label();
            this.adminPasswordTextBox = new System.Windows.Forms.TextBox();
            this.adminConfirmLabel = new System.Windows.Forms.Label();
            this.adminConfirmTextBox = new System.Windows.Forms.TextBox();
            this.viewerPasswordLabel = new System.Windows.Forms.Label();
            this.viewerPasswordTextBox = new System.Windows.Forms.TextBox();
            this.viewerConfirmLabel = new System.Windows.Forms.Label();
            this.viewerConfirmTextBox = new System.Windows.Forms.TextBox();
            this.openViewerCheckBox = new System.Windows.Forms.CheckBox();
            this.columnsPanel = new System.Windows.Forms.Panel();
            this.taskColumnsLabel = new System.Windows.Forms.Label();
            this.taskColumnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.resourceColumnsLabel = new System.Windows.Forms.Label();
            this.resourceColumnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.stepLabel = new System.Windows.Forms.Label();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.finishButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // filePanel
            // 
            this.filePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.sourceLabel, this.sourceTextBox, this.sourceBrowseButton, this.targetLabel, this.targetTextBox, this.targetBrowseButton});
            this.filePanel.Location = new System.Drawing.Point(12, 12);
            this.filePanel.Name = "filePanel";
            this.filePanel.Size = new System.Drawing.Size(440, 230);
            this.sourceLabel.Text = "Project file to secure:";
            Place(this.sourceLabel, 0, 8, 300);
            Place(this.sourceTextBox, 0, 26, 350);
            this.sourceBrowseButton.Text = "Browse...";
            this.sourceBrowseButton.Location = new System.Drawing.Point(358, 24);
            this.sourceBrowseButton.Click += new System.EventHandler(this.sourceBrowseButton_Click);
            this.targetLabel.Text = "Secure file to create:";
            Place(this.targetLabel, 0, 62, 300);
            Place(this.targetTextBox, 0, 80, 350);
            this.targetBrowseButton.Text = "Browse...";
            this.targetBrowseButton.Location = new System.Drawing.Point(358, 78);
            this.targetBrowseButton.Click += new System.EventHandler(this.targetBrowseButton_Click);
            // 
            // passwordPanel
            // 
            this.passwordPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.currentAdminPasswordLabel, this.currentAdminPasswordTextBox, this.adminPasswordLabel, this.adminPasswordTextBox,
            this.adminConfirmLabel, this.adminConfirmTextBox, this.viewerPasswordLabel, this.viewerPasswordTextBox,
            this.viewerConfirmLabel, this.viewerConfirmTextBox, this.openViewerCheckBox});
            this.passwordPanel.Location = new System.Drawing.Point(12, 12);
            this.passwordPanel.Name = "passwordPanel";
            this.passwordPanel.Size = new System.Drawing.Size(440, 230);
            this.currentAdminPasswordLabel.Text = "Current administrator password:";
            Place(this.currentAdminPasswordLabel, 0, 11, 190);
            Place(this.currentAdminPasswordTextBox, 200, 8, 200);
            this.adminPasswordLabel.Text = "Administrator password:";
            Place(this.adminPasswordLabel, 0, 41, 190);
            Place(this.adminPasswordTextBox, 200, 38, 200);
            this.adminConfirmLabel.Text = "Confirm:";
            Place(this.adminConfirmLabel, 0, 71, 190);
            Place(this.adminConfirmTextBox, 200, 68, 200);
            this.viewerPasswordLabel.Text = "Viewer password (optional):";
            Place(this.viewerPasswordLabel, 0, 111, 190);
            Place(this.viewerPasswordTextBox, 200, 108, 200);
            this.viewerConfirmLabel.Text = "Confirm:";
            Place(this.viewerConfirmLabel, 0, 141, 190);
            Place(this.viewerConfirmTextBox, 200, 138, 200);
            this.currentAdminPasswordTextBox.UseSystemPasswordChar = true;
            this.adminPasswordTextBox.UseSystemPasswordChar = true;
            this.adminConfirmTextBox.UseSystemPasswordChar = true;
            this.viewerPasswordTextBox.UseSystemPasswordChar = true;
            this.viewerConfirmTextBox.UseSystemPasswordChar = true;
            this.openViewerCheckBox.Checked = true;
            this.openViewerCheckBox.Text = "Open the secure file when finished";
            this.openViewerCheckBox.Location = new System.Drawing.Point(0, 180);
            this.openViewerCheckBox.Size = new System.Drawing.Size(300, 17);
            // 
            // columnsPanel
            // 
            this.columnsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.taskColumnsLabel, this.taskColumnsCheckedListBox, this.resourceColumnsLabel, this.resourceColumnsCheckedListBox});
            this.columnsPanel.Location = new System.Drawing.Point(12, 12);
            this.columnsPanel.Name = "columnsPanel";
            this.columnsPanel.Size = new System.Drawing.Size(440, 230);
            this.taskColumnsLabel.Text = "Task columns viewers may see:";
            Place(this.taskColumnsLabel, 0, 0, 210);
            this.taskColumnsCheckedListBox.CheckOnClick = true;
            this.taskColumnsCheckedListBox.Location = new System.Drawing.Point(0, 18);
            this.taskColumnsCheckedListBox.Size = new System.Drawing.Size(212, 210);
            this.resourceColumnsLabel.Text = "Resource columns viewers may see:";
            Place(this.resourceColumnsLabel, 228, 0, 210);
            this.resourceColumnsCheckedListBox.CheckOnClick = true;
            this.resourceColumnsCheckedListBox.Location = new System.Drawing.Point(228, 18);
            this.resourceColumnsCheckedListBox.Size = new System.Drawing.Size(212, 210);
            // 
            // stepLabel
            // 
            Place(this.stepLabel, 12, 259, 80);
            // 
            // buttons
            // 
            this.backButton.Location = new System.Drawing.Point(135, 254);
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.Text = "< Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            this.nextButton.Location = new System.Drawing.Point(216, 254);
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.Text = "Next >";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            this.finishButton.Location = new System.Drawing.Point(297, 254);
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.Text = "Finish";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(378, 254);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // SecureFileWizard
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(464, 289);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.columnsPanel);
            this.Controls.Add(this.passwordPanel);
            this.Controls.Add(this.filePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecureFileWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
