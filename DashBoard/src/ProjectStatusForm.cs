/*
 * Shows a read-only table of one project's summary fields and a single editable viewer option. The
 * caller opens the form, may set ShowProjectSummaryTask, and listens for ChangesAppliedEvent.
 * Ticking the box enables Apply. OK or Apply then raise the event once and turn Apply off again.
 * The fields are filled once, in the constructor; the form never re-reads the project after that.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// The viewer's project details: the project's summary fields, and the viewer option of
    /// showing the project summary task. OK and Apply raise ChangesAppliedEvent.
    /// </summary>
    public class ProjectStatusForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ListView detailsListView;
        private ColumnHeader fieldColumnHeader;
        private ColumnHeader valueColumnHeader;
        private CheckBox showProjectSummaryTaskCheckBox;
        private Button okButton;
        private Button cancelButton;
        private Button applyButton;

        /// <summary>
        /// Starts false and is exposed only through FullRefreshRequired, for handlers to read once
        /// the event has fired.
        /// </summary>
        private bool fullRefreshRequired = false;

        /// <summary>
        /// Raised with this form as sender, so a handler can read ShowProjectSummaryTask and
        /// FullRefreshRequired from it.
        /// </summary>
        public event EventHandler ChangesAppliedEvent;

        public ProjectStatusForm(DataManagerProject DMP)
        {
            // Must run before FillDetails, because detailsListView only exists once
            // InitializeComponent has created it.
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            Text = "Project Details - " + IOServices.GetFileName(DMP.FileName);
            FillDetails(DMP);
        }

        public bool ShowProjectSummaryTask
        {
            get { return showProjectSummaryTaskCheckBox.Checked; }
            // The assignment fires CheckedChanged, which enables Apply; Apply is turned off
            // afterwards so a value set in code does not count as a pending change.
            set { showProjectSummaryTaskCheckBox.Checked = value; applyButton.Enabled = false; }
        }

        /// <summary>
        /// True when the changes need the data reloaded, not only the viewer redrawn.
        /// </summary>
        public bool FullRefreshRequired
        {
            get { return fullRefreshRequired; }
        }

        /// <summary>
        /// Rows appear in call order; the File row is always first, even when no project data
        /// follows.
        /// </summary>
        private void FillDetails(DataManagerProject DMP)
        {
            AddDetail("File", DMP.FileName);
            // An unloaded project is treated the same as a null project: only the File and Status
            // rows are shown.
            DMPProject project = DMP.IsDataLoaded ? DMP.GetProject() : null;
            if (project == null)
            {
                AddDetail("Status", "No project data available");
                return;
            }
            AddDetail("Title", project.ProjectTitle);
            AddDetail("Subject", project.ProjectSubject);
            AddDetail("Manager", project.ProjectManager);
            AddDetail("Company", project.ProjectCompany);
            AddDetail("Author", project.ProjectAuthor);
            AddDetail("Start", FormatDate(project.ProjectStartDate));
            AddDetail("Finish", FormatDate(project.ProjectFinishDate));
            AddDetail("Baseline finish", FormatDate(project.ProjectBaselineFinishDate));
            AddDetail("Current date", FormatDate(project.ProjectCurrentDate));
            AddDetail("Duration", Convert.ToString(project.ProjectDuration));
            AddDetail("Work", Convert.ToString(project.ProjectWork));
            // Uses the user's culture; for example, with en-US, a cost of 1234.5 shows as
            // "1,234.50".
            AddDetail("Cost", project.ProjectCost.ToString("N2", CultureInfo.CurrentCulture));
            // F0 rounds to whole numbers, so 42.6 shows as "43%".
            AddDetail("% Complete", project.ProjectPercentComplete.ToString("F0", CultureInfo.CurrentCulture) + "%");
            AddDetail("Calendar", project.ProjectCalendarName);
            AddDetail("Tasks", DMP.Tasks.Count.ToString());
            AddDetail("Resources", DMP.Resources.Count.ToString());
        }

        private static string FormatDate(DateTime date)
        {
            // DateTime.MinValue stands for an unset date and shows as "NA"; any other date uses
            // the culture's short date pattern.
            return date == DateTime.MinValue ? "NA" : date.ToString("d", CultureInfo.CurrentCulture);
        }

        private void AddDetail(string field, string value)
        {
            ListViewItem item = new ListViewItem(field);
            // A null value becomes an empty sub-item, so every row always has a Value cell.
            item.SubItems.Add(value != null ? value : string.Empty);
            detailsListView.Items.Add(item);
        }

        private void ApplyChanges()
        {
            // Apply is disabled before the event is raised, so a handler that sets
            // ShowProjectSummaryTask does not leave Apply enabled.
            applyButton.Enabled = false;
            if (ChangesAppliedEvent != null)
                ChangesAppliedEvent(this, EventArgs.Empty);
        }

        private void showProjectSummaryTaskCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The event is raised only when a change is still pending, so OK right after Apply
            // does not raise it a second time.
            if (applyButton.Enabled)
                ApplyChanges();
            Close();
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not when finalising, then
        /// lets Form release the controls.
        /// </summary>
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
            this.detailsListView = new System.Windows.Forms.ListView();
            this.fieldColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.valueColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.showProjectSummaryTaskCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // detailsListView
            // 
            this.detailsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fieldColumnHeader,
            this.valueColumnHeader});
            this.detailsListView.FullRowSelect = true;
            this.detailsListView.Location = new System.Drawing.Point(12, 12);
            this.detailsListView.Name = "detailsListView";
            this.detailsListView.Size = new System.Drawing.Size(400, 300);
            this.detailsListView.TabIndex = 0;
            this.detailsListView.View = System.Windows.Forms.View.Details;
            // 
            // fieldColumnHeader
            // 
            this.fieldColumnHeader.Text = "Field";
            this.fieldColumnHeader.Width = 120;
            // 
            // valueColumnHeader
            // 
            this.valueColumnHeader.Text = "Value";
            this.valueColumnHeader.Width = 260;
            // 
            // showProjectSummaryTaskCheckBox
            // 
            this.showProjectSummaryTaskCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showProjectSummaryTaskCheckBox.AutoSize = true;
            this.showProjectSummaryTaskCheckBox.Location = new System.Drawing.Point(12, 322);
            this.showProjectSummaryTaskCheckBox.Name = "showProjectSummaryTaskCheckBox";
            this.showProjectSummaryTaskCheckBox.TabIndex = 1;
            this.showProjectSummaryTaskCheckBox.Text = "Show the project summary task";
            this.showProjectSummaryTaskCheckBox.CheckedChanged += new System.EventHandler(this.showProjectSummaryTaskCheckBox_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(175, 350);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(256, 350);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(337, 350);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = "Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // ProjectStatusForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(424, 385);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.showProjectSummaryTaskCheckBox);
            this.Controls.Add(this.detailsListView);
            this.MinimizeBox = false;
            this.Name = "ProjectStatusForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Details";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
