/*
 * Lists project tasks in a virtual-mode grid, with each task's resource assignments beneath it,
 * and lets rows be collapsed, filtered, marked for pending changes and edited inline. LoadProject
 * and UpdateAutoFilter both follow the same path: they save which branches are collapsed, rebuild
 * the row list in BuildRows, set the grid's row count and then call ConfigureTable. ConfigureTable
 * works out visibility through ShowSubset and collapses the saved tasks again. Cell contents are
 * never stored in the grid; GetCellValue reads each one from the row's task or assignment when it
 * is needed. While a row is edited inline, reloads and new transactions are held back through
 * refreshPending and transactionsPending, and EndEditMode replays them.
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
    /// The table of the task usage sheet: each task row is followed by a row for each of its
    /// assignments. RowItems, shown and QuickRowStyles run index for index with the grid rows.
    /// Collapsing a task hides its assignments and the tasks below it in the outline.
    /// </summary>
    public class QuickDataGridViewTaskUsageControl : QuickDataGridViewProjectBaseControl
    {
        /// <summary>
        /// Predicate that ShowSubset uses to decide which tasks keep their rows; a null delegate
        /// keeps every row.
        /// </summary>
        public delegate bool TaskCompare(DMPTask task);
        public delegate void TaskUpdatedDeleg(DMPTask task);
        /// <summary>
        /// Raised from OnCellClick after the changes of a task with pending changes have been
        /// shown.
        /// </summary>
        public event TaskUpdatedDeleg TaskUpdatedEvent;

        /// <summary>
        /// Has one entry per grid row, in grid order. BuildRows replaces the whole list, so row
        /// indexes held across a reload no longer match.
        /// </summary>
        private List<TaskUsageRowItem> RowItems = new List<TaskUsageRowItem>();
        /// <summary>
        /// Keyed by the DMPTaskUI that a task row shares with its assignment rows, so all of them
        /// find the same branch. A task's expanded state is kept only here.
        /// </summary>
        private Dictionary<DMPTaskUI, TreeBranch> branches = new Dictionary<DMPTaskUI, TreeBranch>();
        /// <summary>
        /// Visibility that ShowSubset computes before any collapsing. Expanding a branch sets each
        /// row back to its entry here rather than to true, so filtered rows stay hidden.
        /// </summary>
        private List<bool> shown = new List<bool>();
        /// <summary>
        /// Each task once, in row order. The end of BuildRows rebuilds it from the task rows, and
        /// the change-handling methods loop over it.
        /// </summary>
        private List<DMPTask> tasks = new List<DMPTask>();
        /// <summary>
        /// Unique IDs of the tasks whose branches were collapsed. They are saved before a rebuild
        /// and applied again in ConfigureTable. The list is null when nothing is collapsed.
        /// </summary>
        private List<int> CondensedState;
        /// <summary>
        /// Filter last passed to LoadProject; Reload and the ShowOnlyAssignmentsWithChanges setter
        /// pass it again.
        /// </summary>
        private TaskCompare SubSelectionDelegate;
        private bool showOnlyAssignmentsWithChanges;
        /// <summary>
        /// Set by BuildRows when a non-empty Group is applied. It makes row levels and indentation
        /// use group outline levels instead of task outline levels.
        /// </summary>
        private bool grouped;
        /// <summary>
        /// Non-null only while a row is edited inline. LoadProject, SetTransactions and
        /// RefreshChangedRows check it to put off work, and the click and tooltip handlers check it
        /// to ignore events.
        /// </summary>
        public TaskUsageRowItem editedRowItem;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tags written as values into the ArrayList of StoreTableConfiguration.
        /// RestoreTableConfiguration reads them back and stops at ENDLIST.
        /// </summary>
        private enum StoreEnumerations
        {
            PROJECTTABLE_CONDENSED_TASKS,
            ENDLIST = 1000
        }

        public QuickDataGridViewTaskUsageControl()
        {
            InitializeComponent();
            // Row appearance comes from the QuickRowStyles entries that SetRowStyle fills for each
            // row.
            UsingQuickStyles = true;
            CellClick += new DataGridViewCellEventHandler(OnCellClick);
        }

        #region Rows

        public bool ShowOnlyAssignmentsWithChanges
        {
            get { return showOnlyAssignmentsWithChanges; }
            set
            {
                // Setting the current value again returns before any rebuild.
                if (showOnlyAssignmentsWithChanges == value)
                    return;
                showOnlyAssignmentsWithChanges = value;
                // Before a project has loaded, the flag is only stored; BuildRows reads it during
                // the next LoadProject.
                if (ProjectLoaded)
                {
                    LoadProject(DMPs, SubSelectionDelegate);
                    RaiseVisibleRowsChangedEvent();
                }
            }
        }

        /// <summary>
        /// Returns the internal list itself. The next BuildRows replaces that list, so a caller
        /// holding it then sees rows that are no longer displayed.
        /// </summary>
        public List<TaskUsageRowItem> GetRowItems()
        {
            return RowItems;
        }

        public List<DMPTask> GetAllTasks()
        {
            // A copy, so callers can change it without affecting the list that the change-handling
            // methods loop over.
            return new List<DMPTask>(tasks);
        }

        public TaskUsageRowItem GetTaskUsageRowItem(int rowIndex)
        {
            // Returns null for any index out of range, including the -1 that GetRowIndex gives for
            // an item it can't find.
            if (rowIndex >= 0 && rowIndex < RowItems.Count)
                return RowItems[rowIndex];
            return null;
        }

        public DMPTask GetTask(int rowIndex)
        {
            TaskUsageRowItem item = GetTaskUsageRowItem(rowIndex);
            // A task row and its assignment rows all return the same task.
            return item != null && item.Task != null ? item.Task.DMPT : null;
        }

        public override object GetRowItem(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < RowItems.Count)
                return RowItems[rowIndex];
            return base.GetRowItem(rowIndex);
        }

        protected override DMBase GetFilterItem(int rowIndex)
        {
            // Filtering is by task, so an assignment row is filtered on its task's values.
            return GetTask(rowIndex);
        }

        public override DataManagerProject GetDMP(int rowIndex)
        {
            DMPTask task = GetTask(rowIndex);
            if (task != null && task.DMP != null)
                return task.DMP;
            return base.GetDMP(rowIndex);
        }

        public int GetRowIndex(DMPTask task)
        {
            // Only task rows match; the assignment rows of the same task are passed over. Returns
            // -1 for null or for a task that has no row.
            return task == null ? -1 : RowItems.FindIndex(r => r.Assignment == null && r.Task.DMPT == task);
        }

        public int GetRowIndex(TaskUsageRowItem rowItem)
        {
            if (rowItem == null)
                return -1;
            // A reference match finds items that are still in the current list. Items kept from
            // before a rebuild are no longer in it and are found by ID below.
            int index = RowItems.IndexOf(rowItem);
            if (index != -1 || rowItem.Task == null)
                return index;
            if (rowItem.Assignment == null)
                return GetRowIndex(rowItem.Task.DMPT);
            // An assignment item from an earlier build is matched on task unique ID and resource
            // unique ID. For example, an item for task 12 and resource 4 finds the new row whose
            // task is 12 and whose assignment's resource is 4.
            return RowItems.FindIndex(r => r.Assignment != null && r.Task.TaskUniqueID == rowItem.Task.TaskUniqueID
                && r.Assignment.ResourceUniqueID == rowItem.Assignment.ResourceUniqueID);
        }

        protected override bool IsGroupHeaderRow(int rowIndex)
        {
            TaskUsageRowItem item = GetTaskUsageRowItem(rowIndex);
            // Only the task row of a group header counts, not assignment rows under it.
            return item != null && item.Assignment == null && item.Task.IsGroupHeader;
        }

        protected override int GetGroupStartingDisplayedIndex()
        {
            // Returns the displayed position of the TaskName column, or -1 when that column is
            // absent.
            if (Columns.Contains("TaskName"))
                return Columns["TaskName"].DisplayIndex;
            return -1;
        }

        public override DataGridViewColumn GetColumnByProperty(string propertyName)
        {
            DataGridViewColumn column = base.GetColumnByProperty(propertyName);
            // Falls back to looking the column up by name when the base finds no column for the
            // property.
            if (column == null && Columns.Contains(propertyName))
                return Columns[propertyName];
            return column;
        }

        public override object FirstDisplayedRowItem
        {
            get
            {
                // The index is -1 when no row is displayed.
                if (FirstDisplayedScrollingRowIndex != -1)
                    return GetTaskUsageRowItem(FirstDisplayedScrollingRowIndex);
                return null;
            }
            set
            {
                int index = GetRowIndex(value as TaskUsageRowItem);
                // Scrolls only when the control has a height and the item maps to an existing row
                // that is visible; otherwise the setter does nothing.
                if (Height > 0 && index != -1 && index < RowCount && Rows[index].Visible)
                    FirstDisplayedScrollingRowIndex = index;
            }
        }

        /// <summary>
        /// The row under the mouse wins over the selection.
        /// </summary>
        public TaskUsageRowItem GetCurrentRowItem()
        {
            // The current cell is tried first, then the last cell the mouse entered, then the
            // first selected row, then the first selected cell.
            DataGridViewCell cell = GetCurrentCell();
            if (cell != null)
                return GetTaskUsageRowItem(cell.RowIndex);
            if (LastCellMouseEntered != null && LastCellMouseEntered.RowIndex != -1)
                return GetTaskUsageRowItem(LastCellMouseEntered.RowIndex);
            if (SelectedRows.Count > 0)
                return GetTaskUsageRowItem(SelectedRows[0].Index);
            if (SelectedCells.Count > 0)
                return GetTaskUsageRowItem(SelectedCells[0].RowIndex);
            return null;
        }

        public DMPTask GetCurrentTask()
        {
            TaskUsageRowItem item = GetCurrentRowItem();
            return item != null && item.Task != null ? item.Task.DMPT : null;
        }

        public TaskUsageRowItem SelectedRowItem
        {
            get
            {
                // The current row is used before any selected cell.
                if (CurrentRow != null)
                    return GetTaskUsageRowItem(CurrentRow.Index);
                if (SelectedCells.Count > 0)
                    return GetTaskUsageRowItem(SelectedCells[0].RowIndex);
                return null;
            }
            set
            {
                int index = GetRowIndex(value);
                // A hidden row is never made current. When the row is visible, its first-column
                // cell becomes the current cell.
                if (index != -1 && Rows[index].Visible)
                    CurrentCell = this[0, index];
            }
        }

        public DMPTask SelectedTask
        {
            get
            {
                TaskUsageRowItem item = SelectedRowItem;
                return item != null && item.Task != null ? item.Task.DMPT : null;
            }
            set
            {
                // Scrolls the task's row into view with up to three rows above it and selects the
                // row. Null is ignored.
                if (value != null)
                    SetRowItemVisible(value, true, 3);
            }
        }

        public bool isTaskExpanded(DMPTask task)
        {
            TaskUsageRowItem item = GetTaskUsageRowItem(GetRowIndex(task));
            TreeBranch branch;
            // Returns false when the task has no row or its row has no branch.
            return item != null && branches.TryGetValue(item.Task, out branch) && branch.Expanded;
        }

        public override bool SetRowItemVisible(object item, bool selectRow, int offset)
        {
            // Only visible rows are searched, so an item inside a collapsed or filtered branch is
            // not found and the method returns false.
            for (int i = 0; i < RowItems.Count && i < Rows.Count; i++)
            {
                if (!Rows[i].Visible)
                    continue;
                TaskUsageRowItem rowItem = RowItems[i];
                // Matches the row item itself, or, on task rows only, the row's DMPTaskUI or its
                // DMPTask.
                if (item == rowItem || (rowItem.Assignment == null && (item == rowItem.Task || item == rowItem.Task.DMPT)))
                {
                    // Worked example: a match at row 40 with offset 3 while rows 10 to 29 are
                    // displayed gives top 37. The row is outside the view, so the grid scrolls so
                    // that row 37 is first, or row 40 if row 37 is hidden.
                    int top = Math.Max(0, i - offset);
                    if (i < FirstDisplayedScrollingRowIndex || i >= FirstDisplayedScrollingRowIndex + DisplayedRowCount(false))
                        FirstDisplayedScrollingRowIndex = Rows[top].Visible ? top : i;
                    // The selected cell is in the first visible column that GetVisibleColumn
                    // returns.
                    if (selectRow)
                        CurrentCell = this[GetVisibleColumn(false).Index, i];
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Loading

        public void LoadProject(List<DataManagerProject> DMPs, TaskCompare SelectionDelegate)
        {
            // A reload during an inline edit is only flagged; EndEditMode calls Reload once the
            // edit ends.
            if (editedRowItem != null)
            {
                refreshPending = true;
                return;
            }
            refreshPending = false;
            // Painting and events stay off while rows are replaced and reconfigured, and are
            // turned back on at the end.
            FreezePainting = true;
            SuspendEvents();
            SubSelectionDelegate = SelectionDelegate;
            this.DMPs = DMPs;
            if (DMPs != null)
            {
                if (OldGridState == null || !OldGridState.RestoringMonitor)
                    StoreTableConfiguration();
                // The collapsed IDs have to be read from the old branches before BuildRows
                // replaces them; otherwise every branch would reopen after a reload.
                StoreCondensedList();
                BuildRows();
                // In virtual mode the row count alone creates the rows, so after clearing, the
                // count is set to exactly one grid row per RowItems entry.
                Rows.Clear();
                RowCount = RowItems.Count;
                ConfigureTable();
                // Custom column headers come from the first project only, and none are applied
                // when the list of projects is empty.
                for (int i = 0; i < Columns.Count && DMPs.Count > 0; i++)
                {
                    string header = DMPs[0].GetCustomTaskColumnHeader(Columns[i].DataPropertyName, Table);
                    if (header != null)
                        Columns[i].HeaderText = header;
                }
            }
            ResumeEvents();
            FreezePainting = false;
            // ProjectLoaded becomes true even when DMPs is null, with no rows built.
            ProjectLoaded = true;
        }

        private void Reload()
        {
            LoadProject(DMPs, SubSelectionDelegate);
        }

        /// <summary>
        /// The tasks with suggested new ones put in place, ordered by group, sort column or
        /// outline, each followed by its (suggested) assignments.
        /// </summary>
        private void BuildRows()
        {
            // Tasks are gathered from every project in list order.
            tasks = new List<DMPTask>();
            foreach (DataManagerProject dmp in DMPs)
                tasks.AddRange(dmp.GetTasks(ShowProjectSummaryTask));
            NewTasks = new List<DMPTask>();
            // Each suggested new task is inserted at its recommended index in the list built so
            // far, so later insertions see the earlier ones.
            if (AllowTransactions && transactions != null)
            {
                foreach (DataManagerProject dmp in DMPs)
                    NewTasks.AddRange(dmp.ProcessTransactions(transactions, transactionSettings));
                foreach (DMPTask task in NewTasks)
                    tasks.Insert(task.GetRecommendedIndex(tasks), task);
            }

            RowItems = new List<TaskUsageRowItem>();
            // Grouping needs at least one project, because DMPs[0] does the grouping.
            grouped = Group != null && !Group.IsEmpty() && DMPs.Count > 0;
            // When assignments are grouped, the first project builds the row items directly from
            // every task's assignments, and the task-by-task loop below is skipped.
            if (grouped && Group.GroupAssignments)
            {
                List<DMPAssignment> assignments = new List<DMPAssignment>();
                foreach (DMPTask task in tasks)
                    assignments.AddRange(GetAssignments(task));
                RowItems = DMPs[0].GetGroupedAssignments(assignments, Group);
            }
            else
            {
                List<DMPTaskUI> UITasks;
                if (grouped)
                    UITasks = DMPs[0].GetGroupedTasks(tasks, Group);
                else
                {
                    // Uses the clicked sort column and direction when the index is in range.
                    // Otherwise it uses the default sort column with defaultSortDirection.
                    DataGridViewColumn sortColumn = SortedColumnIndex >= 0 && SortedColumnIndex < ColumnCount ? Columns[SortedColumnIndex] : GetDefaultSortColumn();
                    // The tree column sorts by plain task name.
                    if (sortColumn != null)
                        tasks = DataManagerProject.GetSortedTasks(tasks, sortColumn.DataPropertyName == "TaskNameBranch" ? "TaskName" : sortColumn.DataPropertyName, SortedColumnIndex >= 0 ? SortDirection : defaultSortDirection, KeepProjectOutline);
                    UITasks = tasks.ConvertAll(t => new DMPTaskUI(t));
                }
                foreach (DMPTaskUI ui in UITasks)
                {
                    TaskUsageRowItem taskItem = new TaskUsageRowItem();
                    taskItem.Task = ui;
                    RowItems.Add(taskItem);
                    // Group headers never get assignment rows. With ShowOnlyAssignmentsWithChanges
                    // set, a task without assignment changes appears as its task row alone.
                    if (ui.IsGroupHeader || (showOnlyAssignmentsWithChanges && !ui.DMPT.HasAssignmentChanges))
                        continue;
                    foreach (DMPAssignment assignment in GetAssignments(ui.DMPT))
                    {
                        TaskUsageRowItem assignmentItem = new TaskUsageRowItem();
                        assignmentItem.Task = ui;
                        assignmentItem.Assignment = assignment;
                        RowItems.Add(assignmentItem);
                    }
                }
            }
            // Rebuilt from the rows, so it follows display order and holds only tasks that have a
            // row. The Contains check keeps a task once even if it has more than one task row.
            tasks = new List<DMPTask>();
            foreach (TaskUsageRowItem item in RowItems)
                if (item.Assignment == null && !tasks.Contains(item.Task.DMPT))
                    tasks.Add(item.Task.DMPT);
            BuildBranches();
            // Every row starts as shown. Setting TimeToSubSelect makes the next ConfigureTable
            // recompute the real values through ShowSubset.
            shown = new List<bool>(RowItems.Count);
            for (int i = 0; i < RowItems.Count; i++)
                shown.Add(true);
            TimeToSubSelect = true;
        }

        private List<DMPAssignment> GetAssignments(DMPTask task)
        {
            // Reads suggested assignments when ShowSuggestedValue is set. A null or non-list value
            // gives an empty list, so the task gets no assignment rows.
            DMPAssignmentSeparatorList list = task.GetPropertyValue("TaskResourceAssignments", TransactionSettings.ShowSuggestedValue) as DMPAssignmentSeparatorList;
            return list != null ? new List<DMPAssignment>(list) : new List<DMPAssignment>();
        }

        /// <summary>
        /// A task row's level is twice its outline (or group) level, an assignment row's one more,
        /// so collapsing a task hides its assignments and deeper tasks.
        /// </summary>
        private int RowLevel(int row)
        {
            TaskUsageRowItem item = RowItems[row];
            int level = grouped ? item.Task.GroupOutlineLevel : item.Task.DMPT.TaskOutlineLevel;
            // Example: a task at outline level 2 gives 4 and its assignments give 5, while a
            // subtask at level 3 gives 6. The assignments and the subtask count as deeper than 4,
            // but a sibling task at 4 does not.
            return level * 2 + (item.Assignment != null ? 1 : 0);
        }

        private void BuildBranches()
        {
            branches = new Dictionary<DMPTaskUI, TreeBranch>();
            // The lowest outline level among the tasks becomes indent zero. If there are no tasks
            // it stays int.MaxValue, but then there are no rows to indent.
            int baseLevel = int.MaxValue;
            foreach (DMPTask task in tasks)
                baseLevel = Math.Min(baseLevel, task.TaskOutlineLevel);
            bool outline = grouped || KeepProjectOutline;
            for (int i = 0; i < RowItems.Count; i++)
            {
                TaskUsageRowItem item = RowItems[i];
                // The first row of each DMPTaskUI creates its branch, and the assignment rows
                // after it reuse that branch.
                if (branches.ContainsKey(item.Task))
                    continue;
                // Example: grouped level 1 indents 0. Ungrouped with an outline, base level 1 and
                // task level 3, it indents 2. Ungrouped without an outline, every row indents 0.
                int indent = grouped ? Math.Max(0, item.Task.GroupOutlineLevel - 1)
                    : outline ? Math.Max(0, item.Task.DMPT.TaskOutlineLevel - baseLevel) : 0;
                // The expand toggle is drawn only when the next row is deeper, that is, when the
                // task has assignment rows or subtask rows below it.
                bool graphics = i + 1 < RowItems.Count && RowLevel(i + 1) > RowLevel(i);
                TreeBranch branch = new TreeBranch(indent, item.Task.TaskName, true, graphics);
                // The row is looked up only when the toggle fires, by finding the task row whose
                // branch is this one, so the handler uses the current row list.
                branch.TreeExpansionToggleEvent += delegate(bool expanded) { ToggleRow(RowItems.FindIndex(r => r.Assignment == null && branches.ContainsKey(r.Task) && branches[r.Task] == branch), expanded); };
                branches[item.Task] = branch;
            }
        }

        private void ToggleRow(int row, bool expanded)
        {
            // Indexes outside the row list or the grid are ignored.
            if (row < 0 || row >= RowItems.Count || row >= Rows.Count)
                return;
            FreezePainting = true;
            SuspendEvents();
            try
            {
                int level = RowLevel(row);
                // When collapsing, any current cell below the toggled row is cleared before rows
                // are hidden.
                if (!expanded && CurrentCell != null && CurrentCell.RowIndex > row)
                    CurrentCell = null;
                int i = row + 1;
                // Visits the rows after the toggled row until the first one at its level or
                // shallower.
                while (i < RowItems.Count && RowLevel(i) > level)
                {
                    if (!expanded)
                    {
                        // Collapsing hides every row below, whatever its own branch state.
                        Rows[i].Visible = false;
                        i++;
                        continue;
                    }
                    // Expanding shows a row only if ShowSubset kept it. If the row heads a branch
                    // that is itself collapsed, its own rows are skipped and stay hidden.
                    Rows[i].Visible = shown[i];
                    TreeBranch branch;
                    // Only task rows that have a toggle and are collapsed keep their rows hidden
                    // here.
                    bool closed = RowItems[i].Assignment == null && branches.TryGetValue(RowItems[i].Task, out branch) && branch.ShowGraphics && !branch.Expanded;
                    int childLevel = RowLevel(i);
                    i++;
                    if (closed)
                        while (i < RowItems.Count && RowLevel(i) > childLevel)
                            i++;
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            // Reached after an exception as well, since it is caught and logged, so events and
            // painting are always turned back on.
            ResumeEvents();
            FreezePainting = false;
            RaiseVisibleRowsChangedEvent();
        }

        /// <summary>
        /// A row is shown when the delegate keeps its task; with ShowParentTree the summary tasks
        /// above are shown too, and a group header whenever a row under it is.
        /// </summary>
        public void ShowSubset(TaskCompare SelectionDelegate, bool ShowParentTree, bool ForceCalculation)
        {
            // The current cell is cleared before rows are hidden, so it is never left in a hidden
            // row.
            CurrentCell = null;
            SuspendEvents();
            if (ForceCalculation)
            {
                // First pass: every row is judged by its task, so assignment rows follow their
                // task's result. Group headers always pass here.
                for (int i = 0; i < RowItems.Count; i++)
                {
                    DMPTask task = RowItems[i].Task.DMPT;
                    shown[i] = task.IsGroupHeader || SelectionDelegate == null || SelectionDelegate(task);
                }
                // Second pass, bottom-up, so the rows below are final before the row above reads
                // them.
                for (int i = RowItems.Count - 1; i >= 0; i--)
                {
                    bool header = RowItems[i].Assignment == null && RowItems[i].Task.IsGroupHeader;
                    // Only group header rows are reconsidered, plus, when ShowParentTree is set
                    // outside grouping, task rows the delegate hid.
                    if (!header && !(ShowParentTree && !grouped && RowItems[i].Assignment == null && !shown[i]))
                        continue;
                    bool any = false;
                    // Looks through the rows deeper than this one and stops at the first shown
                    // task row that is not a header.
                    for (int j = i + 1; j < RowItems.Count && RowLevel(j) > RowLevel(i) && !any; j++)
                        any = shown[j] && RowItems[j].Assignment == null && !RowItems[j].Task.IsGroupHeader;
                    // A header takes the result, so a group whose tasks were all filtered out is
                    // hidden. A hidden parent task comes back when something under it is shown.
                    if (header || any)
                        shown[i] = any;
                }
            }
            // Without ForceCalculation the stored flags are applied unchanged.
            for (int i = 0; i < RowItems.Count && i < Rows.Count; i++)
                Rows[i].Visible = shown[i];
            ResumeEvents();
        }

        protected override void ConfigureTable(bool autoFilter)
        {
            // The stored configuration is restored before the current and first displayed cells
            // are remembered for the restore below.
            RestoreTableConfiguration();
            DataGridViewCell currentCell = CurrentCell;
            DataGridViewCell firstDisplayedCell = FirstDisplayedCell;
            // TimeToSubSelect is set only by BuildRows, so the subset is recomputed only after a
            // rebuild and cleared right after.
            ShowSubset(SubSelectionDelegate, ShowParentTree, TimeToSubSelect);
            TimeToSubSelect = false;
            // Tasks that no longer have a row, or whose branch has no toggle or is already
            // collapsed, are skipped.
            if (CondensedState != null)
                foreach (int uniqueID in CondensedState)
                {
                    TaskUsageRowItem item = RowItems.Find(r => r.Assignment == null && r.Task.TaskUniqueID == uniqueID);
                    TreeBranch branch;
                    if (item != null && branches.TryGetValue(item.Task, out branch) && branch.ShowGraphics && branch.Expanded)
                        branch.ToggleExpansion();
                }
            // Styles are applied after visibility and collapsing.
            SetQuickStyles();
            if (autoFilter)
                AutoFilterRows();
            RestoreCurrentAndFirstDisplayedCell(currentCell, firstDisplayedCell);
        }

        private void StoreCondensedList()
        {
            // With no rows built yet, the earlier CondensedState is kept, such as one restored
            // from the stored configuration.
            if (RowItems.Count == 0)
                return;
            CondensedState = new List<int>();
            foreach (KeyValuePair<DMPTaskUI, TreeBranch> pair in branches)
                if (pair.Value.ShowGraphics && !pair.Value.Expanded)
                    CondensedState.Add(pair.Key.TaskUniqueID);
            // Null when nothing is collapsed, so ConfigureTable has no IDs to apply.
            if (CondensedState.Count == 0)
                CondensedState = null;
        }

        /// <summary>
        /// The parent rows of assignments a column filter lets through stay visible.
        /// </summary>
        protected override bool AutoFilterRows()
        {
            bool filtered = base.AutoFilterRows();
            if (!filtered)
                return false;
            // Walks from the bottom. Any visible assignment row brings back its task row, which
            // the filter may have hidden, but only if ShowSubset kept that task row.
            for (int i = RowItems.Count - 1; i > 0; i--)
                if (Rows[i].Visible && RowItems[i].Assignment != null)
                {
                    int taskRow = GetRowIndex(RowItems[i].Task.DMPT);
                    if (taskRow >= 0 && !Rows[taskRow].Visible)
                        Rows[taskRow].Visible = shown[taskRow];
                }
            return true;
        }

        /// <summary>
        /// Runs the same rebuild as LoadProject, but passes false to ConfigureTable so that
        /// base.UpdateAutoFilter does the filtering afterwards.
        /// </summary>
        protected override void UpdateAutoFilter()
        {
            if (DMPs == null)
                return;
            FreezePainting = true;
            StoreCondensedList();
            BuildRows();
            Rows.Clear();
            RowCount = RowItems.Count;
            ConfigureTable(false);
            base.UpdateAutoFilter();
            FreezePainting = false;
        }

        /// <summary>
        /// The parallel lists are cleared together so none of them keeps entries for rows that are
        /// gone.
        /// </summary>
        public override void ClearData()
        {
            RowItems.Clear();
            tasks.Clear();
            shown.Clear();
            branches.Clear();
            base.ClearData();
        }

        public override void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            // Ignored when there are no projects or while rows are grouped.
            if (DMPs == null || (Group != null && !Group.IsEmpty()))
                return;
            // The new sort column takes effect in BuildRows, which reads SortedColumnIndex during
            // the reload.
            SortByColumn(column, direction);
            Reload();
        }

        public override void GroupRows()
        {
            Reload();
        }

        #endregion

        #region Cell values

        public override object GetCellValue(int rowIndex, int columnIndex)
        {
            TaskUsageRowItem item = GetTaskUsageRowItem(rowIndex);
            if (item == null || columnIndex < 0 || columnIndex >= Columns.Count)
                return base.GetCellValue(rowIndex, columnIndex);
            DMPTask task = item.Task.DMPT;
            DMPAssignment assignment = item.Assignment;
            bool showEdited = false;
            // Shows the edited copy's values on the edited row. The IDs must match and both items
            // must be of the same kind, task row or assignment row.
            if (rowIndex == EditRowIndex && editedRowItem != null && editedRowItem.Task.TaskUniqueID == item.Task.TaskUniqueID
                && (assignment == null) == (editedRowItem.Assignment == null))
            {
                task = editedRowItem.Task.DMPT;
                assignment = editedRowItem.Assignment;
                showEdited = true;
            }
            // Suggested values are shown only when the row is not showing the edited copy.
            bool showSuggested = !showEdited && TransactionSettings.ShowSuggestedValue;
            string propertyName = Columns[columnIndex].DataPropertyName;
            TreeBranch branch;
            // The branch may be missing, for example for a row item with no branch built.
            branches.TryGetValue(item.Task, out branch);

            if (assignment != null)
            {
                object value = assignment.GetPropertyValue(propertyName, showSuggested);
                // The assignment's name is shown in a branch with no toggle, one indent deeper
                // than its task; for example, a task at indent 2 gives 3.
                if (propertyName == "TaskNameBranch" || propertyName == "TaskName")
                    return new TreeBranch((branch != null ? branch.Indentations : 0) + 1, value == null ? string.Empty : value.ToString(), true, false);
                // Material units have the material label added after a space.
                if (value != null && assignment.IsMaterial && propertyName == "TaskAssignmentUnits")
                    return value + " " + assignment.MaterialLabel;
                return value == null ? string.Empty : value;
            }
            // The task's own branch object is returned, with its text reset on every call.
            if (propertyName == "TaskNameBranch" && branch != null)
            {
                object name = task.GetPropertyValue("TaskName", showSuggested);
                string text = name == null ? string.Empty : name.ToString();
                // The parent's name is added before the task's name only when the parent's unique
                // ID is not 0.
                if (PrependParentTaskName && !task.IsGroupHeader && task.GetParentTask() != null && task.GetParentTask().TaskUniqueID != 0)
                    text = task.GetParentTask().TaskName + "." + text;
                branch.Text = text;
                return branch;
            }
            // Group headers leave the ID columns blank.
            if (task.IsGroupHeader && (propertyName == "TaskID" || propertyName == "TaskUniqueID"))
                return string.Empty;
            return task.GetPropertyValue(propertyName, showSuggested);
        }

        public override GraphicalIndicatorsItem GetIndicator(int rowIndex, int columnIndex)
        {
            TaskUsageRowItem item = GetTaskUsageRowItem(rowIndex);
            // Indicators appear only on ordinary task rows whose task has a project and whose
            // column index is valid.
            if (!ShowGraphicalIndicators || item == null || item.Assignment != null || item.Task.IsGroupHeader || item.Task.DMPT.DMP == null || columnIndex < 0)
                return null;
            CustomFieldGraphicIndicators graphics = item.Task.DMPT.DMP.GetCustomTaskFieldGraphicalIndicators(Columns[columnIndex].DataPropertyName);
            return graphics != null ? graphics.GetGraphic(item.Task.DMPT) : null;
        }

        public override string GetCellProperty(DataGridViewCell currentCell)
        {
            TaskUsageRowItem item = currentCell != null ? GetTaskUsageRowItem(currentCell.RowIndex) : null;
            if (item != null && item.Assignment != null)
                return item.Assignment.ToAssignmentProperty(currentCell.OwningColumn.Name);
            return base.GetCellProperty(currentCell);
        }

        protected override string OnCellToolTipTextNeeded(int columnIndex, int rowIndex)
        {
            // No tooltip while a cell or row is being edited.
            if (IsCurrentCellInEditMode || editedRowItem != null)
                return string.Empty;
            TaskUsageRowItem item = GetTaskUsageRowItem(rowIndex);
            if (item == null)
                return string.Empty;
            DMPTask task = item.Task.DMPT;
            // The tooltip opens with "Assignment: " and the resource name, or "Task: " and the
            // task name.
            StringBuilder sb = new StringBuilder(item.Assignment != null ? "Assignment: " + item.Assignment.ResourceName : "Task: " + task.TaskName);
            object value = this[columnIndex, rowIndex].FormattedValue;
            // The cell's value is added unless the column is TaskName or the value is empty.
            if (Columns[columnIndex].Name != "TaskName" && value != null && value.ToString().Length > 0)
                sb.Append(Environment.NewLine + Environment.NewLine + Columns[columnIndex].HeaderText + ": " + value);
            if (task.HasChanges)
            {
                // Shows the pending change for the property under this cell, if there is one.
                ChangeListDescriptor change = ChangeListDescriptor.GetChange(task.changes, GetCellProperty(this[columnIndex, rowIndex]));
                if (change != null)
                    sb.Append(Environment.NewLine + Environment.NewLine + change.ToString());
                if (task.isNew && item.Assignment == null)
                    sb.Append(Environment.NewLine + Environment.NewLine + "New task sent by " + task.changes[0].GetSender(0) + " at " + task.changes[0].GetSent(0) + ".");
            }
            return sb.ToString();
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (IsCurrentCellInEditMode || editedRowItem != null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DMPTask task = GetTask(e.RowIndex);
            if (task == null)
                return;
            // Ctrl-click on a link opens it and does nothing else.
            if (IsLink(e.ColumnIndex, e.RowIndex) && Control.ModifierKeys == Keys.Control)
            {
                LaunchURL((string)this[e.ColumnIndex, e.RowIndex].FormattedValue);
                return;
            }
            // Changes are shown only when transactions are allowed and the task has changes.
            if (AllowTransactions && task.HasChanges)
            {
                ShowChanges(task);
                if (TaskUpdatedEvent != null)
                    TaskUpdatedEvent(task);
            }
        }

        #endregion

        #region Row styles

        protected override void SetQuickStyles()
        {
            try
            {
                // Makes sure there is one style slot per row before each row is styled.
                ExpandQuickStyles(RowItems.Count);
                for (int i = 0; i < RowItems.Count; i++)
                    SetRowStyle(i);
                Invalidate();
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        public void SetTaskStyle(DMPTask task)
        {
            // Restyles the task's row and all its assignment rows, since they share the task. Only
            // rows that exist in the grid are repainted.
            for (int i = 0; i < RowItems.Count; i++)
                if (RowItems[i].Task.DMPT == task)
                {
                    SetRowStyle(i);
                    if (i < Rows.Count)
                        InvalidateRow(i);
                }
        }

        /// <summary>
        /// Task rows take the task colour and its change marks; assignment rows are drawn in
        /// italics and marked for their own assignment changes, a new or removed assignment as a
        /// whole row.
        /// </summary>
        protected override void SetRowStyle(int row)
        {
            // Each call puts a new style in place, so marks from an earlier call never remain.
            ExpandQuickStyles(row + 1);
            TaskUsageRowItem item = RowItems[row];
            DMPTask task = item.Task.DMPT;
            DMPAssignment assignment = item.Assignment;
            QuickRowStyle style = new QuickRowStyle();
            QuickRowStyles[row] = style;
            style.BackgroundColor = task.GetTaskColor();
            // Group styling goes only to group header task rows that have a group item.
            if (assignment == null && grouped && task.IsGroupHeader && task.GroupItem != null)
                style.GroupItem = task.GroupItem;

            if (task.HasChanges)
            {
                // A new task is marked as a whole row from its first change.
                if (task.isNew)
                    StyleChangedRow(style, task, task.changes[0]);
                else
                    foreach (ChangeListDescriptor change in task.changes)
                    {
                        // A deleted task is drawn with an overline across the whole row, on its
                        // task row and on every assignment row.
                        if (change.IsDeleteTask)
                        {
                            style.PaintOverline = true;
                            StyleChangedRow(style, task, change);
                            continue;
                        }
                        string property = change.PropertyName;
                        if (assignment != null)
                        {
                            // A new or removed assignment marks its own assignment row as a whole;
                            // a removed one also gets an overline.
                            if (property == "TaskResourceAssignments" && (assignment.isNew || assignment.isDeleted))
                            {
                                style.PaintOverline = assignment.isDeleted;
                                StyleChangedRow(style, task, change);
                                continue;
                            }
                            // Other changes mark an assignment row only when they belong to that
                            // assignment, and are mapped to the matching task column name.
                            if (!assignment.IsAssignmentChange(change))
                                continue;
                            property = DMPAssignment.MapToTaskProperty(change.PropertyName);
                        }
                        else if (DMPAssignment.IsAssignmentProperty(property))
                            continue;
                        // Changes to properties with no column are not shown.
                        if (!Columns.Contains(property))
                            continue;
                        RowTagInfo.CellChange cellChange = new RowTagInfo.CellChange();
                        cellChange.ColumnIndex = Columns[property].Index;
                        cellChange.PaintCellBackground = true;
                        StyleChangedCell(style, cellChange, change);
                    }
            }
            if (assignment == null && ShowChangedBorder && task.HasComments)
                style.PaintHighlightBorder = TransactionSettings.ShowChangesToChanges(task);
            if (assignment == null && task.HasNotes && Columns.Contains("TaskName"))
            {
                RowTagInfo.CellChange note = new RowTagInfo.CellChange();
                note.ColumnIndex = Columns["TaskName"].Index;
                note.PaintTopRightCorner = true;
                note.TopRightCornerColor = Properties.Settings.Default.ColorNoteCorner;
                // If the TaskName cell already has a change mark, the note corner is added to it
                // instead of a second entry.
                if (style.RowTag != null && style.RowTag.CheckCell(note.ColumnIndex) != null)
                {
                    style.RowTag.CheckCell(note.ColumnIndex).PaintTopRightCorner = true;
                    style.RowTag.CheckCell(note.ColumnIndex).TopRightCornerColor = note.TopRightCornerColor;
                }
                else
                    AddCellChange(style, note);
            }

            // Fonts and colours are set only on rows that exist in the grid.
            if (row < Rows.Count)
            {
                DataGridViewCellStyle rowStyle = Rows[row].DefaultCellStyle;
                // Assignment rows use italics; external tasks are drawn in gray.
                rowStyle.Font = assignment != null ? italicFont : DefaultCellStyle.Font;
                rowStyle.ForeColor = task.TaskExternalTask ? Color.Gray : DefaultCellStyle.ForeColor;
                if (assignment == null && task.IsGroupHeader && task.GroupItem != null)
                {
                    // The bold font is created once and kept on the group item for later rows.
                    if (task.GroupItem.Font == null)
                        task.GroupItem.Font = new Font(DefaultCellStyle.Font, FontStyle.Bold);
                    rowStyle.Font = task.GroupItem.Font;
                    rowStyle.ForeColor = task.GroupItem.TextColor;
                }
            }
        }

        public override void RefreshChangedRows()
        {
            // Nothing is restyled while an inline edit is open.
            if (RowItems.Count == 0 || editedRowItem != null)
                return;
            FreezePainting = true;
            SetQuickStyles();
            FreezePainting = false;
        }

        protected override void UpdateTask(DMBase task)
        {
            if (task is DMPTask)
                SetTaskStyle((DMPTask)task);
        }

        #endregion

        #region Transactions

        public override void SetTransactions(List<LPSTransaction> trans, ProjectTransactionHelper transactionSettings)
        {
            Transactions = trans;
            TransactionSettings = transactionSettings;
            // While editing, the new transactions are only flagged; EndEditMode calls
            // SetTransactions again when transactionsPending is set.
            if (editedRowItem != null)
            {
                transactionsPending = true;
                return;
            }
            transactionsPending = false;
            if (ProjectLoaded && AllowTransactions && DMPs != null)
            {
                // Only the first displayed cell is restored after the reload, not the current
                // cell.
                DataGridViewCell firstCell = FirstDisplayedCell;
                Reload();
                RestoreCurrentAndFirstDisplayedCell(null, firstCell);
                SendTransactionAddedEvent();
            }
        }

        protected override void DoNotShowTransactions()
        {
            // Calls from another thread are queued onto the control's thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DoNotShowTransactions));
                return;
            }
            if (DMPs == null)
                return;
            foreach (DataManagerProject dmp in DMPs)
                dmp.ResetTransactions();
            // Each project resets its transactions and the list is cleared before the reload.
            Transactions = null;
            Reload();
        }

        public override void ClearAllCompletedChanges()
        {
            // Only tasks in the task list are touched, so tasks without a row keep their changes.
            foreach (DMPTask task in tasks)
                if (task.HasChanges)
                {
                    ClearCompletedChanges(task);
                    ClearChangedChanges(task);
                }
            // Rows are restyled and then repainted so that the cleared marks disappear.
            SetQuickStyles();
            Refresh();
        }

        public override void ClearAllSelections()
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_CLEARS);
            foreach (DMPTask task in tasks)
                if (task.HasChanges)
                    task.ClearAllSelections();
            SetQuickStyles();
            Refresh();
        }

        public override void RejectAllChanges(bool OnlyCurrentlyUnselected)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_REJECT_ALLS);
            foreach (DMPTask task in tasks)
                if (task.HasChanges)
                    task.RejectAllChanges(OnlyCurrentlyUnselected);
            SetQuickStyles();
            Refresh();
        }

        public override int AcceptWithoutConflict(bool OnlyCurrentlyUnselected)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_ACCEPT_NOCONFLICTS);
            int conflicts = 0;
            foreach (DMPTask task in tasks)
                if (task.HasChanges)
                    conflicts += task.SelectNoConflict(OnlyCurrentlyUnselected);
            SetQuickStyles();
            Refresh();
            return conflicts;
        }

        public override int NumberOfChanges()
        {
            // Counts tasks with changes, not the number of changes.
            return tasks.FindAll(t => t.HasChanges).Count;
        }

        #endregion

        #region Inline edit

        public DMPTask editedTask
        {
            get { return editedObject as DMPTask; }
            set
            {
                editedObject = value;
                // Clearing the edited task also clears editedRowItem. A non-null value leaves
                // editedRowItem for SetupRowForEditing to set.
                if (value == null)
                    editedRowItem = null;
            }
        }

        public override object GetEditedItem()
        {
            return editedRowItem;
        }

        /// <summary>
        /// The edited row item holds the edited copy of the task and, for an assignment row, the
        /// copy's matching assignment.
        /// </summary>
        private bool SetupRowForEditing(int rowIndex)
        {
            TaskUsageRowItem item = GetTaskUsageRowItem(rowIndex);
            // Group headers, rejected tasks and tasks without a project can't be edited.
            if (item == null || item.Task.IsGroupHeader || item.Task.DMPT.IsRejected || item.Task.DMPT.DMP == null)
                return false;
            DMPTask copy = SetupTaskForEditing(item.Task.DMPT);
            TaskUsageRowItem edited = new TaskUsageRowItem();
            edited.Task = new DMPTaskUI(copy);
            if (item.Assignment != null)
            {
                // The copy's assignment must match on both resource unique ID and resource name.
                // If none matches, the method returns before any edit state is set.
                edited.Assignment = copy.TaskResourceAssignments.Find(a => a.ResourceUniqueID == item.Assignment.ResourceUniqueID && a.ResourceName == item.Assignment.ResourceName);
                if (edited.Assignment == null)
                    return false;
            }
            // The edit state is set only after every check has passed.
            editedTask = copy;
            editedRowItem = edited;
            operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK;
            return true;
        }

        public override bool InlineEditBeginEdit(object editedItem)
        {
            // A row item or a task is turned into a row index; a task maps to its task row.
            if (editedItem is TaskUsageRowItem)
                return InlineEditBeginEdit(GetRowIndex((TaskUsageRowItem)editedItem));
            if (editedItem is DMPTask)
                return InlineEditBeginEdit(GetRowIndex((DMPTask)editedItem));
            return base.InlineEditBeginEdit(editedItem);
        }

        public override bool InlineEditBeginEdit(int rowIndex)
        {
            // Only one row can be edited at a time.
            if (editedRowItem != null || !SetupRowForEditing(rowIndex))
                return false;
            StartEditMode(rowIndex);
            return true;
        }

        protected override bool InlineEditBeginCellEdit(DataGridViewCellCancelEventArgs e)
        {
            if (CannotEdit())
            {
                e.Cancel = true;
                return false;
            }
            // During an edit already open it returns false without cancelling the grid's cell
            // edit.
            if (editedRowItem != null)
                return false;
            if (!SetupRowForEditing(e.RowIndex))
            {
                e.Cancel = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Task rows edit the editable task fields; assignment rows only the assignment fields.
        /// </summary>
        protected override bool CannotEdit()
        {
            // With no current cell, editing is not blocked.
            if (CurrentCell == null)
                return false;
            TaskUsageRowItem item = GetTaskUsageRowItem(CurrentCell.RowIndex);
            string property = Columns[CurrentCell.ColumnIndex].Name;
            if (item == null || item.Task.IsGroupHeader || Columns[CurrentCell.ColumnIndex].ReadOnly)
                return true;
            if (item.Assignment != null)
                return !DMPAssignment.IsAssignmentProperty(DMPAssignment.MapFromTaskProperty(property)) || property == "TaskName";
            return !DMPTask.EditablePropertiesList.Contains(property);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            if (editedRowItem == null)
                return;
            // A null value is stored as an empty string. The row is then repainted so GetCellValue
            // shows the edited copy.
            object value = e.Value == null ? string.Empty : e.Value;
            string property = Columns[e.ColumnIndex].Name;
            if (editedRowItem.Assignment != null)
                editedRowItem.Assignment.SetProperty(DMPAssignment.MapFromTaskProperty(property), value);
            else
                editedTask.SetProperty(property, value);
            InvalidateRow(EditRowIndex);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            // An invalid value cancels validation, which keeps the cell in edit mode.
            if (editedTask != null && IsCurrentCellInEditMode && !CannotEdit())
                e.Cancel = !editedTask.ValidateValue(Columns[e.ColumnIndex].Name, e.FormattedValue, true);
        }

        protected override bool CommitChanges()
        {
            if (editedTask == null || EditRowIndex == -1)
                return true;
            DataManagerProject dmp = editedTask.DMP;
            string comment = inlineEditControl.NewComment;
            // When the transaction can be sent, the handler is attached before sending and removed
            // again if sending fails. On success the control is disabled with a wait cursor, and
            // the edit is not ended here.
            if (dmp != null && dmp.CanSendThisTransaction(this, editedTask, comment, operation))
            {
                string error = string.Empty;
                CustomField failedField = null;
                bool isRejected = editedTask.IsRejected;
                dmp.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                if (!dmp.SendTransaction(this, editedTask, comment, operation, null, !isRejected, !isRejected, false, ref error, ref failedField))
                {
                    dmp.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                    return false;
                }
                Cursor = Cursors.WaitCursor;
                Enabled = false;
                return true;
            }
            // The operation is saved before EndEditMode and passed to the completion event.
            DataManagerProject.TASKCHANGETYPE done = operation;
            EndEditMode();
            SendInlineEditOperationCompletedEvent(done);
            return true;
        }

        protected override void EndEditMode()
        {
            if (editedRowItem == null || EditRowIndex == -1)
                return;
            HideInlineEditControl();
            // The row is saved before EditRowIndex is cleared. Clearing editedTask also clears
            // editedRowItem, which LoadProject and SetTransactions need before they will run the
            // deferred work below.
            int row = EditRowIndex;
            EditRowIndex = -1;
            editedTask = null;
            try
            {
                // Pending transactions come first, because SetTransactions reloads as well.
                if (transactionsPending)
                    SetTransactions(transactions, transactionSettings);
                else if (refreshPending)
                    Reload();
                else if (row < Rows.Count)
                    InvalidateRow(row);
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            SendEditModeEndedEvent();
        }

        public override void CommitInlineEdit()
        {
            if (editedRowItem == null || EditRowIndex == -1)
                return;
            // EndEdit pushes the open cell's value into the copy before it is committed.
            EndEdit();
            CommitChanges();
        }

        public override void CancelInlineEdit()
        {
            if (editedRowItem == null || EditRowIndex == -1)
                return;
            CancelEdit();
            EndEditMode();
        }

        /// <summary>
        /// A new task is added through the task table of the Gantt view, which keeps the outline.
        /// </summary>
        public void AddNewTask(DMPTask preTask, DMPTask newTask)
        {
            if (newTask == null || DMPs == null || DMPs.Count == 0)
                return;
            // Without a previous task, the current task is used. The new task then takes its
            // project file, its parent and outline level, and a place after it.
            if (preTask == null)
                preTask = GetCurrentTask();
            newTask.isNew = true;
            newTask.DMP = preTask != null ? preTask.DMP : DMPs[0];
            if (preTask != null)
            {
                newTask.TaskProjectFile = preTask.TaskProjectFile;
                newTask.TaskPreTaskUniqueID = preTask.TaskUniqueID;
                newTask.TaskParentUniqueID = preTask.TaskParentUniqueID;
                newTask.TaskOutlineLevel = preTask.TaskOutlineLevel;
            }
            // The dialog is modal and is disposed once it closes.
            using (EditTaskDialog dialog = new EditTaskDialog(newTask.DMP, newTask, DataManagerProject.TASKCHANGETYPE.NEW_TASK, NewTasks))
                dialog.ShowDialog(this);
        }

        protected override Form EditInformationDialog()
        {
            // No dialog is created unless an edit is open.
            if (editedTask == null)
                return null;
            return new EditTaskDialog(editedTask.DMP, editedTask, true, operation, NewTasks);
        }

        protected override bool AllowInlineEditTaskInformation
        {
            get { return editedTask != null; }
        }

        protected override void ShowInformationDialog(int rowIndex)
        {
            EditTask(GetTask(rowIndex));
        }

        #endregion

        #region Store and restore

        /// <summary>
        /// Writes the base entries, this type's name, an optional tag followed by a count and the
        /// IDs, and then ENDLIST. For example, collapsed IDs 7 and 9 give the type name,
        /// PROJECTTABLE_CONDENSED_TASKS, 2, 7, 9, ENDLIST.
        /// </summary>
        internal override void StoreTableConfiguration(ArrayList AL)
        {
            base.StoreTableConfiguration(AL);
            AL.Add(GetType().ToString());
            StoreCondensedList();
            if (CondensedState != null)
            {
                AL.Add(StoreEnumerations.PROJECTTABLE_CONDENSED_TASKS);
                AL.Add(CondensedState.Count);
                AL.AddRange(CondensedState);
            }
            AL.Add(StoreEnumerations.ENDLIST);
        }

        internal override int RestoreTableConfiguration(ArrayList AL, int index)
        {
            int start = index;
            index = base.RestoreTableConfiguration(AL, index);
            // Returns without reading anything more when the base read nothing or the next entry
            // is not this type's name.
            if (index == start || AL[index].ToString() != GetType().ToString())
                return index;
            index++;
            while (true)
            {
                // Each tag is read and then followed by its data. ENDLIST returns the index just
                // past the entries this class wrote.
                switch ((int)AL[index++])
                {
                    case (int)StoreEnumerations.PROJECTTABLE_CONDENSED_TASKS:
                        int size = (int)AL[index++];
                        CondensedState = new List<int>(size);
                        for (int i = 0; i < size; i++)
                            CondensedState.Add((int)AL[index++]);
                        break;
                    case (int)StoreEnumerations.ENDLIST:
                        return index;
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// VirtualMode keeps cell values out of the grid: they are requested when needed, and edits
        /// arrive through OnCellValuePushed.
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
