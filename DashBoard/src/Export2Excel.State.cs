/*
 * Holds the export dialog's helper types, its state, the code that puts saved settings into its
 * controls, and the handlers of its option controls. RestoreSettings reads
 * Properties.Settings.Default into every page with restoring set, and ticks the data-set check
 * boxes last. The viewer column lists must be set before it runs, since a viewer-columns option is
 * restored only when its list is not null. Each data set's text is kept in its Output field, and
 * GetOutputTables pairs the ticked sets that have text with their sheet names. ShowAsCSVExport
 * turns the same dialog into a CSV export by hiding the options only a workbook has.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    public partial class Export2Excel : System.Windows.Forms.Form, IExportData
    {
        #region Types
        /// <summary>
        /// A column written to the export: the property read from each item, the header shown,
        /// and its index in the item's property list.
        /// </summary>
        private class UsedColumn
        {
            public string ColName;
            public string ColDisplayName;
            /// <summary>
            /// The column's position in the item's property list, used to pick its value from each
            /// item.
            /// </summary>
            public int ColIndex;

            public UsedColumn(string colName, string colDisplayName, int colIndex)
            {
                ColName = colName;
                ColDisplayName = colDisplayName;
                ColIndex = colIndex;
            }
        }

        /// <summary>
        /// One exported table: the CSV file it was written to, the sheet and range name it goes to
        /// in the workbook, and the fill of each of its lines.
        /// </summary>
        private class TABLEINFORMATION
        {
            public string FileName;
            public string ExcelSheetName;
            public string ExcelSheetRangeName;
            /// <summary>
            /// One colour per line of the table, in the order the lines were written.
            /// </summary>
            public List<Color> RowColors;

            public TABLEINFORMATION(string fileName, string excelSheetName, string excelSheetRangeName, List<Color> rowColors)
            {
                FileName = fileName;
                ExcelSheetName = excelSheetName;
                ExcelSheetRangeName = excelSheetRangeName;
                RowColors = rowColors;
            }
        }

        /// <summary>
        /// A line of the change history: the task as it stood, and the change that made it so
        /// (null for the scheduled state).
        /// </summary>
        private class ChangeHistoryItem
        {
            public DMPTask Task;
            /// <summary>
            /// Null marks the line for the task as scheduled, before any change.
            /// </summary>
            public TaskChange Change;

            public ChangeHistoryItem(DMPTask task, TaskChange change)
            {
                Task = task;
                Change = change;
            }
        }

        /// <summary>
        /// A task's line in a task usage export, which reads the task's own properties.
        /// </summary>
        private class DMPTaskUsage
        {
            private DMPTask task;

            public DMPTaskUsage(DMPTask task)
            {
                this.task = task;
            }

            public DMPTask GetTask()
            {
                return task;
            }
        }
        #endregion

        #region Fields
        // HRESULT of Excel failing to read its type library (missing language pack).
        private const int TYPE_E_INVDATAREAD = unchecked((int)0x80028018);

        private const string changeStr = "Change";
        private const string newTaskStr = "New task";
        private const string pendingChangeStr = "Pending change";
        private const string pendingNewTaskStr = "Pending new task";

        private System.Text.StringBuilder OutputCSVText;
        /// <summary>
        /// The text of each data set; GetOutputTables skips a set whose text is still null, even
        /// when its box is ticked.
        /// </summary>
        protected string OutputTasks;
        protected string OutputResources;
        protected string OutputTaskTimephased;
        protected string OutputResourceTimephased;
        protected string OutputChangeHistory;

        private string ExportTaskLocation;
        private string ExportTaskHistoryLocation;
        private string ExportResourceLocation;
        private string ExportTaskTimephasedLocation;
        private string ExportResourceTimephasedLocation;

        /// <summary>
        /// Columns the viewer supplied; a null list means none, and the matching viewer-columns
        /// option then restores unticked.
        /// </summary>
        private List<string> viewerTaskColumns;
        private List<string> viewerResourceColumns;
        private List<string> viewerTaskUsageColumns;
        private List<string> viewerResourceUsageColumns;
        private List<CustomColorRule> viewerColorRules;
        private bool viewerInheritsDefaultColors;

        /// <summary>
        /// Set while the saved settings are put into the controls.
        /// </summary>
        private bool restoring;

        /// <summary>
        /// Changes by task unique ID, fetched from the server when change history is exported.
        /// </summary>
        private Dictionary<int, TaskChanges> ChangeHistory;

        private List<DataManagerProject> DMPs;

        /// <summary>
        /// With custom colours, items no rule colours keep the viewer's colours.
        /// </summary>
        private bool UseLPColors = true;
        #endregion

        #region Settings
        /// <summary>
        /// Puts the settings StoreSettings saved back into the controls, and fills the column lists
        /// with the saved column choices.
        /// </summary>
        private void RestoreSettings()
        {
            // Raised before any control is set, so handlers that check restoring can tell settings
            // being loaded from user edits.
            restoring = true;
            try
            {
                Properties.Settings settings = Properties.Settings.Default;
                // Both delegates are null when there is no default plan, and the column names are
                // then translated without custom headers.
                DGVColumnsHelper.GetCustomColumnHeaderDeleg taskHeader = DefaultDMP != null ? DefaultDMP.GetCustomTaskColumnHeader : (DGVColumnsHelper.GetCustomColumnHeaderDeleg)null;
                DGVColumnsHelper.GetCustomColumnHeaderDeleg resourceHeader = DefaultDMP != null ? DefaultDMP.GetCustomResourceColumnHeader : (DGVColumnsHelper.GetCustomColumnHeaderDeleg)null;

                IncludeHeaderCheckbox.Checked = settings.ExcelExportIncludeHeaderRow;
                maintainOutlineIndentCheckBox.Checked = settings.ExcelExportMaintainOutlineIndentation;
                autoFitCheckBox.Checked = settings.ExcelExportAutoFit;
                // Clamped to the control's range, since a saved count above Maximum or below
                // Minimum would make the assignment throw.
                blankRowsNumericUpDown.Value = Math.Max(blankRowsNumericUpDown.Minimum, Math.Min(blankRowsNumericUpDown.Maximum, settings.ExcelExportNumberOfEmptyRows));

                UseLPColors = settings.ExcelExportLPColors;
                useCustomColorsRadioButton.Checked = settings.ExcelExportCustomColors;
                // No colouring is ticked when its own flag was saved or custom colours were off,
                // so the colour choice is never left empty.
                noColoringRadioButton.Checked = settings.ExcelExportNoColors || !settings.ExcelExportCustomColors;
                // Rules are rebuilt from the saved list, so any rules already held are dropped
                // first.
                colorRules.Clear();
                if (settings.ExcelExportCustomColorRules != null)
                {
                    // No increment here: Restore returns the index after the entries it read, so
                    // each rule may take several entries, and it must return a value past i.
                    for (int i = 0; i < settings.ExcelExportCustomColorRules.Count; )
                    {
                        CustomColorRule rule = new CustomColorRule();
                        i = rule.Restore(settings.ExcelExportCustomColorRules, i);
                        colorRules.Add(rule);
                    }
                }

                exportExcelTextBox.Text = settings.ExcelLastExcelPath;

                // The current choice starts from the default export set, translated to display
                // headers; UpdateColumns then works from the full column set into TaskColumns.
                CurrentTaskColumns = DGVColumnsHelper.TranslateColumnsToDisplay(taskHeader, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_COLUMNS));
                UpdateColumns(taskHeader, taskColumnCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS, ref TaskColumns, CurrentTaskColumns);
                exportAllTaskColumnsCheckBox.Checked = settings.ExcelTaskExportAllColumns;
                // Restored ticked only when the viewer supplied task columns.
                exportViewerTaskColumnsCheckBox.Checked = settings.ExcelTaskExportViewerColumns && viewerTaskColumns != null;
                TaskSheetTextBox.Text = settings.ExcelTaskSheetName;
                TaskRangeNameTextBox.Text = settings.ExcelTaskRangeName;

                CurrentResourceColumns = DGVColumnsHelper.TranslateColumnsToDisplay(resourceHeader, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_COLUMNS));
                UpdateColumns(resourceHeader, resourceColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS, ref ResourceColumns, CurrentResourceColumns);
                exportAllResourceColumnsCheckBox.Checked = settings.ExcelResourceExportAllColumns;
                exportViewerResourceColumnsCheckBox.Checked = settings.ExcelResourceExportViewerColumns && viewerResourceColumns != null;
                ResourceSheetNameTextbox.Text = settings.ExcelResourceSheetName;
                ResourceRangeNameTextBox.Text = settings.ExcelResourceRangeName;

                CurrentTaskTimephasedColumns = DGVColumnsHelper.TranslateColumnsToDisplay(taskHeader, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_COLUMNS));
                UpdateColumns(taskHeader, timephasedTaskColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS, ref TaskTimephasedColumns, CurrentTaskTimephasedColumns);
                CurrentTaskTimephasedFields = DGVColumnsHelper.TranslateColumnsToDisplay(taskHeader, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_FIELDS));
                UpdateColumns(taskHeader, timephasedTaskFieldsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.PROJECT_TASK_TIMEPHASED_FIELDS, ref TaskTimephasedFields, CurrentTaskTimephasedFields);
                exportViewerTaskUsageColumnsCheckBox.Checked = settings.ExcelTaskTimephasedExportViewerColumns && viewerTaskUsageColumns != null;
                TaskTimephasedSheetNameTextBox.Text = settings.ExcelTaskTimephasedDataSheetName;
                TaskTimephasedRangeNameTextBox.Text = settings.ExcelTaskTimephasedDataRangeName;
                // Saved dates outside the picker's range leave the picker's own date.
                RestoreDate(taskTPFromDateTimePicker, settings.ExcelExportTaskTimephasedFrom);
                RestoreDate(taskTPToDateTimePicker, settings.ExcelExportTaskTimephasedTo);
                // A zoom below 0 was never saved: the control keeps its own.
                if (settings.ExcelExportTaskTPTimescaleZoom >= 0)
                    TaskTPDateHeaderZoom = (GanttInterfaceHelperClass.ZOOMUNIT)settings.ExcelExportTaskTPTimescaleZoom;
                // At least 1: a saved 0 or a negative count becomes 1.
                TaskTPDateHeaderZoomUnits = Math.Max(1, settings.ExcelExportTaskTPTimescaleZoomUnits);
                // Reads the zoom just restored above, so the zoom must be set before the format.
                if (!string.IsNullOrEmpty(settings.ExcelExportTaskTPTimescaleFormatting))
                    TaskTPDateHeaderFormat = new GanttDateTimeFormatter.FormatInfo(GanttDateTimeFormatter.GetFormatInfo(settings.ExcelExportTaskTPTimescaleFormatting, TaskTPDateHeaderZoom));
                taskTPEntireProjectRadioButton.Checked = settings.ExcelExportTaskTPEntireProject;
                taskTPSelectedTimescaleRadioButton.Checked = settings.ExcelExportTaskTPSelectedDates;
                exportTimephasedSummaryTasksCheckBox.Checked = settings.ExcelExportSummaryTasksTimephased;
                exportTimephasedTasksCheckBox.Checked = settings.ExcelExportNormalTasksTimephased;
                exportTimephasedTaskAssignmentsCheckBox.Checked = settings.ExcelExportTaskAssignmentsTimephased;

                // The resource usage page takes its columns and fields from the resource sets,
                // with the resource header delegate.
                CurrentResourceTimephasedColumns = DGVColumnsHelper.TranslateColumnsToDisplay(resourceHeader, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_COLUMNS));
                UpdateColumns(resourceHeader, timephasedResourceColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS, ref ResourceTimephasedColumns, CurrentResourceTimephasedColumns);
                CurrentResourceTimephasedFields = DGVColumnsHelper.TranslateColumnsToDisplay(resourceHeader, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_FIELDS));
                UpdateColumns(resourceHeader, timephasedResourceFieldsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.PROJECT_RESOURCE_TIMEPHASED_FIELDS, ref ResourceTimephasedFields, CurrentResourceTimephasedFields);
                exportViewerResourceUsageColumnsCheckBox.Checked = settings.ExcelResourceTimephasedExportViewerColumns && viewerResourceUsageColumns != null;
                ResourceTimephasedSheetNameTextBox.Text = settings.ExcelResourceTimephasedDataSheetName;
                ResourceTimephasedRangeNameTextBox.Text = settings.ExcelResourceTimephasedDataRangeName;
                RestoreDate(resourceTPFromDateTimePicker, settings.ExcelExportResourceTPTimephasedFrom);
                RestoreDate(resourceTPToDateTimePicker, settings.ExcelExportResourceTPTimephasedTo);
                if (settings.ExcelExportResourceTPTimescaleZoom >= 0)
                    ResourceTPDateHeaderZoom = (GanttInterfaceHelperClass.ZOOMUNIT)settings.ExcelExportResourceTPTimescaleZoom;
                ResourceTPDateHeaderZoomUnits = Math.Max(1, settings.ExcelExportResourceTPTimescaleZoomUnits);
                if (!string.IsNullOrEmpty(settings.ExcelExportResourceTPTimescaleFormatting))
                    ResourceTPDateHeaderFormat = new GanttDateTimeFormatter.FormatInfo(GanttDateTimeFormatter.GetFormatInfo(settings.ExcelExportResourceTPTimescaleFormatting, ResourceTPDateHeaderZoom));
                resourceTPEntireProjectRadioButton.Checked = settings.ExcelExportResourceTPEntireProject;
                resourceTPSelectedTimescaleRadioButton.Checked = settings.ExcelExportResourceTPSelectedDates;
                exportTimephasedResourcesCheckBox.Checked = settings.ExcelExportNormalResourcesTimephased;
                exportTimephasedResourceAssignmentsCheckBox.Checked = settings.ExcelExportResourceAssignmentsTimephased;

                // Change history lines are tasks, so they use the task columns and the task header
                // delegate.
                CurrentChangeHistoryColumns = DGVColumnsHelper.TranslateColumnsToDisplay(taskHeader, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_CHANGE_HISTORY_COLUMNS));
                UpdateColumns(taskHeader, changeHistoryColumnsCheckedListBox, DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS, ref ChangeHistoryColumns, CurrentChangeHistoryColumns);
                exportAllChangeHistoryColumnsCheckBox.Checked = settings.ExcelChangeHistoryExportAllColumns;
                exportViewerChangeHistoryColumnsCheckBox.Checked = settings.ExcelChangeHistoryExportViewerColumns && viewerTaskColumns != null;
                // Both buttons are set from the one flag, so exactly one of them ends up ticked.
                groupChangesRadioButton.Checked = settings.ExcelChangeHistoryGroupChanges;
                oneChangePerLineRadioButton.Checked = !settings.ExcelChangeHistoryGroupChanges;
                exportAllChangedColumnsCheckBox.Checked = settings.ExcelChangeHistoryAllChangedColumns;
                excludeParentTasksCheckBox.Checked = settings.ExcelChangeHistoryChildTasksOnly;
                onlyChangedTasksCheckBox.Checked = settings.ExcelChangeHistoryChangedTasksOnly;
                includePendingSuggestionsCheckBox.Checked = settings.ExcelExportIncludePendingSuggestions;
                includeChangeInfoCheckBox.Checked = settings.ExcelChangeHistoryIncludeChangeInfo;
                TaskHistorySheetNameTextbox.Text = settings.ExcelTaskHistorySheetName;
                TaskHistoryRangeNameTextBox.Text = settings.ExcelTaskHistoryRangeName;

                // The data sets last, so their handlers see the options above.
                exportTasksCheckBox.Checked = settings.ExcelExportTasks;
                exportResourcesCheckBox.Checked = settings.ExcelExportResources;
                exportTaskTimephasedDataCheckBox.Checked = settings.ExcelExportTasksTimephased;
                exportResourceTPDataCheckBox.Checked = settings.ExcelExportResourcesTimephased;
                exportChangeHistoryCheckBox.Checked = settings.ExcelExportChangeHistory;
                // Called directly because CheckedChanged does not fire when a box keeps the value
                // it had, and the controls that depend on the data sets must still be updated.
                exportTasksRadioButton_CheckedChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so restoring is still cleared below and the
                // controls keep whatever was set before the failure.
                Logging.Log(ex);
            }
            restoring = false;
        }

        /// <summary>
        /// A saved date outside the picker's range (one never saved) leaves the picker as it is.
        /// </summary>
        private static void RestoreDate(DateTimePicker picker, DateTime date)
        {
            // DateTimePicker.Value throws ArgumentOutOfRangeException outside MinDate and MaxDate,
            // so such dates are skipped.
            if (date >= picker.MinDate && date <= picker.MaxDate)
                picker.Value = date;
        }
        #endregion

        #region Handlers
        private void useCustomColorsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both colour handlers read the custom-colours button, so either event leaves the same
            // state.
            configureCustomColorsButton.Enabled = useCustomColorsRadioButton.Checked;
        }

        private void noColoringRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            configureCustomColorsButton.Enabled = useCustomColorsRadioButton.Checked;
        }

        private void configureCustomColorsButton_Click(object sender, EventArgs e)
        {
            // The dialog works on colorRules, and UseLPColors changes only when the user confirms
            // with OK.
            using (CustomColorsDialog dialog = new CustomColorsDialog(colorRules))
            {
                dialog.InheritDefaultColors = UseLPColors;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    UseLPColors = dialog.InheritDefaultColors;
            }
        }

        private void entireProjectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The date pickers take input only when a selected timescale is chosen.
            taskTPFromDateTimePicker.Enabled = taskTPSelectedTimescaleRadioButton.Checked;
            taskTPToDateTimePicker.Enabled = taskTPSelectedTimescaleRadioButton.Checked;
        }

        private void selectedTimescaleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share one handler, so switching either way updates the pickers.
            entireProjectRadioButton_CheckedChanged(sender, e);
        }

        private void resourceTPEntireProjectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the task pickers, for the resource usage dates.
            resourceTPFromDateTimePicker.Enabled = resourceTPSelectedTimescaleRadioButton.Checked;
            resourceTPToDateTimePicker.Enabled = resourceTPSelectedTimescaleRadioButton.Checked;
        }

        private void resourceTPSelectedTimescaleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            resourceTPEntireProjectRadioButton_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Copies the Excel templates shipped in the resources folder to a folder the user picks.
        /// </summary>
        private void getTemplatesButton_Click(object sender, EventArgs e)
        {
            string source = Path.Combine(ApplicationPaths.Resources, "Templates");
            // The pattern matches every extension starting with .xlt, so .xltx and .xltm templates
            // are included; a missing folder counts as no templates.
            string[] templates = Directory.Exists(source) ? Directory.GetFiles(source, "*.xlt*") : new string[0];
            if (templates.Length == 0)
            {
                MessageBox.Show(this, "No templates were found in " + source + ".", "Get Templates", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                foreach (string template in templates)
                    File.Copy(template, Path.Combine(folderBrowserDialog.SelectedPath, Path.GetFileName(template)), true);
                MessageBox.Show(this, templates.Length + " template(s) saved to " + folderBrowserDialog.SelectedPath + ".", "Get Templates", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                MessageBox.Show(this, "Saving the templates failed: " + ex.Message, "Get Templates", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void moreTemplatesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonFunctions.LaunchURL("http://forum.melnotia.example/index.php?showforum=11");
        }
        #endregion

        #region CSV output
        /// <summary>
        /// The file named in the dialog.
        /// </summary>
        protected string ExportFileName
        {
            // Read straight from the text box, with no check that the path exists or is valid.
            get { return exportExcelTextBox.Text; }
        }

        /// <summary>
        /// The text of each selected data set, under its sheet name, in dialog order.
        /// </summary>
        protected List<KeyValuePair<string, string>> GetOutputTables()
        {
            // Order is fixed: tasks, resources, task usage, resource usage, then change history.
            // The key is the sheet name box's text, which names the file in CSV mode.
            List<KeyValuePair<string, string>> tables = new List<KeyValuePair<string, string>>();
            if (exportTasksCheckBox.Checked && OutputTasks != null) tables.Add(new KeyValuePair<string, string>(TaskSheetTextBox.Text, OutputTasks));
            if (exportResourcesCheckBox.Checked && OutputResources != null) tables.Add(new KeyValuePair<string, string>(ResourceSheetNameTextbox.Text, OutputResources));
            if (exportTaskTimephasedDataCheckBox.Checked && OutputTaskTimephased != null) tables.Add(new KeyValuePair<string, string>(TaskTimephasedSheetNameTextBox.Text, OutputTaskTimephased));
            if (exportResourceTPDataCheckBox.Checked && OutputResourceTimephased != null) tables.Add(new KeyValuePair<string, string>(ResourceTimephasedSheetNameTextBox.Text, OutputResourceTimephased));
            if (exportChangeHistoryCheckBox.Checked && OutputChangeHistory != null) tables.Add(new KeyValuePair<string, string>(TaskHistorySheetNameTextbox.Text, OutputChangeHistory));
            return tables;
        }

        /// <summary>
        /// Shows the dialog as a CSV export: the options that only a workbook has are hidden and
        /// the sheet names name the files.
        /// </summary>
        protected void ShowAsCSVExport()
        {
            // Replace leaves the title unchanged when it does not contain that phrase.
            Text = Text.Replace("Excel Spreadheet", "CSV File");
            exportGroupBox.Text = "CSV Export";
            label1.Text = "CSV file:";
            openFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            // Lets the user type a file that does not exist yet, as a new CSV file must be.
            openFileDialog1.CheckFileExists = false;
            // The boxes that held sheet names now name each set's file.
            foreach (Control control in new Control[] { label2, label3, label4, label11, label13 })
                control.Text = "File name:";
            // Range names, sizing, blank rows, templates and related labels have no meaning in a
            // CSV file, so they are hidden.
            foreach (Control control in new Control[] { label5, label6, label7, label10, label12, TaskRangeNameTextBox, ResourceRangeNameTextBox,
                TaskTimephasedRangeNameTextBox, ResourceTimephasedRangeNameTextBox, TaskHistoryRangeNameTextBox, autoFitCheckBox, blankRowsNumericUpDown,
                label18, label19, groupBox4, getTemplatesButton, moreTemplatesLinkLabel })
                control.Visible = false;
            // A CSV file carries no fill, so colouring is turned off.
            noColoringRadioButton.Checked = true;
        }
        #endregion
    }
}
