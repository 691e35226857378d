/*
 * Lists the tasks of one or more loaded projects in a virtual-mode grid and lets the user collapse
 * outline branches, filter rows, see suggested changes and edit a task inline. LoadProject drives
 * a rebuild: BuildRows collects and orders the tasks, ConfigureTable applies the sub-selection,
 * restores collapsed branches and styles every row, and the grid fetches cell values through
 * GetCellValue. The per-row lists, CondensedState and TaskHighlights are shared by these steps,
 * and their order matters, because applying the sub-selection would otherwise show collapsed rows
 * again. While editedTask is set, reloads and incoming transactions are only marked as pending,
 * and EndEditMode applies them once the edit ends. StoreTableConfiguration and
 * RestoreTableConfiguration write and read collapsed branches and highlights as tagged blocks in
 * an ArrayList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// The task table. tasks, UITasks, branches, shown and QuickRowStyles run index for index
    /// with the grid rows: row i shows tasks[i]. In project order the name column is a tree of
    /// the outline whose branches collapse and expand; sorting keeps the outline when
    /// KeepProjectOutline is set, and grouping replaces it with group header rows.
    /// </summary>
    public class QuickDataGridViewProjectControl : QuickDataGridViewProjectBaseControl
    {
        /// <summary>
        /// Decides whether a task passes the sub-selection. ShowSubset calls it once for each row
        /// that is not a group header, and a null delegate lets every row pass.
        /// </summary>
        public delegate bool TaskCompare(DMPTask task);
        /// <summary>
        /// Returns the font styles for the task with the given unique ID. UpdateNonQuickStyles
        /// applies them, and a null result leaves the row with its default style.
        /// </summary>
        public delegate List<DMPFontStyle> TaskFontStyleDeleg(int taskUniqueID);

        /// <summary>
        /// When this task is among the rows, BuildBranches takes its outline level as the base
        /// indentation instead of the lowest level present, and shallower rows are clamped to
        /// indent 0.
        /// </summary>
        public DMPTask OverviewTask;
        /// <summary>
        /// Colour rules tried in order. The first enabled rule whose Evaluate returns true sets the
        /// row background. When this is null, only the task's own colour is used.
        /// </summary>
        public List<CustomColorRule> CustomColors;
        /// <summary>
        /// Passed to GetTaskColor when CustomColors is set but no rule matches. With CustomColors
        /// null, true is always passed.
        /// </summary>
        public bool InheritDefaultColors = true;

        /// <summary>
        /// Replaced with a new list on every BuildRows; AddNewTask inserts a temporary row into it.
        /// </summary>
        private List<DMPTask> tasks = new List<DMPTask>();
        /// <summary>
        /// In grouped mode these wrappers come from GetGroupedTasks and carry GroupOutlineLevel.
        /// tasks is then taken from them, so group headers also appear in tasks.
        /// </summary>
        private List<DMPTaskUI> UITasks = new List<DMPTaskUI>();
        /// <summary>
        /// One TreeBranch per row. GetCellValue returns it as the value of the TaskNameBranch
        /// column.
        /// </summary>
        private List<TreeBranch> branches = new List<TreeBranch>();
        /// <summary>
        /// The sub-selection result per row; expanding a branch restores a row to it.
        /// </summary>
        private List<bool> shown = new List<bool>();
        /// <summary>
        /// Unique IDs of collapsed branches, kept across rebuilds because row indexes change. It is
        /// null when nothing is collapsed.
        /// </summary>
        private List<int> CondensedState;
        /// <summary>
        /// Kept so that Reload can apply the same sub-selection again.
        /// </summary>
        private TaskCompare SubSelectionDelegate;
        private TaskFontStyleDeleg FontStyleDelegate;
        /// <summary>
        /// Set by BuildRows. It picks the source of RowLevel and the indentation, turns off column
        /// sorting, and controls the group header handling in ShowSubset.
        /// </summary>
        private bool grouped = false;
        /// <summary>
        /// Tasks whose row had a border or change painting on the last styling pass, so that their
        /// rows are invalidated again when that painting goes away.
        /// </summary>
        private List<DMPTask> tasksWithBorders = new List<DMPTask>();
        /// <summary>
        /// Alarm sections, each keyed by task unique ID. They are written out and read back with
        /// the table configuration.
        /// </summary>
        protected List<TaskHighlightSection> TaskHighlights = new List<TaskHighlightSection>();
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tags written into the configuration ArrayList. ENDLIST ends the read loop in
        /// RestoreTableConfiguration, so its value must not collide with the other tags.
        /// </summary>
        private enum StoreEnumerations
        {
            PROJECTTABLE_CONDENSED_TASKS,
            TASKHIGHLIGHTS,
            ENDLIST = 1000
        }

        /// <summary>
        /// InitializeComponent switches the grid to virtual mode. Every cell click goes to
        /// OnCellClick.
        /// </summary>
        public QuickDataGridViewProjectControl()
        {
            InitializeComponent();
            // Row styles are taken from QuickRowStyles, which SetTaskStyle fills one row at a
            // time.
            UsingQuickStyles = true;
            CellClick += new DataGridViewCellEventHandler(OnCellClick);
        }

        #region Rows

        /// <summary>
        /// Returns a copy, so callers cannot change the row order held in tasks.
        /// </summary>
        public List<DMPTask> GetAllTasks()
        {
            return new List<DMPTask>(tasks);
        }

        /// <summary>
        /// Rows hidden by the sub-selection or by a collapsed branch are left out. The loop is
        /// bounded by both counts so it cannot read past either list if they differ.
        /// </summary>
        public List<DMPTask> GetAllVisibleTasks()
        {
            List<DMPTask> visible = new List<DMPTask>();
            for (int i = 0; i < tasks.Count && i < Rows.Count; i++)
                if (Rows[i].Visible)
                    visible.Add(tasks[i]);
            return visible;
        }

        /// <summary>
        /// Returns null for any index outside tasks, such as -1 for the header row.
        /// </summary>
        public DMPTask GetTask(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < tasks.Count)
                return tasks[rowIndex];
            return null;
        }

        /// <summary>
        /// Returns -1 for null and for a task that is not listed.
        /// </summary>
        public int GetRowIndex(DMPTask task)
        {
            return task == null ? -1 : tasks.IndexOf(task);
        }

        /// <summary>
        /// A task that belongs to a project answers with that project. Otherwise the base class
        /// decides.
        /// </summary>
        public override DataManagerProject GetDMP(int rowIndex)
        {
            DMPTask task = GetTask(rowIndex);
            if (task != null && task.DMP != null)
                return task.DMP;
            return base.GetDMP(rowIndex);
        }

        /// <summary>
        /// Returns the DMPTaskUI wrapper of the row, which is what SetRowItemVisible also matches.
        /// </summary>
        public override object GetRowItem(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < UITasks.Count)
                return UITasks[rowIndex];
            return base.GetRowItem(rowIndex);
        }

        /// <summary>
        /// Column filters test the row's task.
        /// </summary>
        protected override DMBase GetFilterItem(int rowIndex)
        {
            return GetTask(rowIndex);
        }

        /// <summary>
        /// True only for rows whose task is flagged as a group header, which BuildRows produces
        /// only while grouping.
        /// </summary>
        protected override bool IsGroupHeaderRow(int rowIndex)
        {
            DMPTask task = GetTask(rowIndex);
            return task != null && task.IsGroupHeader;
        }

        /// <summary>
        /// Returns the display position of the TaskName column, or -1 when the grid has no such
        /// column.
        /// </summary>
        protected override int GetGroupStartingDisplayedIndex()
        {
            if (Columns.Contains("TaskName"))
                return Columns["TaskName"].DisplayIndex;
            return -1;
        }

        /// <summary>
        /// Many columns here are named after the task property they show, so a column found by that
        /// name is used when the base lookup finds none.
        /// </summary>
        public override DataGridViewColumn GetColumnByProperty(string propertyName)
        {
            DataGridViewColumn column = base.GetColumnByProperty(propertyName);
            if (column == null && Columns.Contains(propertyName))
                return Columns[propertyName];
            return column;
        }

        /// <summary>
        /// The row under the mouse wins over the selection.
        /// </summary>
        public DMPTask GetCurrentTask()
        {
            if (LastCellMouseEntered != null && LastCellMouseEntered.RowIndex >= 0)
                return GetTask(LastCellMouseEntered.RowIndex);
            DataGridViewCell cell = GetCurrentCell();
            if (cell != null)
                return GetTask(cell.RowIndex);
            if (SelectedRows.Count > 0)
                return GetTask(SelectedRows[0].Index);
            if (SelectedCells.Count > 0)
                return GetTask(SelectedCells[0].RowIndex);
            return null;
        }

        /// <summary>
        /// The getter prefers CurrentRow, then the first selected cell. The setter scrolls the task
        /// to three rows below the top and makes it current; null is ignored.
        /// </summary>
        public DMPTask SelectedTask
        {
            get
            {
                if (CurrentRow != null)
                    return GetTask(CurrentRow.Index);
                if (SelectedCells.Count > 0)
                    return GetTask(SelectedCells[0].RowIndex);
                return null;
            }
            set
            {
                if (value != null)
                    SetRowItemVisible(value, true, 3);
            }
        }

        /// <summary>
        /// Builds the list from GetSelectedRows and skips rows that have no task.
        /// </summary>
        public List<DMPTask> SelectedTasks
        {
            get
            {
                List<DMPTask> selected = new List<DMPTask>();
                foreach (DataGridViewRow row in GetSelectedRows())
                {
                    DMPTask task = GetTask(row.Index);
                    if (task != null)
                        selected.Add(task);
                }
                return selected;
            }
        }

        /// <summary>
        /// Returns false for a task that has no row, as well as for a collapsed branch.
        /// </summary>
        public bool isTaskExpanded(DMPTask task)
        {
            int row = GetRowIndex(task);
            return row >= 0 && row < branches.Count && branches[row].Expanded;
        }

        /// <summary>
        /// A DMPTask, its row item or its unique ID is looked up among the visible rows; the grid
        /// scrolls to put it offset rows below the top.
        /// </summary>
        public override bool SetRowItemVisible(object item, bool selectRow, int offset)
        {
            // Hidden rows are skipped, so a task inside a collapsed branch or filtered out is not
            // found and the method returns false.
            for (int i = 0; i < tasks.Count && i < Rows.Count; i++)
            {
                if (!Rows[i].Visible)
                    continue;
                // An item matches either the task itself or its DMPTaskUI wrapper, compared by
                // reference.
                if (item == tasks[i] || item == UITasks[i])
                {
                    // Searches for the next visible row after i - offset - 1. For example, i = 10
                    // and offset 3 starts the search after row 6. A negative result, or one past
                    // i, falls back to i itself.
                    int newIndex = GetNextVisibleRowIndex(Math.Max(0, i - offset) - 1, true);
                    if (newIndex < 0 || newIndex > i)
                        newIndex = i;
                    // Scrolls only when the row lies outside the displayed range, so a row already
                    // on screen does not move the view.
                    if (i < FirstDisplayedScrollingRowIndex || i >= FirstDisplayedScrollingRowIndex + DisplayedRowCount(false))
                        FirstDisplayedScrollingRowIndex = newIndex;
                    if (selectRow)
                    {
                        // Putting the current cell in the first visible column of the row also
                        // selects it.
                        DataGridViewColumn first = GetVisibleColumn(false);
                        if (first != null)
                            CurrentCell = this[first.Index, i];
                    }
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Loading

        /// <summary>
        /// While a row is edited the reload only sets refreshPending; EndEditMode runs it.
        /// </summary>
        public void LoadProject(List<DataManagerProject> DMPs, TaskCompare SelectionDelegate, TaskFontStyleDeleg fontStyleDelegate)
        {
            // An edit in progress must not lose its row, so the rebuild waits until EndEditMode.
            if (editedTask != null)
            {
                refreshPending = true;
                return;
            }
            refreshPending = false;

            // Painting stays frozen and events stay suspended until the rows are rebuilt and
            // styled, and both are resumed in reverse order.
            FreezePainting = true;
            SuspendEvents();
            SubSelectionDelegate = SelectionDelegate;
            FontStyleDelegate = fontStyleDelegate;
            this.DMPs = DMPs;
            if (DMPs != null)
            {
                // The current configuration is saved before the rebuild, unless OldGridState is
                // restoring a monitor. RestoreTableConfiguration in ConfigureTable(bool) reads it
                // back.
                if (OldGridState == null || !OldGridState.RestoringMonitor)
                    StoreTableConfiguration();
                // This must run before BuildRows replaces branches, or the collapsed branches
                // would be lost.
                StoreCondensedList();
                BuildRows();
                // In virtual mode the rows hold no data. Setting RowCount creates one empty row
                // per task, and GetCellValue supplies the content.
                Rows.Clear();
                RowCount = tasks.Count;
                ConfigureTable();
                SetCustomHeaders();
            }
            ResumeEvents();
            FreezePainting = false;
            // SetTransactions reloads only once this flag is set.
            ProjectLoaded = true;
            RaiseVisibleRowsChangedEvent();
        }

        /// <summary>
        /// Keeps the font style delegate from the previous load.
        /// </summary>
        public void LoadProject(List<DataManagerProject> DMPs, TaskCompare SelectionDelegate)
        {
            LoadProject(DMPs, SelectionDelegate, FontStyleDelegate);
        }

        /// <summary>
        /// Rebuilds with the stored projects and delegates. Sorting, grouping, filtering,
        /// transactions and the end of an edit all use it.
        /// </summary>
        private void Reload()
        {
            LoadProject(DMPs, SubSelectionDelegate, FontStyleDelegate);
        }

        /// <summary>
        /// Takes the projects' tasks with the suggested new ones put in place, then orders them by
        /// group, sort column or outline, and builds the tree branches.
        /// </summary>
        private void BuildRows()
        {
            // Each project's tasks are appended in project order, and ShowProjectSummaryTask
            // decides whether the summary task is included.
            tasks = new List<DMPTask>();
            foreach (DataManagerProject dmp in DMPs)
                tasks.AddRange(dmp.GetTasks(ShowProjectSummaryTask));

            // NewTasks is emptied on every build. Each project turns the transactions into
            // suggested new tasks, and these are inserted one at a time, so a later insert sees
            // the rows placed by earlier ones.
            NewTasks = new List<DMPTask>();
            if (AllowTransactions && transactions != null)
            {
                foreach (DataManagerProject dmp in DMPs)
                    NewTasks.AddRange(dmp.ProcessTransactions(transactions, transactionSettings));
                foreach (DMPTask task in NewTasks)
                    InsertNewTask(task);
                if (NewTasks.Count > 0)
                    TimeToSubSelect = true;
            }

            // Grouping needs a non-empty Group and at least one project, because the first project
            // does the grouping.
            grouped = Group != null && !Group.IsEmpty() && DMPs.Count > 0;
            if (grouped)
            {
                // Grouping drops any column sort: the sort glyph is cleared and SortedColumnIndex
                // becomes -1, so the next ungrouped build falls back to the default sort column.
                if (SortedColumnIndex >= 0 && SortedColumnIndex < ColumnCount)
                    Columns[SortedColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
                SortedColumnIndex = -1;
                // The first project groups the tasks of all projects, and tasks is then read back
                // from the wrappers so both lists stay aligned.
                UITasks = DMPs[0].GetGroupedTasks(tasks, Group);
                tasks = UITasks.ConvertAll(ui => ui.DMPT);
            }
            else
            {
                // Uses the sorted column if its index is valid, otherwise the default sort column
                // with the default direction. With neither, the project order stays.
                DataGridViewColumn sortColumn = SortedColumnIndex >= 0 && SortedColumnIndex < ColumnCount ? Columns[SortedColumnIndex] : GetDefaultSortColumn();
                if (sortColumn != null)
                {
                    ListSortDirection direction = SortedColumnIndex >= 0 ? SortDirection : defaultSortDirection;
                    // The name column shows TaskNameBranch, a tree cell; its rows sort by the name.
                    string property = sortColumn.DataPropertyName == "TaskNameBranch" ? "TaskName" : sortColumn.DataPropertyName;
                    // KeepProjectOutline is passed on, so the sort may keep tasks under their
                    // summary tasks.
                    tasks = DataManagerProject.GetSortedTasks(tasks, property, direction, KeepProjectOutline);
                }
                UITasks = tasks.ConvertAll(t => new DMPTaskUI(t));
            }
            // Branches are built from the final order, since indentation and plus/minus depend on
            // neighbouring rows.
            BuildBranches();
            // Every row starts as shown. ShowSubset recomputes this in ConfigureTable because
            // TimeToSubSelect is set just below.
            shown = new List<bool>(tasks.Count);
            for (int i = 0; i < tasks.Count; i++)
                shown.Add(true);
            TimeToSubSelect = true;
        }

        /// <summary>
        /// A suggested new task goes where its pre task or parent puts it, and borrows the ID of
        /// the nearest task above with one.
        /// </summary>
        private int InsertNewTask(DMPTask task)
        {
            // The scan starts at the recommended index, at the task that will sit just below the
            // new one after the insert, and walks up. The first task with a TaskID, or the first
            // earlier new task with its own suggested ID, gives the ID. If none is found,
            // NewSuggestedID is left unchanged. On an empty list the scan does not run.
            int index = task.GetRecommendedIndex(tasks);
            for (int i = Math.Min(index, tasks.Count - 1); i >= 0; i--)
            {
                if (tasks[i].TaskID != 0)
                {
                    task.NewSuggestedID = tasks[i].TaskID;
                    break;
                }
                else if (tasks[i].isNew)
                {
                    task.NewSuggestedID = tasks[i].NewSuggestedID;
                    break;
                }
            }
            tasks.Insert(index, task);
            return index;
        }

        /// <summary>
        /// The name column shows a real outline tree only when rows are ungrouped and the sort
        /// keeps the project outline.
        /// </summary>
        private bool ShowsOutline
        {
            get { return !grouped && KeepProjectOutline; }
        }

        /// <summary>
        /// Grouped rows nest by group level, so collapsing uses GroupOutlineLevel there and
        /// TaskOutlineLevel otherwise.
        /// </summary>
        private int RowLevel(int row)
        {
            return grouped ? UITasks[row].GroupOutlineLevel : tasks[row].TaskOutlineLevel;
        }

        /// <summary>
        /// Indentation follows the outline below the highest task shown; a branch shows its
        /// plus/minus when the next row lies deeper.
        /// </summary>
        private void BuildBranches()
        {
            // baseLevel starts at int.MaxValue and drops to the lowest outline level present. With
            // no tasks nothing uses it.
            branches = new List<TreeBranch>(tasks.Count);
            int baseLevel = int.MaxValue;
            foreach (DMPTask task in tasks)
                baseLevel = Math.Min(baseLevel, task.TaskOutlineLevel);
            // Rows shallower than the overview task end up at indent 0 through the Math.Max below.
            if (OverviewTask != null && tasks.Contains(OverviewTask))
                baseLevel = OverviewTask.TaskOutlineLevel;
            for (int i = 0; i < tasks.Count; i++)
            {
                int indent = 0;
                bool graphics = false;
                if (grouped)
                {
                    // Group level 1 gives indent 0 and level 3 gives indent 2. Only group headers
                    // get a plus/minus.
                    indent = Math.Max(0, UITasks[i].GroupOutlineLevel - 1);
                    graphics = UITasks[i].IsGroupHeader;
                }
                else if (ShowsOutline)
                {
                    // With baseLevel 1, a level 3 task is indented 2. A row gets a plus/minus when
                    // the next row is deeper, for example a level 2 summary task followed by a
                    // level 3 task.
                    indent = Math.Max(0, tasks[i].TaskOutlineLevel - baseLevel);
                    graphics = i + 1 < tasks.Count && tasks[i + 1].TaskOutlineLevel > tasks[i].TaskOutlineLevel;
                }
                TreeBranch branch = new TreeBranch(indent, tasks[i].TaskName, true, graphics);
                // A flat list, meaning a sort without the outline, draws no tree.
                branch.DisableTree = !grouped && !ShowsOutline;
                // The handler looks up the branch's row when the toggle happens instead of
                // capturing i, so it stays right after AddNewTask inserts a row above it.
                branch.TreeExpansionToggleEvent += delegate(bool expanded) { ToggleRow(branches.IndexOf(branch), expanded); };
                branches.Add(branch);
            }
        }

        /// <summary>
        /// Collapsing hides every following row lying deeper; expanding restores them to their
        /// sub-selection state, except below branches that stay collapsed.
        /// </summary>
        private void ToggleRow(int row, bool expanded)
        {
            // Ignores toggles for rows that no longer exist, such as a stale branch after a
            // rebuild.
            if (row < 0 || row >= tasks.Count || row >= Rows.Count)
                return;
            FreezePainting = true;
            SuspendEvents();
            try
            {
                int level = RowLevel(row);
                // The current cell is cleared whenever it lies below the toggled row, even past
                // the branch, because a hidden row cannot hold it.
                if (!expanded && CurrentCell != null && CurrentCell.RowIndex > row)
                    CurrentCell = null;
                // Walks the following rows while they are deeper than the toggled row. The first
                // row at the same or a higher level ends the branch.
                int i = row + 1;
                while (i < tasks.Count && RowLevel(i) > level)
                {
                    if (!expanded)
                    {
                        Rows[i].Visible = false;
                        i++;
                    }
                    else
                    {
                        // Expanding gives each child back its sub-selection state, and skips the
                        // subtree of a child that is itself collapsed. For rows A(1), B(2,
                        // collapsed), C(3), D(2), expanding A shows B and D but leaves C hidden.
                        Rows[i].Visible = shown[i];
                        int childLevel = RowLevel(i);
                        bool closed = branches[i].ShowGraphics && !branches[i].Expanded;
                        i++;
                        if (closed)
                            while (i < tasks.Count && RowLevel(i) > childLevel)
                                i++;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure is only logged. Events and painting are resumed below either way.
                Logging.Log(e);
            }
            ResumeEvents();
            FreezePainting = false;
            RaiseVisibleRowsChangedEvent();
        }

        /// <summary>
        /// Rows the delegate keeps are shown; with ShowParentTree their summary tasks too, and a
        /// group header whenever a row under it is. Without ForceCalculation the stored result is
        /// applied again.
        /// </summary>
        public void ShowSubset(TaskCompare SelectionDelegate, bool ForceCalculation)
        {
            // Guards against a null tasks list.
            if (tasks == null)
                return;
            // Rows may be hidden below, so the current cell is dropped first.
            CurrentCell = null;
            SuspendEvents();
            if (ForceCalculation)
            {
                // Group headers pass at first and are decided below. A null delegate lets every
                // row pass.
                for (int i = 0; i < tasks.Count; i++)
                    shown[i] = tasks[i].IsGroupHeader || SelectionDelegate == null || SelectionDelegate(tasks[i]);
                // For each shown row, walks up and marks the nearest row above with a smaller
                // outline level, then repeats from that level until level 0. This is the parent
                // chain only when rows are in outline order. For example, a level 3 row marks the
                // nearest level 2 row above it, and then the nearest level 1 row.
                if (ShowParentTree && !grouped)
                {
                    for (int i = tasks.Count - 1; i >= 0; i--)
                    {
                        if (!shown[i])
                            continue;
                        int level = tasks[i].TaskOutlineLevel;
                        for (int j = i - 1; j >= 0 && level > 0; j--)
                            if (tasks[j].TaskOutlineLevel < level)
                            {
                                shown[j] = true;
                                level = tasks[j].TaskOutlineLevel;
                            }
                    }
                }
                if (grouped)
                {
                    // A header stays visible only if some ordinary row below it at a deeper level
                    // is shown. A header that holds only hidden rows or other headers is hidden.
                    for (int i = tasks.Count - 1; i >= 0; i--)
                    {
                        if (!tasks[i].IsGroupHeader)
                            continue;
                        bool any = false;
                        for (int j = i + 1; j < tasks.Count && RowLevel(j) > RowLevel(i) && !any; j++)
                            any = shown[j] && !tasks[j].IsGroupHeader;
                        shown[i] = any;
                    }
                }
            }
            // Stored results are applied even without ForceCalculation, which undoes any earlier
            // collapsing. ConfigureTable restores collapsed branches afterwards.
            for (int i = 0; i < tasks.Count && i < Rows.Count; i++)
                Rows[i].Visible = shown[i];
            ResumeEvents();
        }

        /// <summary>
        /// The new delegate takes effect at the next ConfigureTable, which then recomputes the
        /// sub-selection.
        /// </summary>
        public void SetSubSelectionDelegate(TaskCompare selectionDelegate)
        {
            SubSelectionDelegate = selectionDelegate;
            TimeToSubSelect = true;
        }

        /// <summary>
        /// The order matters. ShowSubset resets row visibility, so RestoreCondensedList must run
        /// after it to hide collapsed rows again. The current and first displayed cells are
        /// captured before and restored last.
        /// </summary>
        protected override void ConfigureTable(bool autoFilter)
        {
            RestoreTableConfiguration();
            DataGridViewCell currentCell = CurrentCell;
            DataGridViewCell firstDisplayedCell = FirstDisplayedCell;
            ShowSubset(SubSelectionDelegate, TimeToSubSelect);
            // Later ConfigureTable calls reuse the stored shown list until something sets
            // TimeToSubSelect again.
            TimeToSubSelect = false;
            if (CondensedState != null)
                RestoreCondensedList();
            SetQuickStyles();
            if (autoFilter)
                AutoFilterRows();
            RestoreCurrentAndFirstDisplayedCell(currentCell, firstDisplayedCell);
        }

        /// <summary>
        /// Collapsed rows are kept by task unique ID, since the rows are rebuilt.
        /// </summary>
        public void StoreCondensedList()
        {
            // With no branches, for example before the first load, CondensedState is left as it
            // is, so a state read by RestoreTableConfiguration survives until the first build.
            if (branches == null || branches.Count == 0)
                return;
            CondensedState = new List<int>();
            for (int i = 0; i < branches.Count && i < tasks.Count; i++)
                if (branches[i].ShowGraphics && !branches[i].Expanded)
                    CondensedState.Add(tasks[i].TaskUniqueID);
            // Stays null when nothing is collapsed, so ConfigureTable skips the restore.
            if (CondensedState.Count == 0)
                CondensedState = null;
        }

        public void RestoreCondensedList()
        {
            // Each stored ID is looked up in the rebuilt rows. An ID that is missing, or a row
            // without a plus/minus, is skipped, and an expanded row is collapsed through
            // ToggleExpansion. CondensedState is not cleared here, so each ConfigureTable applies
            // it again until StoreCondensedList replaces it.
            foreach (int uniqueID in CondensedState)
            {
                int row = tasks.FindIndex(t => t.TaskUniqueID == uniqueID);
                if (row != -1 && branches[row].ShowGraphics && branches[row].Expanded)
                    branches[row].ToggleExpansion();
            }
        }

        /// <summary>
        /// Header texts come only from the first project. A null header keeps the column's current
        /// text.
        /// </summary>
        private void SetCustomHeaders()
        {
            if (DMPs == null || DMPs.Count == 0)
                return;
            for (int i = 0; i < Columns.Count; i++)
            {
                string header = DMPs[0].GetCustomTaskColumnHeader(Columns[i].DataPropertyName, Table);
                if (header != null)
                    Columns[i].HeaderText = header;
            }
        }

        /// <summary>
        /// Headers are applied again after the base changes the columns, so newly shown columns get
        /// their custom texts.
        /// </summary>
        public override void SetVisibleColumns(List<string> visibleColumns, bool moveColumns)
        {
            base.SetVisibleColumns(visibleColumns, moveColumns);
            SetCustomHeaders();
        }

        /// <summary>
        /// The per-row lists are emptied together so they stay the same length.
        /// </summary>
        public override void ClearData()
        {
            tasks.Clear();
            UITasks.Clear();
            branches.Clear();
            shown.Clear();
            NewTasks.Clear();
            base.ClearData();
        }

        #endregion

        #region Sorting and grouping

        /// <summary>
        /// Only ungrouped rows are sorted; the table is built again in the new order.
        /// </summary>
        public override void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            // Sorting is ignored while rows are grouped or no projects are loaded. The sort is
            // recorded and then the rows are rebuilt in the new order.
            if (DMPs == null || (Group != null && !Group.IsEmpty()))
                return;
            SortByColumn(column, direction);
            Reload();
        }

        /// <summary>
        /// BuildRows reads Group, so a rebuild is all that grouping needs.
        /// </summary>
        public override void GroupRows()
        {
            Reload();
        }

        /// <summary>
        /// A changed column filter lays the rows out again, so rows an earlier filter hid come
        /// back.
        /// </summary>
        protected override void UpdateAutoFilter()
        {
            if (DMPs != null)
                Reload();
        }

        #endregion

        #region Cell values

        /// <summary>
        /// New tasks have no unique ID yet, so they are compared by suggested ID and existing tasks
        /// by unique ID. A new task never matches an existing one.
        /// </summary>
        private static bool IsSameTask(DMPTask listed, DMPTask edited)
        {
            if (listed.isNew != edited.isNew)
                return false;
            return listed.isNew ? listed.NewSuggestedID == edited.NewSuggestedID : listed.TaskUniqueID == edited.TaskUniqueID;
        }

        /// <summary>
        /// With PrependParentTaskName, a task under a parent shows as "Parent.Child". A parent
        /// whose unique ID is 0 adds nothing, and neither does a group header.
        /// </summary>
        private string GetDisplayName(DMPTask task, string name)
        {
            if (PrependParentTaskName && !task.IsGroupHeader)
            {
                DMPTask parent = task.GetParentTask();
                if (parent != null && parent.TaskUniqueID != 0)
                    return parent.TaskName + "." + name;
            }
            return name;
        }

        /// <summary>
        /// The edited copy is shown in the row being edited; elsewhere suggested values replace
        /// stored ones when ShowSuggestedValue is on.
        /// </summary>
        public override object GetCellValue(int rowIndex, int columnIndex)
        {
            // Out-of-range cells are left to the base class.
            if (rowIndex < 0 || rowIndex >= tasks.Count || columnIndex < 0 || columnIndex >= Columns.Count)
                return base.GetCellValue(rowIndex, columnIndex);
            DMPTask task = tasks[rowIndex];
            // Only the row being edited shows the edited task, and only if that row still holds
            // the same task.
            bool showEdited = rowIndex == EditRowIndex && editedTask != null && IsSameTask(task, editedTask);
            if (showEdited)
                task = editedTask;
            // Suggested values never show in the row being edited, so the user sees their own
            // input.
            bool showSuggested = !showEdited && TransactionSettings.ShowSuggestedValue;
            string propertyName = Columns[columnIndex].DataPropertyName;

            // The same TreeBranch object is returned every time, with its Text set again each time
            // from the task name. A null name becomes an empty string.
            if (propertyName == "TaskNameBranch")
            {
                TreeBranch branch = branches[rowIndex];
                object name = task.GetPropertyValue("TaskName", showSuggested);
                branch.Text = GetDisplayName(task, name == null ? string.Empty : name.ToString());
                return branch;
            }
            // Group header rows leave both ID columns blank.
            if (task.IsGroupHeader && (propertyName == "TaskID" || propertyName == "TaskUniqueID"))
                return string.Empty;

            object value = task.GetPropertyValue(propertyName, showSuggested);
            // A note with a suggested change shows its text instead of the note object.
            if (value is DMPTaskNote && showSuggested && task.HasChanges && ChangeListDescriptor.GetChange(task.changes, propertyName) != null)
                return ((DMPTaskNote)value).Text;
            return value;
        }

        /// <summary>
        /// No indicator is shown when indicators are off, for header rows, or for tasks without a
        /// project. Otherwise the indicator comes from the project's definition for the column's
        /// property.
        /// </summary>
        public override GraphicalIndicatorsItem GetIndicator(int rowIndex, int columnIndex)
        {
            DMPTask task = GetTask(rowIndex);
            if (!ShowGraphicalIndicators || task == null || task.DMP == null || columnIndex < 0 || task.IsGroupHeader)
                return null;
            CustomFieldGraphicIndicators graphics = task.DMP.GetCustomTaskFieldGraphicalIndicators(Columns[columnIndex].DataPropertyName);
            return graphics != null ? graphics.GetGraphic(task) : null;
        }

        /// <summary>
        /// No tooltip is shown while editing. Otherwise it is built as blank-line separated
        /// sections beginning with the task name.
        /// </summary>
        protected override string OnCellToolTipTextNeeded(int columnIndex, int rowIndex)
        {
            if (IsCurrentCellInEditMode || editedTask != null)
                return string.Empty;
            DMPTask task = GetTask(rowIndex);
            if (task == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder("Task: " + task.TaskName);
            string property = Columns[columnIndex].Name;
            object value = this[columnIndex, rowIndex].FormattedValue;
            // The cell's own value is added unless it is the TaskName column or the value is
            // empty.
            if (property != "TaskName" && value != null && value.ToString().Length > 0)
                sb.Append(Environment.NewLine + Environment.NewLine + Columns[columnIndex].HeaderText + ": " + value);
            if (IsLink(columnIndex, rowIndex))
                sb.Append(Environment.NewLine + Environment.NewLine + "Ctrl + click to launch link in browser.");
            // One line is added for each alarm section that contains this task.
            foreach (TaskHighlightSection section in TaskHighlights)
                if (section.TaskHighlights.ContainsKey(task.TaskUniqueID))
                    sb.Append(Environment.NewLine + Environment.NewLine + "- Alarm \"" + section.DescriptiveText + "\" triggered.");
            if (task.HasChanges)
            {
                ChangeListDescriptor change = ChangeListDescriptor.GetChange(task.changes, property);
                if (change != null)
                    sb.Append(Environment.NewLine + Environment.NewLine + change.ToString());
                if (task.isNew)
                    sb.Append(Environment.NewLine + Environment.NewLine + "New task sent by " + task.changes[0].GetSender(0) + " at " + task.changes[0].GetSent(0) + ".");
                // An empty property name finds a change that concerns the whole task. Only a
                // deletion is reported from it.
                change = ChangeListDescriptor.GetChange(task.changes, string.Empty);
                if (change != null && change.IsDeleteTask)
                    sb.Append(Environment.NewLine + Environment.NewLine + change.ToString());
            }
            if (task.HasNotes)
                sb.Append(Environment.NewLine + Environment.NewLine + CommonFunctions.GetTruncatedString(task.TaskNotesString, 1000));
            return sb.ToString();
        }

        /// <summary>
        /// Clicks are ignored while editing; a link launches on Ctrl+click, other clicks on a
        /// changed task open its suggestions.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored on header rows and columns and while editing.
            if (IsCurrentCellInEditMode || editedTask != null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DMPTask task = GetTask(e.RowIndex);
            if (task == null)
                return;
            string property = Columns[e.ColumnIndex].Name;
            // Hyperlink columns open the task's link on any click, without Ctrl.
            if (property.StartsWith("TaskHyperlink") && !string.IsNullOrEmpty(task.GetHyperlink()))
            {
                LaunchURL(task.GetHyperlink());
                return;
            }
            // Other link cells open only with Ctrl alone held, since Ctrl+Shift does not equal
            // Keys.Control.
            if (IsLink(e.ColumnIndex, e.RowIndex) && Control.ModifierKeys == Keys.Control)
            {
                LaunchURL((string)this[e.ColumnIndex, e.RowIndex].FormattedValue);
                return;
            }
            // With transactions allowed, any other click passes the task to ShowChanges.
            if (AllowTransactions)
                ShowChanges(task);
        }

        #endregion

        #region Row styles

        /// <summary>
        /// Each row's style is rebuilt in order. A row is invalidated when it had a border before
        /// or has one now, so that old borders are erased.
        /// </summary>
        protected override void SetQuickStyles()
        {
            try
            {
                ExpandQuickStyles(tasks.Count);
                for (int i = 0; i < tasks.Count; i++)
                {
                    bool hadBorder = tasksWithBorders.Contains(tasks[i]);
                    SetTaskStyle(tasks[i], i);
                    if ((hadBorder || tasksWithBorders.Contains(tasks[i])) && i < Rows.Count)
                        InvalidateRow(i);
                }
                // The whole control is repainted once at the end, and any failure is only logged.
                Invalidate();
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        /// <summary>
        /// Does nothing for a task that has no row.
        /// </summary>
        public void SetTaskStyle(DMPTask task)
        {
            int row = GetRowIndex(task);
            if (row < 0)
                return;
            SetTaskStyle(task, row);
            if (row < Rows.Count)
                InvalidateRow(row);
        }

        /// <summary>
        /// Rebuilds one row's style: colour from the customer rules or the task state, group
        /// header, alarm highlights, suggestion marks, comment border and note corner.
        /// </summary>
        private void SetTaskStyle(DMPTask task, int row)
        {
            // A new style replaces the old one, and the task leaves tasksWithBorders. The steps
            // below add it again if it still needs a border.
            ExpandQuickStyles(row + 1);
            QuickRowStyle style = new QuickRowStyle();
            QuickRowStyles[row] = style;
            tasksWithBorders.Remove(task);

            // The first enabled rule that matches wins. Without a match the task's own colour is
            // used.
            CustomColorRule rule = CustomColors == null ? null : CustomColors.Find(r => r.RuleEnabled && r.Evaluate(task));
            style.BackgroundColor = rule != null ? rule.Color : task.GetTaskColor(CustomColors == null || InheritDefaultColors);
            // A header row carries its group item only in grouped mode.
            if (grouped && task.IsGroupHeader && task.GroupItem != null)
                style.GroupItem = task.GroupItem;

            foreach (TaskHighlightSection section in TaskHighlights)
            {
                TaskHighlight highlight;
                // Sections that do not hold this task are skipped.
                if (!section.TaskHighlights.TryGetValue(task.TaskUniqueID, out highlight) || highlight == null)
                    continue;
                // A full-row highlight replaces the background, and a later section overrides an
                // earlier one. Otherwise only the cells of the listed properties are coloured, and
                // only if their columns are shown.
                if (highlight.FullRowHighlight)
                    style.BackgroundColor = section.HighlightColor;
                else
                    foreach (System.Reflection.PropertyInfo property in highlight.Properties)
                    {
                        DataGridViewColumn column = GetColumnByProperty(property.Name);
                        if (column == null)
                            continue;
                        RowTagInfo.CellChange change = new RowTagInfo.CellChange();
                        change.ColumnIndex = column.Index;
                        change.PaintCellBackground = true;
                        change.CellBackgroundColor = section.HighlightColor;
                        AddCellChange(style, change);
                    }
            }

            // For an existing task, a delete change draws an overline across the row, and a
            // property change marks the matching column's cell. A new task is styled as a whole
            // row from its first change.
            if (task.HasChanges)
            {
                if (!task.isNew)
                {
                    foreach (ChangeListDescriptor change in task.changes)
                    {
                        if (change.IsDeleteTask)
                        {
                            style.PaintOverline = true;
                            UpdateTaskRow(task, change, row);
                        }
                        else if (Columns.Contains(change.PropertyName))
                        {
                            RowTagInfo.CellChange cellChange = new RowTagInfo.CellChange();
                            cellChange.ColumnIndex = Columns[change.PropertyName].Index;
                            cellChange.PaintCellBackground = true;
                            UpdateTaskCell(task, change, cellChange, row);
                        }
                    }
                }
                else
                    UpdateTaskRow(task, task.changes[0], row);
            }

            // Tasks with comments join tasksWithBorders, while ShowChangesToChanges decides
            // whether the border is actually painted.
            if (ShowChangedBorder && task.HasComments)
            {
                style.PaintHighlightBorder = TransactionSettings.ShowChangesToChanges(task);
                if (!tasksWithBorders.Contains(task))
                    tasksWithBorders.Add(task);
            }

            // The note corner goes on the TaskName cell. An existing cell change from highlights
            // or changes is reused so both are painted.
            if (task.HasNotes && Columns.Contains("TaskName"))
            {
                int column = Columns["TaskName"].Index;
                RowTagInfo.CellChange change = style.RowTag != null ? style.RowTag.CheckCell(column) : null;
                if (change == null)
                {
                    change = new RowTagInfo.CellChange();
                    change.ColumnIndex = column;
                    AddCellChange(style, change);
                }
                change.PaintTopRightCorner = true;
                change.TopRightCornerColor = Properties.Settings.Default.ColorNoteCorner;
            }
            // Per-row fonts and colours are applied last.
            UpdateNonQuickStyles(task, row);
        }

        /// <summary>
        /// Group headers get a bold font; the Gantt view's table font styles colour single cells
        /// or, without a column, the whole row.
        /// </summary>
        private void UpdateNonQuickStyles(DMPTask task, int row)
        {
            // Rows not yet created are skipped.
            if (row >= Rows.Count)
                return;
            // The row style is reset on every pass so a font or colour from an earlier pass does
            // not stay.
            DataGridViewCellStyle rowStyle = Rows[row].DefaultCellStyle;
            rowStyle.Font = DefaultCellStyle.Font;
            rowStyle.ForeColor = DefaultCellStyle.ForeColor;
            if (task.IsGroupHeader && task.GroupItem != null)
            {
                // The bold font is created once and cached on the group item.
                if (task.GroupItem.Font == null)
                    task.GroupItem.Font = new Font(DefaultCellStyle.Font, FontStyle.Bold);
                rowStyle.Font = task.GroupItem.Font;
                rowStyle.ForeColor = task.GroupItem.TextColor;
                return;
            }
            // External tasks are grey unless a font style below sets another colour.
            if (task.TaskExternalTask)
                rowStyle.ForeColor = Color.Gray;
            if (FontStyleDelegate == null)
                return;
            List<DMPFontStyle> fontStyles = FontStyleDelegate(task.TaskUniqueID);
            if (fontStyles == null)
                return;
            foreach (DMPFontStyle fontStyle in fontStyles)
            {
                DataGridViewCellStyle target = rowStyle;
                if (fontStyle.Column != null)
                {
                    // Tries the style's property first, then its alternate property, and skips the
                    // style if neither column exists.
                    DataGridViewColumn column = GetColumnByProperty(fontStyle.Column.property);
                    if (column == null && fontStyle.Column.alternateProperty != null)
                        column = GetColumnByProperty(fontStyle.Column.alternateProperty);
                    if (column == null)
                        continue;
                    target = Rows[row].Cells[column.Index].Style;
                }
                if (fontStyle.Font != null)
                    target.Font = fontStyle.Font;
                if (!fontStyle.TextColor.IsEmpty)
                    target.ForeColor = fontStyle.TextColor;
                // A background colour is applied only to single cells, never to the whole row.
                if (!fontStyle.BackgroundColor.IsEmpty && fontStyle.Column != null)
                    target.BackColor = fontStyle.BackgroundColor;
            }
        }

        /// <summary>
        /// StyleChangedRow returning true means the row is painted for a change, so the task is
        /// tracked in tasksWithBorders.
        /// </summary>
        private void UpdateTaskRow(DMPTask task, ChangeListDescriptor change, int row)
        {
            if (StyleChangedRow(QuickRowStyles[row], task, change) && !tasksWithBorders.Contains(task))
                tasksWithBorders.Add(task);
        }

        private void UpdateTaskCell(DMPTask task, ChangeListDescriptor change, RowTagInfo.CellChange cellChange, int row)
        {
            if (StyleChangedCell(QuickRowStyles[row], cellChange, change) && !tasksWithBorders.Contains(task))
                tasksWithBorders.Add(task);
        }

        /// <summary>
        /// Skipped during an edit. Only rows with changes, or rows that had borders before, are
        /// styled again.
        /// </summary>
        public override void RefreshChangedRows()
        {
            if (tasks == null || Rows.Count == 0 || editedTask != null)
                return;
            FreezePainting = true;
            try
            {
                for (int i = 0; i < tasks.Count; i++)
                    if (tasks[i].HasChanges || tasksWithBorders.Contains(tasks[i]))
                    {
                        SetTaskStyle(tasks[i], i);
                        InvalidateRow(i);
                    }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            FreezePainting = false;
        }

        /// <summary>
        /// Restyles the task's row if it is listed.
        /// </summary>
        protected override void UpdateTask(DMBase task)
        {
            if (task is DMPTask)
                SetTaskStyle((DMPTask)task);
        }

        /// <summary>
        /// Restyles the row at the given index only when the index is valid.
        /// </summary>
        protected override void UpdateTask(DMBase task, int index)
        {
            if (task is DMPTask && index >= 0 && index < tasks.Count)
            {
                SetTaskStyle((DMPTask)task, index);
                InvalidateRow(index);
            }
        }

        /// <summary>
        /// Adding a section restyles every row.
        /// </summary>
        public void AddTaskHighlightSection(TaskHighlightSection section)
        {
            TaskHighlights.Add(section);
            SetQuickStyles();
        }

        public void ClearTaskHighlights()
        {
            TaskHighlights.Clear();
            SetQuickStyles();
            Refresh();
        }

        /// <summary>
        /// Removes the task from every section and drops sections left empty. The loop runs
        /// backward so RemoveAt does not skip entries.
        /// </summary>
        public void ClearTaskHighlights(DMPTask task)
        {
            if (task == null)
                return;
            for (int i = TaskHighlights.Count - 1; i >= 0; i--)
            {
                TaskHighlights[i].TaskHighlights.Remove(task.TaskUniqueID);
                if (TaskHighlights[i].TaskHighlights.Count == 0)
                    TaskHighlights.RemoveAt(i);
            }
            SetQuickStyles();
            Refresh();
        }

        #endregion

        #region Transactions

        /// <summary>
        /// While a row is edited the transactions are only kept; EndEditMode applies them.
        /// </summary>
        public override void SetTransactions(List<LPSTransaction> trans, ProjectTransactionHelper transactionSettings)
        {
            // The transactions are stored even during an edit, so EndEditMode can apply them
            // through this method.
            Transactions = trans;
            TransactionSettings = transactionSettings;
            if (editedTask != null)
            {
                transactionsPending = true;
                return;
            }
            transactionsPending = false;
            // The rebuild happens only after the first load and while transactions are allowed.
            // Only the first displayed cell is handed back for restoring.
            if (ProjectLoaded && AllowTransactions && DMPs != null)
            {
                DataGridViewCell firstCell = FirstDisplayedCell;
                Reload();
                RestoreCurrentAndFirstDisplayedCell(null, firstCell);
                SendTransactionAddedEvent();
            }
        }

        protected override void DoNotShowTransactions()
        {
            // Calls from other threads are sent to the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DoNotShowTransactions));
                return;
            }
            if (DMPs == null)
                return;
            // Each project resets its transactions, and Transactions is cleared before the rows
            // are rebuilt.
            foreach (DataManagerProject dmp in DMPs)
                dmp.ResetTransactions();
            Transactions = null;
            Reload();
        }

        /// <summary>
        /// Completed and changed changes are cleared for every changed task, then all rows are
        /// restyled.
        /// </summary>
        public override void ClearAllCompletedChanges()
        {
            foreach (DMPTask task in tasks)
                if (task.HasChanges)
                {
                    ClearCompletedChanges(task);
                    ClearChangedChanges(task);
                }
            SetQuickStyles();
            Refresh();
        }

        /// <summary>
        /// Counts the action, clears the selections of every changed task and restyles those rows.
        /// </summary>
        public override void ClearAllSelections()
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_CLEARS);
            for (int i = 0; i < tasks.Count; i++)
                if (tasks[i].HasChanges)
                {
                    tasks[i].ClearAllSelections();
                    UpdateTask(tasks[i], i);
                }
            Refresh();
        }

        /// <summary>
        /// Counts the action, then rejects changes on every changed task, or only the unselected
        /// ones when OnlyCurrentlyUnselected is set.
        /// </summary>
        public override void RejectAllChanges(bool OnlyCurrentlyUnselected)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_REJECT_ALLS);
            for (int i = 0; i < tasks.Count; i++)
                if (tasks[i].HasChanges)
                {
                    tasks[i].RejectAllChanges(OnlyCurrentlyUnselected);
                    UpdateTask(tasks[i], i);
                }
            Refresh();
        }

        /// <summary>
        /// Returns the sum of the conflicts reported by SelectNoConflict over all changed tasks.
        /// </summary>
        public override int AcceptWithoutConflict(bool OnlyCurrentlyUnselected)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_ACCEPT_NOCONFLICTS);
            int conflicts = 0;
            for (int i = 0; i < tasks.Count; i++)
                if (tasks[i].HasChanges)
                {
                    conflicts += tasks[i].SelectNoConflict(OnlyCurrentlyUnselected);
                    UpdateTask(tasks[i], i);
                }
            Refresh();
            return conflicts;
        }

        /// <summary>
        /// Counts tasks with changes, not individual changes.
        /// </summary>
        public override int NumberOfChanges()
        {
            return tasks.FindAll(t => t.HasChanges).Count;
        }

        #endregion

        #region Inline edit

        /// <summary>
        /// The edit in progress, seen as a task. It is null when nothing is edited or the edited
        /// object is not a DMPTask, and a non-null value blocks reloads, tooltips and clicks
        /// throughout the class.
        /// </summary>
        public DMPTask editedTask
        {
            get { return editedObject as DMPTask; }
            set { editedObject = value; }
        }

        /// <summary>
        /// Adds newTask under preTask and opens it for editing in the name column; ending or
        /// cancelling the edit removes the row again.
        /// </summary>
        public void AddNewTask(DMPTask preTask, DMPTask newTask)
        {
            // Nothing is added while another edit runs.
            if (DMPs == null || newTask == null || editedTask != null)
                return;
            // Without a given pre task, the task under the mouse or the selection is used, then
            // the last row.
            if (preTask == null)
                preTask = GetCurrentTask();
            if (preTask == null && tasks.Count > 0)
                preTask = tasks[tasks.Count - 1];
            newTask.isNew = true;
            // The new task becomes a sibling that follows preTask: same project, file, parent and
            // outline level. Without any pre task it goes into the first project.
            if (preTask != null)
            {
                newTask.DMP = preTask.DMP;
                newTask.TaskProjectFile = preTask.TaskProjectFile;
                newTask.TaskPreTaskUniqueID = preTask.TaskUniqueID;
                newTask.TaskParentUniqueID = preTask.TaskParentUniqueID;
                newTask.TaskOutlineLevel = preTask.TaskOutlineLevel;
            }
            else
                newTask.DMP = DMPs[0];
            // The object returned by SetupTaskForEditing is what goes into the row.
            editedTask = SetupTaskForEditing(newTask);

            // The row goes right after preTask, or at the end.
            int row = preTask != null && tasks.Contains(preTask) ? tasks.IndexOf(preTask) + 1 : tasks.Count;
            // The task is inserted into every per-row list, QuickRowStyles and Rows at the same
            // index, which keeps the rows aligned.
            tasks.Insert(row, editedTask);
            UITasks.Insert(row, new DMPTaskUI(editedTask));
            // Takes the indentation of the row above, or 0 at the top, and draws no plus/minus.
            TreeBranch branch = new TreeBranch(row > 0 && row - 1 < branches.Count ? branches[row - 1].Indentations : 0, string.Empty, true, false);
            branches.Insert(row, branch);
            shown.Insert(row, true);
            QuickRowStyles.Insert(row, new QuickRowStyle());
            Rows.Insert(row, 1);

            DataGridViewColumn nameColumn = GetColumnByProperty("TaskNameBranch");
            CurrentCell = this[nameColumn != null ? nameColumn.Index : 0, row];
            // NEW_TASK keeps OnRowValidating from cancelling an unchanged row, and makes
            // EndEditMode rebuild the rows.
            operation = DataManagerProject.TASKCHANGETYPE.NEW_TASK;
            StartEditMode(row);
            BeginEdit(true);
        }

        public override bool InlineEditBeginEdit(object editedItem)
        {
            // A row wrapper is unwrapped to its task.
            if (editedItem is DMPTaskUI)
                editedItem = ((DMPTaskUI)editedItem).DMPT;
            if (editedItem is DMPTask)
                return InlineEditBeginEdit(GetRowIndex((DMPTask)editedItem));
            return base.InlineEditBeginEdit(editedItem);
        }

        public override bool InlineEditBeginEdit(int rowIndex)
        {
            DMPTask task = GetTask(rowIndex);
            // Rejected tasks, group headers and a second edit are refused.
            if (task == null || task.IsRejected || task.IsGroupHeader || editedTask != null)
                return false;
            editedTask = SetupTaskForEditing(task);
            DataGridViewColumn nameColumn = GetColumnByProperty("TaskNameBranch");
            try
            {
                // An exception from setting the current cell is swallowed, and edit mode starts
                // anyway.
                CurrentCell = this[nameColumn != null ? nameColumn.Index : 0, rowIndex];
            }
            catch { }
            operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK;
            StartEditMode(rowIndex);
            return true;
        }

        protected override bool InlineEditBeginCellEdit(DataGridViewCellCancelEventArgs e)
        {
            DMPTask task = GetTask(e.RowIndex);
            // The cell edit is cancelled for rows that cannot be edited and for locked fields.
            if (task == null || task.IsRejected || task.IsGroupHeader || task.DMP == null || CannotEdit())
            {
                e.Cancel = true;
                return false;
            }
            // While an edit already runs, the cell edit goes on without starting a new one.
            if (editedTask != null)
                return false;
            operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK;
            editedTask = SetupTaskForEditing(task);
            return true;
        }

        /// <summary>
        /// Only listed editable fields can be edited, and not those an edit rule locks.
        /// </summary>
        protected override bool CannotEdit()
        {
            // With no current cell, nothing is locked.
            if (CurrentCell == null)
                return false;
            string property = Columns[CurrentCell.ColumnIndex].Name;
            // The column Name is checked against the editable property list, and read-only columns
            // are locked as well.
            if (!DMPTask.EditablePropertiesList.Contains(property) || Columns[CurrentCell.ColumnIndex].ReadOnly)
                return true;
            DMPTask task = GetTask(CurrentCell.RowIndex);
            if (task == null || task.DMP == null)
                return true;
            // Any project edit rule can lock a property for the current operation.
            foreach (ProjectEditRule rule in task.DMP.ProjectSettings.EditRules)
                if (rule.CannotEdit(operation, task, property))
                    return true;
            return false;
        }

        /// <summary>
        /// The pushed value goes into the edited task, with null stored as an empty string, and the
        /// row is repainted.
        /// </summary>
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            if (editedTask == null)
                return;
            if (e.Value == null)
                e.Value = string.Empty;
            editedTask.SetProperty(Columns[e.ColumnIndex].Name, e.Value);
            InvalidateRow(EditRowIndex);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            // Only editable cells in edit mode are validated. A value ValidateValue refuses keeps
            // the cell in edit.
            if (editedTask != null && IsCurrentCellInEditMode && !CannotEdit())
                e.Cancel = !editedTask.ValidateValue(Columns[e.ColumnIndex].Name, e.FormattedValue, true);
        }

        /// <summary>
        /// Leaving the edited row with nothing changed and no comment cancels the edit.
        /// </summary>
        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            base.OnRowValidating(e);
            // The flag stops a nested call while CancelInlineEdit runs.
            if (editedTask != null && EditRowIndex == e.RowIndex && !inlineRowValidating && !IsCurrentCellInEditMode)
            {
                inlineRowValidating = true;
                if (string.IsNullOrEmpty(inlineEditControl.NewComment) && editedTask.GetPropertyChangeDescriptors(true, true, true).Count == 0
                    && operation != DataManagerProject.TASKCHANGETYPE.NEW_TASK)
                    CancelInlineEdit();
                inlineRowValidating = false;
            }
        }

        /// <summary>
        /// Sends the edited copy as a suggestion; the answer ends edit mode. A send that is not
        /// allowed ends edit mode at once.
        /// </summary>
        protected override bool CommitChanges()
        {
            // Nothing is being edited, so there is nothing to send.
            if (editedTask == null || EditRowIndex == -1)
                return true;
            InvalidateRow(EditRowIndex);
            DataManagerProject dmp = editedTask.DMP;
            string comment = inlineEditControl.NewComment;
            // The handler is attached before sending and detached again if the send fails. The
            // error text is shown only when there is one.
            if (dmp != null && dmp.CanSendThisTransaction(this, editedTask, comment, operation))
            {
                string error = string.Empty;
                CustomField failedField = null;
                // The rejected state is read before sending.
                bool isRejected = editedTask.IsRejected;
                dmp.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                if (!dmp.SendTransaction(this, editedTask, comment, operation, null, !isRejected, !isRejected, false, ref error, ref failedField))
                {
                    dmp.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                    if (!string.IsNullOrEmpty(error))
                        MessageBox.Show(this, error, "Suggestion not sent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // After a successful send the control stays disabled with a wait cursor until
                // DMP_TransactionsSentEvent handles the answer.
                Cursor = Cursors.WaitCursor;
                Enabled = false;
                return true;
            }
            // The operation is copied before EndEditMode so the completed event reports it.
            DataManagerProject.TASKCHANGETYPE done = operation;
            EndEditMode();
            SendInlineEditOperationCompletedEvent(done);
            return true;
        }

        /// <summary>
        /// A new task's row goes again; reloads and transactions that came during the edit are
        /// applied.
        /// </summary>
        protected override void EndEditMode()
        {
            // Does nothing when no edit is in progress.
            if (editedTask == null || EditRowIndex == -1)
                return;
            HideInlineEditControl();
            int row = EditRowIndex;
            bool wasNew = operation == DataManagerProject.TASKCHANGETYPE.NEW_TASK;
            // The edit state is cleared first, because LoadProject and SetTransactions return
            // early while editedTask is set.
            EditRowIndex = -1;
            editedTask = null;
            try
            {
                // Rebuilding from the projects replaces the row AddNewTask inserted.
                // SetTransactions does its own reload, so Reload runs only when no transactions
                // are pending.
                if (wasNew || refreshPending || transactionsPending)
                {
                    if (transactionsPending)
                        SetTransactions(transactions, transactionSettings);
                    else
                        Reload();
                }
                else if (row < Rows.Count)
                    InvalidateRow(row);
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            SendEditModeEndedEvent();
        }

        /// <summary>
        /// EndEdit pushes the open cell's value into the edited task before it is sent. Failures
        /// are only logged.
        /// </summary>
        public override void CommitInlineEdit()
        {
            if (editedTask == null || EditRowIndex == -1)
                return;
            try
            {
                EndEdit();
                CommitChanges();
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        /// <summary>
        /// The open cell edit is dropped, then edit mode ends.
        /// </summary>
        public override void CancelInlineEdit()
        {
            if (editedTask == null || EditRowIndex == -1)
                return;
            try
            {
                CancelEdit();
                EndEditMode();
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        protected override void InlineEditInsert()
        {
            // The new task follows the current cell's task, or the current task, and starts with
            // invalid start and finish dates.
            DMPTask current = CurrentCell != null ? GetTask(CurrentCell.RowIndex) : GetCurrentTask();
            DMPTask newTask = new DMPTask();
            newTask.TaskStart.isValid = false;
            newTask.TaskFinish.isValid = false;
            AddNewTask(current, newTask);
        }

        protected override void InlineEditDelete()
        {
            // Deletes the task of the current cell, or the current task.
            DeleteTask(CurrentCell != null ? GetTask(CurrentCell.RowIndex) : GetCurrentTask());
        }

        protected override Form EditInformationDialog()
        {
            if (editedTask == null)
                return null;
            // Returns null when nothing is edited. The dialog gets NewTasks along with the edited
            // task.
            return new EditTaskDialog(editedTask.DMP, editedTask, true, operation, NewTasks);
        }

        protected override bool AllowInlineEditTaskInformation
        {
            get { return editedTask != null; }
        }

        /// <summary>
        /// Opens the editor for the row's task.
        /// </summary>
        protected override void ShowInformationDialog(int rowIndex)
        {
            EditTask(GetTask(rowIndex));
        }

        #endregion

        #region Store and restore

        /// <summary>
        /// Layout after the base data: this type's name, an optional block of tag, count and unique
        /// IDs for collapsed branches, a block of tag, count and section data for highlights, then
        /// ENDLIST. StoreCondensedList runs first so the block reflects the current branches.
        /// </summary>
        internal override void StoreTableConfiguration(ArrayList AL)
        {
            base.StoreTableConfiguration(AL);
            AL.Add(GetType().ToString());
            StoreCondensedList();
            if (CondensedState != null && CondensedState.Count > 0)
            {
                AL.Add(StoreEnumerations.PROJECTTABLE_CONDENSED_TASKS);
                AL.Add(CondensedState.Count);
                AL.AddRange(CondensedState);
            }
            AL.Add(StoreEnumerations.TASKHIGHLIGHTS);
            AL.Add(TaskHighlights.Count);
            foreach (TaskHighlightSection section in TaskHighlights)
                section.Store(AL);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        internal override int RestoreTableConfiguration(ArrayList AL, int index)
        {
            int start = index;
            index = base.RestoreTableConfiguration(AL, index);
            // Stops when the base read nothing or the next entry is not this type's name.
            // Otherwise tagged blocks are read until ENDLIST, and a tag that matches no case is
            // skipped, with the entry after it read as the next tag.
            if (index == start || AL[index].ToString() != GetType().ToString())
                return index;
            index++;
            while (true)
            {
                switch ((int)AL[index++])
                {
                    case (int)StoreEnumerations.PROJECTTABLE_CONDENSED_TASKS:
                        // The count tells how many unique IDs follow.
                        int size = (int)AL[index++];
                        CondensedState = new List<int>(size);
                        for (int i = 0; i < size; i++)
                            CondensedState.Add((int)AL[index++]);
                        break;
                    case (int)StoreEnumerations.TASKHIGHLIGHTS:
                        int sections = (int)AL[index++];
                        // Restored sections replace any highlights already held.
                        TaskHighlights = new List<TaskHighlightSection>(sections);
                        for (int i = 0; i < sections; i++)
                        {
                            TaskHighlightSection section = new TaskHighlightSection();
                            index = section.Restore(AL, index);
                            TaskHighlights.Add(section);
                        }
                        break;
                    case (int)StoreEnumerations.ENDLIST:
                        return index;
                }
            }
        }

        #endregion

        /// <summary>
        /// Disposes the component container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Virtual mode keeps no cell values in the grid. Each cell is fetched on demand, which is
        /// why LoadProject only sets RowCount.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Dock = DockStyle.None;
            VirtualMode = true;
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }
    }
}
