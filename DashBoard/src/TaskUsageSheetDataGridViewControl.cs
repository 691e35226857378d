/*
 * Shows tasks and their resource assignments as a time-phased usage grid, where each row item
 * takes one grid line per entry in Details and each column past the first covers a date range
 * given by GetColumnDates. Grid row r maps to row item r / Details.Count and detail label
 * Details[r % Details.Count], and every lookup, invalidation and styling loop uses that mapping.
 * GetCellValue computes work, cumulative work and cost per cell, keeping the results in cellCache
 * and cumulativeWorkCellCache. While a row item is being edited, editedRowItem replaces the
 * matching grid item, and pushed cell values are stored as suggested work. OnCellPainting and the
 * tooltip code mark and describe the pending changes that GetChangesForCell finds, and a cell
 * click opens the accept dialog and raises TaskUpdatedEvent.
 */
using System;
using System.Text;
using System.Collections;
using NGenerics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
    public class TaskUsageSheetDataGridViewControl : UsageSheetDataGridViewControl
    {
        private const int RowBuffer = 80;

        #region Public Methods

        /// <summary>
        /// Returns a new list of the row items in their current order, so adding to or removing
        /// from it leaves RowItems unchanged.
        /// </summary>
        public List<TaskUsageRowItem> GetRowItems()
        {
            return new List<TaskUsageRowItem>((TaskUsageRowItem[])RowItems.ToArray());
        }
        /// <summary>
        /// Maps between a row item and the first grid line shown at the top of the scrolled area.
        /// </summary>
        public TaskUsageRowItem FirstDisplayedRowItem
        {
            set
            {
                // The scroll is set only when the control has a height and the item is in
                // RowItems. The target line is the item's first detail line. For example, item
                // index 4 with 3 details scrolls to grid row 12.
                if (this.Height > 0 && RowItems.Contains(value))
                {
                    int index = RowItems.IndexOf(value) * Math.Max(1, Details.Count);
                    if (index != -1 && index < RowCount)
                    {
                        FirstDisplayedScrollingRowIndex = index;
                    }
                }
            }
            get
            { return FirstDisplayedScrollingRowIndex != -1 ? GetTaskUsageRowItem(FirstDisplayedScrollingRowIndex) : null; }
        }
        public DMPTask GetCurrentTask()
        {
            // Returns the underlying task of the row item chosen by GetCurrentRowItem, or null
            // when there is no item or it has no task.
            TaskUsageRowItem item = GetCurrentRowItem();
            return item != null && item.Task != null ? item.Task.DMPT : null;
        }
        /// <summary>
        /// Picks the row the user is most likely working on. The current cell comes first, then the
        /// row under the mouse, then the last cell the mouse entered, then the first selected row,
        /// then the first selected cell. It returns null when none of these gives a row.
        /// </summary>
        public TaskUsageRowItem GetCurrentRowItem()
        {
            // if we have a current cell, use that row
            System.Windows.Forms.DataGridViewCell current = GetCurrentCell();
            if (current != null)
            {
                return GetTaskUsageRowItem(current.RowIndex);
            }

            // If the user is interacting with the control, the last cell entered should be the one that we want.
            Point pt = this.PointToClient(Control.MousePosition);
            // The hit test uses the horizontal middle of the control, so only the mouse height
            // decides the row. A pointer over the row headers or a narrow column still resolves to
            // the row at that height.
            DataGridView.HitTestInfo info = this.HitTest(this.Width / 2, pt.Y);
            if (info.RowIndex != -1)
            {
                return GetTaskUsageRowItem(info.RowIndex);
            }
            else if (LastCellMouseEntered != null && LastCellMouseEntered.RowIndex != -1)
            {
                return GetTaskUsageRowItem(LastCellMouseEntered.RowIndex);
            }

            // neither case is valid, so check to see if the user has made a selection
            if (SelectedRows.Count > 0)
            {
                return GetTaskUsageRowItem(SelectedRows[0].Index);
            }
            else if (SelectedCells.Count > 0)
            {
                return GetTaskUsageRowItem(SelectedCells[0].RowIndex);
            }

            // We probably aren't visible, so fall all the way through to null
            return null;
        }
        /// <summary>
        /// Returns a row item index, not a grid row. Callers multiply it by Details.Count to reach
        /// grid lines. A task row and its assignment rows share the same task, so the first
        /// matching item in RowItems wins. A null task gives -1.
        /// </summary>
        public int GetRowIndex(DMPTask task)
        {
            if (task != null)
            {
                for (int i = 0; i < RowItems.Count; i++)
                {
                    TaskUsageRowItem tr = (TaskUsageRowItem)RowItems[i];
                    if (tr.Task.DMPT == task)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        public int GetRowIndex(DMPTaskUI task)
        {
            return task != null ? GetRowIndex(task.DMPT) : -1;
        }
        /// <summary>
        /// Returns the index of the first row item whose assignment equals the one given, or -1 for
        /// null or no match. Items without an assignment are skipped.
        /// </summary>
        public int GetRowIndex(DMPAssignment assignment)
        {
            if (assignment != null)
            {
                for (int i = 0; i < RowItems.Count; i++)
                {
                    TaskUsageRowItem tr = (TaskUsageRowItem)RowItems[i];
                    if (tr.Assignment != null && tr.Assignment == assignment)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Finds an item by its assignment when it has one, otherwise by its task. Both paths
        /// return a row item index, not a grid line.
        /// </summary>
        public int GetRowIndex(TaskUsageRowItem rowItem)
        {
            if (rowItem != null)
            {
                if (rowItem.Assignment != null)
                    return GetRowIndex(rowItem.Assignment);
                return GetRowIndex(rowItem.Task);
            }
            return - 1;
        }
        /// <summary>
        /// Converts a grid line to its row item through GetRowItem. The cast throws when the
        /// returned object is not a TaskUsageRowItem.
        /// </summary>
        public TaskUsageRowItem GetTaskUsageRowItem(int rowIndex)
        {
            return (TaskUsageRowItem)GetRowItem(rowIndex);
        }
        /// <summary>
        /// Invalidates every detail line of the task's first matching item. The loop uses
        /// Math.Max(1, Details.Count), so an empty Details still invalidates one line. Exceptions
        /// from InvalidateRow are swallowed, and true is returned whenever the task was found.
        /// </summary>
        public bool InvalidateTask(DMPTask task)
        {
            int row = GetRowIndex(task);
            if (row != -1)
            {
                try
                {
                    for (int j = 0; j < Math.Max(1, Details.Count); j++)
                    {
                        InvalidateRow(row * Math.Max(1, Details.Count) + j);
                    }
                }
                catch
                {
                }
                return true;
            }
            return false;
        }
        #endregion
        #region Constructors, Destructors

        /// <summary>
        /// Both constructors call InitializeComponent, which wires the CellClick handler.
        /// </summary>
        public TaskUsageSheetDataGridViewControl()
        {
            InitializeComponent();
        }
        public TaskUsageSheetDataGridViewControl(TaskUsageSheetDataGridViewControl copy)
            : base(copy)
        {
            InitializeComponent();
        }
        #endregion
        #region Overloads
        /// <summary>
        /// Typed view of the base class's editedUsageRowItem. GetCellValue, OnCellValuePushed and
        /// OnRowPostPaint all read this to tell which item is being edited.
        /// </summary>
        public TaskUsageRowItem editedRowItem
        {
            get { return (TaskUsageRowItem)editedUsageRowItem; }
            set { editedUsageRowItem = value; }
        }
        /// <summary>
        /// Records the item being edited and repaints the control and its children. The cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        public override void StartEditing(Object rowItem)
        {
            editedRowItem = (TaskUsageRowItem)rowItem;
            Invalidate(true);
        }
        /// <summary>
        /// Clearing both the edited item and EditRowIndex stops GetCellValue from substituting the
        /// edited copy. It also stops the paint overrides from treating any line as edited.
        /// </summary>
        public override void EndEditing()
        {
            editedRowItem = null;
            EditRowIndex = -1;
            Invalidate(true);
        }
        protected override void StartEditMode(int rowIndex)
        {
            // ResetCache runs before the base enters edit mode, so the edit starts from freshly
            // computed cell values.
            ResetCache();
            base.StartEditMode(rowIndex);
        }
        protected override bool CannotEdit()
        {
            // Only the planned work and actual work lines can be edited. Any other detail label
            // refuses editing here before the base checks run.
            string det = Details[CurrentCell.RowIndex %Details.Count];
            if (det != "TaskWork" && det != "TaskActualWork")
                return true;
            return base.CannotEdit();
        }
        protected override void OnCellValidating(System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
        }
        protected override void OnCellValuePushed(System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            // After the base pushes the value, an edit on a work line is turned into a suggested
            // value for the cell's date range. Other detail labels are ignored.
            base.OnCellValuePushed(e);
            if (editedRowItem != null && Details.Count > 0)
            {
                // Try to find the detail row
                String lvlDetailLabel = Details[e.RowIndex % Details.Count];
                DateTime start, end;
                GetColumnDates(e.ColumnIndex, out start, out end);
                // No project for the line means no units to parse against, so the push is dropped.
                DataManagerProject dmp = GetDMP(e.RowIndex);
                if (dmp == null)
                    return;

                switch (lvlDetailLabel)
                {
                    case "TaskActualWork":
                        if (editedRowItem.Assignment != null)
                        {
                            // Assignment rows parse the text with the assignment's material
                            // settings. Task rows parse it against the project alone.
                            editedRowItem.Assignment.SetSuggestedCompletedWork(DMPDuration.FromStringNullOnInvalid((String)e.Value, dmp, editedRowItem.Assignment.IsMaterial, editedRowItem.Assignment.MaterialLabel), start, end);
                        }
                        else if (editedRowItem.Task != null)
                        {
                            editedRowItem.Task.DMPT.SetSuggestedCompletedWork(DMPDuration.FromStringNullOnInvalid((String)e.Value, dmp), start, end);
                        }
                        break;
                    case "TaskWork":
                        if (editedRowItem.Assignment != null)
                        {
                            editedRowItem.Assignment.SetSuggestedPlannedWork(DMPDuration.FromStringNullOnInvalid((String)e.Value, dmp, editedRowItem.Assignment.IsMaterial, editedRowItem.Assignment.MaterialLabel), start, end);
                        }
                        else if (editedRowItem.Task != null)
                        {
                            editedRowItem.Task.DMPT.SetSuggestedPlannedWork(DMPDuration.FromStringNullOnInvalid((String)e.Value, dmp), start, end);
                        }
                        break;
                    default:
                        break;
                }
                // Redraws the edited line so the cell shows the new suggested value and its change
                // colouring.
                InvalidateRow(e.RowIndex);
            }
        }
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            // The line being edited keeps its default painting.
            if (e.RowIndex == EditRowIndex)
            {
                return;
            }

            TaskUsageRowItem tr = GetTaskUsageRowItem(e.RowIndex);
            // Custom painting applies only to data columns of unselected cells that have a pending
            // change. Selected cells keep the selection look.
            if (e.ColumnIndex > 0 && tr != null && ((e.State & DataGridViewElementStates.Selected) == 0))
            {
                ChangeListDescriptor CD = GetChangesForCell(e.RowIndex, e.ColumnIndex);
                if (CD != null)
                {
                    RowTagInfo.CellChange CT = new RowTagInfo.CellChange();

                    UpdateCellStyle(CD, CT);

                    Rectangle CellRect = e.CellBounds;
                    // The fill rectangle is one pixel smaller in each direction, so the right and
                    // bottom grid lines painted with the background stay visible.
                    CellRect.Height -= 1;
                    CellRect.Width -= 1;
                    e.PaintBackground(e.CellBounds, false);
                    using (SolidBrush cellBrush = new SolidBrush(CT.CellBackgroundColor))
                    {
                        e.Graphics.FillRectangle(cellBrush, CellRect);
                    }
                    e.PaintContent(e.CellBounds);
                    if (CT.PaintHighlightBorder)
                    {
                        PaintCellHighlightBorder(e.Graphics, e.CellBounds, CT.HighlightBorderColor, CT.HighlightBorderThickness);
                    }
                    // Handled stops the grid from painting the cell again over the custom colours.
                    e.Handled = true;
                }
            }
        }
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            base.OnRowPrePaint(e);

            // The line being edited keeps its default row painting.
            if (e.RowIndex == EditRowIndex)
            {
                return;
            }

            TaskUsageRowItem tr = GetTaskUsageRowItem(e.RowIndex);
            // The fill spans only the visible columns, shifted by the horizontal scroll. Space to
            // the right of the last column is left alone.
            Rectangle rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - HorizontalScrollingOffset + 1, e.RowBounds.Height);

            if (tr != null)
            {
                // Task rows without an assignment drop the Background paint part, so the yellow
                // hatch filled here shows behind the cells. Assignment rows keep the default
                // painting.
                if (tr.Assignment == null)
                {
                    e.PaintParts = DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground;
                    e.Graphics.FillRectangle(taskRowBrush, rect);
                }
            }
            else
            {
                // Lines past the last row item paint no parts and are filled with the background
                // brush, so they look empty.
                e.PaintParts = DataGridViewPaintParts.None;
                e.Graphics.FillRectangle(BackgroundBrush, rect);
            }
        }
        /// <summary>
        /// Draws a thick black outline around all detail lines of the edited item, so they read as
        /// one block.
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (editedRowItem == null)
            {
                return;
            }

            TaskUsageRowItem current = GetTaskUsageRowItem(e.RowIndex);
            // Lines match the edited item when the task IDs are equal and either both have no
            // assignment or both assignments have the same resource ID.
            if (current != null && editedRowItem.Task.TaskUniqueID == current.Task.TaskUniqueID)
            {
                // Probably the easiest way to check this is without calling the costly equals method
                if (((editedRowItem.Assignment == null) && (current.Assignment == null)) ||
                    ((editedRowItem.Assignment != null) && (current.Assignment != null) && editedRowItem.Assignment.ResourceUniqueID == current.Assignment.ResourceUniqueID))
                {
                    // Get the top and bottom Y coordinate of the row
                    int top = e.RowBounds.Top;
                    int bottom = e.RowBounds.Bottom;

                    int left = e.RowBounds.Left;
                    int right = Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - HorizontalScrollingOffset + 1;

                    Rectangle paintRect = new Rectangle(left, top, right - left, bottom - top);

                    // The top edge is drawn only on the item's first detail line and the bottom
                    // edge only on its last. For example, with 3 details, grid rows 6, 7 and 8
                    // together get one outline.
                    bool drawTop = e.RowIndex % Details.Count == 0;
                    bool drawBottom = e.RowIndex % Details.Count == Details.Count - 1;

                    PaintCellHighlightBorder(e.Graphics, paintRect, Color.Black, 2, false, false, drawTop, drawBottom);
                }
            }
        }
        #endregion
        #region Locals
        /// <summary>
        /// Task rows get a yellow hatch in the label column and in working-time columns.
        /// Non-working columns and assignment rows use the base brush. Each call creates a new
        /// brush.
        /// </summary>
        public override Brush GetCellBackBrush(int columnIndex, int rowIndex)
        {
            TaskUsageRowItem current = GetTaskUsageRowItem(rowIndex);
            if (current != null && current.Assignment == null)
            {
                if (columnIndex == 0 || !IsNonWorkColumn(columnIndex))
                {
                    return new HatchBrush(HatchStyle.Percent25, Color.Yellow, Color.White);
                }
            }
            return base.GetCellBackBrush(columnIndex, rowIndex);
        }

        private Brush taskRowBrush = new HatchBrush(HatchStyle.Percent25, Color.Yellow, Color.White);

        /// <summary>
        /// Adds 49 usage columns named "1" through "49".
        /// </summary>
        protected override void CreateColumns()
        {
            for (int i = 1; i < 50; i++)
            {
                DataGridViewTaskUsageColumn col = new DataGridViewTaskUsageColumn();
                col.Name = i.ToString();
                Columns.Add(col);
            }
        }
        public override void RefreshChangedRows()
        {
            // Nothing is restyled when there are no items or lines, or while an object is being
            // edited.
            if (RowItems == null || Rows.Count == 0 || editedObject != null)
                return;

            // FreezePainting is cleared after the catch, so it is reset even when restyling
            // throws.
            FreezePainting = true;
            try
            {
                int i = 0;
                foreach (TaskUsageRowItem TR in RowItems)
                {
                    // only refresh task rows
                    if (TR.Assignment == null)
                    {
                        for (int j = 0; j < Math.Max(1, Details.Count); j++)
                        {
                            int rowIndex = i * Math.Max(1, Details.Count) + j;
                            SetTaskStyle(TR, rowIndex);
                            InvalidateRow(rowIndex);
                        }
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            FreezePainting = false;
        }

        /// <summary>
        /// Raised after the user accepts changes for a task in the dialog opened by ShowChanges.
        /// </summary>
        public delegate void TaskUpdatedDeleg(DMPTask task);
        private TaskUpdatedDeleg taskUpdatedHandlers;
        public event TaskUpdatedDeleg TaskUpdatedEvent
        {
            // The event stores handlers in a private delegate, which ShowChanges invokes directly.
            add { taskUpdatedHandlers += value; }
            remove { taskUpdatedHandlers -= value; }
        }

        /// <summary>
        /// Opens the accept dialog only for a task with pending changes and only when
        /// AllowAcceptance is set. On OK the task's lines are restyled before the handlers are told
        /// about the update.
        /// </summary>
        public void ShowChanges(DMPTask task)
        {
            if (task.HasChanges)
            {
                if (AllowAcceptance)
                    using (TransactionAcceptDialog d = new TransactionAcceptDialog(task.DMP, task, true))
                    {
                        if (d.ShowDialog(this) == DialogResult.OK)
                        {
                            SetTaskStyle(task);
                            if (taskUpdatedHandlers != null)
                            {
                                taskUpdatedHandlers(task);
                            }
                        }
                    }
            }
        }
        /// <summary>
        /// Returns the text shown in a cell. Column 0 holds the detail label's caption. Other
        /// columns compute the line's value for the column's date range, and an empty string means
        /// nothing is shown.
        /// </summary>
        public override Object GetCellValue(int rowIndex, int columnIndex)
        {
            // With no details there is no line-to-label mapping, and the modulo below would divide
            // by zero.
            if (Details.Count== 0)
                return string.Empty;

            if (0 == columnIndex)
            {
                switch (Details[rowIndex % Details.Count])
                {
                    case "TaskActualWork":
                        return "Act. Work";
                    case "TaskWork":
                        return "Work";
                    case "TaskCumulativeWork":
                        return "Cum. Work";
                    case "TaskActualCost":
                        return "Act. Cost";
                    case "TaskCost":
                        return "Cost";
                    default:
                        return string.Empty;
                }
            }

            try
            {
                TaskUsageRowItem tr = GetTaskUsageRowItem(rowIndex);
                if (tr == null)
                {
                    return string.Empty;
                }

                // If we are in edit mode, and the DMPAssignment is the one being edited, we should use the row item in edit mode instead of the one associated with the table at this location
                bool inEditMode = false;
                // When a line is being edited and this grid line belongs to the same item, the
                // edited copy replaces it. Items match by assignment resource ID, then by task
                // unique ID, or by suggested ID for new tasks. This makes the cell show values
                // that have not been saved yet.
                if (EditRowIndex != -1 && editedRowItem != null)
                {
                    // Probably the easiest way to check this is without calling the costly equals method
                    if ((tr.Assignment == null && editedRowItem.Assignment == null) ||
                        (tr.Assignment != null && editedRowItem.Assignment != null && tr.Assignment.ResourceUniqueID == editedRowItem.Assignment.ResourceUniqueID))
                    {
                        if ((!tr.Task.isNewTask && tr.Task.DMPT.TaskUniqueID == editedRowItem.Task.TaskUniqueID)
                            || (tr.Task.isNewTask && tr.Task.NewTaskSuggestedID == editedRowItem.Task.NewTaskSuggestedID))
                        {
                            tr = editedRowItem;
                            inEditMode = true;
                        }
                    }
                }



                DateTime start;
                DateTime end;
                GetColumnDates(columnIndex, out start, out end);


                // if both the beginning and end of a cell are on a non-work day, we don't display anything
                bool HideIfZero = isNonWorkDate(start + TimeSpan.FromMilliseconds(1))  // we need to sneak +1 so that a weekend spanning cell ok
                    && isNonWorkDate(end - TimeSpan.FromMilliseconds(1));

                // There is guaranteed to be a taskUI
                DMPTaskUI taskUI = tr.Task;
                DMPAssignment assignment = tr.Assignment;
                DataManagerProject dmp = taskUI.DMPT.DMP;
                // Suggested values are always shown for the edited item, and for other items only
                // when the transaction settings ask for them.
                bool showSuggestedValue = inEditMode || TransactionSettings.ShowSuggestedValue;
                if (dmp == null || (assignment == null && taskUI == null))
                {
                    return string.Empty;
                }

                switch (Details[rowIndex % Details.Count])
                {
                    case "TaskActualWork":
                        {
                            CellIndex index = new CellIndex(rowIndex, start, end);
                            // Cached minutes are used only when nothing is being edited and
                            // neither the assignment nor the task has a suggested completed value
                            // for this range. This keeps suggestions from being covered by a stale
                            // number. Cache keys include the grid line, so each detail line has
                            // its own entries.
                            bool useCache = editedRowItem == null && (assignment == null || assignment.GetSuggestedTimephasedCompleted(start, end) == null) 
                                && (taskUI == null || taskUI.DMPT.GetSuggestedTimephasedCompleted(start, end) == null);
                            double totalMinutes = 0;
                            if (useCache && cellCache.Contains(index))
                            {
                                totalMinutes = cellCache[index];
                            }
                            else
                            {
                                DMPDuration work = null;

                                if (assignment != null)
                                {
                                    work = assignment.GetCompletedWork(start, end, showSuggestedValue);
                                }
                                else if (taskUI != null)
                                {
                                    work = taskUI.GetCompletedWork(start, end, showSuggestedValue);
                                }

                                // A missing value, or a zero in a hidden non-working cell, returns
                                // before caching. Visible zeros are cached.
                                if (work == null || (HideIfZero && work.TotalMinutes == 0))
                                {
                                    return string.Empty;
                                }

                                totalMinutes = work.TotalMinutes;
                            }

                            if (useCache)
                            {
                                cellCache[index] = totalMinutes;
                            }

                            // Material assignments are formatted with their material label.
                            // Everything else is formatted as work time using the project's
                            // settings.
                            if (assignment != null && assignment.IsMaterial)
                            {
                                return DMPDuration.MaterialWorkFromTotalMinutes(dmp, totalMinutes, assignment.MaterialLabel, false);
                            }
                            else
                            {
                                return DMPDuration.WorkFromTotalMinutes(dmp, totalMinutes);
                            }
                        }
                    case "TaskWork":
                        {
                            CellIndex index = new CellIndex(rowIndex, start, end);
                            // Same caching rule as actual work, but keyed on suggested planned
                            // values.
                            bool useCache = editedRowItem == null && (assignment == null || assignment.GetSuggestedTimephasedPlanned(start, end) == null) 
                                && (taskUI == null || taskUI.DMPT.GetSuggestedTimephasedPlanned(start, end) == null);

                            double totalMinutes = 0;
                            if (useCache && cellCache.Contains(index))
                            {
                                totalMinutes = cellCache[index];
                            }
                            else
                            {
                                DMPDuration work = null;

                                if (assignment != null)
                                {
                                    work = assignment.GetPlannedWork(start, end, showSuggestedValue);
                                }
                                else if (taskUI != null)
                                {
                                    work = taskUI.GetPlannedWork(start, end, showSuggestedValue);
                                }

                                if (work == null || (HideIfZero && work.TotalMinutes == 0))
                                {
                                    return string.Empty;
                                }

                                totalMinutes = work.TotalMinutes;
                            }

                            if (useCache)
                            {
                                cellCache[index] = totalMinutes;
                            }

                            if (assignment != null && assignment.IsMaterial)
                            {
                                return DMPDuration.MaterialWorkFromTotalMinutes(dmp, totalMinutes, assignment.MaterialLabel, false);
                            }
                            else
                            {
                                return DMPDuration.WorkFromTotalMinutes(dmp, totalMinutes);
                            }
                        }
                    case "TaskCumulativeWork":
                        {
                            // Cells that end before the assignment or task starts are blank.
                            if ((assignment != null && assignment.AssignmentStart.CompareTo(end) > 0) || (taskUI != null && taskUI.TaskStart.CompareTo(end) > 0))
                            {
                                return string.Empty;
                            }

                            // Once the assignment has finished before the cell ends, the total
                            // assignment work is shown. Material assignments are shown as that
                            // total in hours with up to two decimals.
                            if (assignment != null && assignment.AssignmentFinish.CompareTo(end) < 0)
                            {
                                if (assignment.IsMaterial)
                                {
                                    return assignment.AssignmentWork.TotalHours.ToString("#.##");
                                }
                                else
                                {
                                    return assignment.AssignmentWork;
                                }
                            }

                            // A task finished before the cell ends shows its total work.
                            if (taskUI != null && taskUI.TaskFinish.CompareTo(end) < 0)
                            {
                                return taskUI.TaskWork;
                            }

                            // Cumulative values are cached by line and end date. A cell whose
                            // start date already has an entry adds only its own period, so a run
                            // of adjacent cells avoids summing from the project start each time.
                            CumulativeWorkCellIndex endIndex = new CumulativeWorkCellIndex(rowIndex, end);
                            double totalMinutes = 0;

                            if (cumulativeWorkCellCache.Contains(endIndex))
                            {
                                totalMinutes = cumulativeWorkCellCache[endIndex];
                            }
                            else
                            {
                                CumulativeWorkCellIndex startIndex = new CumulativeWorkCellIndex(rowIndex, start);

                                if (cumulativeWorkCellCache.Contains(startIndex))
                                {
                                    totalMinutes = cumulativeWorkCellCache[startIndex];

                                    // In a hidden non-working cell the period adds nothing, so the
                                    // running total is carried over unchanged. For example, a
                                    // cached 480 minutes at the start plus 240 planned in the cell
                                    // gives 720, stored under the cell's end date.
                                    if (!HideIfZero)
                                    {
                                        DMPDuration work = null;
                                        if (assignment != null)
                                        {
                                            work = assignment.GetPlannedWork(start, end, false);
                                        }
                                        else if (taskUI != null)
                                        {
                                            work = taskUI.GetPlannedWork(start, end, false);
                                        }

                                        if (work != null)
                                        {
                                            totalMinutes += work.TotalMinutes;
                                        }
                                    }
                                }
                                else
                                {
                                    DMPDuration cumulative = null;
                                    // Without a cached start, the sum runs from the earlier of the
                                    // project start and the assignment or task start up to the
                                    // cell's end. Work planned before the project start is still
                                    // counted this way.
                                    DateTime earliestDate = dmp.GetProjectStartDate();
                                    if (assignment != null)
                                    {
                                        if (assignment.AssignmentStart.Date < earliestDate)
                                        {
                                            earliestDate = assignment.AssignmentStart.Date;
                                        }
                                        cumulative = assignment.GetPlannedWork(earliestDate, end, false);
                                    }
                                    else if (taskUI != null)
                                    {
                                        if (taskUI.TaskStart.Date < earliestDate)
                                        {
                                            earliestDate = taskUI.TaskStart.Date;
                                        }
                                        cumulative = taskUI.GetCumulativeWork(earliestDate, end);
                                    }

                                    if (cumulative != null)
                                    {
                                        totalMinutes = cumulative.TotalMinutes;
                                    }
                                }
                            }

                            // Only positive totals are cached and shown. A zero total falls
                            // through to the empty string at the end.
                            if (totalMinutes > 0)
                            {
                                cumulativeWorkCellCache[endIndex] = totalMinutes;
                                if (assignment != null && assignment.IsMaterial)
                                {
                                    return DMPDuration.MaterialWorkFromTotalMinutes(dmp, totalMinutes, assignment.MaterialLabel, false);
                                }
                                else
                                {
                                    return DMPDuration.WorkFromTotalMinutes(dmp, totalMinutes);
                                }
                            }
                        }
                        break;
                    case "TaskActualCost":
                        {
                            // If there are no assignment for this time period we will show a non
                            // existant task and you should know better than continuing to look
                            if ((assignment != null && !assignment.IsDuringAssignment(start, end)) || (taskUI != null && !taskUI.IsDuringTask(start, end)))
                            {
                                return string.Empty;
                            }

                            CellIndex index = new CellIndex(rowIndex, start, end);
                            double cost = 0;

                            // Cost is cached under the same kind of key as work. Because the grid
                            // line differs, a cost line never reads a work line's entry.
                            if (cellCache.Contains(index))
                            {
                                cost = cellCache[index];
                            }
                            else
                            {
                                if (assignment != null)
                                {
                                    cost = assignment.GetActualCost(start, end);
                                }
                                else if (taskUI != null)
                                {
                                    cost = taskUI.GetActualCost(start, end);
                                }

                                if (HideIfZero && cost == 0)
                                {
                                    return string.Empty;
                                }
                            }
                            // Only positive costs are cached and formatted with the project's
                            // currency settings. A zero cost ends up as an empty string.
                            if (cost > 0)
                            {
                                cellCache[index] = cost;

                                return dmp.GetCostString(cost);
                            }
                        }
                        break;
                    case "TaskCost":
                        {
                            // If there are no assignment for this time period we will show a non
                            // existant task and you should know better than continuing to look
                            if ((assignment != null && !assignment.IsDuringAssignment(start, end)) || (taskUI != null && !taskUI.IsDuringTask(start, end)))
                            {
                                return string.Empty;
                            }

                            CellIndex index = new CellIndex(rowIndex, start, end);
                            double cost = 0;

                            if (cellCache.Contains(index))
                            {
                                cost = cellCache[index];
                            }
                            else
                            {
                                if (assignment != null)
                                {
                                    cost = assignment.GetCost(start, end);
                                }
                                else if (taskUI != null)
                                {
                                    cost = taskUI.GetCost(start, end);
                                }

                                if (HideIfZero && cost == 0)
                                {
                                    return string.Empty;
                                }
                            }
                            // As with actual cost, zero stays blank and only positive values are
                            // cached.
                            if (cost > 0)
                            {
                                cellCache[index] = cost;
                                return dmp.GetCostString(cost);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while computing a cell is logged, and the cell shows as empty.
                Logging.Log(ex);
            }
            return string.Empty;
        }

        public override object GetRowItem(int rowIndex)
        {
            if ((RowItems.Count > 0) && (Details.Count > 0))
            {
                // Since we have multiple levels of information for a single task, we need to divide the row index
                // by the number of details to ensure we only get one TaskRowItem for each detail.
                int testIndex = (int)Math.Floor((double)rowIndex / Details.Count);
                if (testIndex >= 0 && RowItems.Count > testIndex)
                {
                    return RowItems[testIndex];
                }
            }

            return base.GetRowItem(rowIndex);
        }

        protected override void SetQuickStyles()
        {
            try
            {
                // The quick style storage is sized to the full line count before any line is
                // styled.
                ExpandQuickStyles(RowCount);

                for (int i = 0; i < RowItems.Count; i++)
                {
                    for (int j = 0; j < Details.Count; j++)
                    {
                        int rowIndex = i * Details.Count + j;

                        SetTaskStyle((TaskUsageRowItem)RowItems[i], rowIndex);
                        InvalidateRow(rowIndex);
                    }
                }
                // Update repaints the invalidated lines right away, not on a later paint message.
                Update();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }
        /// <summary>
        /// Restyles and repaints every detail line of the first item for the task. A null task is
        /// ignored, and an unknown task still triggers Update.
        /// </summary>
        public void SetTaskStyle(DMPTask task)
        {
            if (task == null)
            {
                return;
            }

            int taskRowIndex = GetRowIndex(task);

            if (taskRowIndex != -1)
            {
                for (int j = 0; j < Details.Count; j++)
                {
                    int rowIndex = taskRowIndex * Details.Count + j;

                    SetTaskStyle((TaskUsageRowItem)RowItems[taskRowIndex], rowIndex);
                    InvalidateRow(rowIndex);
                }
            }
            Update();
        }
        private void SetTaskStyle(TaskUsageRowItem row, int rowIndex)
        {
            UpdateNonQuickStyles(row, rowIndex);
        }
        /// <summary>
        /// The Rows.Count check keeps indexes computed from RowItems from reaching past the grid's
        /// real lines.
        /// </summary>
        private void UpdateNonQuickStyles(TaskUsageRowItem row, int rowIndex)
        {
            if (row != null && Rows.Count > rowIndex)
            {
                // If this row is an assignment, reset the formatting
                if (row.Assignment != null)
                {
                    Rows[rowIndex].DefaultCellStyle.Font = DefaultCellStyle.Font;
                    Rows[rowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    // We have a task, should it be made expired?
                    if (row.Task.TaskExternalTask)
                    {
                        Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Gray;
                    }
                    else
                    {
                        Rows[rowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a cell colour by the first state that applies: accepted, rejected, user
        /// selection, detail errors, conflicts, otherwise the change's suggested colour. Accepted
        /// and rejected changes are coloured only when the transaction settings show them.
        /// </summary>
        private void UpdateCellStyle(ChangeListDescriptor CD, RowTagInfo.CellChange CT)
        {
            if (CD.IsAccepted)
            {
                if (TransactionSettings.ShowAccepted(CD))
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
                }
            }
            else if (CD.IsRejected)
            {
                if (TransactionSettings.ShowRejected(CD))
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
                }
            }
            else if (CD.UserMadeSelection)
            {
                // A user selection with a chosen value is coloured as accepted. One without a
                // value is coloured as rejected.
                if (CD.SelectedValue != null)
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
                }
                else
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
                }
            }
            else if (CD.hasDetailErrors)
            {
                CT.CellBackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
            }
            else if (CD.hasConflicts)
            {
                CT.CellBackgroundColor = Properties.Settings.Default.ColorConflictedTransaction;
            }
            else
            {
                CT.CellBackgroundColor = CD.SuggestedColor;
            }

            // The changed border is set independently of the colour chosen above.
            if (ShowChangedBorder && TransactionSettings.ShowChanged(CD))
            {
                CT.PaintHighlightBorder = true;
            }
            else
            {
                CT.PaintHighlightBorder = false;
            }
        }

        /// <summary>
        /// A non-null cell is resolved by its position, ignoring obj. The base handles only a null
        /// cell.
        /// </summary>
        public override ChangeListDescriptor GetChangesForCell(DMBase obj, DataGridViewCell cell)
        {
            if (cell != null)
            {
                return GetChangesForCell(cell.RowIndex, cell.ColumnIndex);
            }
            return base.GetChangesForCell(obj, cell);
        }
        /// <summary>
        /// Returns the pending suggested change for a cell, or null. Only the work and actual work
        /// lines can carry one. This keeps OnCellPainting and the tooltips from marking other
        /// lines.
        /// </summary>
        public ChangeListDescriptor GetChangesForCell(int rowIndex, int columnIndex)
        {
            ChangeListDescriptor CD = null;

            TaskUsageRowItem tr = GetTaskUsageRowItem(rowIndex);
            if (tr != null)
            {
                // Try to find the detail row
                String lvlDetailLabel = Details[rowIndex % Details.Count];
                DateTime start, end;
                GetColumnDates(columnIndex, out start, out end);

                switch (lvlDetailLabel)
                {
                    case "TaskActualWork":
                        if (tr.Assignment != null)
                        {
                            CD = tr.Assignment.GetSuggestedTimephasedCompleted(start, end);
                        }
                        else if (tr.Task != null)
                        {
                            CD = tr.Task.DMPT.GetSuggestedTimephasedCompleted(start, end);
                        }
                        break;
                    case "TaskWork":
                        if (tr.Assignment != null)
                        {
                            CD = tr.Assignment.GetSuggestedTimephasedPlanned(start, end);
                        }
                        else if (tr.Task != null)
                        {
                            CD = tr.Task.DMPT.GetSuggestedTimephasedPlanned(start, end);
                        }
                        break;
                    default:
                        break;
                }
            }
            return CD;
        }
        public override string GetCellProperty(DataGridViewCell currentCell)
        {
            return GetCellProperty(currentCell.RowIndex, currentCell.ColumnIndex);
        }
        /// <summary>
        /// Starts with the line's detail label, and for work lines replaces it with the timephased
        /// property name for the cell's range. Other lines, or a line with no item, return the
        /// label itself.
        /// </summary>
        public string GetCellProperty(int rowIndex, int columnIndex)
        {
            String psst = Details[rowIndex % Details.Count];
            TaskUsageRowItem tr = GetTaskUsageRowItem(rowIndex);
            if (tr != null)
            {
                // Try to find the detail row
                String lvlDetailLabel = Details[rowIndex % Details.Count];
                DateTime start, end;
                GetColumnDates(columnIndex, out start, out end);

                switch (lvlDetailLabel)
                {
                    case "TaskActualWork":
                        if (tr.Assignment != null)
                        {
                            psst = tr.Assignment.GetTimephasedCompletedProperty(start, end);
                        }
                        else if (tr.Task != null)
                        {
                            psst = tr.Task.DMPT.GetTimephasedCompletedProperty(start, end);
                        }
                        break;
                    case "TaskWork":
                        if (tr.Assignment != null)
                        {
                            psst = tr.Assignment.GetTimephasedPlannedProperty(start, end);
                        }
                        else if (tr.Task != null)
                        {
                            psst = tr.Task.DMPT.GetTimephasedPlannedProperty(start, end);
                        }
                        break;
                    default:
                        break;
                }
            }
            return psst;
        }

        /// <summary>
        /// Opens the change dialog for the clicked row's task when transactions are allowed.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // chain of events if user clicks and pops up conflict message box
            if (IsCurrentCellInEditMode || editedObject != null)
            {
                return;
            }
            // Header clicks report negative indexes and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            TaskUsageRowItem tr = GetTaskUsageRowItem(e.RowIndex);
            DMPTask task = tr != null ? tr.Task.DMPT : null;
            if (task != null && AllowTransactions)
            {
                ShowChanges(task);
            }
        }

        /// <summary>
        /// Builds a tooltip from the assignment or task name, the cell's detail caption and value,
        /// and the task's pending changes. Parts are separated by blank lines. Column 0, the edit
        /// state and lines without a task all give an empty tooltip.
        /// </summary>
        protected override string OnCellToolTipTextNeeded(int columnIndex, int rowIndex)
        {
            if (IsCurrentCellInEditMode || editedObject != null || columnIndex <= 0 || rowIndex < 0)
            {
                return string.Empty;
            }

            TaskUsageRowItem tr = GetTaskUsageRowItem(rowIndex);
            if (tr == null)
            {
                return string.Empty;
            }

            DMPTask task = tr.Task.DMPT;
            DMPAssignment assignment = tr.Assignment;
            if (task == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            if (assignment != null)
            {
                sb.Append("Assignment: " + assignment.ResourceName);
            }
            else
            {
                sb.Append("Task: " + task.TaskName);
            }

            String label = null;
            switch (Details[rowIndex % Details.Count])
            {
                case "TaskActualWork":
                    label = "Actual Work";
                    break;
                case "TaskWork":
                    label = "Work";
                    break;
                case "TaskCumulativeWork":
                    label = "Cumulative Work";
                    break;
                case "TaskActualCost":
                    label = "Actual Cost";
                    break;
                case "TaskCost":
                    label = "Cost";
                    break;
                default:
                    break;
            }

            // The displayed value is read back through the grid's indexer, so the tooltip matches
            // what the cell shows.
            object val = this[columnIndex, rowIndex].Value;

            if (label != null && val != null && val.ToString().Length > 0)
            {
                if (sb != null && sb.Length > 0)
                {
                    sb.Append(Environment.NewLine + Environment.NewLine);
                }

                sb.Append(label + ": " + val.ToString());
            }
            // Change details are added only for tasks with pending changes, starting with the
            // change for this cell.
            if (task.HasChanges)
            {
                ChangeListDescriptor item = GetChangesForCell(rowIndex, columnIndex);
                if (item != null)
                {
                    if (sb != null && sb.Length > 0)
                    {
                        sb.Append(Environment.NewLine + Environment.NewLine);
                    }

                    sb.Append(item.ToString());
                }

                // New tasks add who sent them and when, taken from the first entry in the task's
                // change list.
                if (task.isNew)
                {
                    item = task.changes[0];
                    if (sb != null && sb.Length > 0)
                    {
                        sb.Append(Environment.NewLine + Environment.NewLine);
                    }

                    sb.Append("New task sent by " + item.GetSender(0) + " at " + item.GetSent(0) + ".");
                }

                // A delete change found with an empty key is appended as well.
                item = ChangeListDescriptor.GetChange(task.changes, string.Empty);
                if (item != null && item.IsDeleteTask)
                {
                    if (sb != null && sb.Length > 0)
                    {
                        sb.Append(Environment.NewLine + Environment.NewLine);
                    }

                    sb.Append(item.ToString());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// ENDLIST ends this class's entries in the stored configuration list.
        /// </summary>
        enum StoreEnumerations {ENDLIST = 1000 };
        /// <summary>
        /// Appends this class's section after the base entries: the type name, then the end marker.
        /// </summary>
        internal override void StoreTableConfiguration(ArrayList AL)
        {
            base.StoreTableConfiguration(AL);

            AL.Add(GetType().ToString());
            AL.Add(StoreEnumerations.ENDLIST);
        }
        /// <summary>
        /// Reads the section written by StoreTableConfiguration, starting where the base stopped.
        /// If the type name does not match, the index passed in is returned. Otherwise entries are
        /// read up to ENDLIST, and the position after the marker is returned.
        /// </summary>
        internal override int RestoreTableConfiguration(ArrayList AL, int index)
        {
            int index0 = base.RestoreTableConfiguration(AL, index);

            if (AL[index0++].ToString() != GetType().ToString())
                return index;

            int s;
            do
            {
                // No entry tags are handled yet, so the loop only skips entries until the end
                // marker.
                s = (int)AL[index0++];
                switch (s)
                {
                    default:
                        break;
                }
            } while (s != (int)StoreEnumerations.ENDLIST);

            return index0;
        }

        #endregion

        #region Designer Support
        /// <summary>
        /// Disposes the designer component container when there is one, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Besides the designer setup, this only connects CellClick to OnCellClick, inside begin
        /// and end init calls.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            CellClick += new DataGridViewCellEventHandler(OnCellClick);
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
