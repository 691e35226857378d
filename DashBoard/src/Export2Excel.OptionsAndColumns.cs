/*
 * Keeps the Excel export options form consistent and saves what the user picked. Each data set
 * (tasks, resources, task and resource timephased data, change history) has a CheckedChanged
 * handler. The handler enables the output path controls while SomethingSelected is true and
 * enables that set's own controls. Unless settings are being restored, it also brings that set's
 * options tab forward. StoreSettings first runs UpdateCurrentColumns, which copies the ticked
 * items of each column list box into the shared Current* lists, and then saves those lists by
 * column name. UpdateColumns fills each list box, and its item order has to match the Columns
 * list, because the later copy looks up Columns by item index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.Localization;
using DownloaderLibrary;

namespace DashBoard
{
    public partial class Export2Excel : System.Windows.Forms.Form, IExportData
    {
        #region Tasks
        /// <summary>
        /// Sets the task sheet name, range name and column controls to follow exportTasksCheckBox,
        /// then recomputes the path and Export button states, because turning off one set may leave
        /// nothing selected.
        /// </summary>
        private void exportTasksRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The path box is enabled only while SomethingSelected is true, and the browse button
            // copies its state, so both turn on or off together.
            exportExcelTextBox.Enabled = SomethingSelected;
            browseExcelButton.Enabled = exportExcelTextBox.Enabled;

            TaskSheetTextBox.Enabled = exportTasksCheckBox.Checked;
            TaskRangeNameTextBox.Enabled = exportTasksCheckBox.Checked;
            selectTaskColumnsLabel.Enabled = exportTasksCheckBox.Checked;
            exportAllTaskColumnsCheckBox.Enabled = exportTasksCheckBox.Checked;
            exportViewerTaskColumnsCheckBox.Enabled = exportTasksCheckBox.Checked;
            // The manual column list can be edited only when task export is on and neither the
            // all-columns box nor the viewer-columns box is checked. For example, if export is on
            // and all-columns is checked, the list stays disabled.
            taskColumnCheckedListBox.Enabled = exportTasksCheckBox.Checked && !(exportAllTaskColumnsCheckBox.Checked || exportViewerTaskColumnsCheckBox.Checked);
            // The restoring flag stops the tab from jumping while saved settings are loaded. Only
            // a change made outside restoring selects the task columns tab.
            if (!restoring && exportTasksCheckBox.Checked)
            {
                optionsTabControl.SelectedTab = taskColumnsTabPage;
            }
            // Recomputed after the other enable states, so the Export button reflects the
            // selection that now holds.
            ExportButton.Enabled = SomethingSelected;
        }
        #endregion

        #region Resources
        private void exportResourcesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            exportExcelTextBox.Enabled = SomethingSelected;
            browseExcelButton.Enabled = exportExcelTextBox.Enabled;

            ResourceSheetNameTextbox.Enabled = exportResourcesCheckBox.Checked;
            ResourceRangeNameTextBox.Enabled = exportResourcesCheckBox.Checked;
            selectResourceColumnsLabel.Enabled = exportResourcesCheckBox.Checked;
            exportAllResourceColumnsCheckBox.Enabled = exportResourcesCheckBox.Checked;
            exportViewerResourceColumnsCheckBox.Enabled = exportResourcesCheckBox.Checked;
            // Same rule as for tasks: the resource column list is editable only when resource
            // export is on and neither the all-columns box nor the viewer-columns box is checked.
            resourceColumnsCheckedListBox.Enabled = exportResourcesCheckBox.Checked && (!(exportAllResourceColumnsCheckBox.Checked || exportViewerResourceColumnsCheckBox.Checked));
            if (!restoring && exportResourcesCheckBox.Checked)
            {
                optionsTabControl.SelectedTab = resourceColumnsTabPage;
            }
            ExportButton.Enabled = SomethingSelected;
        }
        #endregion

        #region Task Timephased
        private void exportTimephasedDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Read once so that every timephased control below gets the same value.
            bool timephasedSelected = exportTaskTimephasedDataCheckBox.Checked;

            exportExcelTextBox.Enabled = SomethingSelected;
            browseExcelButton.Enabled = exportExcelTextBox.Enabled;

            TaskTimephasedSheetNameTextBox.Enabled = timephasedSelected;
            TaskTimephasedRangeNameTextBox.Enabled = timephasedSelected;
            // The timeline, include options and field tabs are all switched as a group with the
            // task timephased checkbox.
            timephasedTaskTimelineGroupBox.Enabled = timephasedSelected;
            tpTasksIncludeGroupBox.Enabled = timephasedSelected;
            taskTimephasedFieldsTabControl.Enabled = timephasedSelected;

            // Tab switching is skipped while restoring, for the same reason as in the other
            // handlers.
            if (!restoring && exportTaskTimephasedDataCheckBox.Checked)
            {
                optionsTabControl.SelectedTab = taskTimephasedTabPage;
            }
            ExportButton.Enabled = SomethingSelected;
        }
        #endregion

        #region Resource Timephased
        private void exportResourceTPDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the task timephased handler, but drives the resource timephased controls and
            // tab.
            bool timephasedSelected = exportResourceTPDataCheckBox.Checked;

            exportExcelTextBox.Enabled = SomethingSelected;
            browseExcelButton.Enabled = exportExcelTextBox.Enabled;

            ResourceTimephasedSheetNameTextBox.Enabled = timephasedSelected;
            ResourceTimephasedRangeNameTextBox.Enabled = timephasedSelected;
            timephasedResourceTimelineGroupBox.Enabled = timephasedSelected;
            tpResourcesIncludeGroupBox.Enabled = timephasedSelected;
            resourceTimephasedFieldsTabControl.Enabled = timephasedSelected;
            // Moves to the resource timephased tab only on a change made outside restoring.
            if (!restoring && exportResourceTPDataCheckBox.Checked)
            {
                optionsTabControl.SelectedTab = resourceTimephasedTabPage;
            }
            ExportButton.Enabled = SomethingSelected;
        }
        #endregion

        #region Task History
        private void exportChangeHistoryRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            exportExcelTextBox.Enabled = SomethingSelected;
            browseExcelButton.Enabled = exportExcelTextBox.Enabled;

            // Every change history option below is enabled and disabled together with
            // exportChangeHistoryCheckBox.
            TaskHistorySheetNameTextbox.Enabled = exportChangeHistoryCheckBox.Checked;
            TaskHistoryRangeNameTextBox.Enabled = exportChangeHistoryCheckBox.Checked;
            selectChangeHistoryColumnsLabel.Enabled = exportChangeHistoryCheckBox.Checked;
            exportAllChangeHistoryColumnsCheckBox.Enabled = exportChangeHistoryCheckBox.Checked;
            exportViewerChangeHistoryColumnsCheckBox.Enabled = exportChangeHistoryCheckBox.Checked;
            // Unlike tasks and resources, only the all-columns box locks this list. Checking the
            // viewer-columns box leaves the manual list editable.
            changeHistoryColumnsCheckedListBox.Enabled = exportChangeHistoryCheckBox.Checked && !exportAllChangeHistoryColumnsCheckBox.Checked;
            // The grouping choice and the filter checkboxes can only be edited while change
            // history export is on.
            groupChangesRadioButton.Enabled = exportChangeHistoryCheckBox.Checked;
            oneChangePerLineRadioButton.Enabled = exportChangeHistoryCheckBox.Checked;
            exportAllChangedColumnsCheckBox.Enabled = exportChangeHistoryCheckBox.Checked;
            excludeParentTasksCheckBox.Enabled = exportChangeHistoryCheckBox.Checked;
            onlyChangedTasksCheckBox.Enabled = exportChangeHistoryCheckBox.Checked;
            includePendingSuggestionsCheckBox.Enabled = exportChangeHistoryCheckBox.Checked;
            includeChangeInfoCheckBox.Enabled = exportChangeHistoryCheckBox.Checked;
            // A change made outside restoring brings the change history columns tab forward.
            if (!restoring && exportChangeHistoryCheckBox.Checked)
            {
                optionsTabControl.SelectedTab = changeHistoryColumnsTabPage;
            }
            ExportButton.Enabled = SomethingSelected;
        }
        #endregion

        #region Other
        /// <summary>
        /// Persists the current form state through StoreSettings.
        /// </summary>
        private void doneButton_Click(object sender, EventArgs e)
        {
            StoreSettings();
        }

        ///<summary>
        /// Update the lists of columns we will hit when exporting the different data sets. Based on whether the export sets should match the assessment viewer, or whether the columns should match these form settings.
        ///</summary>
        private void UpdateCurrentColumns()
        {
            // When the viewer-columns box is checked, the matching Current list is left as it was,
            // so the column picks saved earlier survive until viewer mode is turned off.
            if (!exportViewerTaskColumnsCheckBox.Checked)
            {
                UpdateCurrentColumns(taskColumnCheckedListBox, this.TaskColumns, CurrentTaskColumns);
            }

            if (!exportViewerResourceColumnsCheckBox.Checked)
            {
                UpdateCurrentColumns(resourceColumnsCheckedListBox, this.ResourceColumns, CurrentResourceColumns);

            }

            if (!exportViewerChangeHistoryColumnsCheckBox.Checked)
            {
                UpdateCurrentColumns(changeHistoryColumnsCheckedListBox, this.ChangeHistoryColumns, CurrentChangeHistoryColumns);
            }

            if (!exportViewerTaskUsageColumnsCheckBox.Checked)
            {
                UpdateCurrentColumns(timephasedTaskColumnsCheckedListBox, this.TaskTimephasedColumns, CurrentTaskTimephasedColumns);
            }

            // The timephased field lists have no viewer option, so they are always rebuilt from
            // their list box.
            UpdateCurrentColumns(timephasedTaskFieldsCheckedListBox, this.TaskTimephasedFields, CurrentTaskTimephasedFields);

            if (!exportViewerResourceUsageColumnsCheckBox.Checked)
            {
                UpdateCurrentColumns(timephasedResourceColumnsCheckedListBox, this.ResourceTimephasedColumns, CurrentResourceTimephasedColumns);
            }

            UpdateCurrentColumns(timephasedResourceFieldsCheckedListBox, this.ResourceTimephasedFields, CurrentResourceTimephasedFields);

        }

        /// <summary>
        /// Rebuilds a column list box. It translates the default column set's headers through
        /// getCustomHeader, removes hidden fields and ticks the entries found in CurrentColumns.
        /// Columns is passed by ref so that the caller's field ends up holding the new list in the
        /// same order as the box items, which UpdateCurrentColumns relies on.
        /// </summary>
        private void UpdateColumns(DGVColumnsHelper.GetCustomColumnHeaderDeleg getCustomHeader, CheckedListBox checkedListBox, DGVColumnsHelper.DefaultColumnSets columnSetToUse, ref List<DGVColumnsHelper.ColumnHelper> Columns, List<DGVColumnsHelper.ColumnHelper> CurrentColumns)
        {
            checkedListBox.Items.Clear();
            // Columns is replaced rather than edited, so any earlier filtering is thrown away and
            // applied again below.
            Columns = DGVColumnsHelper.TranslateColumnsToDisplay(getCustomHeader, DGVColumnsHelper.GetColumns(columnSetToUse));

            // Each secure project removes its hidden fields, so with several secure projects
            // loaded the hidden fields of all of them are dropped. Only
            // resourceColumnsCheckedListBox is filtered against hidden resource fields; every
            // other list box is filtered against hidden task fields.
            foreach (DataManagerProject DMP in DMPs)
            {
                if (DMP.IsSecureFile)
                {
                    if (checkedListBox == resourceColumnsCheckedListBox)
                        Columns.RemoveAll(column => DMP.IsHiddenResourceField(column.ColPropertyName));
                    else
                        Columns.RemoveAll(column => DMP.IsHiddenTaskField(column.ColPropertyName));
                }
            }

            // Items are added in the same order as Columns, so item i and Columns[i] always refer
            // to the same column.
            for (int i = 0; i < Columns.Count; i++)
            {
                // The tick state comes from CurrentColumns.Contains. A column stays ticked across
                // a rebuild only if ColumnHelper equality matches it to an entry already in
                // CurrentColumns.
                checkedListBox.Items.Add(Columns[i].ColDisplayName, CurrentColumns.Contains(Columns[i]));
            }
        }

        /// <summary>
        /// Rebuilds CurrentColumns from the ticked items by index. For example, if the items are A,
        /// B and C and B and C are ticked, the result is Columns[1] and Columns[2]. Columns must
        /// therefore be the same list that filled the box, or the wrong columns are picked up or an
        /// index can run past its end.
        /// </summary>
        private void UpdateCurrentColumns(CheckedListBox checkedListBox, List<DGVColumnsHelper.ColumnHelper> Columns, List<DGVColumnsHelper.ColumnHelper> CurrentColumns)
        {
            // The list is cleared first so that unticked columns drop out. It is changed in place,
            // so the caller's Current* field sees the new contents.
            CurrentColumns.Clear();
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                if (checkedListBox.GetItemChecked(i))
                {
                    CurrentColumns.Add(Columns[i]);
                }
            }
        }

        /// <summary>
        /// Save the user selections on this form to the application settings system.
        /// </summary>
        protected void StoreSettings()
        {
            // The export flags for the five data sets are saved first and read back on the next
            // restore.
            DashBoard.Properties.Settings.Default.ExcelExportTasks = exportTasksCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportResources = exportResourcesCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportTasksTimephased = this.exportTaskTimephasedDataCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportResourcesTimephased = this.exportResourceTPDataCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportChangeHistory = exportChangeHistoryCheckBox.Checked;

            DashBoard.Properties.Settings.Default.ExcelExportIncludeHeaderRow = this.IncludeHeaderCheckbox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportMaintainOutlineIndentation = this.maintainOutlineIndentCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportAutoFit = this.autoFitCheckBox.Checked;

            // The decimal value from the spinner is cast to int, which drops any fractional part.
            DashBoard.Properties.Settings.Default.ExcelExportNumberOfEmptyRows = (int)this.blankRowsNumericUpDown.Value;

            DashBoard.Properties.Settings.Default.ExcelExportNoColors = this.noColoringRadioButton.Checked;
            // The built-in colors flag comes from the UseLPColors property, not directly from a
            // radio button.
            DashBoard.Properties.Settings.Default.ExcelExportLPColors = UseLPColors;
            DashBoard.Properties.Settings.Default.ExcelExportCustomColors = this.useCustomColorsRadioButton.Checked;

            #region Custom Color rules are handled separately
            // Creates the list when settings hold none yet, so the Clear and Store calls below
            // always have a list to work on.
            if (DashBoard.Properties.Settings.Default.ExcelExportCustomColorRules == null)
            {
                DashBoard.Properties.Settings.Default.ExcelExportCustomColorRules = new System.Collections.ArrayList();
            }
            // Cleared before refilling so that deleted rules are not kept. Each rule then appends
            // its own data through Store, in the order of colorRules.
            DashBoard.Properties.Settings.Default.ExcelExportCustomColorRules.Clear();
            foreach (CustomColorRule rule in colorRules)
            {
                rule.Store(DashBoard.Properties.Settings.Default.ExcelExportCustomColorRules);
            }
            #endregion

            // One list is reused for every column set and cleared before each one.
            List<string> columnNames = new List<string>();
            // Must run before the Current* lists are read below, so the saved columns match the
            // boxes as they are ticked now.
            UpdateCurrentColumns();

            DashBoard.Properties.Settings.Default.ExcelLastExcelPath = exportExcelTextBox.Text;

            #region Task Columns
            DashBoard.Properties.Settings.Default.ExcelTaskExportAllColumns = exportAllTaskColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelTaskExportViewerColumns = exportViewerTaskColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelTaskSheetName = TaskSheetTextBox.Text;
            DashBoard.Properties.Settings.Default.ExcelTaskRangeName = TaskRangeNameTextBox.Text;

            columnNames.Clear();
            foreach (DGVColumnsHelper.ColumnHelper col in CurrentTaskColumns)
            {
                columnNames.Add(col.ColName);
            }
            // Saves internal column names (ColName), not display names, under the task export
            // default set.
            DGVColumnsHelper.SetUserColumns(columnNames, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_COLUMNS);

            #endregion

            #region Resource Columns
            // The resource options and columns are saved the same way as the task options.
            DashBoard.Properties.Settings.Default.ExcelResourceExportAllColumns = exportAllResourceColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelResourceExportViewerColumns = exportViewerResourceColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelResourceSheetName = this.ResourceSheetNameTextbox.Text;
            DashBoard.Properties.Settings.Default.ExcelResourceRangeName = this.ResourceRangeNameTextBox.Text;


            columnNames.Clear();
            foreach (DGVColumnsHelper.ColumnHelper col in CurrentResourceColumns)
            {
                columnNames.Add(col.ColName);
            }
            // Stored under the resource export default set key.
            DGVColumnsHelper.SetUserColumns(columnNames, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_COLUMNS);
            #endregion

            #region Task Timephased
            // Task timephased settings store a viewer-columns flag but no all-columns flag.
            DashBoard.Properties.Settings.Default.ExcelTaskTimephasedExportViewerColumns = exportViewerTaskUsageColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelTaskTimephasedDataSheetName = TaskTimephasedSheetNameTextBox.Text;
            DashBoard.Properties.Settings.Default.ExcelTaskTimephasedDataRangeName = TaskTimephasedRangeNameTextBox.Text;
            // The From and To dates are saved together with the choice between the entire project
            // and the selected dates.
            DashBoard.Properties.Settings.Default.ExcelExportTaskTimephasedFrom = taskTPFromDateTimePicker.Value;
            DashBoard.Properties.Settings.Default.ExcelExportTaskTimephasedTo = taskTPToDateTimePicker.Value;
            // The header format is saved as its user string, and the zoom value is cast to int
            // before saving.
            DashBoard.Properties.Settings.Default.ExcelExportTaskTPTimescaleFormatting = this.TaskTPDateHeaderFormat.UserString;
            DashBoard.Properties.Settings.Default.ExcelExportTaskTPTimescaleZoom = (int)this.TaskTPDateHeaderZoom;
            DashBoard.Properties.Settings.Default.ExcelExportTaskTPTimescaleZoomUnits = TaskTPDateHeaderZoomUnits;
            DashBoard.Properties.Settings.Default.ExcelExportTaskTPEntireProject = taskTPEntireProjectRadioButton.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportTaskTPSelectedDates = taskTPSelectedTimescaleRadioButton.Checked;
            // These three flags record which task row kinds go into the timephased export.
            DashBoard.Properties.Settings.Default.ExcelExportSummaryTasksTimephased = this.exportTimephasedSummaryTasksCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportNormalTasksTimephased = this.exportTimephasedTasksCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportTaskAssignmentsTimephased = this.exportTimephasedTaskAssignmentsCheckBox.Checked;

            columnNames.Clear();
            foreach (DGVColumnsHelper.ColumnHelper col in CurrentTaskTimephasedColumns)
            {
                columnNames.Add(col.ColName);
            }
            // The task timephased columns and fields are saved as two separate column sets.
            DGVColumnsHelper.SetUserColumns(columnNames, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_COLUMNS);

            columnNames.Clear();
            foreach (DGVColumnsHelper.ColumnHelper col in CurrentTaskTimephasedFields)
            {
                columnNames.Add(col.ColName);
            }
            DGVColumnsHelper.SetUserColumns(columnNames, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_FIELDS);

            #endregion

            #region Resource Timephased
            // Mirrors the task timephased block for resources.
            DashBoard.Properties.Settings.Default.ExcelResourceTimephasedExportViewerColumns = exportViewerResourceUsageColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelResourceTimephasedDataSheetName = ResourceTimephasedSheetNameTextBox.Text;
            DashBoard.Properties.Settings.Default.ExcelResourceTimephasedDataRangeName = ResourceTimephasedRangeNameTextBox.Text;
            DashBoard.Properties.Settings.Default.ExcelExportResourceTPTimephasedFrom = resourceTPFromDateTimePicker.Value;
            DashBoard.Properties.Settings.Default.ExcelExportResourceTPTimephasedTo = resourceTPToDateTimePicker.Value;
            DashBoard.Properties.Settings.Default.ExcelExportResourceTPTimescaleFormatting = this.ResourceTPDateHeaderFormat.UserString;
            DashBoard.Properties.Settings.Default.ExcelExportResourceTPTimescaleZoom = (int)this.ResourceTPDateHeaderZoom;
            DashBoard.Properties.Settings.Default.ExcelExportResourceTPTimescaleZoomUnits = ResourceTPDateHeaderZoomUnits;
            DashBoard.Properties.Settings.Default.ExcelExportResourceTPEntireProject = resourceTPEntireProjectRadioButton.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportResourceTPSelectedDates = resourceTPSelectedTimescaleRadioButton.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportNormalResourcesTimephased = this.exportTimephasedResourcesCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportResourceAssignmentsTimephased = this.exportTimephasedResourceAssignmentsCheckBox.Checked;

            columnNames.Clear();
            foreach (DGVColumnsHelper.ColumnHelper col in CurrentResourceTimephasedColumns)
            {
                columnNames.Add(col.ColName);
            }
            // Resource timephased columns and fields are also saved to separate sets.
            DGVColumnsHelper.SetUserColumns(columnNames, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_COLUMNS);

            columnNames.Clear();
            foreach (DGVColumnsHelper.ColumnHelper col in CurrentResourceTimephasedFields)
            {
                columnNames.Add(col.ColName);
            }
            DGVColumnsHelper.SetUserColumns(columnNames, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_FIELDS);

            #endregion

            #region Change History
            // The change history layout and filter choices are saved next to its column flags.
            DashBoard.Properties.Settings.Default.ExcelChangeHistoryExportAllColumns = exportAllChangeHistoryColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelChangeHistoryExportViewerColumns = exportViewerChangeHistoryColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelChangeHistoryGroupChanges = this.groupChangesRadioButton.Checked;
            DashBoard.Properties.Settings.Default.ExcelChangeHistoryAllChangedColumns = this.exportAllChangedColumnsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelChangeHistoryChildTasksOnly = this.excludeParentTasksCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelChangeHistoryChangedTasksOnly = this.onlyChangedTasksCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelExportIncludePendingSuggestions = this.includePendingSuggestionsCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelChangeHistoryIncludeChangeInfo = this.includeChangeInfoCheckBox.Checked;
            DashBoard.Properties.Settings.Default.ExcelTaskHistorySheetName = TaskHistorySheetNameTextbox.Text;
            DashBoard.Properties.Settings.Default.ExcelTaskHistoryRangeName = TaskHistoryRangeNameTextBox.Text;

            columnNames.Clear();
            foreach (DGVColumnsHelper.ColumnHelper col in CurrentChangeHistoryColumns)
            {
                columnNames.Add(col.ColName);
            }
            // The last save: the change history column names go into their own default set.
            DGVColumnsHelper.SetUserColumns(columnNames, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_EXPORT_CHANGE_HISTORY_COLUMNS);

            #endregion
        }
        #endregion
    }
}
