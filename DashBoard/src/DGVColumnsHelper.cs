/*
 * Builds DataGridView columns for task, resource, project, change-request and BGZ lists from a
 * table of template columns that is created once when the type initialises. It also keeps named
 * lists of template Names that decide which columns a grid shows. Callers choose a list by
 * DefaultColumnSets value, and GetColumns and SetupColumns take a stored user list for that value
 * ahead of the predefined one. SetupColumns empties a grid and inserts clones of the named
 * templates. AdjustColumns only removes and adds columns until the grid matches a target list, and
 * can then reorder it. TranslateColumnsToDisplay turns names into ColumnHelper entries for column
 * pickers, and Store and Restore write the user lists into an ArrayList and read them back; the
 * static fields rely on their declaration order, because each initialiser reads the fields above
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;

using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;

using LiveProjectClassLibrary;
using System.Globalization;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Static registry of column templates and named column sets. Grids are built or adjusted from
    /// clones of the templates, and user sets shadow the predefined sets with the same enum value.
    /// The state is process-wide and no locking is done around it.
    /// </summary>
    public class DGVColumnsHelper
    {
        /// <summary>
        /// Members take the values 0 to 38 in declaration order, from DEFAULT_PROJECT_COLUMNS to
        /// DEFAULT_CUSTOMER_COLUMNS. Inserting or reordering a member changes the value of every
        /// member after it, including values written by Store. Each member is paired with one entry
        /// in PredefinedSets.
        /// </summary>
        public enum DefaultColumnSets
        {
            /// <summary>
            /// Value 0. Its predefined set holds nine names: the frozen TaskID, TaskIndicators,
            /// TaskName, then percent complete, duration, start, finish, predecessors and resource
            /// names. DEFAULT_CUSTOMER_COLUMNS holds the same nine names as a separate entry.
            /// </summary>
            DEFAULT_PROJECT_COLUMNS,
            /// <summary>
            /// The predefined set lists nearly every task template, but not TaskCumulativeWork,
            /// which only PROJECT_TASK_TIMEPHASED_FIELDS names. TaskUniqueID comes near the end of
            /// this list, after TaskType, so a grid built from it shows the unique ID there and not
            /// third as in the table.
            /// </summary>
            ALL_PROJECT_COLUMNS,
            /// <summary>
            /// Six task columns. Unlike DEFAULT_PROJECT_COLUMNS it has no finish, percent complete
            /// or predecessor column.
            /// </summary>
            DEFAULT_PROJECT_TRANSACTIONS_COLUMNS,
            /// <summary>
            /// The six change-request columns. transaction_id comes first, so it takes grid index 0
            /// while staying hidden. Select is the only template here created with ReadOnly false;
            /// CurrentUser, DateTime, ExpectedValue and SuggestedValue are created read-only.
            /// </summary>
            DEFAULT_PROJECT_TRANSACTIONS_ACCEPTANCE_COLUMNS,
            /// <summary>
            /// Six BGZ columns. BGZID is frozen, so it stays leftmost whatever order a user set
            /// gives it.
            /// </summary>
            DEFAULT_BUGZILLA_COLUMNS,
            /// <summary>
            /// Holds all thirty BGZ templates, in an order that differs from the table, for example
            /// BGZPercentComplete second and BGZActualTime third.
            /// </summary>
            ALL_BUGZILLA_COLUMNS,
            /// <summary>
            /// The predefined set for this value holds one empty name, which matches no template.
            /// SetupColumns therefore leaves the grid with no columns, and GetColumns still returns
            /// a list of count 1.
            /// </summary>
            GENERIC_TABLE_NO_COLUMNS_DEFINED,
            /// <summary>
            /// Ten resource columns from the frozen ResourceID to ResourceWork, with rates and
            /// costs in between.
            /// </summary>
            DEFAULT_PROJECT_RESOURCE_COLUMNS,
            /// <summary>
            /// Lists nearly every resource template. It leaves out ResourceCumulativeWork,
            /// ResourceOverallocation and ResourceRemainingAvailability, which only
            /// PROJECT_RESOURCE_TIMEPHASED_FIELDS names.
            /// </summary>
            ALL_PROJECT_RESOURCE_COLUMNS,
            /// <summary>
            /// Eight names: the ID, Indicators and Name columns, then cost, baseline cost, cost
            /// variance, actual cost and remaining cost.
            /// </summary>
            PROJECT_RESOURCE_COST_COLUMNS,
            /// <summary>
            /// Fourteen names. After the three leading resource columns come type, material label,
            /// initials, group, max units, the two rates, cost per use, accrual, calendar and code.
            /// </summary>
            PROJECT_RESOURCE_ENTRY_COLUMNS,
            /// <summary>
            /// Six names. Of the four resource hyperlink templates it leaves out the read-only
            /// ResourceHyperlinkHref.
            /// </summary>
            PROJECT_RESOURCE_HYPERLINK_COLUMNS,
            /// <summary>
            /// Ten names, including ResourcePeakUnits next to ResourceMaxUnits.
            /// </summary>
            PROJECT_RESOURCE_SUMMARY_COLUMNS,
            /// <summary>
            /// Five names: the three leading resource columns, overtime work and work. This is not
            /// the same list as DEFAULT_PROJECT_RESOURCE_USAGE_COLUMNS, which has six names with
            /// start and finish.
            /// </summary>
            PROJECT_RESOURCE_USAGE_COLUMNS,
            /// <summary>
            /// Ten names, from percent work complete to remaining work.
            /// </summary>
            PROJECT_RESOURCE_WORK_COLUMNS,
            /// <summary>
            /// Nine names. After the three leading task columns come fixed cost, its accrual,
            /// baseline cost, cost variance, actual cost and remaining cost.
            /// </summary>
            PROJECT_TASK_COST_COLUMNS,
            /// <summary>
            /// Eight names: DEFAULT_PROJECT_COLUMNS without TaskPercentComplete.
            /// </summary>
            PROJECT_TASK_ENTRY_COLUMNS,
            /// <summary>
            /// Six names. Of the four task hyperlink templates it leaves out the read-only
            /// TaskHyperlinkHref.
            /// </summary>
            PROJECT_TASK_HYPERLINK_COLUMNS,
            /// <summary>
            /// Nine names, ending with late finish, late start, free slack and total slack.
            /// </summary>
            PROJECT_TASK_SCHEDULE_COLUMNS,
            /// <summary>
            /// Eleven names, the longest of the PROJECT_TASK sets. It adds physical percent
            /// complete, cost and work to the entry columns.
            /// </summary>
            PROJECT_TASK_SUMMARY_COLUMNS,
            /// <summary>
            /// Ten names built around actual start, finish, duration, cost and work.
            /// </summary>
            PROJECT_TASK_TRACKING_COLUMNS,
            /// <summary>
            /// Holds the same seven names as the two default task usage sets, as a separate entry
            /// that a user set can shadow on its own.
            /// </summary>
            PROJECT_TASK_USAGE_COLUMNS,
            /// <summary>
            /// Nine names that pair current and baseline start and finish with their variances.
            /// </summary>
            PROJECT_TASK_VARIANCE_COLUMNS,
            /// <summary>
            /// Nine names, from work to percent work complete.
            /// </summary>
            PROJECT_TASK_WORK_COLUMNS,
            /// <summary>
            /// All nineteen Project templates. None of them is frozen, so SetupColumns keeps them
            /// in exactly the listed order; ProjectTitle has NameStyle and fill weight 200.
            /// </summary>
            ALL_PROJECT_PROJECT_COLUMNS,
            /// <summary>
            /// Six names. TaskUniqueID takes the place that TaskIndicators has in the display sets.
            /// </summary>
            DEFAULT_PROJECT_EXPORT_CHANGE_HISTORY_COLUMNS,
            /// <summary>
            /// Ten names. Like the change history set it has TaskUniqueID and no indicators, and it
            /// adds TaskSuccessorList.
            /// </summary>
            DEFAULT_PROJECT_EXPORT_TASK_COLUMNS,
            /// <summary>
            /// Ten names: DEFAULT_PROJECT_RESOURCE_COLUMNS with ResourceUniqueID in place of
            /// ResourceIndicators.
            /// </summary>
            DEFAULT_PROJECT_EXPORT_RESOURCE_COLUMNS,
            /// <summary>
            /// Four names: the three leading resource columns and the email address.
            /// </summary>
            DEFAULT_PROJECT_TRANSACTIONS_RESOURCE_COLUMNS,
            /// <summary>
            /// The default task usage sets hold the same names, but are separate entries, so a user
            /// set for one value leaves the others on their defaults.
            /// </summary>
            DEFAULT_PROJECT_TASK_USAGE_COLUMNS,
            DEFAULT_PROJECT_TRANSACTIONS_TASK_USAGE_COLUMNS,
            /// <summary>
            /// Six names: the three leading resource columns, work, start and finish.
            /// </summary>
            DEFAULT_PROJECT_RESOURCE_USAGE_COLUMNS,
            /// <summary>
            /// Only TaskID and TaskName.
            /// </summary>
            DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_COLUMNS,
            /// <summary>
            /// Five field names with no ID or name column: work, actual work, cumulative work, cost
            /// and actual cost. It is the only set that names TaskCumulativeWork.
            /// </summary>
            PROJECT_TASK_TIMEPHASED_FIELDS,
            /// <summary>
            /// PROJECT_TASK_TIMEPHASED_FIELDS without TaskCumulativeWork, four names.
            /// </summary>
            DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_FIELDS,
            /// <summary>
            /// Only ResourceID and ResourceName.
            /// </summary>
            DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_COLUMNS,
            /// <summary>
            /// Seven field names with no ID column. It is the only set that names
            /// ResourceCumulativeWork, ResourceOverallocation and ResourceRemainingAvailability.
            /// </summary>
            PROJECT_RESOURCE_TIMEPHASED_FIELDS,
            /// <summary>
            /// PROJECT_RESOURCE_TIMEPHASED_FIELDS reduced to work, actual work, cost and actual
            /// cost.
            /// </summary>
            DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_FIELDS,
            /// <summary>
            /// Value 38, the last member. Its predefined set holds the same nine names as
            /// DEFAULT_PROJECT_COLUMNS.
            /// </summary>
            DEFAULT_CUSTOMER_COLUMNS
        };

        /// <summary>
        /// Entry for column-picking lists. It ties a column name to its header, an optional custom
        /// header and its bound property.
        /// </summary>
        public class ColumnHelper
        {
            /// <summary>
            /// The position of the template in DefaultColumnTable, not a grid column index.
            /// </summary>
            public int ColIndex;
            /// <summary>
            /// The grid column Name that sets refer to. It can differ from ColPropertyName, as
            /// TaskName, bound to "TaskNameBranch", shows.
            /// </summary>
            public string ColName = String.Empty;
            /// <summary>
            /// Holds the template header as built in DefaultColumnTable. TranslateColumnToDisplay
            /// fills both display fields with that header and only ever changes ColDisplayName, so
            /// this field keeps the plain header.
            /// </summary>
            public string ColOriginalDisplayName = String.Empty;
            /// <summary>
            /// Either the template header or, once a custom header has been accepted, the custom
            /// text followed by the template header in brackets.
            /// </summary>
            public string ColDisplayName = String.Empty;
            /// <summary>
            /// The template's DataPropertyName. Equals compares this field, and the custom-header
            /// delegate receives it.
            /// </summary>
            public string ColPropertyName = String.Empty;

            /// <summary>
            /// Stores the five values as given, without any lookup or check.
            /// TranslateColumnToDisplay is the code that fills them from a template, passing the
            /// template header for both display names.
            /// </summary>
            public ColumnHelper(int Index, string Name, string OrgDisName, string DisName, string PropName)
            {
                ColIndex = Index;
                ColName = Name;
                ColOriginalDisplayName = OrgDisName;
                ColDisplayName = DisName;
                ColPropertyName = PropName;
            }

            /// <summary>
            /// List controls without a DisplayMember show ToString, so they show the possibly
            /// customised header.
            /// </summary>
            public override string ToString()
            {
                return ColDisplayName;
            }

            /// <summary>
            /// Helpers with the same bound property count as equal, so Contains, IndexOf and Remove
            /// on helper lists match by property, not by instance. For anything that is not a
            /// ColumnHelper, including null, this falls back to reference equality.
            /// </summary>
            public override bool Equals(object obj)
            {
                // The string comparison is ordinal and case-sensitive. For example, a helper for
                // the TaskName column matches another helper only when that one also carries
                // "TaskNameBranch", not "TaskName".
                if (obj is ColumnHelper)
                    return (ColPropertyName == ((ColumnHelper)obj).ColPropertyName);
                else
                    return base.Equals(obj);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        //Couple all definitions for it to be easier to maintain

        struct ColumnsDefinition
        {
            /// <summary>
            /// The template column that callers clone. Its properties are fixed when the table is
            /// built.
            /// </summary>
            public DataGridViewColumn DGVCol;

            /// <summary>
            /// The most detailed overload, used for the ID, Indicators and Name templates.
            /// ColumnType must derive from DataGridViewColumn and have a public parameterless
            /// constructor. Without the constructor, GetConstructor returns null and the Invoke
            /// call throws NullReferenceException. A type outside DataGridViewColumn makes the cast
            /// throw InvalidCastException.
            /// </summary>
            public ColumnsDefinition(string Name, string DataPropertyName, string HeaderText, string ToolTipText, DataGridViewAutoSizeColumnMode AutoSizeMode,
                                    DataGridViewCellStyle CellStyle, bool Frozen, int Width, bool Visible, int FillWeight, Type ColumnType, bool ReadOnly, int DisplayIndex)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                // Templates are told apart only by this Name, and every lookup takes the first
                // match, so an entry sharing the Name of an earlier one could never be reached.
                DGVCol.Name = Name;
                // For TaskName this is "TaskNameBranch", so the column binds to a different member
                // than its Name suggests.
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                // Every caller passes None, so the grid does not size these columns and the Width
                // given below is what they show.
                DGVCol.AutoSizeMode = AutoSizeMode;
                // The ID templates receive the IdStyle object that existed during type
                // initialisation. Each Indicators template receives a new empty style of its own.
                DGVCol.DefaultCellStyle = CellStyle;
                // Only the ID templates pass true. SetupColumns and AdjustColumns use this to move
                // them to the front.
                DGVCol.Frozen = Frozen;
                // 30 pixels for the ID templates, 45 for Indicators and 300 for TaskName. With
                // AutoSizeMode None these stay in effect until the user drags the column edge.
                DGVCol.Width = Width;
                // Every caller of this overload passes true.
                DGVCol.Visible = Visible;
                // The fill weight given here, 100 for the ID and Indicators templates, overrides
                // the default of 40 used by the shorter overloads.
                DGVCol.FillWeight = FillWeight;
                // True for the ID and Indicators templates and false for TaskName, so a task name
                // can be typed into while IDs and indicators cannot.
                DGVCol.ReadOnly = ReadOnly;
                // 0 for the ID templates and 1 for both the Indicators templates and TaskName, so
                // TaskIndicators and TaskName ask for the same display index.
                DGVCol.DisplayIndex = DisplayIndex;

            }

            /// <summary>
            /// Always a plain text box column, always read-only, with the default fill weight. Only
            /// visibility is chosen by the caller.
            /// </summary>
            public ColumnsDefinition(string Name, string DataPropertyName, string HeaderText, string ToolTipText, bool Visible)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = new DataGridViewTextBoxColumn();
                // The column type is fixed here, so no Type argument is needed and no reflection
                // is used.
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                DGVCol.Visible = Visible;
                // Set whatever Visible is, so even a shown column made by this overload cannot be
                // edited.
                DGVCol.ReadOnly = true;

                // Fill weights only matter for columns in Fill mode, where the free width is
                // shared in proportion. For example, a 100 column and a 40 column share 700 pixels
                // as 500 and 200. DataGridView rejects a total over 65535: 300 columns at 40 make
                // 12000.
                DGVCol.FillWeight = DefaulFillweight;
            }

            /// <summary>
            /// Used for the resource and project name columns. It sets style, weight and display
            /// index, but leaves Frozen, ReadOnly and Visible at the column type's defaults.
            /// </summary>
            public ColumnsDefinition(string Name, string DataPropertyName, string HeaderText, string ToolTipText, DataGridViewCellStyle CellStyle, int FillWeight, 
                                    Type ColumnType, int DisplayIndex)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                // ResourceName and ProjectTitle pass NameStyle here, the same style that TaskName
                // gets through the longest overload.
                DGVCol.DefaultCellStyle = CellStyle;
                // Both callers pass 200. AutoSizeMode is left unset, so the grid's own mode
                // applies. In a Fill grid this column and three others at 40 share 640 pixels as
                // 400, 80, 80 and 80, because 200 of the 320 weight goes to it.
                DGVCol.FillWeight = FillWeight;
                // 1, the same value that the Indicators templates and TaskName use.
                DGVCol.DisplayIndex = DisplayIndex;

            }

            /// <summary>
            /// The shortest overload: editable, visible and non-frozen unless the column type
            /// itself sets otherwise.
            /// </summary>
            public ColumnsDefinition(string Name, string DataPropertyName, string HeaderText, string ToolTipText, Type ColumnType)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                // Most templates in the table come through this overload: cost, duration, flag,
                // number, text and choice columns whose only setting is their type.
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;

                // The shared default of 40. In a Fill grid each column made this way gets an equal
                // share next to one another, and a fifth of the share of a 200 column such as
                // ResourceName.
                DGVCol.FillWeight = DefaulFillweight;
            }

            /// <summary>
            /// Argument order separates this overload from the (Type, bool Visible) one. In the
            /// table, "true, typeof(X)" means read-only, as for TaskUniqueID. "typeof(X), true"
            /// means visible and leaves ReadOnly at its default, as for BGZAlias.
            /// </summary>
            public ColumnsDefinition(string Name,  string DataPropertyName, string HeaderText, string ToolTipText, bool ReadOnly, Type ColumnType)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.
                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                DGVCol.FillWeight = DefaulFillweight;
                // Every table entry that uses this overload passes true, for example
                // TaskActualCost, TaskCritical and ResourceInitials, so these columns always show
                // computed or fixed values that the grid cannot edit.
                DGVCol.ReadOnly = ReadOnly;
            }

            /// <summary>
            /// Used for the change-request columns. For example, SuggestedValue in Fill mode takes
            /// the width the others leave, while ColumnHeader columns size to their header text.
            /// </summary>
            public ColumnsDefinition(string Name,  string DataPropertyName, string HeaderText, string ToolTipText, Type ColumnType, DataGridViewAutoSizeColumnMode AutoSizeMode, bool ReadOnly)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                // Select passes None, CurrentUser, DateTime and ExpectedValue pass ColumnHeader,
                // and SuggestedValue passes Fill.
                DGVCol.AutoSizeMode = AutoSizeMode;
                // False only for Select, so its check box can be ticked. The other four
                // change-request columns are created read-only.
                DGVCol.ReadOnly = ReadOnly;

                DGVCol.FillWeight = DefaulFillweight;
            }

            /// <summary>
            /// The bool here is Visible, not ReadOnly. "transaction_id" passes false, so its column
            /// is created hidden, yet it is still present for code that reads its value.
            /// </summary>
            public ColumnsDefinition(string Name, string DataPropertyName, string HeaderText, string ToolTipText, Type ColumnType, bool Visible)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                // True for every BGZ template except BGZID, which uses the longest overload.
                // transaction_id is the only entry that passes false.
                DGVCol.Visible = Visible;

                DGVCol.FillWeight = DefaulFillweight;
            }

            //Needed because CellStyle is probably damaged.

            public ColumnsDefinition(string Name, string DataPropertyName, string HeaderText, string ToolTipText, Type ColumnType, DataGridViewCellStyle CellStyle)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                // The cell style is passed in explicitly, which is how date columns get DateStyle.
                // Everything else stays at the column type's defaults.
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                // Every caller passes DateStyle, so each editable date template shows the long
                // English date format defined in SetupStyles.
                DGVCol.DefaultCellStyle = CellStyle;

                DGVCol.FillWeight = DefaulFillweight;
            }

            //Needed because CellStyle is probably damaged.

            public ColumnsDefinition(string Name, string DataPropertyName, string HeaderText, string ToolTipText, bool ReadOnly, Type ColumnType, DataGridViewCellStyle CellStyle)
            {
                //Actually DataGridViewComboBoxColumn inherits from DataGridViewColumn so these initializations could be simplified.

                DGVCol = (DataGridViewColumn)ColumnType.GetConstructor(Type.EmptyTypes).Invoke(null);
                // The same as the overload above, but also read-only, as for the derived dates
                // such as TaskEarlyStart.
                DGVCol.Name = Name;
                DGVCol.DataPropertyName = DataPropertyName;
                DGVCol.HeaderText = HeaderText;
                DGVCol.ToolTipText = ToolTipText;
                DGVCol.DefaultCellStyle = CellStyle;
                DGVCol.FillWeight = DefaulFillweight;
                // Only true is passed, for derived dates such as TaskCreated, TaskLateStart and
                // ResourceAvailableFrom.
                DGVCol.ReadOnly = ReadOnly;
            }
       }

        /// <summary>
        /// Must stay declared above DefaultColumnTable. Static fields are initialised in textual
        /// order, and the table's constructors read this value while the table is being built.
        /// Declared below it, the value would still be 0 at that point. FillWeight rejects values
        /// of 0 or less, so the type initialiser would throw and every use of DGVColumnsHelper
        /// would fail.
        /// </summary>
        private static int DefaulFillweight = 40;

        // Must stay declared above DefaultColumnTable, so the styles exist when the templates are built.
        private static bool StylesReady = InitStyles();

        /// <summary>
        /// Exists so that the void SetupStyles can run from a field initialiser. The returned true
        /// has no other use; it only gives StylesReady a value.
        /// </summary>
        private static bool InitStyles()
        {
            SetupStyles();
            return true;
        }

        /// <summary>
        /// Template columns, built once at type initialisation. Every set, user set and lookup
        /// refers to an entry by DGVCol.Name, so each Name must be unique. Renaming one breaks
        /// every list of names that still holds the old name. A template is never put into a grid
        /// itself; callers always insert a Clone, because a column can belong to only one
        /// DataGridView at a time.
        /// </summary>
        private static ColumnsDefinition[] DefaultColumnTable = new ColumnsDefinition[]
        {
            new ColumnsDefinition(
            "TaskID",
            "TaskID",
            "ID",
            "Task ID",
            DataGridViewAutoSizeColumnMode.None,
            IdStyle,
            true,
            30,
            true,
            100,
            typeof(DataGridViewTextBoxColumn),
            true,
            0),

            new ColumnsDefinition(
            "TaskIndicators",
            "TaskIndicators",
            "Indicators",
            "Graphical indicators for this task",
            DataGridViewAutoSizeColumnMode.None,
            new DataGridViewCellStyle(),
            false,
            45,
            true,
            100,
            typeof(DataGridViewIndicatorsColumn),
            true,
            1),

            new ColumnsDefinition(
            "TaskUniqueID",
            "TaskUniqueID",
            "Unique ID",
            "Unique ID of this task",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskName",
            "TaskNameBranch",
            "Task Name",
            "Name of the task",
            DataGridViewAutoSizeColumnMode.None,
            NameStyle,
            false,
            300,
            true,
            100,
            typeof(DataGridViewTreeBranchColumn),
            false,
            1),

            new ColumnsDefinition(
            "TaskActive",
            "TaskActive",
            "Active",
            "Task is active",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskActualCost",
            "TaskActualCost",
            "Actual Cost",
            "Actual cost of the task",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskActualDuration",
            "TaskActualDuration",
            "Actual Duration",
            "Actual duration completed for this task",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskActualFinish",
            "TaskActualFinish",
            "Actual Finish",
            "Actual finish date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskActualOvertimeCost",
            "TaskActualOvertimeCost",
            "Actual Overtime Cost",
            "Actual overtime cost of the task",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskActualOvertimeWork",
            "TaskActualOvertimeWork",
            "Actual Overtime Work",
            "Actual overtime work for this task",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskActualStart",
            "TaskActualStart",
            "Actual Start",
            "Actual starting date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskActualWork",
            "TaskActualWork",
            "Actual Work",
            "Actual work for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskAssignment",
            "TaskAssignment",
            "Assignment",
            "This row is an assignment.",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskAssignmentDelay",
            "TaskAssignmentDelay",
            "Assignment Delay",
            "Assignment delay.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskAssignmentUnits",
            "TaskAssignmentUnits",
            "Assignment Units",
            "Units for this assignment.",
            typeof(DataGridViewPercentColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost",
            "TaskBaselineCost",
            "Baseline Cost",
            "Baseline cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration",
            "TaskBaselineDuration",
            "Baseline Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish",
            "TaskBaselineFinish",
            "Baseline Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart",
            "TaskBaselineStart",
            "Baseline Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork",
            "TaskBaselineWork",
            "Baseline Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost1",
            "TaskBaselineCost1",
            "Baseline1 Cost",
            "Baseline1 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration1",
            "TaskBaselineDuration1",
            "Baseline1 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish1",
            "TaskBaselineFinish1",
            "Baseline1 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart1",
            "TaskBaselineStart1",
            "Baseline1 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork1",
            "TaskBaselineWork1",
            "Baseline1 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost2",
            "TaskBaselineCost2",
            "Baseline2 Cost",
            "Baseline2 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration2",
            "TaskBaselineDuration2",
            "Baseline2 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish2",
            "TaskBaselineFinish2",
            "Baseline2 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart2",
            "TaskBaselineStart2",
            "Baseline2 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork2",
            "TaskBaselineWork2",
            "Baseline2 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost3",
            "TaskBaselineCost3",
            "Baseline3 Cost",
            "Baseline3 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration3",
            "TaskBaselineDuration3",
            "Baseline3 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish3",
            "TaskBaselineFinish3",
            "Baseline3 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart3",
            "TaskBaselineStart3",
            "Baseline3 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork3",
            "TaskBaselineWork3",
            "Baseline3 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost4",
            "TaskBaselineCost4",
            "Baseline4 Cost",
            "Baseline4 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration4",
            "TaskBaselineDuration4",
            "Baseline4 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish4",
            "TaskBaselineFinish4",
            "Baseline4 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart4",
            "TaskBaselineStart4",
            "Baseline4 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork4",
            "TaskBaselineWork4",
            "Baseline4 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost5",
            "TaskBaselineCost5",
            "Baseline5 Cost",
            "Baseline5 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration5",
            "TaskBaselineDuration5",
            "Baseline5 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish5",
            "TaskBaselineFinish5",
            "Baseline5 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart5",
            "TaskBaselineStart5",
            "Baseline5 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork5",
            "TaskBaselineWork5",
            "Baseline5 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost6",
            "TaskBaselineCost6",
            "Baseline6 Cost",
            "Baseline6 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration6",
            "TaskBaselineDuration6",
            "Baseline6 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish6",
            "TaskBaselineFinish6",
            "Baseline6 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart6",
            "TaskBaselineStart6",
            "Baseline6 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork6",
            "TaskBaselineWork6",
            "Baseline6 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost7",
            "TaskBaselineCost7",
            "Baseline7 Cost",
            "Baseline7 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration7",
            "TaskBaselineDuration7",
            "Baseline7 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish7",
            "TaskBaselineFinish7",
            "Baseline7 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart7",
            "TaskBaselineStart7",
            "Baseline7 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork7",
            "TaskBaselineWork7",
            "Baseline7 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost8",
            "TaskBaselineCost8",
            "Baseline8 Cost",
            "Baseline8 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration8",
            "TaskBaselineDuration8",
            "Baseline8 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish8",
            "TaskBaselineFinish8",
            "Baseline8 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart8",
            "TaskBaselineStart8",
            "Baseline8 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork8",
            "TaskBaselineWork8",
            "Baseline8 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost9",
            "TaskBaselineCost9",
            "Baseline9 Cost",
            "Baseline9 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration9",
            "TaskBaselineDuration9",
            "Baseline9 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish9",
            "TaskBaselineFinish9",
            "Baseline9 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart9",
            "TaskBaselineStart9",
            "Baseline9 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork9",
            "TaskBaselineWork9",
            "Baseline9 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineCost10",
            "TaskBaselineCost10",
            "Baseline10 Cost",
            "Baseline10 cost of the task.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskBaselineDuration10",
            "TaskBaselineDuration10",
            "Baseline10 Duration",
            "Duration of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskBaselineFinish10",
            "TaskBaselineFinish10",
            "Baseline10 Finish",
            "Finish date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineStart10",
            "TaskBaselineStart10",
            "Baseline10 Start",
            "Start date of the baselined task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskBaselineWork10",
            "TaskBaselineWork10",
            "Baseline10 Work",
            "Work of the baselined task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskChildTaskCount",
            "TaskChildTaskCount",
            "Child Tasks",
            "Number of child tasks for this task.",
            true,
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskComplete",
            "TaskComplete",
            "Complete",
            "Task is complete",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskConstraintDate",
            "TaskConstraintDate",
            "Constraint Date",
            "Task Constraint Date",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskConstraintType",
            "TaskConstraintType",
            "Constraint Type",
            "Task Constraint Type",
            typeof(DataGridViewTaskConstraintTypeColumn)),

            new ColumnsDefinition(
            "TaskContact",
            "TaskContact",
            "Contact",
            "Contact person for the task.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskCost",
            "TaskCost",
            "Cost",
            "Cost of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost1",
            "TaskCost1",
            "Cost1",
            "Cost1 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost2",
            "TaskCost2",
            "Cost2",
            "Cost2 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost3",
            "TaskCost3",
            "Cost3",
            "Cost3 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost4",
            "TaskCost4",
            "Cost4",
            "Cost4 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost5",
            "TaskCost5",
            "Cost5",
            "Cost5 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost6",
            "TaskCost6",
            "Cost6",
            "Cost6 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost7",
            "TaskCost7",
            "Cost7",
            "Cost7 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost8",
            "TaskCost8",
            "Cost8",
            "Cost8 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost9",
            "TaskCost9",
            "Cost9",
            "Cost9 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCost10",
            "TaskCost10",
            "Cost10",
            "Cost10 of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCostVariance",
            "TaskCostVariance",
            "Cost Variance",
            "Earned value cost variance of the task.",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskCreated",
            "TaskCreated",
            "Created",
            "Creation date of the task",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskCritical",
            "TaskCritical",
            "Critical",
            "Task is on the critical path",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskCumulativeWork",
            "TaskCumulativeWork",
            "Cumulative Work",
            "Cumulative work for this task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDate1",
            "TaskDate1",
            "Date1",
            "Date1 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate2",
            "TaskDate2",
            "Date2",
            "Date2 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate3",
            "TaskDate3",
            "Date3",
            "Date3 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate4",
            "TaskDate4",
            "Date4",
            "Date4 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate5",
            "TaskDate5",
            "Date5",
            "Date5 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate6",
            "TaskDate6",
            "Date6",
            "Date6 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate7",
            "TaskDate7",
            "Date7",
            "Date7 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate8",
            "TaskDate8",
            "Date8",
            "Date8 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate9",
            "TaskDate9",
            "Date9",
            "Date9 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDate10",
            "TaskDate10",
            "Date10",
            "Date10 for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDeadline",
            "TaskDeadline",
            "Deadline",
            "Task Deadline",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskDuration",
            "TaskDuration",
            "Duration",
            "Duration of the task",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration1",
            "TaskDuration1",
            "Duration1",
            "Duration1 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration2",
            "TaskDuration2",
            "Duration2",
            "Duration2 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration3",
            "TaskDuration3",
            "Duration3",
            "Duration3 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration4",
            "TaskDuration4",
            "Duration4",
            "Duration4 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration5",
            "TaskDuration5",
            "Duration5",
            "Duration5 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration6",
            "TaskDuration6",
            "Duration6",
            "Duration6 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration7",
            "TaskDuration7",
            "Duration7",
            "Duration7 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration8",
            "TaskDuration8",
            "Duration8",
            "Duration8 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration9",
            "TaskDuration9",
            "Duration9",
            "Duration9 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDuration10",
            "TaskDuration10",
            "Duration10",
            "Duration10 for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskDurationVariance",
            "TaskDurationVariance",
            "Duration Variance",
            "Duration variance of the task",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskEarlyFinish",
            "TaskEarlyFinish",
            "Early Finish",
            "Early finish date for the task",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskEarlyStart",
            "TaskEarlyStart",
            "Early Start",
            "Early starting date for the task",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskEffortDriven",
            "TaskEffortDriven",
            "Effort Driven",
            "Task is effort driven",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskEstimated",
            "TaskEstimated",
            "Estimated",
            "Task duration is estimated",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskExternalTask",
            "TaskExternalTask",
            "External",
            "Task is external",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFinish",
            "TaskFinish",
            "Finish",
            "Finish date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish1",
            "TaskFinish1",
            "Finish1",
            "Finish1 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish2",
            "TaskFinish2",
            "Finish2",
            "Finish2 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish3",
            "TaskFinish3",
            "Finish3",
            "Finish3 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish4",
            "TaskFinish4",
            "Finish4",
            "Finish4 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish5",
            "TaskFinish5",
            "Finish5",
            "Finish5 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish6",
            "TaskFinish6",
            "Finish6",
            "Finish6 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish7",
            "TaskFinish7",
            "Finish7",
            "Finish7 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish8",
            "TaskFinish8",
            "Finish8",
            "Finish8 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish9",
            "TaskFinish9",
            "Finish9",
            "Finish9 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinish10",
            "TaskFinish10",
            "Finish10",
            "Finish10 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskFinishSlack",
            "TaskFinishSlack",
            "Finish Slack",
            "Free slack for the finish of the task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskFinishVariance",
            "TaskFinishVariance",
            "Finish Variance",
            "Finish variance of the task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskFixedCost",
            "TaskFixedCost",
            "Fixed Cost",
            "Fixed cost of the task",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskFixedCostAccrual",
            "TaskFixedCostAccrual",
            "Fixed Cost Accrual",
            "Fixed cost accrual type for this task.",
            typeof(DataGridViewCostAccrualColumn)),

            new ColumnsDefinition(
            "TaskFlag1",
            "TaskFlag1",
            "Flag1",
            "Flag1 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag2",
            "TaskFlag2",
            "Flag2",
            "Flag2 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag3",
            "TaskFlag3",
            "Flag3",
            "Flag3 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag4",
            "TaskFlag4",
            "Flag4",
            "Flag4 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag5",
            "TaskFlag5",
            "Flag5",
            "Flag5 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag6",
            "TaskFlag6",
            "Flag6",
            "Flag6 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag7",
            "TaskFlag7",
            "Flag7",
            "Flag7 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag8",
            "TaskFlag8",
            "Flag8",
            "Flag8 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag9",
            "TaskFlag9",
            "Flag9",
            "Flag9 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag10",
            "TaskFlag10",
            "Flag10",
            "Flag10 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag11",
            "TaskFlag11",
            "Flag11",
            "Flag11 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag12",
            "TaskFlag12",
            "Flag12",
            "Flag12 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag13",
            "TaskFlag13",
            "Flag13",
            "Flag13 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag14",
            "TaskFlag14",
            "Flag14",
            "Flag14 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag15",
            "TaskFlag15",
            "Flag15",
            "Flag15 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag16",
            "TaskFlag16",
            "Flag16",
            "Flag16 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag17",
            "TaskFlag17",
            "Flag17",
            "Flag17 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag18",
            "TaskFlag18",
            "Flag18",
            "Flag18 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag19",
            "TaskFlag19",
            "Flag19",
            "Flag19 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFlag20",
            "TaskFlag20",
            "Flag20",
            "Flag20 for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskFreeSlack",
            "TaskFreeSlack",
            "Free Slack",
            "Free slack for the task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskHasChildTasks",
            "TaskHasChildTasks",
            "Has Children",
            "Task has children.",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskHideBar",
            "TaskHideBar",
            "Hide Bar",
            "Hide the gantt bar for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskHyperlink",
            "TaskHyperlink",
            "Hyperlink",
            "Title or the explanation of the hyperlink for this task.",
            typeof(DataGridViewLinkPlusColumn)),
            
            //Address of a file or URL
            
            new ColumnsDefinition(
            "TaskHyperlinkAddress",
            "TaskHyperlinkAddress",
            "Hyperlink Address",
            "The hyperlink address for this task.",
            typeof(DataGridViewLinkPlusColumn)),

            //Read-only. Concatenation of the directory or site/path, a pound sign (#), and then the value of the HyperlinkSubAddress property.

            new ColumnsDefinition(
            "TaskHyperlinkHref",
            "TaskHyperlinkHref",
            "Hyperlink Href",
            "The concatenated hyperlink address and subaddress for this task.",
            true,
            typeof(DataGridViewLinkPlusColumn)),

            new ColumnsDefinition(
            "TaskHyperlinkSubAddress",
            "TaskHyperlinkSubAddress",
            "Hyperlink SubAddress",
            "Sub-address of the hyperlink for this task.",
            typeof(DataGridViewLinkPlusColumn)),

            new ColumnsDefinition(
            "TaskIgnoreResourceCalendar",
            "TaskIgnoreResourceCalendar","Ignore Resource Calendar",
            "Resource calendars are ignored for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskLateFinish",
            "TaskLateFinish",
            "Late Finish",
            "Late finish date of the task.",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskLateStart",
            "TaskLateStart",
            "Late Start",
            "Late start date of the task.",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskLevelAssignments",
            "TaskLevelAssignments",
            "Level Assignments",
            "Level assignments for this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskLevelingCanSplit",
            "TaskLevelingCanSplit",
            "Leveling Can Split",
            "Leveling can split this task.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskLevelingDelay",
            "TaskLevelingDelay",
            "Leveling Delay",
            "Leveling delay for this task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskMarked",
            "TaskMarked",
            "Marked",
            "Task is a marked.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskMilestone",
            "TaskMilestone",
            "Milestone",
            "Task is a milestone",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskNotes",
            "TaskNotes",
            "Notes",
            "Notes for this task",
            typeof(DataGridViewProjectNotesColumn)),

            new ColumnsDefinition(
            "TaskNumber1",
            "TaskNumber1",
            "Number1",
            "Number1 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber2",
            "TaskNumber2",
            "Number2",
            "Number2 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber3",
            "TaskNumber3",
            "Number3",
            "Number3 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber4",
            "TaskNumber4",
            "Number4",
            "Number4 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber5",
            "TaskNumber5",
            "Number5",
            "Number5 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber6",
            "TaskNumber6",
            "Number6",
            "Number6 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber7",
            "TaskNumber7",
            "Number7",
            "Number7 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber8",
            "TaskNumber8",
            "Number8",
            "Number8 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber9",
            "TaskNumber9",
            "Number9",
            "Number9 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber10",
            "TaskNumber10",
            "Number10",
            "Number10 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber11",
            "TaskNumber11",
            "Number11",
            "Number11 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber12",
            "TaskNumber12",
            "Number12",
            "Number12 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber13",
            "TaskNumber13",
            "Number13",
            "Number13 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber14",
            "TaskNumber14",
            "Number14",
            "Number14 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber15",
            "TaskNumber15",
            "Number15",
            "Number15 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber16",
            "TaskNumber16",
            "Number16",
            "Number16 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber17",
            "TaskNumber17",
            "Number17",
            "Number17 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber18",
            "TaskNumber18",
            "Number18",
            "Number18 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber19",
            "TaskNumber19",
            "Number19",
            "Number19 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskNumber20",
            "TaskNumber20",
            "Number20",
            "Number20 for this task.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskOutlineLevel",
            "TaskOutlineLevel",
            "Outline Level",
            "Outline level of the task",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskOutlineNumber",
            "TaskOutlineNumber",
            "Outline Number",
            "Outline number of the task",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskOvertimeCost",
            "TaskOvertimeCost",
            "Overtime Cost",
            "Overtime cost of the task",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskParentTaskName",
            "TaskParentTaskName",
            "Parent Task",
            "The parent task of this task.",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskPercentComplete",
            "TaskPercentComplete",
            "% Complete",
            "Percentage of task completed",
            typeof(DataGridViewPercentColumn)),

            new ColumnsDefinition(
            "TaskPercentWorkComplete",
            "TaskPercentWorkComplete",
            "% Work Complete",
            "Percentage of task work completed",
            typeof(DataGridViewPercentColumn)),

            new ColumnsDefinition(
            "TaskPhysicalPercentComplete",
            "TaskPhysicalPercentComplete",
            "Physical % Complete",
            "Physical percentage of task completed",
            typeof(DataGridViewPercentColumn)),

            new ColumnsDefinition(
            "TaskPlaceHolder",
            "TaskPlaceHolder",
            "PlaceHolder",
            "Task has placeholder values.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskPredecessorList",
            "TaskPredecessorList",
            "Predecessors",
            "Predecessor tasks for this task",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskPreleveledFinish",
            "TaskPreleveledFinish",
            "Preleveled Finish",
            "Preleveled finish date of the task.",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskPreleveledStart",
            "TaskPreleveledStart",
            "Preleveled Start",
            "Preleveled start date of the task.",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskPriority",
            "TaskPriority",
            "Priority",
            "Task Priority",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "TaskProjectName",
            "TaskProjectName",
            "Project",
            "The project this task is from.",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskRegularWork",
            "TaskRegularWork",
            "Regular Work",
            "Regular work for this task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskRemainingCost",
            "TaskRemainingCost",
            "Remaining Cost",
            "Remaining cost of the task",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskRemainingDuration",
            "TaskRemainingDuration",
            "Remaining Duration",
            "Remaining duration for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskRemainingOvertimeCost",
            "TaskRemainingOvertimeCost",
            "Remaining Overtime Cost",
            "Remaining overtime cost of the task",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "TaskRemainingWork",
            "TaskRemainingWork",
            "Remaining Work",
            "Remaining work for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskResourceAssignments",
            "TaskResourceAssignments",
            "Resource Names",
            "Names of the resources assigned to this task",
            typeof(DataGridViewAssignmentColumn)),

            new ColumnsDefinition(
            "TaskResourceGroup",
            "TaskResourceGroup",
            "Resource Group",
            "Resource groups of the resources assigned to this task",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskResourceInitials",
            "TaskResourceInitials",
            "Resource Initials",
            "Resource initials of the resources assigned to this task",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskResume",
            "TaskResume",
            "Resume",
            "Resume date for the remaining work for this task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskRollup",
            "TaskRollup",
            "Rollup",
            "Task bar is rolled up.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskStart",
            "TaskStart",
            "Start",
            "Starting date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart1",
            "TaskStart1",
            "Start1",
            "Starting1 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart2",
            "TaskStart2",
            "Start2",
            "Starting2 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart3",
            "TaskStart3",
            "Start3",
            "Starting3 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart4",
            "TaskStart4",
            "Start4",
            "Starting4 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart5",
            "TaskStart5",
            "Start5",
            "Starting5 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart6",
            "TaskStart6",
            "Start6",
            "Starting6 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart7",
            "TaskStart7",
            "Start7",
            "Starting7 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart8",
            "TaskStart8",
            "Start8",
            "Starting8 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart9",
            "TaskStart9",
            "Start9",
            "Starting9 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStart10",
            "TaskStart10",
            "Start10",
            "Starting10 date for the task",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskStartSlack",
            "TaskStartSlack",
            "Start Slack",
            "Free slack for the start of the task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskStartVariance",
            "TaskStartVariance",
            "Start Variance",
            "Start variance of the task.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskStatus",
            "TaskStatus",
            "Status",
            "Status of the task (on time, late, future, complete).",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskStop",
            "TaskStop",
            "Stop",
            "End date of the actual portion of the task.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "TaskSubProjectName",
            "TaskSubProjectName",
            "Subproject File",
            "The subproject this task is from.",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskSubProjectTask",
            "TaskSubProjectTask",
            "Subproject Task",
            "This task is from a subproject.",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskExternalProjectSummaryTask",
            "TaskExternalProjectSummaryTask",
            "Subproject Summary Task",
            "This task is a subproject summary task.",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "TaskSuccessorList",
            "TaskSuccessorList",
            "Successors",
            "Successor tasks for this task",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskSummary",
            "TaskSummary",
            "Summary",
            "Task is a summary task.",
            true,
            typeof(DataGridViewYesNoColumn)),

            //Read-only

            new ColumnsDefinition(
            "TaskCalendar",
            "TaskCalendar",
            "Task Calendar",
            "Calendar for this task.",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskMode",
            "TaskMode",
            "Task Mode",
            "Task Mode",
            typeof(DataGridViewTaskModeColumn)),
            
            new ColumnsDefinition(
            "TaskText1",
            "TaskText1",
            "Text1",
            "Text1 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText2",
            "TaskText2",
            "Text2",
            "Text2 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText3",
            "TaskText3",
            "Text3",
            "Text3 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText4",
            "TaskText4",
            "Text4",
            "Text4 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText5",
            "TaskText5",
            "Text5",
            "Text5 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText6",
            "TaskText6",
            "Text6",
            "Text6 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText7",
            "TaskText7",
            "Text7",
            "Text7 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText8",
            "TaskText8",
            "Text8",
            "Text8 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText9",
            "TaskText9",
            "Text9",
            "Text9 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText10",
            "TaskText10",
            "Text10",
            "Text10 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText11",
            "TaskText11",
            "Text11",
            "Text11 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText12",
            "TaskText12",
            "Text12",
            "Text12 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText13",
            "TaskText13",
            "Text13",
            "Text13 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText14",
            "TaskText14",
            "Text14",
            "Text14 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText15",
            "TaskText15",
            "Text15",
            "Text15 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText16",
            "TaskText16",
            "Text16",
            "Text16 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText17",
            "TaskText17",
            "Text17",
            "Text17 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText18",
            "TaskText18",
            "Text18",
            "Text18 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText19",
            "TaskText19",
            "Text19",
            "Text19 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText20",
            "TaskText20",
            "Text20",
            "Text20 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText21",
            "TaskText21",
            "Text21",
            "Text21 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText22",
            "TaskText22",
            "Text22",
            "Text22 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText23",
            "TaskText23",
            "Text23",
            "Text23 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText24",
            "TaskText24",
            "Text24",
            "Text24 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText25",
            "TaskText25",
            "Text25",
            "Text25 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText26",
            "TaskText26",
            "Text26",
            "Text26 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText27",
            "TaskText27",
            "Text27",
            "Text27 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText28",
            "TaskText28",
            "Text28",
            "Text28 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText29",
            "TaskText29",
            "Text29",
            "Text29 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskText30",
            "TaskText30",
            "Text30",
            "Text30 for this task.",
            typeof(DataGridViewCustomTextColumn)),

            new ColumnsDefinition(
            "TaskTotalSlack",
            "TaskTotalSlack",
            "Total Slack",
            "Total slack for the task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskType",
            "TaskType",
            "Type",
            "Task Type",
            typeof(DataGridViewTaskTypeColumn)),

            new ColumnsDefinition(
            "TaskWBS",
            "TaskWBS",
            "WBS",
            "Work breakdown structure code for the task.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "TaskWork",
            "TaskWork",
            "Work",
            "Work for this task.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "TaskWorkContour",
            "TaskWorkContour",
            "Work Contour",
            "Work contour for this assignment.",
            typeof(DataGridViewWorkContourColumn)),

            new ColumnsDefinition(
            "TaskWorkVariance",
            "TaskWorkVariance",
            "Work Variance",
            "Work variance for this task.",
            typeof(DataGridViewDurationColumn)),
 
            /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

            new ColumnsDefinition(
            "ResourceID",
            "ResourceID",
            "ID",
            "Resource ID",
            DataGridViewAutoSizeColumnMode.None,
            IdStyle,
            true,
            30,
            true,
            100,
            typeof(DataGridViewTextBoxColumn),
            true,
            0),

            new ColumnsDefinition(
            "ResourceIndicators",
            "ResourceIndicators",
            "Indicators",
            "Graphical indicators for this resource",
            DataGridViewAutoSizeColumnMode.None,
            new DataGridViewCellStyle(),
            false,
            45,
            true,
            100,
            typeof(DataGridViewIndicatorsColumn),
            true,
            1),

            new ColumnsDefinition(
            "ResourceUniqueID",
            "ResourceUniqueID",
            "Unique ID",
            "Unique ID of this resource",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceName",
            "ResourceNameBranch",
            "Resource Name",
            "Name of the resource",
            NameStyle,
            200,
            typeof(DataGridViewTreeBranchColumn),
            1),

            new ColumnsDefinition(
            "ResourceAccrueAt",
            "ResourceAccrueAt",
            "Accrue At",
            "Accrue cost at.",
            typeof(DataGridViewCostAccrualColumn)),

            new ColumnsDefinition(
            "ResourceActualCost",
            "ResourceActualCost",
            "Actual Cost",
            "Actual cost of the resource",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceActualOvertimeCost",
            "ResourceActualOvertimeCostText",
            "Actual Overtime Cost",
            "Actual overtime cost of the resource",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceActualOvertimeWork",
            "ResourceActualOvertimeWork",
            "Actual Overtime Work",
            "Actual overtime work for this resource.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceActualWork",
            "ResourceActualWork",
            "Actual Work",
            "Actual work for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceAssignment",
            "ResourceAssignment",
            "Assignment",
            "This row is an assignment.",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceAssignmentDelay",
            "ResourceAssignmentDelay",
            "Assignment Delay",
            "Assignment delay.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceAssignmentUnits",
            "ResourceAssignmentUnits",
            "Assignment Units",
            "Units for this assignment.",
            typeof(DataGridViewPercentColumn)),

            new ColumnsDefinition(
            "ResourceAvailableFrom",
            "ResourceAvailableFrom",
            "Available From",
            "Resource available from this date",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceAvailableTo",
            "ResourceAvailableTo",
            "Available To",
            "Resource available to this date",
            true,
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceBaselineCost",
            "ResourceBaselineCost",
            "Baseline Cost",
            "Baseline cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost1",
            "ResourceBaselineCost1",
            "Baseline1 Cost",
            "Baseline1 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost2",
            "ResourceBaselineCost2",
            "Baseline2 Cost",
            "Baseline2 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost3",
            "ResourceBaselineCost3",
            "Baseline3 Cost",
            "Baseline3 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost4",
            "ResourceBaselineCost4",
            "Baseline4 Cost",
            "Baseline4 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost5",
            "ResourceBaselineCost5",
            "Baseline5 Cost",
            "Baseline5 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost6",
            "ResourceBaselineCost6",
            "Baseline6 Cost",
            "Baseline6 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost7",
            "ResourceBaselineCost7",
            "Baseline7 Cost",
            "Baseline7 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost8",
            "ResourceBaselineCost8",
            "Baseline8 Cost",
            "Baseline8 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost9",
            "ResourceBaselineCost9",
            "Baseline9 Cost",
            "Baseline9 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineCost10",
            "ResourceBaselineCost10",
            "Baseline10 Cost",
            "Baseline10 cost of the resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork",
            "ResourceBaselineWork",
            "Baseline Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork1",
            "ResourceBaselineWork1",
            "Baseline1 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork2",
            "ResourceBaselineWork2",
            "Baseline2 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork3",
            "ResourceBaselineWork3",
            "Baseline3 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork4",
            "ResourceBaselineWork4",
            "Baseline4 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork5",
            "ResourceBaselineWork5",
            "Baseline5 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork6",
            "ResourceBaselineWork6",
            "Baseline6 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork7",
            "ResourceBaselineWork7",
            "Baseline7 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork8",
            "ResourceBaselineWork8",
            "Baseline8 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork9",
            "ResourceBaselineWork9",
            "Baseline9 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceBaselineWork10",
            "ResourceBaselineWork10",
            "Baseline10 Work",
            "Work of the baselined resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceCalendar",
            "ResourceCalendar",
            "Base Calendar",
            "Calendar for this resource.",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceCode",
            "ResourceCode",
            "Code",
            "Code for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceCost",
            "ResourceCost",
            "Cost",
            "Cost of the resource",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost1",
            "ResourceCost1",
            "Cost1",
            "Cost1 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost2",
            "ResourceCost2",
            "Cost2",
            "Cost2 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost3",
            "ResourceCost3",
            "Cost3",
            "Cost3 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost4",
            "ResourceCost4",
            "Cost4",
            "Cost4 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost5",
            "ResourceCost5",
            "Cost5",
            "Cost5 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost6",
            "ResourceCost6",
            "Cost6",
            "Cost6 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost7",
            "ResourceCost7",
            "Cost7",
            "Cost7 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost8",
            "ResourceCost8",
            "Cost8",
            "Cost8 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost9",
            "ResourceCost9",
            "Cost9",
            "Cost9 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCost10",
            "ResourceCost10",
            "Cost10",
            "Cost10 of the resource",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCostPerUse",
            "ResourceCostPerUse",
            "Cost Per Use",
            "Cost per use for this resource.",
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCostVariance",
            "ResourceCostVariance",
            "Cost Variance",
            "Earned value cost variance of the resource.",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceCumulativeWork",
            "ResourceCumulativeWork",
            "Cumulative Work",
            "Cumulative work for this resource.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDate1",
            "ResourceDate1",
            "Date1",
            "Date1 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate2",
            "ResourceDate2",
            "Date2",
            "Date2 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate3",
            "ResourceDate3",
            "Date3",
            "Date3 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate4",
            "ResourceDate4",
            "Date4",
            "Date4 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate5",
            "ResourceDate5",
            "Date5",
            "Date5 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate6",
            "ResourceDate6",
            "Date6",
            "Date6 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate7",
            "ResourceDate7",
            "Date7",
            "Date7 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate8",
            "ResourceDate8",
            "Date8",
            "Date8 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate9",
            "ResourceDate9",
            "Date9",
            "Date9 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDate10",
            "ResourceDate10",
            "Date10",
            "Date10 for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceDuration1",
            "ResourceDuration1",
            "Duration1",
            "Duration1 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration2",
            "ResourceDuration2",
            "Duration2",
            "Duration2 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration3",
            "ResourceDuration3",
            "Duration3",
            "Duration3 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration4",
            "ResourceDuration4",
            "Duration4",
            "Duration4 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration5",
            "ResourceDuration5",
            "Duration5",
            "Duration5 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration6",
            "ResourceDuration6",
            "Duration6",
            "Duration6 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration7",
            "ResourceDuration7",
            "Duration7",
            "Duration7 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration8",
            "ResourceDuration8",
            "Duration8",
            "Duration8 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration9",
            "ResourceDuration9",
            "Duration9",
            "Duration9 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceDuration10",
            "ResourceDuration10",
            "Duration10",
            "Duration10 for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceEmailAddress",
            "ResourceEmailAddress",
            "Email Address",
            "Email address for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceFinish",
            "ResourceFinish",
            "Finish",
            "Finish date for the work for this resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish1",
            "ResourceFinish1",
            "Finish1",
            "Finish1 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish2",
            "ResourceFinish2",
            "Finish2",
            "Finish2 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish3",
            "ResourceFinish3",
            "Finish3",
            "Finish3 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish4",
            "ResourceFinish4",
            "Finish4",
            "Finish4 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish5",
            "ResourceFinish5",
            "Finish5",
            "Finish5 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish6",
            "ResourceFinish6",
            "Finish6",
            "Finish6 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish7",
            "ResourceFinish7",
            "Finish7",
            "Finish7 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish8",
            "ResourceFinish8",
            "Finish8",
            "Finish8 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish9",
            "ResourceFinish9",
            "Finish9",
            "Finish9 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFinish10",
            "ResourceFinish10",
            "Finish10",
            "Finish10 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceFlag1",
            "ResourceFlag1",
            "Flag1",
            "Flag1 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag2",
            "ResourceFlag2",
            "Flag2",
            "Flag2 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag3",
            "ResourceFlag3",
            "Flag3",
            "Flag3 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag4",
            "ResourceFlag4",
            "Flag4",
            "Flag4 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag5",
            "ResourceFlag5",
            "Flag5",
            "Flag5 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag6",
            "ResourceFlag6",
            "Flag6",
            "Flag6 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag7",
            "ResourceFlag7",
            "Flag7",
            "Flag7 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag8",
            "ResourceFlag8",
            "Flag8",
            "Flag8 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag9",
            "ResourceFlag9",
            "Flag9",
            "Flag9 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag10",
            "ResourceFlag10",
            "Flag10",
            "Flag10 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag11",
            "ResourceFlag11",
            "Flag11",
            "Flag11 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag12",
            "ResourceFlag12",
            "Flag12",
            "Flag12 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag13",
            "ResourceFlag13",
            "Flag13",
            "Flag13 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag14",
            "ResourceFlag14",
            "Flag14",
            "Flag14 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag15",
            "ResourceFlag15",
            "Flag15",
            "Flag15 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag16",
            "ResourceFlag16",
            "Flag16",
            "Flag16 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag17",
            "ResourceFlag17",
            "Flag17",
            "Flag17 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag18",
            "ResourceFlag18",
            "Flag18",
            "Flag18 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag19",
            "ResourceFlag19",
            "Flag19",
            "Flag19 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceFlag20",
            "ResourceFlag20",
            "Flag20",
            "Flag20 for this resource.",
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceGroup",
            "ResourceGroup",
            "Group",
            "Group for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),
            
            new ColumnsDefinition(
            "ResourceInitials",
            "ResourceInitials",
            "Initials",
            "Initials for this resource.",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceMaterialLabel",
            "ResourceMaterialLabel",
            "Material Label",
            "Material label for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceMaxUnits",
            "ResourceMaxUnits",
            "Max Units",
            "Max units for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceHyperlink",
            "ResourceHyperlink",
            "Hyperlink",
            "Title or the explanation of the hyperlink for this resource.",
            typeof(DataGridViewLinkPlusColumn)),

            new ColumnsDefinition(
            "ResourceHyperlinkAddress",
            "ResourceHyperlinkAddress",
            "Hyperlink Address",
            "The hyperlink address for this resource.",
            typeof(DataGridViewLinkPlusColumn)),

            new ColumnsDefinition(
            "ResourceHyperlinkHref",
            "ResourceHyperlinkHref",
            "Hyperlink Href",
            "The concatenated hyperlink address and subaddress for this resource.",
            true,
            typeof(DataGridViewLinkPlusColumn)),

            new ColumnsDefinition(
            "ResourceHyperlinkSubAddress",
            "ResourceHyperlinkSubAddress",
            "Hyperlink SubAddress",
            "Sub-address of the hyperlink for this resource.",
            typeof(DataGridViewLinkPlusColumn)),

            new ColumnsDefinition(
            "ResourceNotes",
            "ResourceNotes",
            "Notes",
            "Notes for this resource",
            typeof(DataGridViewProjectNotesColumn)),

            new ColumnsDefinition(
            "ResourceNumber1",
            "ResourceNumber1",
            "Number1",
            "Number1 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber2",
            "ResourceNumber2",
            "Number2",
            "Number2 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber3",
            "ResourceNumber3",
            "Number3",
            "Number3 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber4",
            "ResourceNumber4",
            "Number4",
            "Number4 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber5",
            "ResourceNumber5",
            "Number5",
            "Number5 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber6",
            "ResourceNumber6",
            "Number6",
            "Number6 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber7",
            "ResourceNumber7",
            "Number7",
            "Number7 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber8",
            "ResourceNumber8",
            "Number8",
            "Number8 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber9",
            "ResourceNumber9",
            "Number9",
            "Number9 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber10",
            "ResourceNumber10",
            "Number10",
            "Number10 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber11",
            "ResourceNumber11",
            "Number11",
            "Number11 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber12",
            "ResourceNumber12",
            "Number12",
            "Number12 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber13",
            "ResourceNumber13",
            "Number13",
            "Number13 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber14",
            "ResourceNumber14",
            "Number14",
            "Number14 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber15",
            "ResourceNumber15",
            "Number15",
            "Number15 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber16",
            "ResourceNumber16",
            "Number16",
            "Number16 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber17",
            "ResourceNumber17",
            "Number17",
            "Number17 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber18",
            "ResourceNumber18",
            "Number18",
            "Number18 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber19",
            "ResourceNumber19",
            "Number19",
            "Number19 for this resource.",
            typeof(DataGridViewNumericColumn)),

            new ColumnsDefinition(
            "ResourceNumber20",
            "ResourceNumber20",
            "Number20",
            "Number20 for this resource.",
            typeof(DataGridViewNumericColumn)),
            
            new ColumnsDefinition(
            "ResourceOverAllocated",
            "ResourceOverAllocated",
            "Overallocated",
            "Is this resource overallocated?",
            true,
            typeof(DataGridViewYesNoColumn)),

            new ColumnsDefinition(
            "ResourceOverallocation",
            "ResourceOverallocation",
            "Overallocation",
            "Amount of overallocation.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceOvertimeCost",
            "ResourceOvertimeCost",
            "Overtime Cost",
            "Overtime cost of the resource",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceOvertimeRate",
            "ResourceOvertimeRate",
            "Overtime Rate",
            "Overtime rate for this resource.",
            typeof(DataGridViewRateColumn)),

            new ColumnsDefinition(
            "ResourceOvertimeWork",
            "ResourceOvertimeWork",
            "Overtime Work",
            "Overtime work for this resource.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourcePeakUnits",
            "ResourcePeakUnits",
            "Peak Units",
            "Peak units for this resource.",
            true,
            typeof(DataGridViewPercentColumn)),

            new ColumnsDefinition(
            "ResourcePercentWorkComplete",
            "ResourcePercentWorkComplete",
            "% Work Complete",
            "Percentage of work completed for this resource.",
            true,
            typeof(DataGridViewPercentColumn)),

            new ColumnsDefinition(
            "ResourceProjectName",
            "ResourceProjectName",
            "Project",
            "The project this resource is from.",
            true,
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceRegularWork",
            "ResourceRegularWork",
            "Regular Work",
            "Regular work for the resource",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceRemainingAvailability",
            "ResourceRemainingAvailability",
            "Remaining Availability",
            "Remaining work time available for this resource.",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceRemainingCost",
            "ResourceRemainingCost",
            "Remaining Cost",
            "Remaining cost of the resource",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceRemainingOvertimeCost",
            "ResourceRemainingOvertimeCost",
            "Remaining Overtime Cost",
            "Remaining overtime cost of the resource",
            true,
            typeof(DataGridViewCostColumn)),

            new ColumnsDefinition(
            "ResourceRemainingWork",
            "ResourceRemainingWork",
            "Remaining Work",
            "Remaining work for the resource",
            true,
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceStandardRate",
            "ResourceStandardRate",
            "Standard Rate",
            "Standard rate for this resource.",
            typeof(DataGridViewRateColumn)),

            new ColumnsDefinition(
            "ResourceStart",
            "ResourceStart",
            "Start",
            "Starting date for the work for this resource.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart1",
            "ResourceStart1",
            "Start1",
            "Starting1 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart2",
            "ResourceStart2",
            "Start2",
            "Starting2 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart3",
            "ResourceStart3",
            "Start3",
            "Starting3 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart4",
            "ResourceStart4",
            "Start4",
            "Starting4 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart5",
            "ResourceStart5",
            "Start5",
            "Starting5 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart6",
            "ResourceStart6",
            "Start6",
            "Starting6 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart7",
            "ResourceStart7",
            "Start7",
            "Starting7 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart8",
            "ResourceStart8",
            "Start8",
            "Starting8 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart9",
            "ResourceStart9",
            "Start9",
            "Starting9 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceStart10",
            "ResourceStart10",
            "Start10",
            "Starting10 date for the resource",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ResourceText1",
            "ResourceText1",
            "Text1",
            "Text1 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText2",
            "ResourceText2",
            "Text2",
            "Text2 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText3",
            "ResourceText3",
            "Text3",
            "Text3 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText4",
            "ResourceText4",
            "Text4",
            "Text4 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText5",
            "ResourceText5",
            "Text5",
            "Text5 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText6",
            "ResourceText6",
            "Text6",
            "Text6 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText7",
            "ResourceText7",
            "Text7",
            "Text7 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText8",
            "ResourceText8",
            "Text8",
            "Text8 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText9",
            "ResourceText9",
            "Text9",
            "Text9 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText10",
            "ResourceText10",
            "Text10",
            "Text10 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText11",
            "ResourceText11",
            "Text11",
            "Text11 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText12",
            "ResourceText12",
            "Text12",
            "Text12 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText13",
            "ResourceText13",
            "Text13",
            "Text13 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText14",
            "ResourceText14",
            "Text14",
            "Text14 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText15",
            "ResourceText15",
            "Text15",
            "Text15 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText16",
            "ResourceText16",
            "Text16",
            "Text16 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText17",
            "ResourceText17",
            "Text17",
            "Text17 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText18",
            "ResourceText18",
            "Text18",
            "Text18 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText19",
            "ResourceText19",
            "Text19",
            "Text19 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText20",
            "ResourceText20",
            "Text20",
            "Text20 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText21",
            "ResourceText21",
            "Text21",
            "Text21 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText22",
            "ResourceText22",
            "Text22",
            "Text22 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText23",
            "ResourceText23",
            "Text23",
            "Text23 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText24",
            "ResourceText24",
            "Text24",
            "Text24 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText25",
            "ResourceText25",
            "Text25",
            "Text25 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText26",
            "ResourceText26",
            "Text26",
            "Text26 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText27",
            "ResourceText27",
            "Text27",
            "Text27 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText28",
            "ResourceText28",
            "Text28",
            "Text28 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText29",
            "ResourceText29",
            "Text29",
            "Text29 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceText30",
            "ResourceText30",
            "Text30",
            "Text30 for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceType",
            "ResourceType",
            "Type",
            "Type of this resource.",
            typeof(DataGridViewResourceTypeColumn)),
            
            new ColumnsDefinition(
            "ResourceWindowsUserAccount",
            "ResourceWindowsUserAccount",
            "Windows User Account",
            "Windows user account for this resource.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ResourceWork",
            "ResourceWork",
            "Work",
            "Work for this resource.",
            typeof(DataGridViewDurationColumn)),

            new ColumnsDefinition(
            "ResourceWorkContour",
            "ResourceWorkContour",
            "Work Contour",
            "Work contour for this assignment.",
            typeof(DataGridViewWorkContourColumn)),

            new ColumnsDefinition(
            "ResourceWorkVariance",
            "ResourceWorkVariance",
            "Work Variance",
            "Work variance for this resource.",
            true,
            typeof(DataGridViewDurationColumn)),

            /////////////////////////////////////////////////////////////////////////////////////////////////////////////////

            new ColumnsDefinition(
            "Select",
            "Select",
            "Select",
            "Select this change",
            typeof(DataGridViewCheckBoxColumn),
            DataGridViewAutoSizeColumnMode.None,
            false),

            new ColumnsDefinition(
            "CurrentUser",
            "CurrentUser",
            "Sender",
            "User requesting change",
            typeof(DataGridViewTextBoxColumn),
            DataGridViewAutoSizeColumnMode.ColumnHeader,
            true),

            new ColumnsDefinition(
            "DateTime",
            "DateTime",
            "Date/Time",
            "Time of request",
            typeof(DataGridViewTextBoxColumn),
            DataGridViewAutoSizeColumnMode.ColumnHeader,
            true),

            new ColumnsDefinition(
            "ExpectedValue",
            "ExpectedValue",
            "Expected value",
            "Expected value",
            typeof(DataGridViewTextBoxColumn),
            DataGridViewAutoSizeColumnMode.ColumnHeader,
            true),

            new ColumnsDefinition(
            "SuggestedValue",
            "SuggestedValue",
            "Suggested value",
            "Suggested new value",
            typeof(DataGridViewTextBoxColumn),
            DataGridViewAutoSizeColumnMode.Fill,
            true),

            new ColumnsDefinition(
            "transaction_id",
            "transaction_id",
            "transaction_id",
            "transaction_id",
            typeof(DataGridViewTextBoxColumn),
            false),

            new ColumnsDefinition(
            "ProjectTitle",
            "ProjectTitle",
            "Title",
            "Title of this project.",
            NameStyle,
            200,
            typeof(DataGridViewTextBoxColumnPlus),
            1),

            new ColumnsDefinition(
            "ProjectManager",
            "ProjectManager",
            "Manager",
            "Manager of this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectSubject",
            "ProjectSubject",
            "Subject",
            "Subject of this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectAuthor",
            "ProjectAuthor",
            "Author",
            "Author of this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectCompany",
            "ProjectCompany",
            "Company",
            "Company of this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectCategory",
            "ProjectCategory",
            "Category",
            "Category of this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectKeywords",
            "ProjectKeywords",
            "Keywords",
            "Keywords for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectComments",
            "ProjectComments",
            "Comments",
            "Comments for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectHyperlinkBase",
            "ProjectHyperlinkBase",
            "Hyperlink Base",
            "Hyperlink base for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectStartDate",
            "ProjectStartDate",
            "Start Date",
            "Start date for this project.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ProjectFinishDate",
            "ProjectFinishDate",
            "Finish Date",
            "Finish date for this project.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ProjectCurrentDate",
            "ProjectCurrentDate",
            "Current Date",
            "Current date for this project.",
            typeof(DataGridViewDateTimeColumn),
            DateStyle),

            new ColumnsDefinition(
            "ProjectActualDuration",
            "ProjectActualDuration",
            "Actual Duration",
            "Actual duration for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectDuration",
            "ProjectDuration",
            "Duration",
            "Duration for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectPercentComplete",
            "ProjectPercentComplete",
            "% Complete",
            "Percent complete for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectMinsPerDay",
            "ProjectMinsPerDay",
            "Minutes Per Day",
            "Minutes per day for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectMinsPerWeek",
            "ProjectMinsPerWeek",
            "Minutes Per Week",
            "Minutes per week for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectDaysPerMonth",
            "ProjectDaysPerMonth",
            "Days Per Month",
            "Days per month for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "ProjectCalendar",
            "ProjectCalendar",
            "Calendar",
            "Calendar for this project.",
            typeof(DataGridViewTextBoxColumnPlus)),

            new ColumnsDefinition(
            "BGZID",
            "BGZID",
            "ID",
            "ID",
            DataGridViewAutoSizeColumnMode.None,
            IdStyle,
            true,
            30,
            true,
            100,
            typeof(DataGridViewTextBoxColumnPlus),
            true,
            0),

            new ColumnsDefinition(
            "BGZAlias",
            "BGZAlias",
            "Alias",
            "Alias of this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZOpened",
            "BGZOpened",
            "Opened",
            "Date this bug was opened.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZChanged",
            "BGZChanged",
            "Changed",
            "Date this bug was changed.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZSeverity",
            "BGZSeverity",
            "Severity",
            "Severity of this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZPriority",
            "BGZPriority",
            "Priority",
            "Priority of this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZRepPlatform",
            "BGZRepPlatform",
            "Replication platform",
            "The platform this bug was replicated on",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZAssignedTo",
            "BGZAssignedTo",
            "Assigned to",
            "The responsible person for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZAssignedToRealName",
            "BGZAssignedToRealName",
            "Assigned to (real name)",
            "The real name of the person responsible for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZReportedBy",
            "BGZReportedBy",
            "Reported by",
            "The person who reported this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZReportedByRealName",
            "BGZReportedByRealName",
            "Reported by (real name)",
            "The real name of the person who reported this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZStatus",
            "BGZStatus",
            "Status",
            "Status of this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZResolution",
            "BGZResolution",
            "Resolution",
            "Resolution to this bug, if any.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZProduct",
            "BGZProduct",
            "Product",
            "Product this bug was found in.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZComponent",
            "BGZComponent",
            "Component",
            "Component this bug was found in.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZVersion",
            "BGZVersion",
            "Version",
            "Version this bug was found in.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZOS",
            "BGZOS",
            "OS",
            "Operating System this bug was found with.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZVotes",
            "BGZVotes",
            "Votes",
            "Votes for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZTarget",
            "BGZTarget",
            "Target Milestone",
            "Target milestone for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZQAContact",
            "BGZQAContact",
            "QA Contact",
            "QA contact for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZQAContactRealName",
            "BGZQAContactRealName",
            "QA Contact (real name)",
            "Real name of the QA contact for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZWhiteBoard",
            "BGZWhiteBoard",
            "WhiteBoard",
            "WhiteBoard for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZKeywords",
            "BGZKeywords",
            "Keywords",
            "Keywords for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZFullSummary",
            "BGZFullSummary",
            "Full Summary",
            "Full summary for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZShortDescription",
            "BGZShortDescription",
            "Short description",
            "Short description of error.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZDeadline",
            "BGZDeadline",
            "Deadline",
            "Deadline date for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZRemainingTime",
            "BGZRemainingTime",
            "Hours Left",
            "Hours of work left for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZPercentComplete",
            "BGZPercentComplete",
            "% Complete",
            "Percentage of work completed for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZEstimatatedTime",
            "BGZEstimatatedTime",
            "Orig. Est.",
            "Original estimate for this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true),

            new ColumnsDefinition(
            "BGZActualTime",
            "BGZActualTime",
            "Actual Hours",
            "Actual hours spent on this bug.",
            typeof(DataGridViewTextBoxColumnPlus),
            true)
        };

        //This array provides some default sets of columns, including the default ones for each supported DGV

        private static ColumnSet[] PredefinedSets = new ColumnSet[]
        {
            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskPercentComplete", "TaskDuration", "TaskStart", "TaskFinish", "TaskPredecessorList", "TaskResourceAssignments"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_TASK_USAGE_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskWork", "TaskDuration", "TaskStart", "TaskFinish"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_TASK_USAGE_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskWork", "TaskDuration", "TaskStart", "TaskFinish"
            })),

            new ColumnSet(DefaultColumnSets.ALL_PROJECT_COLUMNS, new List<string>(new string[]
            {                                 
                "TaskID", "TaskIndicators", "TaskName", "TaskActive", "TaskActualCost", "TaskActualOvertimeCost", "TaskActualDuration", "TaskActualFinish", "TaskActualStart", 
                "TaskActualWork", "TaskAssignment", "TaskAssignmentDelay", "TaskAssignmentUnits", "TaskBaselineCost", "TaskBaselineDuration", "TaskBaselineFinish", "TaskBaselineStart", 
                "TaskBaselineWork", "TaskBaselineCost1", "TaskBaselineDuration1", "TaskBaselineFinish1", "TaskBaselineStart1", 
                "TaskBaselineWork1", "TaskBaselineCost2", "TaskBaselineDuration2", "TaskBaselineFinish2", "TaskBaselineStart2", 
                "TaskBaselineWork2", "TaskBaselineCost3", "TaskBaselineDuration3", "TaskBaselineFinish3", "TaskBaselineStart3", 
                "TaskBaselineWork3", "TaskBaselineCost4", "TaskBaselineDuration4", "TaskBaselineFinish4", "TaskBaselineStart4", 
                "TaskBaselineWork4", "TaskBaselineCost5", "TaskBaselineDuration5", "TaskBaselineFinish5", "TaskBaselineStart5", 
                "TaskBaselineWork5", "TaskBaselineCost6", "TaskBaselineDuration6", "TaskBaselineFinish6", "TaskBaselineStart6", 
                "TaskBaselineWork6", "TaskBaselineCost7", "TaskBaselineDuration7", "TaskBaselineFinish7", "TaskBaselineStart7", 
                "TaskBaselineWork7", "TaskBaselineCost8", "TaskBaselineDuration8", "TaskBaselineFinish8", "TaskBaselineStart8", 
                "TaskBaselineWork8", "TaskBaselineCost9", "TaskBaselineDuration9", "TaskBaselineFinish9", "TaskBaselineStart9", 
                "TaskBaselineWork9", "TaskBaselineCost10", "TaskBaselineDuration10", "TaskBaselineFinish10", "TaskBaselineStart10", 
                "TaskBaselineWork10", "TaskChildTaskCount", "TaskComplete", "TaskConstraintDate", "TaskConstraintType", "TaskContact", 
                "TaskCost", "TaskCost1", "TaskCost2", "TaskCost3", "TaskCost4", "TaskCost5", "TaskCost6", "TaskCost7", "TaskCost8", 
                "TaskCost9", "TaskCost10", "TaskCostVariance", "TaskCreated", "TaskCritical", "TaskDate1", "TaskDate2", "TaskDate3", "TaskDate4", 
                "TaskDate5", "TaskDate6", "TaskDate7", "TaskDate8", "TaskDate9", "TaskDate10", "TaskDeadline", "TaskDuration", "TaskDuration1", 
                "TaskDuration2", "TaskDuration3", "TaskDuration4", "TaskDuration5", "TaskDuration6", "TaskDuration7", 
                "TaskDuration8", "TaskDuration9", "TaskDuration10", "TaskDurationVariance", "TaskEarlyFinish", "TaskEarlyStart", "TaskEffortDriven", 
                "TaskEstimated", "TaskExternalTask", "TaskFinish", "TaskFinish1", "TaskFinish2", "TaskFinish3", "TaskFinish4", 
                "TaskFinish5", "TaskFinish6", "TaskFinish7", "TaskFinish8", "TaskFinish9", "TaskFinish10", "TaskFinishSlack", "TaskFinishVariance", 
                "TaskFixedCost", "TaskFixedCostAccrual", "TaskFlag1", "TaskFlag2", "TaskFlag3", "TaskFlag4", "TaskFlag5", 
                "TaskFlag6", "TaskFlag7", "TaskFlag8", "TaskFlag9", "TaskFlag10", "TaskFlag11", "TaskFlag12", "TaskFlag13", 
                "TaskFlag14", "TaskFlag15", "TaskFlag16", "TaskFlag17", "TaskFlag18", "TaskFlag19", "TaskFlag20", "TaskFreeSlack", "TaskHasChildTasks", 
                "TaskHideBar", "TaskHyperlink", "TaskHyperlinkAddress", "TaskHyperlinkHref", "TaskHyperlinkSubAddress", "TaskIgnoreResourceCalendar", "TaskLateFinish", 
                "TaskLateStart", "TaskLevelAssignments", "TaskLevelingCanSplit", "TaskLevelingDelay", "TaskMarked", 
                "TaskMilestone", "TaskNotes", "TaskNumber1", "TaskNumber2", "TaskNumber3", "TaskNumber4", "TaskNumber5", "TaskNumber6", 
                "TaskNumber7", "TaskNumber8", "TaskNumber9", "TaskNumber10", "TaskNumber11", "TaskNumber12", "TaskNumber13", "TaskNumber14", 
                "TaskNumber15", "TaskNumber16", "TaskNumber17", "TaskNumber18", "TaskNumber19", "TaskNumber20", "TaskOutlineLevel", "TaskOutlineNumber", "TaskOvertimeCost", 
                "TaskParentTaskName", "TaskPercentComplete", "TaskPercentWorkComplete", "TaskPhysicalPercentComplete", "TaskPlaceHolder", 
                "TaskPreleveledFinish", "TaskPreleveledStart", "TaskPredecessorList", "TaskPriority", "TaskProjectName", "TaskRegularWork", 
                "TaskRemainingCost", "TaskRemainingDuration", "TaskRemainingOvertimeCost", "TaskRemainingWork", "TaskResourceAssignments", 
                "TaskResourceGroup", "TaskResourceInitials", "TaskResume", "TaskRollup",
                
                "TaskStart", "TaskStart1", "TaskStart2", "TaskStart3", "TaskStart4", "TaskStart5", "TaskStart6", "TaskStart7", "TaskStart8", 
                "TaskStart9", "TaskStart10", "TaskStartSlack", "TaskStartVariance", "TaskStatus", "TaskStop", "TaskSubProjectName", "TaskSubProjectTask", 
                "TaskExternalProjectSummaryTask", "TaskSuccessorList", "TaskSummary", "TaskCalendar", "TaskMode", "TaskText1", "TaskText2", 
                "TaskText3", "TaskText4", "TaskText5", "TaskText6", "TaskText7", "TaskText8", "TaskText9", "TaskText10", "TaskText11", 
                "TaskText12", "TaskText13", "TaskText14", "TaskText15", "TaskText16", "TaskText17", "TaskText18", "TaskText19", "TaskText20", 
                "TaskText21", "TaskText22", "TaskText23", "TaskText24", "TaskText25", "TaskText26", "TaskText27", "TaskText28", "TaskText29", "TaskText30", "TaskTotalSlack", "TaskType", "TaskUniqueID", "TaskWBS", 
                "TaskWork", "TaskWorkContour", "TaskWorkVariance"
            })),


            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskDuration", "TaskStart", "TaskResourceAssignments"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_RESOURCE_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceEmailAddress"
            })),
            
            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_ACCEPTANCE_COLUMNS, new List<string>(new string[]
            {
                "transaction_id","Select", "CurrentUser", "DateTime", "ExpectedValue", "SuggestedValue"
            })),
                      
            new ColumnSet(DefaultColumnSets.PROJECT_TASK_COST_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskFixedCost", "TaskFixedCostAccrual", "TaskBaselineCost", "TaskCostVariance", "TaskActualCost", "TaskRemainingCost"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_TASK_ENTRY_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskDuration", "TaskStart", "TaskFinish", "TaskPredecessorList", "TaskResourceAssignments"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_TASK_HYPERLINK_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskHyperlink", "TaskHyperlinkAddress", "TaskHyperlinkSubAddress"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_TASK_SCHEDULE_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskStart", "TaskFinish", "TaskLateFinish", "TaskLateStart", "TaskFreeSlack", "TaskTotalSlack"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_TASK_SUMMARY_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskDuration", "TaskStart", "TaskFinish", "TaskPercentComplete", "TaskPhysicalPercentComplete", "TaskPredecessorList", "TaskCost", "TaskWork"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_TASK_TRACKING_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskActualStart", "TaskActualFinish", "TaskPercentComplete", "TaskActualDuration", "TaskRemainingDuration", "TaskActualCost", "TaskActualWork"
            })),            
          
            new ColumnSet(DefaultColumnSets.PROJECT_TASK_USAGE_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskWork", "TaskDuration", "TaskStart", "TaskFinish" 
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_TASK_VARIANCE_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskStart", "TaskFinish", "TaskBaselineStart", "TaskBaselineFinish", "TaskStartVariance", "TaskFinishVariance"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_TASK_WORK_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskWork", "TaskBaselineWork", "TaskWorkVariance", "TaskActualWork", 
                "TaskRemainingWork", "TaskPercentWorkComplete"
            })),

            new ColumnSet(DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceAccrueAt", "ResourceActualCost", "ResourceActualOvertimeCost", "ResourceActualOvertimeWork", "ResourceActualWork", 
                "ResourceAssignment", "ResourceAssignmentDelay", "ResourceAssignmentUnits", "ResourceAvailableFrom", "ResourceAvailableTo", 
                "ResourceBaselineCost", "ResourceBaselineCost1", "ResourceBaselineCost2", "ResourceBaselineCost3", "ResourceBaselineCost4", "ResourceBaselineCost5", "ResourceBaselineCost6", "ResourceBaselineCost7", 
                "ResourceBaselineCost8", "ResourceBaselineCost9", "ResourceBaselineCost10", "ResourceBaselineWork", "ResourceBaselineWork1", 
                "ResourceBaselineWork2", "ResourceBaselineWork3", "ResourceBaselineWork4", "ResourceBaselineWork5", "ResourceBaselineWork6", "ResourceBaselineWork7", "ResourceBaselineWork8", 
                "ResourceBaselineWork9", "ResourceBaselineWork10", "ResourceCalendar", "ResourceCode", "ResourceCost", "ResourceCost1", "ResourceCost2", "ResourceCost3", "ResourceCost4", "ResourceCost5", "ResourceCost6", 
                "ResourceCost7", "ResourceCost8", "ResourceCost9", "ResourceCost10", "ResourceCostPerUse", "ResourceCostVariance", "ResourceDate1", 
                "ResourceDate2", "ResourceDate3", "ResourceDate4", "ResourceDate5", "ResourceDate6", "ResourceDate7", "ResourceDate8", "ResourceDate9", 
                "ResourceDate10", "ResourceDuration1", "ResourceDuration2", "ResourceDuration3", "ResourceDuration4", "ResourceDuration5", "ResourceDuration6", 
                "ResourceDuration7", "ResourceDuration8", "ResourceDuration9", "ResourceDuration10", "ResourceEmailAddress", "ResourceFinish", "ResourceFinish1", "ResourceFinish2", 
                "ResourceFinish3", "ResourceFinish4", "ResourceFinish5", "ResourceFinish6", "ResourceFinish7", "ResourceFinish8", "ResourceFinish9", "ResourceFinish10", 
                "ResourceFlag1", "ResourceFlag2", "ResourceFlag3", "ResourceFlag4", "ResourceFlag5", "ResourceFlag6", "ResourceFlag7", "ResourceFlag8", "ResourceFlag9", "ResourceFlag10", 
                "ResourceFlag11", "ResourceFlag12", "ResourceFlag13", "ResourceFlag14", "ResourceFlag15", "ResourceFlag16", "ResourceFlag17", "ResourceFlag18", "ResourceFlag19", "ResourceFlag20", "ResourceGroup", 

                "ResourceHyperlink", "ResourceHyperlinkAddress", "ResourceHyperlinkHref", "ResourceHyperlinkSubAddress",

                "ResourceInitials", "ResourceMaterialLabel", "ResourceMaxUnits", "ResourceNotes", 
                "ResourceNumber1", "ResourceNumber2", "ResourceNumber3", "ResourceNumber4", "ResourceNumber5", "ResourceNumber6", "ResourceNumber7", "ResourceNumber8", 
                "ResourceNumber9", "ResourceNumber10", "ResourceNumber11", "ResourceNumber12", "ResourceNumber13", "ResourceNumber14", "ResourceNumber15", 
                "ResourceNumber16", "ResourceNumber17", "ResourceNumber18", "ResourceNumber19", "ResourceNumber20", "ResourceOverAllocated", "ResourceOvertimeCost", "ResourceOvertimeRate", 
                "ResourceOvertimeWork", "ResourcePeakUnits", "ResourcePercentWorkComplete", "ResourceProjectName", "ResourceRegularWork", 
                "ResourceRemainingCost", "ResourceRemainingOvertimeCost", "ResourceRemainingWork", 
                "ResourceStandardRate", 

                "ResourceStart", "ResourceStart1", 
                "ResourceStart2", "ResourceStart3", "ResourceStart4", "ResourceStart5", "ResourceStart6", "ResourceStart7", "ResourceStart8", "ResourceStart9", "ResourceStart10", 
                
                "ResourceText1", 
                "ResourceText2", "ResourceText3", "ResourceText4", "ResourceText5", "ResourceText6", "ResourceText7", "ResourceText8", "ResourceText9", "ResourceText10", "ResourceText11", 
                "ResourceText12", "ResourceText13", "ResourceText14", "ResourceText15", "ResourceText16", "ResourceText17", "ResourceText18", "ResourceText19", 
                "ResourceText20", "ResourceText21", "ResourceText22", "ResourceText23", "ResourceText24", "ResourceText25", "ResourceText26", "ResourceText27", "ResourceText28", "ResourceText29", "ResourceText30", 
                
                "ResourceType", "ResourceUniqueID", "ResourceWindowsUserAccount", "ResourceWork", "ResourceWorkContour", "ResourceWorkVariance"
            })),
           
            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceEmailAddress", "ResourceGroup", "ResourceStandardRate", "ResourceOvertimeRate", "ResourceCost", "ResourceCostPerUse", "ResourceWork" 
            })),            

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_USAGE_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceWork",  "ResourceStart", "ResourceFinish"
            })),
            
            new ColumnSet(DefaultColumnSets.PROJECT_RESOURCE_COST_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceCost", "ResourceBaselineCost", "ResourceCostVariance", "ResourceActualCost", 
                "ResourceRemainingCost"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_RESOURCE_ENTRY_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceType", "ResourceMaterialLabel", "ResourceInitials", "ResourceGroup", "ResourceMaxUnits", 
                "ResourceStandardRate", "ResourceOvertimeRate", "ResourceCostPerUse", "ResourceAccrueAt", "ResourceCalendar", "ResourceCode"
            })),   
               
            new ColumnSet(DefaultColumnSets.PROJECT_RESOURCE_HYPERLINK_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceHyperlink", "ResourceHyperlinkAddress", "ResourceHyperlinkSubAddress"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_RESOURCE_SUMMARY_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceGroup", "ResourceMaxUnits", "ResourcePeakUnits", "ResourceStandardRate", "ResourceOvertimeRate", 
                "ResourceCost", "ResourceWork"
            })),            

            new ColumnSet(DefaultColumnSets.PROJECT_RESOURCE_USAGE_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourceOvertimeWork", "ResourceWork" 
            })),            
            
            new ColumnSet(DefaultColumnSets.PROJECT_RESOURCE_WORK_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceIndicators", "ResourceName", "ResourcePercentWorkComplete", "ResourceWork", "ResourceOvertimeWork", "ResourceBaselineWork", 
                "ResourceWorkVariance", "ResourceActualWork", "ResourceRemainingWork"
            })),            

            new ColumnSet(DefaultColumnSets.ALL_PROJECT_PROJECT_COLUMNS, new List<string>(new string[]
            {
                "ProjectTitle", "ProjectManager", "ProjectSubject", "ProjectAuthor", "ProjectCompany", "ProjectCategory", "ProjectKeywords", "ProjectComments",
                "ProjectHyperlinkBase", "ProjectStartDate", "ProjectFinishDate", "ProjectCurrentDate", "ProjectActualDuration", 
                "ProjectDuration", "ProjectPercentComplete", "ProjectMinsPerDay", "ProjectMinsPerWeek", "ProjectDaysPerMonth", "ProjectCalendar"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_EXPORT_CHANGE_HISTORY_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskUniqueID", "TaskName", "TaskStart", "TaskFinish", "TaskResourceAssignments"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskUniqueID", "TaskName", "TaskPercentComplete", "TaskDuration", "TaskStart", "TaskFinish", 
                "TaskPredecessorList", "TaskSuccessorList", "TaskResourceAssignments"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceUniqueID", "ResourceName", "ResourceEmailAddress", "ResourceGroup", "ResourceStandardRate", "ResourceOvertimeRate", 
                "ResourceCost", "ResourceCostPerUse", "ResourceWork"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskName"
            })),
            new ColumnSet(DefaultColumnSets.PROJECT_TASK_TIMEPHASED_FIELDS, new List<string>(new string[]
            {
                "TaskWork", "TaskActualWork", "TaskCumulativeWork", "TaskCost", "TaskActualCost"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_EXPORT_TASK_TIMEPHASED_FIELDS, new List<string>(new string[]
            {
                "TaskWork", "TaskActualWork", "TaskCost", "TaskActualCost"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_COLUMNS, new List<string>(new string[]
            {
                "ResourceID", "ResourceName"
            })),

            new ColumnSet(DefaultColumnSets.PROJECT_RESOURCE_TIMEPHASED_FIELDS, new List<string>(new string[]
            {
                "ResourceWork", "ResourceActualWork", "ResourceCumulativeWork", "ResourceCost", "ResourceActualCost", "ResourceOverallocation", "ResourceRemainingAvailability"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_PROJECT_EXPORT_RESOURCE_TIMEPHASED_FIELDS, new List<string>(new string[]
            {
                "ResourceWork", "ResourceActualWork", "ResourceCost", "ResourceActualCost"
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_CUSTOMER_COLUMNS, new List<string>(new string[]
            {
                "TaskID", "TaskIndicators", "TaskName", "TaskPercentComplete", "TaskDuration", "TaskStart", "TaskFinish", "TaskPredecessorList", "TaskResourceAssignments" 
            })),


            // Others

            new ColumnSet(DefaultColumnSets.GENERIC_TABLE_NO_COLUMNS_DEFINED, new List<string>(new string[]
            {
                string.Empty
            })),

            new ColumnSet(DefaultColumnSets.DEFAULT_BUGZILLA_COLUMNS, new List<string>(new string[]
            {
                "BGZID", "BGZSeverity", "BGZPriority", "BGZAssignedTo", "BGZStatus", "BGZShortDescription"
            })),

            new ColumnSet(DefaultColumnSets.ALL_BUGZILLA_COLUMNS, new List<string>(new string[]
            {
                "BGZID", "BGZPercentComplete", "BGZActualTime", "BGZAlias", "BGZAssignedTo", "BGZAssignedToRealName", 
                "BGZChanged", "BGZComponent", "BGZDeadline", "BGZFullSummary", "BGZRemainingTime", 
                "BGZKeywords", "BGZOpened", "BGZEstimatatedTime", "BGZOS", "BGZPriority", "BGZProduct", "BGZQAContact",
                "BGZQAContactRealName", "BGZRepPlatform", "BGZReportedBy", "BGZReportedByRealName", 
                "BGZResolution", "BGZShortDescription", "BGZSeverity", "BGZStatus", "BGZTarget", "BGZVersion", "BGZVotes", 
                "BGZWhiteBoard"
            })),
        };

        /// <summary>
        /// Must stay declared after DefaultColumnTable and PredefinedSets. Textual initialisation
        /// order means a list built from a field that is still null throws ArgumentNullException
        /// inside the type initialiser.
        /// </summary>
        private static List<ColumnsDefinition> DefaultColumnValues = new List<ColumnsDefinition>(DefaultColumnTable);
        /// <summary>
        /// A working list copy of PredefinedSets. GetColumns and SetupColumns search it, and
        /// nothing in this class adds to it or removes from it.
        /// </summary>
        private static List<ColumnSet> DefaultSetList = new List<ColumnSet>(PredefinedSets);
        /// <summary>
        /// Starts empty when the type initialises. SetUserColumns replaces or appends, Restore
        /// appends, RemoveUserSet removes the first match, and Store writes every entry out.
        /// </summary>
        private static List<ColumnSet> UserSetList = new List<ColumnSet>();

        /// <summary>
        /// Returns the custom header for a bound property name. Returning null, or the unchanged
        /// header, keeps the template header.
        /// </summary>
        public delegate string GetCustomColumnHeaderDeleg(string property, DMPTable table);

        /// <summary>
        /// A struct holding a list reference, so copies of a ColumnSet share one names list.
        /// </summary>
        public struct ColumnSet
        {
            /// <summary>
            /// The key that GetColumns, SetupColumns, SetUserColumns and RemoveUserSet match on.
            /// </summary>
            public DefaultColumnSets SetEnum;
            /// <summary>
            /// Template Names in the order they should appear. They are not checked against the
            /// table when a set is stored.
            /// </summary>
            public List<string> ColumnNames;

            /// <summary>
            /// Keeps the given list itself, so a caller that keeps its own reference can still
            /// change the set's names. SetUserColumns with a list argument passes a copy to avoid
            /// this.
            /// </summary>
            public ColumnSet(DefaultColumnSets setname, List<string> columns)
            {
                SetEnum = setname;
                ColumnNames = columns;
            }
        }
        /// <summary>
        /// The styles are first set during type initialisation, before the templates are built,
        /// and are replaced when SetupStyles runs again from the constructor or from SetupColumns.
        /// </summary>
        protected static DataGridViewCellStyle IdStyle;
        /// <summary>
        /// Applied to TaskName, ResourceName and ProjectTitle.
        /// </summary>
        protected static DataGridViewCellStyle NameStyle;
        protected static DataGridViewCellStyle NameStyleBold;
        /// <summary>
        /// Applied to every date template through the two overloads that take a cell style.
        /// </summary>
        protected static DataGridViewCellStyle DateStyle;

        /// <summary>
        /// Only sets up the static styles, and replaces them each time an instance is created.
        /// </summary>
        public DGVColumnsHelper()
        {
            // Creating an instance has no effect beyond this, since every other member of the
            // class is static.
            SetupStyles();
        }

        /// <summary>
        /// Each call builds new style objects instead of changing the existing ones. A style
        /// already handed to a template is therefore never altered by a later call.
        /// </summary>
        private static void SetupStyles()
        {
            // en-US is fixed so that IDs and dates format the same way whatever the user's culture
            // is.
            IdStyle = new DataGridViewCellStyle();
            // Centred on light grey, so the frozen ID column stands apart from the data columns
            // next to it.
            IdStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            IdStyle.BackColor = Color.LightGray;
            IdStyle.ForeColor = Color.Black;
            IdStyle.FormatProvider = new CultureInfo("en-US");
            // Null or DBNull IDs show as 0 instead of an empty cell.
            IdStyle.NullValue = "0";

            NameStyle = new DataGridViewCellStyle();
            NameStyle.FormatProvider = new CultureInfo("en-US");
            // Keeps a long name on a single line in the cell instead of wrapping it.
            NameStyle.WrapMode = DataGridViewTriState.False;

            DateStyle = new DataGridViewCellStyle();
            // "D" with en-US is the long date pattern "dddd, MMMM d, yyyy", so the weekday and
            // month names are always in English.
            DateStyle.Format = "D";
            DateStyle.FormatProvider = new CultureInfo("en-US");
            // A missing date leaves the cell empty.
            DateStyle.NullValue = null;
        }

        /// <summary>
        /// Equivalent to passing Factory false, so a stored user set for SetName is returned when
        /// one exists.
        /// </summary>
        public static List<string> GetColumns(DefaultColumnSets SetName)
        {
            return GetColumns(SetName, false);
        }

        /// <summary>
        /// With Factory true, user sets are ignored and the predefined column list is returned, so
        /// callers can offer a way back to the shipped defaults.
        /// </summary>
        public static List<string> GetColumns(DefaultColumnSets SetName, bool Factory)
        {
            ColumnSet SelectedSet;
            int index;

            // Starting at -1 means that with Factory true the user search is skipped and control
            // falls through to the predefined lookup.
            index = -1;

            if (!Factory)
            {
                // A user set for the same enum value shadows the predefined set. FindIndex returns
                // the first match, so if Restore appended more than one user set for a value, the
                // earliest one is used.
                index = UserSetList.FindIndex(T => T.SetEnum == SetName);
            }

            // For example, after SetUserColumns with [TaskID, TaskName] for
            // DEFAULT_PROJECT_COLUMNS, this returns those two names. The call with Factory true
            // still returns the predefined nine.
            if (index != -1)
            {
                // The struct is read by value, but its ColumnNames still refers to the stored
                // list, which is why a copy is returned below.
                SelectedSet = UserSetList[index];
            }
            else
            {
                // Every member of DefaultColumnSets currently has exactly one predefined set. A
                // new member needs one too, because the result of this lookup is indexed before
                // the -1 check.
                index = DefaultSetList.FindIndex(DS => DS.SetEnum == SetName);
                SelectedSet = DefaultSetList[index];
            }

            if (index != -1)
            {
                // A new list is returned, so a caller that edits the result never changes a stored
                // set. The ColumnSet struct only holds a reference to its list, so handing out
                // ColumnNames itself would expose the stored set.
                return new List<string>(SelectedSet.ColumnNames);
            }

            return null;
        }

        /// <summary>
        /// Names come from GetColumns without the factory switch, so a user set is translated if
        /// one exists.
        /// </summary>
        public static List<ColumnHelper> GetColumnHelpers(DefaultColumnSets SetName)
        {
            List<string> columns;

            columns = GetColumns(SetName);
            
            // Names without a template come back as null entries, so the result has one entry per
            // name, in the same order.
            return TranslateColumnsToDisplay(columns);
        }

        /// <summary>
        /// Returns the same names as the overload without a delegate, each with its display text
        /// possibly replaced by a custom header. A null delegate gives the same result as that
        /// overload.
        /// </summary>
        public static List<ColumnHelper> GetColumnHelpers(DefaultColumnSets SetName, GetCustomColumnHeaderDeleg GetCustomHeader)
        {
            List<string> columns;

            columns = GetColumns(SetName);
            
            // The delegate is called for each name with that column's DataPropertyName. Its answer
            // can change the display text, as described at TranslateColumnToDisplay.
            return TranslateColumnsToDisplay(GetCustomHeader, columns);
        }

        /// <summary>
        /// Unlike GetColumns, this has no factory switch: a user set for SetName always wins over
        /// the predefined one.
        /// </summary>
        public static void SetupColumns(DefaultColumnSets SetName, DataGridView DGV)
        {
            ColumnSet SelectedSet;
            int index;

            // Searched first, so a stored user set replaces the predefined list for this grid.
            index = UserSetList.FindIndex(T => T.SetEnum == SetName);

            if (index != -1)
            {
                SelectedSet = UserSetList[index];
            }
            else
            {
                // The predefined list is expected to hold an entry for every SetName that has no
                // user set. The index is used before it is tested.
                index = DefaultSetList.FindIndex(DS => DS.SetEnum == SetName);
                SelectedSet = DefaultSetList[index];
            }

            if (index != -1)
            {
                // Delegates to the ColumnSet overload, so the grid is fully rebuilt rather than
                // adjusted.
                SetupColumns(SelectedSet, DGV);
            }
        }

        /// <summary>
        /// Replaces every column of DGV with clones of the templates named in ForceSet, in set
        /// order, except that frozen templates go first. Names with no template are ignored.
        /// </summary>
        public static void SetupColumns(ColumnSet ForceSet, DataGridView DGV)
        {
            DataGridViewColumn RemCol;
            DataGridViewColumn Column = null;
            DataGridViewColumn ToInsert;
            // i is the insert position for the current column. TotalIdx counts the columns
            // inserted so far, and therefore equals the append position.
            int i, TotalIdx;

            // The grid is rebuilt from nothing. Each column is taken out before it is disposed, so
            // the grid never holds a disposed column. Removing at index 0 repeatedly works because
            // the collection shifts down after each removal.
            while (DGV.Columns.Count > 0)
            {
                RemCol = DGV.Columns[0];
                DGV.Columns.RemoveAt(0);
                RemCol.Dispose();
            }

            // Both are reset before the loop, so the count starts from the emptied grid.
            Column = null;
            TotalIdx = 0;

            foreach (string s in ForceSet.ColumnNames)
            {
                // Cleared on each pass, so a name without a template can never reuse the previous
                // name's template.
                Column = null;

                // Find on a list of structs returns default(ColumnsDefinition) when no Name
                // matches. Its DGVCol is null, so an unknown name in the set is skipped without
                // any message.
                Column = DefaultColumnValues.Find(ColDef => ColDef.DGVCol.Name == s).DGVCol;

                // A name repeated in the set is inserted only once, at its first occurrence,
                // because the grid already holds a column with that name.
                if (Column != null && !DGV.Columns.Contains(Column.Name))
                {
                    // The template is cloned because inserting the shared template would tie it to
                    // this grid. Inserting a column that already belongs to a grid throws
                    // InvalidOperationException.
                    ToInsert = CloneColumn(Column);

                    // By default the column goes at the end, because TotalIdx equals the number of
                    // columns in the grid.
                    i = TotalIdx;

                    // A frozen template, such as TaskID, ResourceID or BGZID, goes to the front
                    // whatever its place in the set. For example, with the set [TaskIndicators,
                    // TaskID], TaskID ends up at index 0 and TaskIndicators at index 1.
                    if (ToInsert.Frozen)
                    {
                        i = 0;
                    }

                    // Skipping past the frozen columns already present keeps all frozen columns in
                    // one run at the left edge, in the order the set lists them. A non-frozen
                    // column therefore never lands between two frozen ones.
                    while (DGV.Columns.Count > i && DGV.Columns[i].Frozen)
                    {
                        // For example, with the set [TaskID, TaskName, ResourceID], ResourceID
                        // starts at 0, steps past the frozen TaskID to 1, and lands between TaskID
                        // and TaskName.
                        i++;
                    }

                    // i never exceeds Columns.Count. The grid was emptied first and TotalIdx
                    // counts every insert, so TotalIdx always equals Count. An index of Count
                    // appends, while a larger one would throw ArgumentOutOfRangeException.
                    DGV.Columns.Insert(i, ToInsert);
                    // Frozen columns moved to the front still count here, so the next non-frozen
                    // column is appended after everything inserted so far.
                    TotalIdx++;
                }
            }
            // Reassigns the static style fields with fresh objects. The templates keep the style
            // references they received when the table was built, so this does not change columns
            // created from the table.
            SetupStyles();
        }

        /// <summary>
        /// Same rebuild as the ColumnSet overload, but takes a plain list of names. It never
        /// consults the user or predefined sets, so the caller decides the exact columns and their
        /// order.
        /// </summary>
        public static void SetupColumns(List<string> ColNames, DataGridView DGV)
        {
            DataGridViewColumn RemCol;
            DataGridViewColumn Column = null;
            DataGridViewColumn ToInsert;
            int i, TotalIdx;

            // The same emptying loop as in the ColumnSet overload. Columns that other code added
            // to the grid are removed and disposed as well.
            while (DGV.Columns.Count > 0)
            {
                RemCol = DGV.Columns[0];
                DGV.Columns.RemoveAt(0);
                RemCol.Dispose();
            }

            Column = null;
            // From here on TotalIdx follows the grid's column count, since the grid is empty.
            TotalIdx = 0;

            foreach (string s in ColNames)
            {
                Column = null;

                // A name without a template gives default(ColumnsDefinition), whose DGVCol is
                // null. Such names are skipped and nothing is logged, unlike in AdjustColumns.
                Column = DefaultColumnValues.Find(ColDef => ColDef.DGVCol.Name == s).DGVCol;

                // A repeated name is inserted once. For [TaskName, TaskWork, TaskName] the grid
                // ends with two columns, TaskName then TaskWork.
                if (Column != null && !DGV.Columns.Contains(Column.Name))
                {
                    // Cloned with its own header cell, so the same template can supply this grid
                    // and others at the same time.
                    ToInsert = CloneColumn(Column);

                    i = TotalIdx;

                    // A frozen template restarts the search at the left edge.
                    if (ToInsert.Frozen)
                    {
                        i = 0;
                    }

                    while (DGV.Columns.Count > i && DGV.Columns[i].Frozen)
                    {
                        i++;
                    }

                    // i is at most Count here, so Insert either places the column inside the grid
                    // or appends it.
                    DGV.Columns.Insert(i, ToInsert);
                    TotalIdx++;
                }
            }
            // Runs after the grid is built, so it only renews the static style fields and leaves
            // the new columns with the styles they took from the templates.
            SetupStyles();
        }

        /// <summary>
        /// The names are copied into a new list, so later changes to ColNames by the caller do not
        /// reach the stored set.
        /// </summary>
        public static bool SetUserColumns(List<string> ColNames, DefaultColumnSets SetEnum)
        {
            // Returns whatever the ColumnSet overload returns, so an empty ColNames gives false
            // and stores nothing.
            return SetUserColumns(new ColumnSet(SetEnum, new List<string>(ColNames)));
        }

        /// <summary>
        /// Stores Userset as given. Its ColumnNames list is kept by reference, so whoever passed it
        /// in can still change the stored names afterwards. Names are not checked against the
        /// templates. SetupColumns skips unknown names silently and AdjustColumns logs them.
        /// </summary>
        public static bool SetUserColumns(ColumnSet Userset)
        {
            // An empty set is refused and false is returned, so a user set never leaves a grid
            // with no columns through an empty list. A null ColumnNames throws
            // NullReferenceException here.
            if (Userset.ColumnNames.Count == 0)
                return false;

            // At most one user set per enum value is kept through this path: an existing entry is
            // replaced in place, otherwise the set is appended.
            int i = UserSetList.FindIndex(T => T.SetEnum == Userset.SetEnum);

            // Replacing in place keeps the set's position in UserSetList, which is the order Store
            // writes the sets in.
            if (i != -1)
            {
                UserSetList[i] = Userset;
            }
            else
            {
                // A value seen for the first time is added at the end, so Store writes user sets
                // in the order they were first set.
                UserSetList.Add(Userset);
            }

            return true;
        }

        /// <summary>
        /// Only the first user entry for the value is removed. Lookups then fall back to the
        /// predefined set, or to a later user entry if Restore had appended duplicates.
        /// </summary>
        public static void RemoveUserSet(DefaultColumnSets Userset)
        {
            // Matches by enum value only. The names in the set are not compared.
            int i = UserSetList.FindIndex(T => T.SetEnum == Userset);

            // Removing a value that has no user set does nothing and raises no error.
            if (i != -1)
            {
                UserSetList.RemoveAt(i); 
            }
        }

        /// <summary>
        /// Brings the membership in line with TargetColumns first, then, if asked, reorders the
        /// display to follow the target list.
        /// </summary>
        public static void AdjustColumns(List<string> TargetColumns, DataGridView DGV, bool moveColumns)
        {
            // Runs first, so before any reordering the grid already holds one column for each
            // distinct target name that has a template.
            AdjustColumns(TargetColumns, DGV);

            if (moveColumns)
            {
                // Walks the columns by collection index, not by display position. For example,
                // grid [A, B] with target [B, A]: A gets display index 1, moving B to 0, and B is
                // then set to 0, so B shows first.
                for (int i = 0; i < DGV.Columns.Count; i++)
                {
                    // The collection order does not change in this loop; only display positions
                    // do, so i still reaches every column exactly once.
                    DataGridViewColumn att_column = DGV.Columns[i];
                    // Every column left after the adjustment is named in TargetColumns, so IndexOf
                    // is 0 or more. With duplicates it gives the first position.
                    int newIndex = TargetColumns.IndexOf(att_column.Name);
                    // Target positions can reach ColumnCount or beyond when TargetColumns has
                    // duplicates or names without a template. For example, with targets [A, X, B]
                    // where X is unknown, the grid has 2 columns and B's index 2 is skipped, so B
                    // keeps its current display position.
                    if (newIndex < DGV.ColumnCount)
                    {
                        try
                        {
                            // Setting DisplayIndex shifts the display positions of the other
                            // columns to make room. A later assignment in this loop can therefore
                            // move a column that was placed earlier.
                            att_column.DisplayIndex = newIndex;
                        }
                        catch (Exception e1)
                        {
                            // A failing assignment is logged and the loop carries on with the next
                            // column, so one column's failure does not stop the reordering.
                            Logging.Log(e1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A copy of a template with a header cell of its own. Mono's column clone shares the
        /// template's header cell between every grid made from it; the cell keeps the grid and
        /// column index of the last grid that took it, so another grid painting it threw
        /// "Invalid ColumnIndex" and its header and rows were left unpainted.
        /// </summary>
        private static DataGridViewColumn CloneColumn(DataGridViewColumn Template)
        {
            // The clone carries the template's settings, such as Name, DataPropertyName, Frozen
            // and ReadOnly, which the callers check after cloning.
            DataGridViewColumn Column = (DataGridViewColumn)Template.Clone();
            // A reference comparison tells whether the clone came back with the template's own
            // header cell. A header cell that is already separate is kept as it is.
            if (Column.HeaderCell == Template.HeaderCell)
                Column.HeaderCell = (DataGridViewColumnHeaderCell)Template.HeaderCell.Clone();
            return Column;
        }

        //Prepares a datagridview to absorb a set of columns as defined by the selected set.

        public static void AdjustColumns(List<string> TargetColumns, DataGridView DGV)
        {
            // Unlike SetupColumns, this keeps columns that are already present, together with
            // their current state, and only removes extras and adds what is missing. Existing
            // columns keep their relative positions; only new ones are placed by target index.
            DataGridViewColumn ToInsert;
            // The position of the matching template in DefaultColumnValues, or -1 when no Name
            // matches.
            int Idx;

            //Eliminate possible duplicates first

            List<string> cols = new List<string>(TargetColumns.Count);
            // Only the first occurrence of each name is kept, so position i in cols is the slot
            // that name aims for. For example, [A, B, A, C] becomes [A, B, C], and C aims for
            // index 2.
            foreach (string s in TargetColumns)
            {
                // Contains compares ordinally and case-sensitively, so "TaskName" and "taskname"
                // count as two different names.
                if (!cols.Contains(s))
                {
                    cols.Add(s);
                }
            }

            //First we remove existing columns not found in the target set

            for (int i = 0; i < DGV.Columns.Count; i++)
            {
                // Any column whose Name is not in the target is removed, including columns that
                // were not created from the templates.
                if (cols.IndexOf(DGV.Columns[i].Name) == -1)
                {
                    // For example, grid [TaskID, TaskWork, TaskCost] with target [TaskID,
                    // TaskName]: TaskWork is removed, TaskCost moves into its slot and is checked
                    // and removed next, leaving [TaskID].
                    DGV.Columns.Remove(DGV.Columns[i]);
                    // Remove shifts the later columns down by one, so the same index is checked
                    // again. Without the step back, the column following a removed one would be
                    // skipped.
                    i--;
                }
            }

            //Then we add what's missing

            for (int i = 0; i < cols.Count; i++)
            {
                // The string indexer returns null for a name the grid does not hold, so this finds
                // exactly the names still missing.
                if (DGV.Columns[cols[i]] == null)
                {
                    // Searches the list copy of the table by Name, and the first match wins, as in
                    // every other lookup in this class.
                    Idx = DefaultColumnValues.FindIndex(ColDef => ColDef.DGVCol.Name == cols[i]);

                    if (Idx != -1)
                    {
                        // Cloned so the shared template never joins this grid. CloneColumn also
                        // gives the clone its own header cell.
                        ToInsert = CloneColumn(DefaultColumnValues[Idx].DGVCol);

                        // A missing column aims for its position in the target list. For example,
                        // with the grid [TaskID, TaskName] and the target [TaskID, TaskIndicators,
                        // TaskName, TaskWork], TaskIndicators goes in at 1 and TaskWork is
                        // appended at 3.
                        int newIndex = i;

                        if (ToInsert.Frozen)
                        {
                            // A frozen template aims for the left edge whatever its target
                            // position. For example, adding [TaskName, TaskID] to an empty grid
                            // puts TaskName in first, then TaskID at 0, giving [TaskID, TaskName].
                            newIndex = 0;
                        }
                        // Same frozen rule as SetupColumns: frozen columns stay together at the
                        // left, and a new non-frozen column is never placed among them.
                        while (DGV.Columns.Count > newIndex && DGV.Columns[newIndex].Frozen)
                        {
                            // Each frozen column already at the left pushes newIndex one further.
                            // For example, a non-frozen column aiming for 0 in the grid [TaskID,
                            // TaskName] goes in at 1, just after TaskID.
                            newIndex++;
                        }

                        // newIndex can exceed Count when earlier target names had no template. For
                        // example, with the target [X, A] where X is unknown, A aims for 1 in an
                        // empty grid. Inserting past the end would throw, so such columns are
                        // appended at the end instead.
                        if (DGV.Columns.Count > newIndex)
                        {
                            DGV.Columns.Insert(newIndex, ToInsert);
                        }
                        else
                        {
                            // Inserting at Count places the column last, as Add would.
                            DGV.Columns.Insert(DGV.Columns.Count, ToInsert);
                        }
                    }
                    else
                    {
                        // An unknown name is only logged. The grid is left without it, and the
                        // names after it may end up one or more places earlier than their target
                        // index.
                        Logging.Log("Column: " + cols[i] + " not found.");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a ColumnHelper for the template whose Name equals columnname, optionally
        /// replacing the display text with a custom header. A null columnname throws
        /// NullReferenceException on Equals.
        /// </summary>
        public static ColumnHelper TranslateColumnToDisplay(GetCustomColumnHeaderDeleg GetCustomHeader, string columnname)
        {
            ColumnHelper ch = null;
            string str = null;

            // A linear scan, because DefaultColumnTable is an array. The first match wins, which
            // relies on Names being unique.
            for (int i = 0; i < DefaultColumnTable.Length; i++)
            {
                // Equals is ordinal and case-sensitive, so a name must match the template Name
                // exactly.
                if (columnname.Equals(DefaultColumnTable[i].DGVCol.Name))
                {
                    // ColIndex is the position in DefaultColumnTable, not a grid index. Both
                    // display fields start as the template header, so ColOriginalDisplayName keeps
                    // the header after ColDisplayName changes.
                    ch = new ColumnHelper(i, columnname, DefaultColumnTable[i].DGVCol.HeaderText, DefaultColumnTable[i].DGVCol.HeaderText, DefaultColumnTable[i].DGVCol.DataPropertyName);

                    // With no delegate, the helper keeps the template header in both display
                    // fields.
                    if (GetCustomHeader != null)
                    {
                        // The delegate gets the DataPropertyName, which differs from the column
                        // name for some entries. For example, TaskName is bound to
                        // "TaskNameBranch" and ResourceActualOvertimeCost to
                        // "ResourceActualOvertimeCostText". No table is available here, so null is
                        // passed.
                        str = GetCustomHeader(ch.ColPropertyName, null);
                        // A null answer, or one equal to the template header, leaves the display
                        // name unchanged, so the header never appears twice.
                        if (str != null && str != ch.ColDisplayName)
                        {
                            // Keeps the template header visible next to the custom one. For
                            // example, a custom header "Phase" for the Text1 column shows "Phase
                            // (Text1)".
                            ch.ColDisplayName = str + " (" + ch.ColOriginalDisplayName + ")";
                        }
                    }

                    return ch;
                }
            }

            // Null for names without a template. The list overloads keep that null in place
            // instead of dropping it.
            return null;
        }

        /// <summary>
        /// Same lookup as the overload above, without any custom header, so the display name always
        /// equals the template header.
        /// </summary>
        public static ColumnHelper TranslateColumnToDisplay(string columnname)
        {
            // Scans DefaultColumnTable directly. DefaultColumnValues holds the same templates in
            // the same order, so ColIndex is a valid index into either one.
            for (int i = 0; i < DefaultColumnTable.Length; i++)
            {
                // As in the other overload, a null columnname throws NullReferenceException here.
                if (columnname.Equals(DefaultColumnTable[i].DGVCol.Name))
                {
                    return new ColumnHelper(i, columnname, DefaultColumnTable[i].DGVCol.HeaderText, DefaultColumnTable[i].DGVCol.HeaderText, DefaultColumnTable[i].DGVCol.DataPropertyName);
                }
            }

            return null;
        }

        /// <summary>
        /// One entry per input name, in input order, with null where no template matches. Callers
        /// that index this list in step with the name list rely on that.
        /// </summary>
        public static List<ColumnHelper> TranslateColumnsToDisplay(GetCustomColumnHeaderDeleg GetCustomHeader, List<string> columns)
        {
            List<DGVColumnsHelper.ColumnHelper> columndisplay = new List<DGVColumnsHelper.ColumnHelper>();

            foreach (string st in columns)
            {
                // Each name is looked up separately, so n names mean up to n scans of the table.
                // The delegate is called once for each name that matches a template.
                columndisplay.Add(TranslateColumnToDisplay(GetCustomHeader, st));
            }

            return columndisplay;
        }

        /// <summary>
        /// Same as above, without custom headers. A null columns list throws NullReferenceException
        /// in the foreach.
        /// </summary>
        public static List<ColumnHelper> TranslateColumnsToDisplay(List<string> columns)
        {
            List<DGVColumnsHelper.ColumnHelper> columndisplay = new List<DGVColumnsHelper.ColumnHelper>();

            foreach (string st in columns)
            {
                // Entries behave as in TranslateColumnToDisplay: an unknown name gives a null
                // entry, and a null name throws.
                columndisplay.Add(TranslateColumnToDisplay(st));
            }

            return columndisplay;
        }

        /// <summary>
        /// Asks once whether user-defined column sets should become the default for all projects.
        /// It does nothing when that default is already on, or when the user has asked not to be
        /// asked again.
        /// </summary>
        public static void ShowSwitchToUserDefinedColumnsQuery(IWin32Window owner)
        {
            // Both conditions must hold, meaning the default is still off and asking is still
            // allowed. If either fails, the method returns without showing anything.
            if (!Properties.Settings.Default.DefaultToUserDefinedColumns && Properties.Settings.Default.AskUserToDefaultToUserDefinedColumns)
            {
                // The using block disposes the dialog once its answer and check box state have
                // been read.
                using (MessageCheckBox mcb = MessageCheckBox.CreateYesNoAndRememberCheckBox(ApplicationIcons.favicon))
                {
                    // The remember box starts ticked, so accepting the dialog as shown also stops
                    // any later prompt.
                    mcb.IsChecked = true;

                    // The question comes from the localised string resources, so it follows the
                    // interface language.
                    mcb.Message = MelnoTia.LiveProject.Localization.strings.questionWishToSwitchUsingUserDefinedColumnsByDefaultInAllProjects;
                    // Shown modally over owner. The call returns only after the dialog is closed,
                    // so the check box and result read below are final.
                    DialogResult dr = mcb.ShowDialog(owner);
                    // A ticked box means "remember", so asking is turned off. Unticking it before
                    // answering keeps the prompt coming back.
                    Properties.Settings.Default.AskUserToDefaultToUserDefinedColumns = !mcb.IsChecked;

                    // Only an OK result turns the default on. Any other result, including closing
                    // the dialog, turns it off.
                    if (dr == DialogResult.OK)
                    {
                        Properties.Settings.Default.DefaultToUserDefinedColumns = true;
                    }
                    else
                    {
                        Properties.Settings.Default.DefaultToUserDefinedColumns = false;
                    }
                }
            }
        }

        ////////////////

        public static void Store(ArrayList AL)
        {
            // Writes the user sets into AL after whatever AL already holds. For example, one set
            // DEFAULT_BUGZILLA_COLUMNS with [BGZID, BGZStatus] adds the elements
            // "DGVColumnsHelper", USERCOLUMNSET, DEFAULT_BUGZILLA_COLUMNS, 2, "BGZID",
            // "BGZStatus", ENDLIST.
            AL.Add("DGVColumnsHelper");

            // Sets are written in UserSetList order, so Restore rebuilds them in the same order.
            foreach (ColumnSet cs in UserSetList)
            {
                // Each set is written as a tag, the enum value, the name count, then the names.
                // Restore reads them back in exactly this order.
                AL.Add(StoreEnumerations.USERCOLUMNSET);
                AL.Add(cs.SetEnum);

                // The count lets Restore know how many following elements are names, so a name can
                // never be mistaken for a tag.
                AL.Add(cs.ColumnNames.Count);

                foreach (string s in cs.ColumnNames)
                {
                    AL.Add(s);
                }
            }
            // ENDLIST is written even when there are no user sets, so Restore always finds an end
            // marker.
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Reads from element 0, so AL must begin with the block that Store wrote. Sets that are
        /// read back are appended to UserSetList without clearing it first.
        /// </summary>
        public static void Restore(ArrayList AL)
        {
            // Every read below advances i, so the reads must follow Store's write order element by
            // element. An empty AL throws ArgumentOutOfRangeException on the first read.
            int i = 0;

            // A list that does not start with the header is ignored and nothing is restored. A
            // first element that is not a string throws InvalidCastException instead.
            if ((string)AL[i++] != "DGVColumnsHelper")
                return;

            // Runs once per tag. A tag that matches neither case is passed over, and the next
            // element is read as a tag.
            for (; ; )
            {
                // Tags were stored as boxed StoreEnumerations. Unboxing an enum to its underlying
                // int is allowed, so the int comparison works.
                switch ((int)AL[i++])
                {
                    case (int)StoreEnumerations.USERCOLUMNSET:

                        // The enum value is unboxed directly to DefaultColumnSets, so it is read
                        // back as it was stored.
                        DefaultColumnSets usertype = (DefaultColumnSets)AL[i++];

                        // A new list for each set, so each restored set owns its names.
                        List<string> cols = new List<string>();

                        // Exactly this many names follow. A count larger than what remains in AL
                        // throws ArgumentOutOfRangeException.
                        int h = (int)AL[i++];

                        // With h of 2 this reads the next two elements, leaving i on the element
                        // after the second name, where the next tag is expected.
                        for (int j = 0; j < h; j++)
                        {
                            // A non-string element here throws InvalidCastException, while a null
                            // element is accepted as a null name.
                            cols.Add((string)AL[i++]);
                        }

                        // Appended, not merged. If UserSetList already holds a set for usertype,
                        // lookups keep using the earlier entry.
                        UserSetList.Add(new ColumnSet(usertype, cols));
                        // break leaves the switch but not the for loop, so the next tag is read.
                        break;

                    case (int)StoreEnumerations.ENDLIST:
                        // The only way out of the loop. Tags are read until ENDLIST is met.
                        return;
                }

            }
        }

        /// <summary>
        /// Restore compares tags as ints, so lists written earlier are read by these exact values.
        /// Renumbering either member changes how those lists are read.
        /// </summary>
        enum StoreEnumerations
        {
            /// <summary>
            /// Value 0. Store writes it in front of each user set.
            /// </summary>
            USERCOLUMNSET,

            /// <summary>
            /// Marks the end of the block that Store writes. Restore returns as soon as it reads
            /// this value.
            /// </summary>
            ENDLIST = 1000
        }
    }
}
