/*
 * Turns lists of project objects into delimited text, one block per list type, in a WinForms
 * dialog that implements IExportData. AddExportDataSource does the work: it returns early for an
 * empty list or for a type whose export checkbox is off. Otherwise it calls UpdateCurrentColumns,
 * chooses the columns, writes an optional header and then rows for tasks, resources, task or
 * resource timephased data, or expanded change history. It stores the text and a parallel list of
 * row colours in that type's Output fields. The delimiter and text qualifier come from properties
 * fixed to comma and double quote. Timephased date ranges and formats are read live from the
 * form's controls and from the first project in DMPs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using System.Reflection;
using System.Web;
using ExplorerControlLibrary;
using System.Net.Mail;
using System.Drawing.Imaging;
using System.Text;




namespace DashBoard
{
    public partial class Export2Excel : Form, IExportData
    {
        /// <summary>
        /// Qualifier choices. TextQualifier returns DOUBLEQUOTATION, so the switch below always
        /// produces a double quote.
        /// </summary>
        private enum TextQualifierType { 
            DOUBLEQUOTATION,
            QUOTATION,
            NONE
        }

        TextQualifierType TextQualifier
        {
            get {
                return TextQualifierType.DOUBLEQUOTATION;
            }
        }

        /// <summary>
        /// Maps the qualifier enum to the text written around every header and field; NONE gives an
        /// empty string, which leaves fields unquoted.
        /// </summary>
        string TextQualifierString
        {
            get
            {
                string textQualifier = "\"";
                switch (TextQualifier)
                {
                case TextQualifierType.DOUBLEQUOTATION:
                    textQualifier = "\"";
                    break;
                case TextQualifierType.QUOTATION:
                    textQualifier = "'";
                    break;
                case TextQualifierType.NONE:
                    textQualifier = string.Empty;
                    break;
                }
                return textQualifier;
            }
        }

        /// <summary>
        /// Falls back to '"' when the string is empty, because indexing [0] on an empty string
        /// would throw.
        /// </summary>
        char TextQualifierChar
        {
            get {
                if (string.IsNullOrEmpty(TextQualifierString)) {
                    return '"';
                }

                return TextQualifierString[0];
            }
        }

        char EscapeCharacter = '\\';
        string EscapeString = "\\";

        /// <summary>
        /// Delimiter choices. Delimiter returns COMMA, so DelimiterString yields ",".
        /// </summary>
        private enum DelimiterType { 
            COMMA,
            TAB,
            COLON,
            DASH,
            DOT,
            QUESTIONMARK,
            SEMICOLON,
            SPACE,
            VERTICALLINE
        }

        DelimiterType Delimiter
        {
            get
            {
                return DelimiterType.COMMA;
            }
        }

        /// <summary>
        /// The local starts as "," so an unmatched enum value still yields a comma; every case maps
        /// to a single character, e.g. TAB to "\t".
        /// </summary>
        string DelimiterString
        {
            get
            {
                string delimiter = ",";
                switch (Delimiter)
                {
                case DelimiterType.COLON:
                    delimiter = ":";
                    break;
                case DelimiterType.COMMA:
                    delimiter = ",";
                    break;
                case DelimiterType.DASH:
                    delimiter = "-";
                    break;
                case DelimiterType.DOT:
                    delimiter = ".";
                    break;
                case DelimiterType.QUESTIONMARK:
                    delimiter = "?";
                    break;
                case DelimiterType.SEMICOLON:
                    delimiter = ";";
                    break;
                case DelimiterType.SPACE:
                    delimiter = " ";
                    break;
                case DelimiterType.TAB:
                    delimiter = "\t";
                    break;
                case DelimiterType.VERTICALLINE:
                    delimiter = "|";
                    break;
                }
                return delimiter;
            }
        }

        /// <summary>
        /// Each mapped delimiter is one character, so this equals DelimiterString[0]; the ','
        /// fallback covers an empty string.
        /// </summary>
        char DelimiterChar {
            get {
                if (string.IsNullOrEmpty(DelimiterString)) {
                    return ',';
                }
                return DelimiterString[0];
            }
        }

        private object oMissing = Missing.Value;
        private List<TABLEINFORMATION> Tables = new List<TABLEINFORMATION>();
        private DataManagerServerDataFacade serverFacade = new DataManagerServerDataFacade();


        /// <summary>
        /// Builds the designer controls, applies scaling, sets the icon, registers window
        /// persistence and help, and marks the caption for premium-viewer trials.
        /// </summary>
        public Export2Excel()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);

            this.Icon = ApplicationIcons.favicon;
            // The form's size, location and window state are registered under these three settings
            // names in the application's default settings.
            windowStateManager1.Register(this, DashBoard.Properties.Settings.Default, "ExcelExportDialogSize", "ExcelExportDialogLocation", "ExcelExportDialogWindowState");

            helpProvider1.SetHelpKeyword(this, "ProjectExportExcel.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // Only the caption changes here; no export option is disabled.
            if (LicenseController.IsPremiumViewerTrial())
            {
                this.Text += " (Premium Viewer and above only)";
            }
        }

        /// <summary>
        /// Column definitions per list type; AddExportDataSource reads only the Current lists
        /// below, after calling UpdateCurrentColumns.
        /// </summary>
        List<DGVColumnsHelper.ColumnHelper> TaskColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> ResourceColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> ChangeHistoryColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> TaskTimephasedColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> TaskTimephasedFields = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> ResourceTimephasedColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> ResourceTimephasedFields = new List<DGVColumnsHelper.ColumnHelper>();

        /// <summary>
        /// The column lists that AddExportDataSource reads for the active export; their order sets
        /// the leading output columns.
        /// </summary>
        List<DGVColumnsHelper.ColumnHelper> CurrentTaskColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> CurrentResourceColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> CurrentChangeHistoryColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> CurrentTaskTimephasedColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> CurrentTaskTimephasedFields = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> CurrentResourceTimephasedColumns = new List<DGVColumnsHelper.ColumnHelper>();
        List<DGVColumnsHelper.ColumnHelper> CurrentResourceTimephasedFields = new List<DGVColumnsHelper.ColumnHelper>();

        /// <summary>
        /// Row colours per list type, replaced as a whole at the end of AddExportDataSource; each
        /// list has one entry per output line, the header line included.
        /// </summary>
        List<Color> OutputTaskColors = new List<Color>();
        List<Color> OutputResourceColors = new List<Color>();
        List<Color> OutputTaskTimephasedColors = new List<Color>();
        List<Color> OutputResourceTimephasedColors = new List<Color>();
        List<Color> OutputChangeHistoryColors = new List<Color>();

        /// <summary>
        /// Write-only; it just stores the list in viewerTaskColumns.
        /// </summary>
        public List<string> ViewerTaskColumns {
            set {
                viewerTaskColumns = value;
            }
        }

        public List<string> ViewerResourceColumns
        {
            set
            {
                viewerResourceColumns = value;
            }
        }

        public List<string> ViewerTaskUsageColumns
        {
            set
            {
                viewerTaskUsageColumns = value;
            }
        }
        
        public List<string> ViewerResourceUsageColumns
        {
            set
            {
                viewerResourceUsageColumns = value;
            }
        }
        
        public List<string> ViewerProjectColumns
        {
            set
            {
            }
        }

        public List<string> ViewerChangeHistoryColumns
        {
            set
            {
            }
        }

        /// <summary>
        /// Write-only; stores the rules in viewerColorRules.
        /// </summary>
        public List<CustomColorRule> ViewerColorRules
        {
            set {
                viewerColorRules = value;
            }
        }
        public bool ViewerInheritsDefaultColors {
            set {
                viewerInheritsDefaultColors = value;
            }
        }

        public event EventHandler DoExport;

        /// <summary>
        /// The getter copies DMPs into a new list of the base type. The setter casts each element
        /// to DataManagerProject, so any other DataManagerBase subtype throws InvalidCastException.
        /// Null clears DMPs.
        /// </summary>
        public List<DataManagerBase> DMBs {

            get { if (DMPs != null) { return new List<DataManagerBase>(DMPs.ToArray()); } else { return null; } }
            set { if (value != null) { DMPs = new List<DataManagerProject>(); foreach (DataManagerBase dmb in value) { DMPs.Add((DataManagerProject)dmb); } } else { DMPs = null; } }
         }

        /// <summary>
        /// First project, or null when DMPs is null or empty; the timephased date properties then
        /// fall back to the date pickers.
        /// </summary>
        private DataManagerProject DefaultDMP {
            get { if (DMPs != null && DMPs.Count > 0) return DMPs[0]; return null; }
        }
  

        /// <summary>
        /// Always reports that a session can start and keeps no state.
        /// </summary>
        public bool StartNewExportSession()
        {
            return true;
        }

        private List<CustomColorRule> colorRules = new List<CustomColorRule>();

        /// <summary>
        /// These six properties pass through to the two time-scale tier controls, so the header
        /// format, unit and step count always match what the dialog shows.
        /// </summary>
        private GanttDateTimeFormatter.FormatInfo TaskTPDateHeaderFormat {
            get { return taskTPTimeScaleTierFormattingControl.Formatting; }
            set { taskTPTimeScaleTierFormattingControl.Formatting = value; }
        }

        private GanttInterfaceHelperClass.ZOOMUNIT TaskTPDateHeaderZoom {
            get { return taskTPTimeScaleTierFormattingControl.Units; }
            set { taskTPTimeScaleTierFormattingControl.Units = value; }
        }

        /// <summary>
        /// Step count for the task header loop, which advances each date column through AddToPeriod
        /// with TaskTPDateHeaderZoom and this count.
        /// </summary>
        private int TaskTPDateHeaderZoomUnits {
            get { return taskTPTimeScaleTierFormattingControl.Count; }
            set { taskTPTimeScaleTierFormattingControl.Count = value; }
        }

        private GanttDateTimeFormatter.FormatInfo ResourceTPDateHeaderFormat {
            get { return resourceTPTimeScaleTierFormattingControl.Formatting; }
            set { resourceTPTimeScaleTierFormattingControl.Formatting = value; }
        }

        private GanttInterfaceHelperClass.ZOOMUNIT ResourceTPDateHeaderZoom {
            get { return resourceTPTimeScaleTierFormattingControl.Units; }
            set { resourceTPTimeScaleTierFormattingControl.Units = value; }
        }

        private int ResourceTPDateHeaderZoomUnits {
            get { return resourceTPTimeScaleTierFormattingControl.Count; }
            set { resourceTPTimeScaleTierFormattingControl.Count = value; }
        }

        /// <summary>
        /// With "entire project" checked, this uses the first project's start date, which is not
        /// truncated to midnight. Otherwise, or without a project, it uses the picker date with the
        /// time removed.
        /// </summary>
        private DateTime TaskTPFrom {
            get { return taskTPEntireProjectRadioButton.Checked ? (DefaultDMP != null ? DefaultDMP.GetProjectStartDate() : taskTPFromDateTimePicker.Value.Date) : taskTPFromDateTimePicker.Value.Date; }
        }

        private DateTime TaskTPTo
        {
            get { return taskTPEntireProjectRadioButton.Checked ? (DefaultDMP != null ? DefaultDMP.GetProjectEndDate() : taskTPToDateTimePicker.Value.Date) : taskTPToDateTimePicker.Value.Date; }
        }

        private DateTime ResourceTPFrom
        {
            get { return resourceTPEntireProjectRadioButton.Checked ? (DefaultDMP != null ? DefaultDMP.GetProjectStartDate() : resourceTPFromDateTimePicker.Value.Date) : resourceTPFromDateTimePicker.Value.Date; }
        }

        private DateTime ResourceTPTo
        {
            get { return resourceTPEntireProjectRadioButton.Checked ? (DefaultDMP != null ? DefaultDMP.GetProjectEndDate() : resourceTPToDateTimePicker.Value.Date) : resourceTPToDateTimePicker.Value.Date; }
        }

        /// <summary>
        /// Any exception from the formatter is logged and turned into an empty cell, so one bad
        /// header date does not stop the export.
        /// </summary>
        private String FormatDateString(GanttDateTimeFormatter.FormatInfo formatter, DateTime date, DateTime from, DateTime to)
        {
            try
            {
                return GanttDateTimeFormatter.DateFormat(date, from, to, formatter);
            } catch (Exception ex) {
                Logging.Log(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the whole text block for one list type and stores it, with its row colours, in
        /// that type's Output fields.
        /// </summary>
        public void AddExportDataSource(List<IMailTemplateObject> objects, ExportDataManager.LISTTYPES SourceType, bool ExpandObjects)
        {
            // Nothing is stored in this case, so any earlier output for this type stays as it was.
            if (objects == null || objects.Count == 0)
            {
                return;
            }

            // Each list type is gated by its own export checkbox; a type that is switched off
            // returns before any output field changes.
            if ((!exportTasksCheckBox.Checked) && (SourceType == ExportDataManager.LISTTYPES.TASKS))
            {
                return;
            }
            if ((!exportResourcesCheckBox.Checked) && (SourceType == ExportDataManager.LISTTYPES.RESOURCES))
            {
                return;
            }
            if ((!exportTaskTimephasedDataCheckBox.Checked) && (SourceType == ExportDataManager.LISTTYPES.TASK_TIMEPHASED_DATA))
            {
                return;
            }
            if ((!exportResourceTPDataCheckBox.Checked) && (SourceType == ExportDataManager.LISTTYPES.RESOURCE_TIMEPHASED_DATA))
            {
                return;
            }
            if ((!exportChangeHistoryCheckBox.Checked) && (SourceType == ExportDataManager.LISTTYPES.CHANGEHISTORY))
            {
                return;
            }

            // Columns is the final ordered column list, and each UsedColumn records the column's
            // index in the first object's property list. Columns2 holds the chosen column helpers,
            // and colList holds properties that have changes.
            List<UsedColumn> Columns = new List<UsedColumn>();

            List<DGVColumnsHelper.ColumnHelper> Columns2 = new List<DGVColumnsHelper.ColumnHelper>();
            List<System.Reflection.PropertyInfo> colList = new List<System.Reflection.PropertyInfo>();
            bool AllCols = false;

            List<Color> itemColors = new List<Color>();

            // Must run before the switch, which reads the Current column lists.
            UpdateCurrentColumns();

            switch (SourceType)
            {
            case ExportDataManager.LISTTYPES.TASKS:
                Columns2 = CurrentTaskColumns;
                AllCols = exportAllTaskColumnsCheckBox.Checked;
                break;
            case ExportDataManager.LISTTYPES.RESOURCES:
                Columns2 = CurrentResourceColumns;
                AllCols = exportAllResourceColumnsCheckBox.Checked;
                break;
            case ExportDataManager.LISTTYPES.TASK_TIMEPHASED_DATA:
                // Timephased lists never append unselected columns.
                Columns2 = CurrentTaskTimephasedColumns;
                AllCols = false;
                break;
            case ExportDataManager.LISTTYPES.RESOURCE_TIMEPHASED_DATA:
                Columns2 = CurrentResourceTimephasedColumns;
                AllCols = false;
                break;
            case ExportDataManager.LISTTYPES.CHANGEHISTORY:
                Columns2 = CurrentChangeHistoryColumns;
                AllCols = exportAllChangeHistoryColumnsCheckBox.Checked;

                // Only when all changed columns are wanted, and not all columns, this collects
                // each property with an accepted change, or a pending one if pending suggestions
                // are included, across the exported tasks.
                if (ChangeHistory != null)
                {
                    if (!exportAllChangeHistoryColumnsCheckBox.Checked && exportAllChangedColumnsCheckBox.Checked)
                    {
                        foreach (IMailTemplateObject cp in objects)
                        {
                            if (ChangeHistory.ContainsKey(cp.GetUniqueID()))
                            {
                                TaskChanges ds = ChangeHistory[cp.GetUniqueID()];

                                foreach (TaskChange cz in ds.Changes)
                                {
                                    if (cz.Accepted || (includePendingSuggestionsCheckBox.Checked && cz.Pending))
                                    {
                                        // Each property is added once, however many tasks or
                                        // changes touch it.
                                        if (!colList.Contains(cz.Property))
                                        {
                                            colList.Add(cz.Property);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            }

            DGVColumnsHelper.ColumnHelper col = null;

            // The first object alone supplies the property names and prefix, so every object in
            // the list is written against these columns.
            List<string> columnNames = objects[0].GetProperties();
            string prefix = objects[0].GetPropertyPrefix();

            // Selected columns come first, in their order. A column matches the property named
            // prefix plus its original display name; for example, prefix "P_" and "Start" match
            // "P_Start". A selected column with no match is dropped.
            foreach (DGVColumnsHelper.ColumnHelper c in Columns2)
            {
                int idx = columnNames.FindIndex(delegate(string pn)
                                                {
                                                    return pn == prefix + c.ColOriginalDisplayName;
                                                } );
                if (idx != -1)
                {
                    Columns.Add(new UsedColumn(columnNames[idx], c.ColDisplayName, idx));
                }
            }

            // Second pass: properties not already used are appended in property order when all
            // columns are wanted or the property has changes.
            for (int i = 0; i < columnNames.Count; i++)
            {
                string colDisplayName = columnNames[i];

                if (!Columns.Exists(delegate(UsedColumn uc) { return uc.ColIndex == i; }))
                {
                    // When AllCols is true the delegate is never evaluated. When ExpandObjects is
                    // true, the first object must be a DMPTaskUsage, and its task's type supplies
                    // the PropertyInfo.
                    if (AllCols || colList.Exists(delegate(PropertyInfo pi)
                                                  {
                                                      return pi == (ExpandObjects ? ((DMPTaskUsage)objects[0]).GetTask().GetType() : objects[0].GetType()).GetProperty(colDisplayName);
                                                  }))
                    {
                        // The column's display name is used when GetColumn finds one; otherwise
                        // the raw property name becomes the header.
                        col = objects[0].GetColumn(colDisplayName);

                        if (col != null)
                        {
                            colDisplayName = col.ColDisplayName;
                        }

                        Columns.Add(new UsedColumn(columnNames[i], colDisplayName, i));
                    }
                }
            }
            
            // A new builder on each call; the 10000 is only an initial capacity.
            OutputCSVText = new System.Text.StringBuilder(10000);

            String delimiter = DelimiterString;
            String s1 = TextQualifierString;

            // Timephased headers add a "Property" column and then one column per period. Other
            // headers add the chosen columns and, for change history, four change-info columns.
            if (IncludeHeaderCheckbox.Checked)
            {
                if (SourceType == ExportDataManager.LISTTYPES.TASK_TIMEPHASED_DATA)
                {
                    foreach (UsedColumn uc in Columns)
                    {
                        OutputCSVText.Append(string.Format("{0}{1}{0}{2}", s1, uc.ColDisplayName, delimiter));
                    }

                    OutputCSVText.Append(string.Format("{0}{1}{0}{2}", s1, "Property", delimiter));

                    // Dates run from TaskTPFrom up to but not including TaskTPTo. If From is not
                    // earlier than To, no date columns are written. For example, one-day steps
                    // from the 1st to the 4th give columns for the 1st, 2nd and 3rd.
                    for (DateTime TP = TaskTPFrom; TP < TaskTPTo; TP = GanttInterfaceHelperClass.AddToPeriod(TaskTPDateHeaderZoom, TP, TaskTPDateHeaderZoomUnits))
                    {
                        OutputCSVText.Append(string.Format("{0}{1}{0}{2}", s1, FormatDateString(TaskTPDateHeaderFormat, TP, TaskTPFrom, TaskTPTo), delimiter));
                    }
                    OutputCSVText.Append(Environment.NewLine);
                } 
                else if (SourceType == ExportDataManager.LISTTYPES.RESOURCE_TIMEPHASED_DATA)
                {
                    foreach (UsedColumn uc in Columns)
                    {
                        OutputCSVText.Append(string.Format("{0}{1}{0}{2}", s1, uc.ColDisplayName, delimiter));
                    }

                    OutputCSVText.Append(string.Format("{0}{1}{0}{2}", s1, "Property", delimiter));

                    for (DateTime TP = ResourceTPFrom; TP < ResourceTPTo; TP = GanttInterfaceHelperClass.AddToPeriod(ResourceTPDateHeaderZoom, TP, ResourceTPDateHeaderZoomUnits))
                    {
                        OutputCSVText.Append(string.Format("{0}{1}{0}{2}", s1, FormatDateString(ResourceTPDateHeaderFormat, TP, ResourceTPFrom, ResourceTPTo), delimiter));
                    }
                    OutputCSVText.Append(Environment.NewLine);
                }
                else
                {
                    foreach (UsedColumn uc in Columns)
                    {
                        OutputCSVText.Append(TextQualifierString + uc.ColDisplayName + TextQualifierString + delimiter);
                    }

                    // These four header cells match the four change-info fields written per row
                    // below, under the same conditions.
                    if (includeChangeInfoCheckBox.Checked && (SourceType == ExportDataManager.LISTTYPES.CHANGEHISTORY && ChangeHistory != null))
                    {
                        OutputCSVText.Append(TextQualifierString + "Date/time" + TextQualifierString + delimiter);
                        OutputCSVText.Append(TextQualifierString + "Sender" + TextQualifierString + delimiter);
                        OutputCSVText.Append(TextQualifierString + "Approver" + TextQualifierString + delimiter);
                        OutputCSVText.Append(TextQualifierString + "Type of change" + TextQualifierString + delimiter);
                    }
                
                    OutputCSVText.Append(Environment.NewLine);
                }

                // The header gets an empty colour entry, so that itemColors stays aligned with the
                // output lines.
                itemColors.Add(Color.Empty);
            }

            // Each object is cast to DMPTask here, so a change-history list must contain only
            // tasks.
            List<ChangeHistoryItem> chis = new List<ChangeHistoryItem>();

            if ((SourceType == ExportDataManager.LISTTYPES.CHANGEHISTORY) && (ChangeHistory != null))
            {
                foreach (IMailTemplateObject cp in objects)
                {
                    chis.Add(new ChangeHistoryItem((DMPTask)cp, null));
                }

                // The list is changed while it is walked. A removal is followed by i-- so that the
                // next item is not skipped, and an expansion moves i past the rows it inserted.
                for (int i = 0; i < chis.Count; i++)
                {
                    ChangeHistoryItem chi = chis[i];

                    // Tasks with children are dropped when parents are excluded, and new tasks are
                    // dropped unless pending suggestions are included.
                    if (excludeParentTasksCheckBox.Checked && (chi.Task.TaskChildTasks.Count > 0))
                    {
                        chis.Remove(chi);
                        i--;
                    }
                    else if (chi.Task.isNew && (!includePendingSuggestionsCheckBox.Checked))
                    {
                        chis.Remove(chi);
                        i--;
                    }
                    else
                    {
                        // A task with no history stays as a single row of its current values,
                        // unless only changed tasks are wanted.
                        if (!ChangeHistory.ContainsKey(chi.Task.GetUniqueID()))
                        {
                            if (onlyChangedTasksCheckBox.Checked)
                            {
                                chis.Remove(chi);
                                i--;
                            }
                        }
                        else
                        {
                            TaskChanges th = ChangeHistory[chi.Task.GetUniqueID()];

                            // An empty history leaves the task's single current-value row in
                            // place.
                            if (th.Changes.Count == 0)
                            {
                                continue;
                            }

                            Dictionary<PropertyInfo, object> props = new Dictionary<PropertyInfo, object>();

                            // With one change per line, every change gets a row. Otherwise
                            // consecutive changes that share a Sent time update one shared row.
                            bool allChanges = oneChangePerLineRadioButton.Checked;

                            bool addedFirst = false;
                            int added = 0;
                            bool isNewTask = false;

                            DMPTask lastTask = null;
                            DateTime lastSent = DateTime.MinValue;

                            // Changes are walked from last to first while props gathers
                            // before-values. Each row therefore shows the task right after its
                            // change, with later changes rolled back.
                            for (int j = th.Changes.Count - 1; j >= 0; j--)
                            {
                                TaskChange cn = th.Changes[j];

                                if ((cn.Accepted) || (includePendingSuggestionsCheckBox.Checked && cn.Pending))
                                {
                                    if (!addedFirst)
                                    {
                                        addedFirst = true;
                                        // The placeholder at index i is removed once, and the rows
                                        // inserted at i take its place.
                                        chis.Remove(chi);
                                    }

                                    // A new snapshot starts at the first qualifying change, on
                                    // every change in one-per-line mode, or when Sent differs from
                                    // the previous qualifying change.
                                    if ((lastTask == null) || (allChanges) || (lastSent != cn.Sent))
                                    {
                                        // The snapshot is cn.Task.Clone() with the collected
                                        // before-values applied, which undoes any later changes to
                                        // those properties.
                                        lastTask = (DMPTask)cn.Task.Clone();
                                        foreach (KeyValuePair<PropertyInfo, object> prop in props)
                                        {
                                            try
                                            {
                                                // A property that fails to set is logged and keeps
                                                // the cloned value, so one bad property does not
                                                // stop the row.
                                                prop.Key.SetValue(lastTask, prop.Value, null);
                                            }
                                            catch (Exception ex)
                                            {
                                                Logging.Log(ex);
                                            }
                                        }
                                    }

                                    try
                                    {
                                        // In grouped mode the same lastTask object may already sit
                                        // in the list, so this change also appears in that row.
                                        cn.Property.SetValue(lastTask, cn.ValueAfter, null);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logging.Log(ex);
                                    }

                                    // Because the walk goes backwards, each overwrite stores an
                                    // older before-value. Props ends holding each property's value
                                    // from before its earliest included change.
                                    if (props.ContainsKey(cn.Property))
                                    {
                                        props[cn.Property] = cn.ValueBefore;
                                    }
                                    else
                                    {
                                        props.Add(cn.Property, cn.ValueBefore);
                                    }

                                    // Since each insert goes at i, earlier changes end up above
                                    // later ones. For example, changes A then B give rows A, B,
                                    // and the baseline row inserted after the loop goes above
                                    // both.
                                    if ((allChanges) || (lastSent != cn.Sent))
                                    {
                                        chis.Insert(i, new ChangeHistoryItem(lastTask, cn));
                                        added++;
                                    }
                                    lastSent = cn.Sent;
                                    // After the loop this holds the NewTask flag of the earliest
                                    // qualifying change.
                                    isNewTask = cn.NewTask;
                                }
                            }

                            // last object doesn't have any changes so it represents the scheduled state and contains the current value
                            // for all fields which don't have a change associated with them
                            if (lastTask != null)
                            {
                                // The baseline row is skipped when the earliest change created the
                                // task, since no earlier state exists.
                                if (!isNewTask)
                                {
                                    lastTask = (DMPTask)lastTask.Clone();
                                    foreach (KeyValuePair<PropertyInfo, object> prop in props)
                                    {
                                        try
                                        {
                                            prop.Key.SetValue(lastTask, prop.Value, null);
                                        }
                                        catch (Exception ex)
                                        {
                                            Logging.Log(ex);
                                        }
                                    }

                                    chis.Insert(i, new ChangeHistoryItem(lastTask, null));
                                    added++;
                                }
                            }

                            if (added > 0)
                            {
                                // For example, with i = 5 and three inserted rows at 5 to 7, i
                                // becomes 7 and the loop's i++ moves on to 8.
                                i = i + added - 1;
                            }
                        }
                    }
                }

                // A row with a change gets four change-info fields. A new task without a change
                // takes its info from its first ChangeListDescriptor. Other rows get none of these
                // fields.
                foreach (ChangeHistoryItem chi in chis)
                {
                    OutputItem(Columns, chi.Task, s1, delimiter);
                    if (includeChangeInfoCheckBox.Checked && chi.Change != null)
                    {
                        // we have a new change
                        string sender = chi.Change.Sender != null ? chi.Change.Sender : string.Empty;
                        // The approver is left blank while the change is still pending.
                        string appr = chi.Change.Approver != null && !chi.Change.Pending ? chi.Change.Approver : string.Empty;
                        // Precedence: a pending new task, then a new task, then a pending change,
                        // then an ordinary change.
                        string typ = changeStr;
                        if (chi.Change.NewTask && chi.Change.Pending)
                        {
                            typ = pendingNewTaskStr;
                        }
                        else
                            if (chi.Change.NewTask)
                            {
                                typ = newTaskStr;
                            }
                            else if (chi.Change.Pending)
                            {
                                typ = pendingChangeStr;
                            }

                        // Sent is concatenated directly, so it appears in its default ToString
                        // format.
                        OutputCSVText = OutputCSVText.Append(s1 + (chi.Change.Sent) + s1 + delimiter);
                        OutputCSVText = OutputCSVText.Append(s1 + sender + s1 + delimiter);
                        OutputCSVText = OutputCSVText.Append(s1 + appr + s1 + delimiter);
                        OutputCSVText = OutputCSVText.Append(s1 + typ + s1 + delimiter);
                    }
                    else if (includeChangeInfoCheckBox.Checked && (chi.Task.isNew && chi.Task.changes != null && chi.Task.changes.Count > 0))
                    {
                        ChangeListDescriptor ich = chi.Task.changes[0];

                        OutputCSVText = OutputCSVText.Append(s1 + ich.GetSent(0) + s1 + delimiter);
                        OutputCSVText = OutputCSVText.Append(s1 + ich.GetSender(0) + s1 + delimiter);
                        OutputCSVText = OutputCSVText.Append(s1 + String.Empty + s1 + delimiter);
                        OutputCSVText = OutputCSVText.Append(s1 + pendingNewTaskStr + s1 + delimiter);
                    }

                    OutputCSVText.Append(Environment.NewLine);
                    itemColors.Add(Color.Empty);
                }
            } else if (SourceType == ExportDataManager.LISTTYPES.TASK_TIMEPHASED_DATA)
            {
                // The index is the field's position in the timephased field list, not an index
                // into the object's properties.
                int propIndex = 0;
                List<UsedColumn> timephasedFields = new List<UsedColumn>();

                foreach (DGVColumnsHelper.ColumnHelper ch in CurrentTaskTimephasedFields)
                {
                    timephasedFields.Add(new UsedColumn(ch.ColPropertyName, ch.ColDisplayName, propIndex++));
                }

                foreach (IMailTemplateObject mto in objects)
                {
                    // Objects that are not tasks are skipped without output.
                    if (mto is DMPTask)
                    {
                        DMPTask task = (DMPTask)mto;

                        // Summary and non-summary tasks each have their own checkbox.
                        if ((exportTimephasedSummaryTasksCheckBox.Checked && task.TaskSummary) ||
                            (exportTimephasedTasksCheckBox.Checked && !task.TaskSummary))
                        {
                            // Each task writes one line per timephased field, with only the first
                            // flagged; for example, three fields give three lines and three colour
                            // entries.
                            bool first = true;

                            foreach (UsedColumn uc in timephasedFields)
                            {
                                OutputTaskTimephasedItem(first, Columns, uc, mto, s1, delimiter);
                                first = false;

                                OutputCSVText.Append(Environment.NewLine);
                                itemColors.Add(GetItemColor(mto));
                            }
                        }
                        
                        // Assignments are written whenever their checkbox is on, even if the
                        // task's own lines were filtered out.
                        if (exportTimephasedTaskAssignmentsCheckBox.Checked)
                        {
                            foreach (DMPAssignment ass in task.TaskResourceAssignments)
                            {
                                bool firstLine = true;

                                foreach (UsedColumn uc in timephasedFields)
                                {
                                    OutputTaskTimephasedItem(firstLine, Columns, uc, ass, s1, delimiter);
                                    firstLine = false;

                                    OutputCSVText.Append(Environment.NewLine);
                                    itemColors.Add(GetItemColor(ass));
                                }
                            }
                        }
                    }
                }
            } else if (SourceType == ExportDataManager.LISTTYPES.RESOURCE_TIMEPHASED_DATA)
            {
                int Index = 0;
                List<UsedColumn> Fields = new List<UsedColumn>();

                foreach (DGVColumnsHelper.ColumnHelper ch in CurrentResourceTimephasedFields)
                {
                    Fields.Add(new UsedColumn(ch.ColPropertyName, ch.ColDisplayName, Index++));
                }

                foreach (IMailTemplateObject mto in objects)
                {
                    // Objects that are not resources are skipped without output.
                    if (mto is DMPResource)
                    {
                        DMPResource res = (DMPResource)mto;

                        if (exportTimephasedResourcesCheckBox.Checked)
                        {
                            bool first = true;

                            foreach (UsedColumn uc in Fields)
                            {
                                OutputResourceTimephasedItem(first, Columns, uc, mto, s1, delimiter);
                                first = false;

                                OutputCSVText.Append(Environment.NewLine);
                                itemColors.Add(GetItemColor(mto));
                            }
                        }

                        if (exportTimephasedResourceAssignmentsCheckBox.Checked)
                        {
                            foreach (DMPAssignment ass in res.TaskResourceAssignments)
                            {
                                bool firstLine = true;

                                foreach (UsedColumn uc in Fields)
                                {
                                    OutputResourceTimephasedItem(firstLine, Columns, uc, ass, s1, delimiter);
                                    firstLine = false;

                                    OutputCSVText.Append(Environment.NewLine);
                                    itemColors.Add(GetItemColor(ass));
                                }
                            }
                        }
                    }
                }
            } else
            {
                // object types other than change history or timephased
                foreach (IMailTemplateObject cq in objects)
                {
                    OutputItem(Columns, cq, s1, delimiter);
                    OutputCSVText.Append(Environment.NewLine);
                    itemColors.Add(GetItemColor(cq));
                }
            }

            // Only a case-sensitive "ID" at the very start of the text is replaced; for example,
            // "ID,Name" becomes "id,Name".
            String s = OutputCSVText.ToString();

            if (s.StartsWith("ID"))
            {
                s = "id" + s.Substring(2);
            }

            // Overwrites any earlier output and colours stored for this list type.
            switch (SourceType)
            {
            case ExportDataManager.LISTTYPES.TASKS:
                OutputTasks = s;
                OutputTaskColors = itemColors;
                break;
            case ExportDataManager.LISTTYPES.RESOURCES:
                OutputResources = s;
                OutputResourceColors = itemColors;
                break;
            case ExportDataManager.LISTTYPES.TASK_TIMEPHASED_DATA:
                OutputTaskTimephased = s;
                OutputTaskTimephasedColors = itemColors;
                break;
            case ExportDataManager.LISTTYPES.RESOURCE_TIMEPHASED_DATA:
                OutputResourceTimephased = s;
                OutputResourceTimephasedColors = itemColors;
                break;
            case ExportDataManager.LISTTYPES.CHANGEHISTORY:
                OutputChangeHistory = s;
                OutputChangeHistoryColors = itemColors;
                break;
            }
        }
    }
}
