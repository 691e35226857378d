/*
 * Shows values for row items over consecutive time periods in a grid. Column 0 holds detail
 * labels, and each later column covers one period of UnitsPerDivider zoom units beginning at
 * StartDate. Each row item occupies a block of Details.Count grid rows. Reload is the main entry:
 * it stores the items and time scale, creates the label column and placeholder period columns on
 * first use, sizes the period columns from a repeating width pattern, clears the value caches and
 * sets the row count. GetColumnDates supplies the period boundaries used by shading, selection and
 * edit checks, so changing StartDate or the zoom shifts every column. Selection and the current
 * cell are kept within item rows and displayed columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    public class UsageSheetDataGridViewControl : QuickDataGridViewProjectBaseControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Cache key for one cell value: its row and the period its column spans. As a struct of
        /// value fields, keys with equal rows and dates compare equal.
        /// </summary>
        protected struct CellIndex
        {
            public int rowIndex;
            public DateTime start;
            public DateTime finish;
            public CellIndex(int rowIndex, DateTime start, DateTime finish)
            {
                this.rowIndex = rowIndex;
                this.start = start;
                this.finish = finish;
            }
        }
        /// <summary>
        /// Cache key for cumulative values, which depend only on the row and the end of the period.
        /// </summary>
        protected struct CumulativeWorkCellIndex
        {
            public int rowIndex;
            public DateTime finish;
            public CumulativeWorkCellIndex(int rowIndex, DateTime finish)
            {
                this.rowIndex = rowIndex;
                this.finish = finish;
            }
        }

        /// <summary>
        /// Marker appended after this class's entries in the stored table configuration;
        /// RestoreTableConfiguration skips entries up to it.
        /// </summary>
        private enum StoreEnumerations
        {
            ENDLIST = 1000
        }

        /// <summary>
        /// Hatched pattern painted over non-work columns.
        /// </summary>
        private Brush nonWorkDayBrush = new HatchBrush(HatchStyle.Percent25, Color.Silver, Color.White);
        /// <summary>
        /// Labels of the detail lines; each row item takes one grid row per entry.
        /// </summary>
        public List<string> Details = new List<string>();
        protected  List<PropertyInfo> DetailsProperties = new List<PropertyInfo>();
        /// <summary>
        /// Pixel widths of the period columns, applied in a repeating cycle by Reload.
        /// </summary>
        protected List<double> BlockWidth = new List<double>();

        protected DateTime StartDate = DateTime.Today;
        protected GanttInterfaceHelperClass.ZOOMUNIT ZoomUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
        /// <summary>
        /// Length of one column, measured in ZoomUnits.
        /// </summary>
        protected int UnitsPerDivider = 1;

        protected List<DayOfWeek> NonWorkDays;
        protected List<GanttInterfaceHelperClass.StartStopDate> NonWorkDayExceptions;
        protected List<object> RowItems = new List<object>();
        
        /// <summary>
        /// Both caches are replaced by ResetCache on every Reload.
        /// </summary>
        protected RecentDictionary<CellIndex, double> cellCache = new RecentDictionary<CellIndex, double>();
        protected RecentDictionary<CumulativeWorkCellIndex, double> cumulativeWorkCellCache = new RecentDictionary<CumulativeWorkCellIndex, double>();

        public UsageSheetDataGridViewControl()
            : base()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            UsingQuickStyles = true;
        }

        /// <summary>
        /// The source's lists are shared by reference, not copied. Reload then rebuilds the columns
        /// and rows from a new list of the same items; this control's own empty BlockWidth is
        /// passed, so the period columns get Reload's default 50-pixel width.
        /// </summary>
        public UsageSheetDataGridViewControl(UsageSheetDataGridViewControl copy)
            : this()
        {
            // copy parameters from regular version
            this.RowItems = copy.RowItems;
            this.Details = copy.Details;
            this.DetailsProperties = copy.DetailsProperties;
            this.NonWorkDays = copy.NonWorkDays;
            this.NonWorkDayExceptions = copy.NonWorkDayExceptions;

            this.StartDate = copy.StartDate;
            this.ZoomUnits = copy.ZoomUnits;
            this.UnitsPerDivider = copy.UnitsPerDivider;
            this.Reload(copy.DMPs, new List<object>(copy.RowItems.ToArray()), copy.StartDate, copy.ZoomUnits, copy.UnitsPerDivider,BlockWidth);  // create columns and declare rows
        }

        public virtual void StartEditing(object rowItem)
        {
            Invalidate(true);
        }

        /// <summary>
        /// Clearing EditRowIndex lets OnCellPainting resume custom painting of that row.
        /// </summary>
        public virtual void EndEditing()
        {
            EditRowIndex = -1;
            Invalidate(true);
        }

        /// <summary>
        /// A cancel request is turned into ending edit mode; only the edit-ended event is sent.
        /// </summary>
        public override void CancelInlineEdit()
        {
            // disable cancelling
            SendEditModeEndedEvent();
        }

        /// <summary>
        /// Editing is refused when there is no current cell or when the whole period of its column
        /// is non-working.
        /// </summary>
        protected override bool CannotEdit()
        {
            if (CurrentCell == null || IsNonWorkColumn(CurrentCell.ColumnIndex))
                return true;
            return false;
        }

        /// <summary>
        /// Returns true only when editing may start. When another usage row item is already being
        /// edited, it returns false without setting e.Cancel.
        /// </summary>
        protected override bool InlineEditBeginCellEdit(DataGridViewCellCancelEventArgs e)
        {
            if (CannotEdit())
            {
                e.Cancel = true;
                return false;
            }
            else if (editedUsageRowItem != null)
                return false;

            return true;
        }
       
        /// <summary>
        /// Row item under inline edit; while it is non-null, InlineEditBeginCellEdit refuses new
        /// edits.
        /// </summary>
        public object editedUsageRowItem = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DefaultCellStyle = dataGridViewCellStyle1;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        public List<object> GetRowItems()
        {
            // return a copy of item, which is important
            return new List<object>(RowItems.ToArray());
        }

        /// <summary>
        /// The getter returns the item of the top visible row, or null when no row is displayed.
        /// </summary>
        public override object FirstDisplayedRowItem
        {
            get
            {
                if (this.FirstDisplayedScrollingRowIndex != -1)
                {
                    return GetRowItem(this.FirstDisplayedScrollingRowIndex);
                }
                return null;
            }
            set
            {
                // Scrolls only when the control has a height. The item's index times the rows per
                // item gives its first grid row; for example, index 2 with 3 details scrolls to
                // row 6. Items not in RowItems are ignored.
                if (Height > 0)
                {
                    if (RowItems.Contains(value))
                    {
                        int rowIndex = RowItems.IndexOf(value) * Math.Max(1, Details.Count);
                        if (rowIndex != -1 && rowIndex < this.RowCount)
                            this.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
            }
        }
        public DateTime GetColumnStartDate(DateTime finish)
        {
            return GanttInterfaceHelperClass.AddToPeriod(this.ZoomUnits, finish, -this.UnitsPerDivider);
        }
        public DateTime GetColumnFinishDate(DateTime start)
        {
            return GanttInterfaceHelperClass.AddToPeriod(this.ZoomUnits, start, this.UnitsPerDivider);
        }
        /// <summary>
        /// Built from the ticks, so the returned value has Unspecified Kind.
        /// </summary>
        public DateTime GetStartDate()
        {
            return new DateTime(StartDate.Ticks);
        }
        /// <summary>
        /// Moving the start shifts every column's period, so the grid repaints and an open editor
        /// is moved to the cell's new location.
        /// </summary>
        public void SetStartDate(DateTime date)
        {
            this.StartDate = date;
            Invalidate(true);
            if (this.EditRowIndex != -1)
                this.EditCellLocationChanged();
        }
        /// <summary>
        /// Adds columns until the periods reach the given date and never removes any. For example,
        /// with a start of Jan 1, a date of Jan 3 and one-day steps, the loop counts 3 columns: the
        /// label column plus Jan 1 and Jan 2.
        /// </summary>
        public void SetEndDate(DateTime date)
        {
            int newColumnCount = 1;
            for (DateTime columnFinish = this.StartDate; columnFinish < date; columnFinish = GetColumnFinishDate(columnFinish))
                newColumnCount++;
            for (int i = this.ColumnCount; i < newColumnCount; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = i.ToString();
                this.Columns.Add(column);
            }
        }

        /// <summary>
        /// Finds the period column that contains start (start inclusive, finish exclusive) and
        /// makes its cell current. Errors while setting it are logged; if no column matches,
        /// nothing changes.
        /// </summary>
        public void SelectCell(int rowIndex, DateTime start)
        {
            for (int col = 1; col < this.ColumnCount; col++)
            {
                DateTime columnStart, columnFinish;
                this.GetColumnDates(col, out columnStart, out columnFinish);
                if (start >= columnStart && start < columnFinish)
                {
                    try
                    {
                        this.CurrentCell = this[col,rowIndex];
                    }
                    catch (Exception ex)
                    {
                        Logging.Log(ex);
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Height of one item's block: the template height times the detail count, with at least
        /// one row.
        /// </summary>
        public int GetRowHeight()
        {
            return this.RowTemplate.Height * Math.Max(1, Details.Count);
        }
        public void SetNonWorkingDays(List<DayOfWeek> nonWorkDays, List<GanttInterfaceHelperClass.StartStopDate> nonWorkDayExceptions)
        {
            NonWorkDays = nonWorkDays;
            NonWorkDayExceptions = nonWorkDayExceptions;
        }
        protected bool isNonWorkDate(DateTime date)
        {
            // Nonwork dates only apply to Days and Quarters. 
            //    Weeks always have a work day, months as well.
            if (this.ZoomUnits < GanttInterfaceHelperClass.ZOOMUNIT.DAY)
                return false;

            // DAY columns spanning more than 2 days are never treated as non-work.
            if (this.ZoomUnits == GanttInterfaceHelperClass.ZOOMUNIT.DAY && this.UnitsPerDivider > 2)
                return false;

            bool bRet = false;
            // A date is non-work if its weekday is listed, or if its day falls inside any
            // exception range, with both ends inclusive.
            if (NonWorkDays != null && NonWorkDays.Contains(date.DayOfWeek))
                bRet = true;
            else if (NonWorkDayExceptions != null)
            {
                try
                {
                    bRet = NonWorkDayExceptions.Exists(delegate(GanttInterfaceHelperClass.StartStopDate t)
                            {
                                return (t.StartDate.Date <= date.Date && date.Date <= t.StopDate.Date);
                            });
                }
                catch { }
            }
            return bRet;
        }

        /// <summary>
        /// A column counts as non-work only when both its first and last instants do. Testing 1 ms
        /// inside each end avoids the finish instant, which is the start of the next period; for
        /// example, a two-day Saturday–Sunday column is shaded when both days are listed, but
        /// Friday–Saturday is not.
        /// </summary>
        protected bool IsNonWorkColumn(int columnIndex)
        {
            DateTime start, finish;
            this.GetColumnDates(columnIndex, out start, out finish);
            return this.isNonWorkDate(start + TimeSpan.FromMilliseconds(1)) && // beginning of column
                this.isNonWorkDate(finish - TimeSpan.FromMilliseconds(1)); // end of column
        }
       
        /// <summary>
        /// Column 1 starts at StartDate, and column n starts (n-1)*UnitsPerDivider units later; for
        /// example, column 3 with 2 units per divider begins 4 units after StartDate.
        /// </summary>
        public void GetColumnDates(int columnIndex, out DateTime start, out DateTime finish)
        {
            start = GanttInterfaceHelperClass.AddToPeriod(this.ZoomUnits, this.StartDate, (columnIndex-1) * this.UnitsPerDivider);
            finish = GanttInterfaceHelperClass.AddToPeriod(this.ZoomUnits, start, this.UnitsPerDivider);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // The row being edited and rows without an item keep the base painting.
            if (e.RowIndex == EditRowIndex || GetRowItem(e.RowIndex) == null)
                return;

            if (e.ColumnIndex > 0 &&  IsNonWorkColumn(e.ColumnIndex))
            {
                // this is a non-work area, paint it differently
                Rectangle newRect = e.CellBounds;
                // Shrinking by one pixel keeps the grid lines visible around the hatch.
                newRect.Height -= 1;
                newRect.Width -= 1;

                // Ensure that the cell has been selected because selected cells
                // must be painted a specific manner.
                if ((e.State & DataGridViewElementStates.Selected) != 0 &&
                    (e.PaintParts & DataGridViewPaintParts.SelectionBackground) != 0)
                {
                    // Because the cell is drawn explicitly, the background
                    // should be drawn in the style of a selected cell.
                    e.PaintBackground(e.CellBounds, true);
                }
                else
                {
                    // Draw the custom background.
                    e.PaintBackground(e.CellBounds, false);

                    e.Graphics.FillRectangle(this.nonWorkDayBrush, newRect);
                }
                e.PaintContent(e.CellBounds);

                // Mark this cell as having painted its own border so that 
                // the default RenderingCellValueEventArgs border
                // does not appear.
                e.Handled = true;
            }
            else if ((e.State & DataGridViewElementStates.Selected) != 0 &&
                (e.PaintParts & DataGridViewPaintParts.SelectionBackground) != 0)
            {
                // Ensure that the cell has been selected because selected cells
                // must be painted a specific manner.

                // Because the cell is drawn explicitly, the background
                // should be drawn in the style of a selected cell.
                e.PaintBackground(e.CellBounds, true);

                // then paint the contents
                e.PaintContent(e.CellBounds);
            }

            return;
        }
        /// <summary>
        /// Returns a new brush on each call, with the same hatch as nonWorkDayBrush.
        /// </summary>
        public override System.Drawing.Brush GetCellBackBrush(int columnIndex, int rowIndex)
        {
            if (columnIndex > 0 && this.IsNonWorkColumn(columnIndex))
            {
                return new HatchBrush(HatchStyle.Percent25, Color.Silver, Color.White);
            }
            else
                return base.GetCellBackBrush(columnIndex, rowIndex);
        }
        protected virtual void ResetCache()
        {
            cellCache = null;
            // Fresh caches are created with a capacity argument of 5000.
            cellCache = new RecentDictionary<CellIndex, double>(5000);

            cumulativeWorkCellCache = null;
            cumulativeWorkCellCache = new RecentDictionary<CumulativeWorkCellIndex, double>(5000);
        }
        /// <summary>
        /// Measures the widest formatted text in the period columns across all rows and adds 15 px
        /// of padding, with a minimum of 50; for example, a widest text of 42.7 gives 57.
        /// </summary>
        public int GetMaxColumnWidth()
        {
            double width = 0;
            using (System.Drawing.Graphics graphics = this.CreateGraphics())
            {
                foreach (DataGridViewRow row in this.Rows)
                {
                    for (int cellIndex = 1; cellIndex < this.ColumnCount; cellIndex++)
                    {
                        DataGridViewCell cell = row.Cells[cellIndex];

                        object strObject = cell.FormattedValue;
                        if (strObject != null)
                        {
                            SizeF strSize = graphics.MeasureString(strObject.ToString(),
                                cell.Style.Font != null ? cell.Style.Font : this.DefaultCellStyle.Font);
                            if (strSize.Width > width)
                                width = strSize.Width;
                        }
                    }
                }
            }
            return Math.Max((int)width + 15, 50);
        }
        /// <summary>
        /// The lists are stored by reference and take effect at the next Reload, which uses
        /// Details.Count for the row count.
        /// </summary>
        public void SetDetails(List<string> details, List<PropertyInfo> detailsProperties)
        {
            this.Details = details;
            this.DetailsProperties = detailsProperties;
        }
        public virtual void Reload(List<DataManagerProject> DMPs, List<object> items, DateTime startDate, GanttInterfaceHelperClass.ZOOMUNIT zoomUnits, int unitsPerDivider, List<double> blockWidth)
        {
            // Events and painting stay suspended while the grid is rebuilt and are restored at the
            // end.
            SuspendEvents();
            FreezePainting = true;
            this.DMPs = DMPs;
            this.RowItems = items;
            this.StartDate = startDate;
            this.ZoomUnits = zoomUnits;
            this.UnitsPerDivider = unitsPerDivider;
            this.BlockWidth = blockWidth;
            // An empty width list gets one 50 px entry, so the modulo below never divides by zero.
            if (BlockWidth.Count == 0)
                BlockWidth.Add(50);
            // The label column and the placeholder period columns are created only when the grid
            // has at most one column.
            if (this.Columns.Count <= 1)
            {
                this.Columns.Add("DetailsColumn", "Details");
                Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                CreateColumns();  // create basic columns  (will be more columns added later)
            }
            this.Columns[0].Width = 80;  // always

            // set width of usuage columns based on blockwidth
            double ideal = 0d;
            double aggregate = 0d;
            // Rounding error is carried forward so column edges stay within half a pixel of the
            // ideal positions. For example, with widths [33.4] the columns become 33, then
            // round(33.8)=34, then round(33.2)=33, totaling 100 against an ideal of 100.2.
            for (int col = 1; col < this.Columns.Count; col++)  // skip the first column
            {
                DataGridViewColumn column = this.Columns[col];
                double offset = ideal-aggregate;  // how much we bump off from the correct time
                column.Width = (int)Math.Round(blockWidth[(col - 1) % blockWidth.Count] + offset);  // pixel position (not including the first column
                ideal += blockWidth[(col - 1) % blockWidth.Count];  // where we be at currently
                aggregate += column.Width;
            }
            ResetCache();
            // Items plus one extra block after the last item; with no details there are zero rows.
            this.RowCount = (items.Count+1) * this.Details.Count;
            this.SetQuickStyles();

            FreezePainting = false;
            ResumeEvents();
        }
        /// <summary>
        /// Adds 49 placeholder period columns named 1 to 49.
        /// </summary>
        protected virtual void CreateColumns()
        {
            for (int col = 1; col < 50; col++)
            {
                // add some default data columns, placeholders
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = col.ToString();
                this.Columns.Add(column);
            }
        }

        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
        {
            // Rows in the trailing block after the last item cannot be selected, and a selected
            // column is moved back to the last displayed column index.
            if (rowIndex >= RowItems.Count * Details.Count)
                selected = false;
            if (selected && columnIndex >= this.DisplayedColumnCount(false))
            {
                columnIndex = DisplayedColumnCount(false) - 1;
            }
            base.SetSelectedCellCore(columnIndex, rowIndex, selected);
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            // The current cell cannot move into the trailing block. A column beyond the displayed
            // count scrolls the grid back to its first column, raises a horizontal scroll event
            // and refuses the move.
            if (rowIndex >= RowItems.Count*Details.Count)
                return false;

            if (columnIndex >= DisplayedColumnCount(false))
            {
                columnIndex = DisplayedColumnCount(false) - 1;
                this.FirstDisplayedScrollingColumnIndex = 0;
                this.OnScroll(new ScrollEventArgs(ScrollEventType.SmallIncrement, 0, 1, ScrollOrientation.HorizontalScroll));
                return false;
            }

            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }
        internal override void StoreTableConfiguration(System.Collections.ArrayList AL)
        {
            base.StoreTableConfiguration (AL);
            // This class's entries follow the base entries: its type name, then the end marker.
            AL.Add(this.GetType().ToString());
            AL.Add(StoreEnumerations.ENDLIST);
        }
        internal override int RestoreTableConfiguration(ArrayList AL, int index)
        {
            int position = base.RestoreTableConfiguration (AL, index);
            // A mismatched type name returns the original index; otherwise entries are skipped up
            // to ENDLIST and the position after it is returned.
            if (AL[position++].ToString() != this.GetType().ToString()) return index;    // something is wrong
            int x;
            while ((x = ((int)AL[position++])) != (int)StoreEnumerations.ENDLIST) { }
            return position;
        }
    }
}
