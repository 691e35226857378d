using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace DashBoard
{
    /// <summary>
    /// Exports the tasks, resources and projects of a viewer to a PowerPoint presentation: one
    /// titled slide per page of rows, each holding a table of the viewer's columns.
    /// </summary>
    public class Export2PowerPoint : Form, IExportData
    {
        public const string ExportName = "PowerPoint presentation";
        private const int RowsPerSlide = 12;

        /// <summary>
        /// A table to put on slides: its title, column headers and rows of cell text.
        /// </summary>
        private class SlideTable
        {
            public string Title;
            public List<string> Headers = new List<string>();
            public List<List<string>> Rows = new List<List<string>>();
        }

        private List<SlideTable> tables = new List<SlideTable>();
        private List<string> viewerTaskColumns;
        private List<string> viewerResourceColumns;

        public Export2PowerPoint()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            if (LicenseController.IsPremiumViewerTrial())
                this.Text += " (Premium Viewer and above only)";
        }

        #region IExportData
        public List<string> ViewerTaskColumns { set { viewerTaskColumns = value; } }
        public List<string> ViewerResourceColumns { set { viewerResourceColumns = value; } }
        public List<string> ViewerTaskUsageColumns { set { } }
        public List<string> ViewerResourceUsageColumns { set { } }
        public List<string> ViewerProjectColumns { set { } }
        public List<string> ViewerChangeHistoryColumns { set { } }
        public List<CustomColorRule> ViewerColorRules { set { } }
        public bool ViewerInheritsDefaultColors { set { } }
        public List<DataManagerBase> DMBs { get; set; }

        public event EventHandler DoExport;

        public bool StartNewExportSession()
        {
            tables.Clear();
            return true;
        }

        /// <summary>
        /// Takes the tasks, resources and projects whose boxes are checked; the other lists have
        /// no slides.
        /// </summary>
        public void AddExportDataSource(List<IMailTemplateObject> objects, ExportDataManager.LISTTYPES SourceType, bool ExpandObjects)
        {
            if (objects == null || objects.Count == 0) return;
            SlideTable table = new SlideTable();
            List<string> columns;
            DGVColumnsHelper.GetCustomColumnHeaderDeleg header = null;
            DataManagerProject dmp = DMBs != null && DMBs.Count > 0 ? DMBs[0] as DataManagerProject : null;
            switch (SourceType)
            {
                case ExportDataManager.LISTTYPES.TASKS:
                    if (!tasksCheckBox.Checked) return;
                    table.Title = "Tasks";
                    columns = viewerTaskColumns ?? DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_COLUMNS);
                    if (dmp != null) header = dmp.GetCustomTaskColumnHeader;
                    break;
                case ExportDataManager.LISTTYPES.RESOURCES:
                    if (!resourcesCheckBox.Checked) return;
                    table.Title = "Resources";
                    columns = viewerResourceColumns ?? DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_COLUMNS);
                    if (dmp != null) header = dmp.GetCustomResourceColumnHeader;
                    break;
                case ExportDataManager.LISTTYPES.PROJECT:
                    if (!projectsCheckBox.Checked) return;
                    table.Title = "Projects";
                    columns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_PROJECT_COLUMNS);
                    break;
                default:
                    return;
            }

            // The objects name their properties by prefix and original column header.
            List<string> properties = objects[0].GetProperties();
            string prefix = objects[0].GetPropertyPrefix();
            List<string> used = new List<string>();
            foreach (DGVColumnsHelper.ColumnHelper column in DGVColumnsHelper.TranslateColumnsToDisplay(header, columns))
            {
                if (column != null && properties.Contains(prefix + column.ColOriginalDisplayName) && !used.Contains(prefix + column.ColOriginalDisplayName))
                {
                    used.Add(prefix + column.ColOriginalDisplayName);
                    table.Headers.Add(column.ColDisplayName);
                }
            }
            if (used.Count == 0) return;
            foreach (IMailTemplateObject item in objects)
            {
                List<string> row = new List<string>();
                foreach (string property in used)
                    row.Add(item.GetValue(property) ?? string.Empty);
                table.Rows.Add(row);
            }
            tables.Add(table);
        }

        public void PerformExport()
        {
            if (tables.Count == 0)
            {
                MessageBox.Show(this, "There was no data to export.", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Microsoft.Office.Interop.PowerPoint.Application powerPoint = new ApplicationClass();
            powerPoint.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
            Presentation presentation = powerPoint.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
            foreach (SlideTable table in tables)
            {
                int slides = (table.Rows.Count + RowsPerSlide - 1) / RowsPerSlide;
                for (int s = 0; s < slides; s++)
                {
                    int first = s * RowsPerSlide;
                    int count = Math.Min(RowsPerSlide, table.Rows.Count - first);
                    Slide slide = presentation.Slides.Add(presentation.Slides.Count + 1, PpSlideLayout.ppLayoutTitleOnly);
                    slide.Shapes.Title.TextFrame.TextRange.Text = slides > 1 ? string.Format("{0} ({1}/{2})", table.Title, s + 1, slides) : table.Title;
                    Microsoft.Office.Interop.PowerPoint.Table slideTable = slide.Shapes.AddTable(count + 1, table.Headers.Count, 20, 100, 680, 400).Table;
                    for (int c = 0; c < table.Headers.Count; c++)
                    {
                        slideTable.Cell(1, c + 1).Shape.TextFrame.TextRange.Text = table.Headers[c];
                        for (int r = 0; r < count; r++)
                            slideTable.Cell(r + 2, c + 1).Shape.TextFrame.TextRange.Text = table.Rows[first + r][c];
                    }
                }
            }
            if (fileTextBox.Text.Length > 0)
                presentation.SaveAs(fileTextBox.Text, PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoFalse);
            Cursor.Current = Cursors.Default;
            MessageBox.Show(this, "Export to PowerPoint completed: " + presentation.Slides.Count + " slide(s).", "Export Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region Handlers
        private void exportButton_Click(object sender, EventArgs e)
        {
            if (!Properties.Settings.Default.PremiumFeatureGrandfatherFlag && !FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                return;
            if (DoExport != null)
                DoExport(this, EventArgs.Empty);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = fileTextBox.Text;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                fileTextBox.Text = saveFileDialog1.FileName;
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            exportButton.Enabled = tasksCheckBox.Checked || resourcesCheckBox.Checked || projectsCheckBox.Checked;
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private CheckBox tasksCheckBox;
        private CheckBox resourcesCheckBox;
        private CheckBox projectsCheckBox;
        private Label fileLabel;
        private TextBox fileTextBox;
        private Button browseButton;
        private Button exportButton;
        private Button closeButton;
        private SaveFileDialog saveFileDialog1;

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
            this.tasksCheckBox = new System.Windows.Forms.CheckBox();
            this.resourcesCheckBox = new System.Windows.Forms.CheckBox();
            this.projectsCheckBox = new System.Windows.Forms.CheckBox();
            this.fileLabel = new System.Windows.Forms.Label();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // tasksCheckBox
            // 
            this.tasksCheckBox.AutoSize = true;
            this.tasksCheckBox.Checked = true;
            this.tasksCheckBox.Location = new System.Drawing.Point(12, 12);
            this.tasksCheckBox.Name = "tasksCheckBox";
            this.tasksCheckBox.Text = "Export tasks";
            this.tasksCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // resourcesCheckBox
            // 
            this.resourcesCheckBox.AutoSize = true;
            this.resourcesCheckBox.Location = new System.Drawing.Point(12, 35);
            this.resourcesCheckBox.Name = "resourcesCheckBox";
            this.resourcesCheckBox.Text = "Export resources";
            this.resourcesCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // projectsCheckBox
            // 
            this.projectsCheckBox.AutoSize = true;
            this.projectsCheckBox.Location = new System.Drawing.Point(12, 58);
            this.projectsCheckBox.Name = "projectsCheckBox";
            this.projectsCheckBox.Text = "Export project summary";
            this.projectsCheckBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.Location = new System.Drawing.Point(12, 90);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Text = "Save as:";
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new System.Drawing.Point(70, 87);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new System.Drawing.Size(250, 20);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(326, 85);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(245, 125);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.Text = "Export";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(326, 125);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.Text = "Close";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "pptx";
            this.saveFileDialog1.Filter = "PowerPoint presentations (*.pptx;*.ppt)|*.pptx;*.ppt|All files (*.*)|*.*";
            // 
            // Export2PowerPoint
            // 
            this.AcceptButton = this.exportButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(413, 160);
            this.Controls.Add(this.tasksCheckBox);
            this.Controls.Add(this.resourcesCheckBox);
            this.Controls.Add(this.projectsCheckBox);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Export2PowerPoint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export to PowerPoint";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
