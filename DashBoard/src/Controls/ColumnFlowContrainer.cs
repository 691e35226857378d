/*
 * Arranges items, which are controls implementing IColumnFlowContainerItem, in a variable number
 * of top-down FlowLayoutPanel columns that sit in one row of tableLayoutPanel1, and lets the user
 * drag items between columns. The columns list and the table cells are kept in step, so columns[i]
 * is table column i. columnItems remembers the arrangement for each column count, so returning to
 * an earlier count can restore it. Adding, removing, dropping or resizing ends in
 * AdjustTableHeight, which shares the vertical space among the items through GetPreferredHeight.
 * Painting is suspended through a counter around batches of layout changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoTia.Windows.PInvokes;
using System.Drawing;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls
{
    public partial class ColumnFlowContrainer : UserControl
    {
        /// <summary>
        /// Raised with the item as sender by AddItems, by AddItem and when a drag is dropped.
        /// </summary>
        public event EventHandler ItemAdded;

        /// <summary>
        /// Raised by RemoveItem, and during a drag when the control leaves the column it was in.
        /// </summary>
        public event EventHandler ItemRemoved;


        /// <summary>
        /// Works as a nesting counter. Each true increments it and each false decrements it. Redraw
        /// is turned off when the count goes from 0 to 1, and turned back on with a full invalidate
        /// when it returns to 0.
        /// </summary>
        protected bool FreezePainting
        {
            get { return paintFrozen > 0; }
            set
            {
                // A true is ignored before the handle exists or while the control is hidden. The
                // matching false then finds the count at zero and returns, so the count never goes
                // below zero.
                if (value && IsHandleCreated && Visible)
                {
                    if (paintFrozen++ == 0)
                    {
                        Win32.SetRedraw(this.Handle, false);
                    }
                }
                if (!value)
                {
                    if (paintFrozen == 0)
                    {
                        return;
                    }
                    if (--paintFrozen == 0)
                    {
                        Win32.SetRedraw(this.Handle, true);
                        this.Invalidate(true);
                    }
                }
            }
        }

        private int paintFrozen = 0;
        
        /// <summary>
        /// The designer sets the table to two columns, so this creates one FlowLayoutPanel for each
        /// of those starting cells.
        /// </summary>
        public ColumnFlowContrainer()
        {
            InitializeComponent();
            for (int context = 0; context < ColumnCount; context++)
            {
                AddColumn(context);
            }
        }

        private List<FlowLayoutPanel> columns = new List<FlowLayoutPanel>();
        /// <summary>
        /// Keyed by column count. Each value is a snapshot of the items in each column, in child
        /// order, taken while that count was active. The value can be null when there were no
        /// items.
        /// </summary>
        private Dictionary<int, List<List<IColumnFlowContainerItem>>> columnItems = new Dictionary<int, List<List<IColumnFlowContainerItem>>>();

        public int ItemCount
        {
            get
            {
                int itemCount = 0;
                foreach (FlowLayoutPanel column in this.columns)
                {
                    foreach (Control control in column.Controls)
                    {
                        itemCount += 1;
                    }
                }
                return itemCount;
            }
        }

        /// <summary>
        /// Values of zero or less become 1. Shrinking or growing first stores the current
        /// arrangement under the current count. Then, if a snapshot exists for the new count, it is
        /// reapplied through AddItems.
        /// </summary>
        public int ColumnCount
        {
            get { return tableLayoutPanel1.ColumnCount; }
            set
            {
                if (value <= 0)
                {
                    value = 1;
                }
                if (value < ColumnCount)
                {
                    FreezePainting = true;
                    columnItems[ColumnCount] = GetColumnItems();
                    // Removes columns from the right. Each removed column's controls are dealt
                    // round-robin into the surviving columns, starting at column 0. For example,
                    // going from 3 to 2 with A, B and C in column 2 puts A in column 0, B in
                    // column 1 and C in column 0.
                    for (int i = ColumnCount - 1; i >= value; --i)
                    {
                        int j = 0;
                        FlowLayoutPanel column = columns[i];
                        columns.Remove(column);
                        while (column.Controls.Count > 0)
                        {
                            Control cntrl = column.Controls[0];
                            column.Controls.RemoveAt(0);
                            columns[j++].Controls.Add(cntrl);
                            if (j >= value) j = 0;
                        }
                        tableLayoutPanel1.ColumnStyles.RemoveAt(i);
                        tableLayoutPanel1.Controls.Remove(column);
                        tableLayoutPanel1.ColumnCount -= 1;
                    }

                    // By now ColumnCount equals value, so every column gets an equal share. With 3
                    // columns that is about 33.33 percent each.
                    float pct = (float)(100.0 / ColumnCount);
                    for (int i = 0; i < ColumnCount; ++i)
                    {
                        if (tableLayoutPanel1.ColumnStyles.Count < i)
                        {
                            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, pct));
                        }
                        else
                        {
                            tableLayoutPanel1.ColumnStyles[i].SizeType = SizeType.Percent;
                            tableLayoutPanel1.ColumnStyles[i].Width = pct;
                        }
                    }
                    // AddItems clears every column and re-adds items from the stored snapshot,
                    // which replaces the round-robin placement. A stored null makes AddItems fall
                    // back to the current arrangement.
                    if (columnItems.ContainsKey(value))
                    {
                        AddItems(columnItems[value]);
                    }

                    AdjustTableHeight();
                    FreezePainting = false;
                }
                else if (value > ColumnCount)
                {
                    FreezePainting = true;
                    columnItems[ColumnCount] = GetColumnItems();
                    // New table columns get empty panels. If no snapshot exists for the new count,
                    // the existing items stay where they are.
                    for (int i = ColumnCount; i < value; ++i)
                    {
                        tableLayoutPanel1.ColumnCount += 1;
                        AddColumn(i);
                        
                    }
                    if (columnItems.ContainsKey(value))
                    {
                        AddItems(columnItems[value]);
                    }
                    
                    float pct = (float) (100.0 / ColumnCount);
                    tableLayoutPanel1.ColumnStyles.Clear();
                    for (int i = 0; i < ColumnCount; ++i)
                    {
                        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, pct));
                    }
                    FreezePainting = false;
                }
                tableLayoutPanel1.ColumnCount = value;
            }
        }

        /// <summary>
        /// Returns one list per column, with items in child order, or null when no column holds any
        /// control. A child that does not implement IColumnFlowContainerItem makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public List<List<IColumnFlowContainerItem>> GetColumnItems()
        {
            int count = 0;
            List<List<IColumnFlowContainerItem>> listItems = new List<List<IColumnFlowContainerItem>>();
            foreach (FlowLayoutPanel column in columns)
            {
                List<IColumnFlowContainerItem> items = new List<IColumnFlowContainerItem>();
                listItems.Add(items);
                foreach (Control ctrl in column.Controls)
                {
                    items.Add((IColumnFlowContainerItem)ctrl);
                    count += 1;
                }
            }
            if (count == 0)
            {
                return null;
            }
            return listItems;
        }

        /// <summary>
        /// A null argument means redraw the current arrangement. If there are no items at all,
        /// nothing happens. Lists beyond ColumnCount are ignored, and fewer lists than columns
        /// leave the extra columns empty.
        /// </summary>
        public void AddItems(List<List<IColumnFlowContainerItem>> items)
        {
            if (items == null)
            {
                items = GetColumnItems();
                if (items == null)
                {
                    return;
                }
            }
            FreezePainting = true;
            foreach (FlowLayoutPanel column in columns)
            {
                column.Controls.Clear();
            }
            // Records the arrangement being applied as the snapshot for the current count.
            columnItems[ColumnCount] = items;
            for (int i = 0; i < ColumnCount && i < items.Count; ++i)
            {
                FlowLayoutPanel column = columns[i];
                foreach (IColumnFlowContainerItem item in items[i])
                {
                    item.PreferredHeightChanged += new EventHandler(item_PreferredHeightChanged);
                    item.PreferredWidthChanged += new EventHandler(item_PreferredWidthChanged);
                    Control itemAsControl = item as Control;
                    column.Controls.Add(itemAsControl);
                    // Gives the item equal margins on both sides. With a column client width of
                    // 300 and an item at X = 3, the width becomes 294.
                    itemAsControl.Width = column.ClientSize.Width - itemAsControl.Location.X * 2;
                    if (ItemAdded != null)
                    {
                        ItemAdded(item, EventArgs.Empty);
                    }
                }
            }
            AdjustTableHeight();
            FreezePainting = false;
        }

        /// <summary>
        /// Picks the column with the fewest children. Because the test is &lt;=, ties go to the
        /// rightmost column: with counts [2, 1, 1] the item goes to column 2. The item is appended
        /// at the end.
        /// </summary>
        public void AddItem(IColumnFlowContainerItem item)
        {
            int index = 0;
            int min = int.MaxValue;
            for (int i = 0; i < columns.Count; ++i)
            {
                if (columns[i].Controls.Count <= min)
                {
                    min = columns[i].Controls.Count;
                    index = i;
                }
            }
            this.AddItem(columns[index], item, -1);
        }

        /// <summary>
        /// A null column means the last column. An index of -1 appends the item; any other value
        /// moves it to that position.
        /// </summary>
        public void AddItem(FlowLayoutPanel column, IColumnFlowContainerItem item, int index)
        {
            if (column == null)
            {
                column = columns[ColumnCount - 1];
            }
            item.PreferredHeightChanged += new EventHandler(item_PreferredHeightChanged);
            item.PreferredWidthChanged += new EventHandler(item_PreferredWidthChanged);
            Control itemAsControl = item as Control;
            column.Controls.Add(itemAsControl);
            itemAsControl.Width = column.ClientSize.Width - itemAsControl.Location.X * 2;
            if (index != -1)
            {
                column.Controls.SetChildIndex(itemAsControl, index);
            }
            // Snapshots for other column counts would lack the new item, so all of them are
            // dropped. Only the current arrangement is kept.
            columnItems.Clear();
            columnItems[ColumnCount] = GetColumnItems();
            AdjustTableHeight();
            if (ItemAdded != null)
            {
                ItemAdded(item, EventArgs.Empty);
            }
        }

        public FlowLayoutPanel RemoveItem(IColumnFlowContainerItem item)
        {
            int index = -1;
            return this.RemoveItem(item, ref index);
        }

        /// <summary>
        /// index receives the item's former position in its column, or -1 if no column holds it.
        /// The return value is that column, or null. Detaching with a new delegate works because
        /// delegates compare equal by target and method.
        /// </summary>
        public FlowLayoutPanel RemoveItem(IColumnFlowContainerItem item, ref int index)
        {
            index = -1;
            Control itemAsControl = item as Control;
            for (int i = 0; i < columns.Count; ++i)
            {
                FlowLayoutPanel column = columns[i];
                if (column.Controls.Contains(itemAsControl))
                {
                    item.PreferredHeightChanged -= new EventHandler(item_PreferredHeightChanged);
                    item.PreferredWidthChanged -= new EventHandler(item_PreferredWidthChanged);
                    index = column.Controls.GetChildIndex(itemAsControl);
                    column.Controls.Remove(itemAsControl);
                    if (ItemRemoved != null)
                    {
                        ItemRemoved(item, EventArgs.Empty);
                    }
                    // As in AddItem, the snapshots for other counts no longer match the items, so
                    // they are all discarded.
                    columnItems.Clear();
                    columnItems[ColumnCount] = GetColumnItems();
                    AdjustTableHeight();
                    return column;
                }
            }
            return null;
        }

        /// <summary>
        /// Vertical space counted for each item in the height arithmetic, on top of the item's own
        /// height.
        /// </summary>
        private const int itemMargin = 6;

        void item_PreferredHeightChanged(object sender, EventArgs e)
        {
            AdjustTableHeight();
        }

        /// <summary>
        /// Width changes need no handling here, because widths come only from the column width.
        /// </summary>
        void item_PreferredWidthChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Callers must pass the next index in order, because the panel is appended to columns and
        /// placed in that table column of row 0. Dock fill makes the panel follow its cell's size,
        /// and AllowDrop plus the three drag handlers make it a drop target.
        /// </summary>
        private void AddColumn(int columnIndex)
        {
            FlowLayoutPanel column = new FlowLayoutPanel();
            column.FlowDirection = FlowDirection.TopDown;
            column.WrapContents = false;
            column.Dock = DockStyle.Fill;
            column.Resize += new EventHandler(column_Resize);
            column.AllowDrop = true;
            column.DragEnter += new DragEventHandler(column_DragEnter);
            column.DragOver += new DragEventHandler(column_DragOver);
            column.DragDrop += new DragEventHandler(column_DragDrop);
            columns.Add(column);
            tableLayoutPanel1.Controls.Add(column, columnIndex, 0);
        }




        /// <summary>
        /// Always returns 0, so subtracting it leaves the widths unchanged.
        /// </summary>
        private int ScrollBarWidthAdjustment
        {
            get
            {
                return 0;
            }
        }

        

        /// <summary>
        /// For each column, first offers every item an equal share of the height, then hands any
        /// leftover to the items from the bottom up. The table is sized to the tallest column, so
        /// the AutoScroll container can scroll when it overflows. Exceptions are logged and
        /// swallowed, and the unfreeze after the catch keeps the freeze counter balanced.
        /// </summary>
        private void AdjustTableHeight()
        {
            FreezePainting = true;
            try
            {
                int totalHeight = 0;
                int availableHeight = this.ClientSize.Height - 15;
                for (int columnIndex = 0; columnIndex < ColumnCount && columnIndex < columns.Count; ++columnIndex)
                {
                    FlowLayoutPanel column = columns[columnIndex];
                    int childHeight = 10; // top margin (10)
                    int items = column.Controls.Count;
                    if (items > 0)
                    {
                        // With a client height of 415, availableHeight is 400. For 3 items, avg is
                        // (400 - 18) / 3 = 127. The items > 0 guard prevents division by zero.
                        int avg = (availableHeight - items * itemMargin) / items;
                        int available = availableHeight;
                        for (int itemIndex = 0; itemIndex < items; ++itemIndex)
                        {
                            IColumnFlowContainerItem item = (IColumnFlowContainerItem)column.Controls[itemIndex];
                            Control itemAsControl = item as Control;
                            int height = item.GetPreferredHeight(avg);
                            itemAsControl.Height = height;
                            itemAsControl.Width = column.ClientSize.Width - itemAsControl.Location.X * 2 - this.ScrollBarWidthAdjustment;
                            childHeight += height + itemMargin;
                            available -= height + itemMargin;
                        }

                        // Continuing the example: if each item asks for 100, then 400 - 3 * 106 =
                        // 82 remains. The last item is then offered 182; if it takes all of it,
                        // available reaches 0 and the loop stops.
                        if (available > 0)
                        {
                            for (int itemIndex = items - 1; itemIndex >= 0 && available > 0; --itemIndex)
                            {
                                IColumnFlowContainerItem item = (IColumnFlowContainerItem)column.Controls[itemIndex];
                                Control itemAsControl = item as Control;
                                int curHeight = itemAsControl.Height;
                                int newHeight = item.GetPreferredHeight(curHeight + available);
                                itemAsControl.Height = newHeight;
                                itemAsControl.Width = column.ClientSize.Width - itemAsControl.Location.X * 2;
                                available -= newHeight - curHeight;
                                childHeight += newHeight - curHeight;
                            }
                        }
                    }
                    if (childHeight > totalHeight)
                    {
                        totalHeight = childHeight;
                    }
                }
                // childHeight started at 10 for the top margin and includes every item plus its
                // margin. The tallest column decides the table height.
                this.tableLayoutPanel1.ClientSize = new Size(tableLayoutPanel1.ClientSize.Width, totalHeight);
            }
            catch (Exception x)
            {
                Logging.Log(x);
            }
            FreezePainting = false;
        }


        /// <summary>
        /// During a drag, these hold the column the control was last placed in and its last child
        /// index. column_DragDrop resets both.
        /// </summary>
        private FlowLayoutPanel currentDragColumn = null;
        private int currentIndex = -1;

        /// <summary>
        /// Accepts only DragDropControlWrapper data; anything else is refused. When the drag enters
        /// a new column, the control is moved over from the column it was last placed in. On the
        /// first entry of a drag there is no such column, so only the position is set.
        /// </summary>
        private void column_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragDropControlWrapper)))
            {
                FlowLayoutPanel column = (FlowLayoutPanel)sender;
                DragDropControlWrapper ddcw = (DragDropControlWrapper)e.Data.GetData(typeof(DragDropControlWrapper));
                Control ctrl = ddcw.Control;
                if (currentDragColumn != null)
                {
                    currentDragColumn.Controls.Remove(ctrl);
                    if (ItemRemoved != null)
                    {
                        ItemRemoved(ddcw.Control, EventArgs.Empty);
                    }
                    column.Controls.Add(ctrl);
                    AdjustTableHeight();
                }
                currentDragColumn = column;
                MoveDragDropControl(column, ctrl, new Point(e.X, e.Y));
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Repositions the dragged control on every mouse move. Data without a wrapper is ignored.
        /// </summary>
        private void column_DragOver(object sender, DragEventArgs e)
        {
            FlowLayoutPanel column = (FlowLayoutPanel)sender;
            DragDropControlWrapper ddcw = (DragDropControlWrapper)e.Data.GetData(typeof(DragDropControlWrapper));
            if (ddcw == null) return;
            MoveDragDropControl(column, ddcw.Control, new Point(e.X, e.Y));
        }

        /// <summary>
        /// Fixes the final position, then clears the drag state so the next drag does not try to
        /// take the control out of a stale column.
        /// </summary>
        private void column_DragDrop(object sender, DragEventArgs e)
        {
            FlowLayoutPanel column = (FlowLayoutPanel)sender;
            DragDropControlWrapper ddcw = (DragDropControlWrapper)e.Data.GetData(typeof(DragDropControlWrapper));
            MoveDragDropControl(column, ddcw.Control, new Point(e.X, e.Y));
            if (ItemAdded != null)
            {
                ItemAdded(ddcw.Control, EventArgs.Empty);
            }
            AdjustTableHeight();
            currentDragColumn = null;
            currentIndex = -1;
        }

        /// <summary>
        /// Converts the screen point from the drag event into column coordinates. Over a child, the
        /// dragged control takes that child's index. Within 20 pixels of the top it goes first, and
        /// within 20 pixels of the bottom it goes last. Otherwise it keeps the previous index. The
        /// snapshot for the current count is then refreshed.
        /// </summary>
        private void MoveDragDropControl(FlowLayoutPanel column, Control control, Point point)
        {
            Point clientPoint = column.PointToClient(point);
            Control child = column.GetChildAtPoint(clientPoint);
            int newIndex = currentIndex;
            if (child != null)
            {
                newIndex = column.Controls.GetChildIndex(child, false);
            }
            else
            {
                if (clientPoint.Y < 20)
                {
                    newIndex = 0;
                }
                else if (clientPoint.Y > column.Height - 20)
                {
                    newIndex = column.Controls.Count - 1;
                }
            }
            currentIndex = newIndex;
            column.Controls.SetChildIndex(control, newIndex);
            columnItems[ColumnCount] = GetColumnItems();
        }

        /// <summary>
        /// Stops column_Resize from running again on top of itself if setting the child widths
        /// raises Resize on the same column.
        /// </summary>
        private bool inColumn_Resize = false;

        private void column_Resize(object sender, EventArgs e)
        {
            if (inColumn_Resize) return;
            inColumn_Resize = true;
            FlowLayoutPanel column = (FlowLayoutPanel)sender;
            for (int i = 0; i < column.Controls.Count; ++i)
            {
                column.Controls[i].Width = column.ClientSize.Width - column.Controls[i].Location.X * 2 - this.ScrollBarWidthAdjustment;
            }
            inColumn_Resize = false;
        }

        private void ColumnFlowContrainer_Resize(object sender, EventArgs e)
        {
            AdjustTableHeight();
        }

        /// <summary>
        /// Wraps the recalculation in an outer freeze, so redraw resumes only once the whole
        /// recalculation has finished.
        /// </summary>
        public void ForceResize()
        {
            FreezePainting = true;
            AdjustTableHeight();
            FreezePainting = false;
        }
    }
}
