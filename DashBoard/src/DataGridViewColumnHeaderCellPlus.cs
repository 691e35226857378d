/*
 * Paints a column header cell that, when the owning grid enables auto-filtering, shows a drop-down
 * button at its left edge, opens a shared list of the column's distinct values beneath it, and
 * turns the user's choice into AlarmCondition filters. Paint places the button in buttonRect, and
 * ShowAutoFilterList later uses that rectangle to position the list, so the cell has to be painted
 * before the list is opened. Grid resize, scroll, click and column-layout events all route to
 * ResetDropDown, which restores the button and hides the list. Choosing an entry runs
 * UpdateFilter, which sets Filter, FilterAnd and FilterOr and then raises FilterChangedEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewColumnHeaderCellPlus : DataGridViewColumnHeaderCell
    {

        private const int buttonHeight = 15;
        private const int buttonWidth = 15;
        private const int margin = 2;
        /// <summary>
        /// Set on each auto-filter paint, in grid coordinates; the list box is positioned from it.
        /// </summary>
        private Rectangle buttonRect;
        private ButtonState buttonState = ButtonState.Normal;

        /// <summary>
        /// One list box is shared by every header cell of this class; each show attaches this
        /// cell's handlers and each hide detaches them.
        /// </summary>
        private static FilterListBox filterList = new FilterListBox();
        private const int MinFilterListWidth = 70;
        /// <summary>
        /// Public and mutable, so it caps the list height for all cells at once.
        /// </summary>
        public static int MaxFilterListHeight = 200;
        /// <summary>
        /// These two indexes match the "(All)" and "(Custom)" entries that PopulateFilters inserts
        /// at the front of the list.
        /// </summary>
        private const int AllFilterIndex = 0;
        private const int CustomFilterIndex = 1;
        /// <summary>
        /// Maps each display string shown in the list to the raw value it filters on, kept in list
        /// order.
        /// </summary>
        private OrderedDictionary filters = new OrderedDictionary();
        /// <summary>
        /// Per-cell guard that makes show and hide idempotent, so handlers are never attached or
        /// detached twice.
        /// </summary>
        private bool listShowing = false;

        public bool CustomFilter = false;
        public AlarmCondition Filter = null;
        public AlarmCondition FilterOr = null;
        public AlarmCondition FilterAnd = null;

        /// <summary>
        /// Checks whether any filter is set
        /// </summary>
        public bool IsFilterActive
        {
            get { return ( Filter != null || FilterOr != null || FilterAnd != null); }
        }

        public event EventHandler FilterChangedEvent = null;

        public bool AutoFilterEnable
        {
            get
            {
                if (this.DataGridView is QuickDataGridViewControl)
                    return ((QuickDataGridViewControl)this.DataGridView).AutoFilterEnable;
                else
                    return false;
            }
        }

        public bool autoFilterClick = false;
        /// <summary>
        /// Returns whether user has clicked on AutoFilter option
        /// </summary>
        public bool AutoFilterClick
        {
            get
            {
                return autoFilterClick;
            }
            set
            {
                autoFilterClick = value;
            }
        }

        Image headerImage = null;
        /// <summary>
        /// Returns custom image set in the column header
        /// </summary>
        public Image HeaderImage
        {
            get
            {
                return this.headerImage;
            }
            set
            {
                this.headerImage = value;
            }

        }

        /// <summary>
        /// Returns null when there is no grid or no DMP, so none of the type branches is reached
        /// unless the grid yields a DMP; a grid of any other type also gives null.
        /// </summary>
        CustomField GetCustomField()
        {
            if (DataGridView == null || DMP == null)
                return null;

            CustomField retC = null;

            if (this.DataGridView is QuickDataGridViewProjectControl || this.DataGridView is QuickDataGridViewTaskUsageControl)
            {
                retC = DMP.GetCustomTaskField(OwningColumn.Name);
            }
            else if (this.DataGridView is QuickDataGridViewProjectResourceControl)
            {
                // Resource columns are described through the DMPResource property that has the
                // column's name.
                retC = new CustomField(typeof(DMPResource),
                                        typeof(DMPResource).GetProperty(OwningColumn.Name),
                                        new CustomField.GetCustomFieldAliasDeleg(DMP.GetCustomResourceColumnHeader));
            }
            else if (this.DataGridView is QuickDataGridViewBugzillaControl)
            {
                retC = new CustomField(typeof(string), null, null);
                retC.Name = OwningColumn.HeaderText;
            }

            return retC;
        }

        DataManagerProject DMP
        {
            get
            {
                // Only project-based grids supply a DMP; index 0 is requested from them.
                if (DataGridView != null && DataGridView is QuickDataGridViewProjectBaseControl)
                    return ((QuickDataGridViewProjectBaseControl)DataGridView).GetDMP(0);
                else
                    return null;
            }
        }
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (AutoFilterEnable)
            {
                // First pass draws background and borders only, leaving out text and error icon so
                // the text can be redrawn to the right of the button.
                BasePaint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~(DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.ContentForeground));

                int h = buttonHeight;
                int w = buttonWidth;

                // Determine the height of the drop-down button
                if (23 > cellBounds.Height)
                {
                    // Headers shorter than 23 px shrink the button to fit, keeping it square; for
                    // example a 20 px header gives h = 20 - 4 - 4 = 12.
                    h = cellBounds.Height - margin * 2 - margin * 2;
                    w = h;
                }

                // With a 20 px header and h = 12 the button top is (20 - 12) / 2 + 2 = 6 px below
                // the cell top; OnMouseClick rebuilds this same offset in cell coordinates.
                buttonRect = new Rectangle(cellBounds.Left + margin, cellBounds.Top + (cellBounds.Height - h) / 2 + margin, w, h);

                // Draw the drop-down button
                ControlPaint.DrawScrollButton(graphics, buttonRect, ScrollButton.Down, buttonState);

                // Blue outline marks any active filter, including And/Or parts.
                if (IsFilterActive)
                {
                    // Draw the rectangle
                    Rectangle r = new Rectangle(buttonRect.X - 1, buttonRect.Y - 1, buttonRect.Width + 1, buttonRect.Height + 1);
                    graphics.DrawRectangle(Pens.Blue, r);
                }

                // Adjust the width of the content rectangle to accommodate the drop-down button
                // The spacing is equal to 2X of the drop-down button's margin
                cellBounds.X += w + margin * 2;
                cellBounds.Width -= w + margin * 2;

                // The header text turns blue only when the main Filter is set.
                if (Filter != null)
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        sf.Trimming = StringTrimming.Word;
                        graphics.DrawString(formattedValue.ToString(), cellStyle.Font, new SolidBrush(Color.Blue), cellBounds, sf);

                    }
                }
                else
                {
                    // Unfiltered headers get their normal text, drawn in the shifted bounds so it
                    // does not overlap the button.
                    BasePaint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
                }
            }
            else
            {
                BasePaint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }
        private void BasePaint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // With a header image the error icon is always suppressed, and a 14x14 image is drawn
            // 6 px from the left and centred vertically; a 22 px header puts it 4 px below the
            // top.
            if (this.HeaderImage != null)
            {
                paintParts &= ~DataGridViewPaintParts.ErrorIcon;
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                int x, y;
                x = cellBounds.Location.X + 6;
                y = cellBounds.Location.Y + (cellBounds.Height - 14) / 2;
                graphics.DrawImage(this.HeaderImage, x, y, 14, 14);
            }
            else
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (this.DataGridView == null)
                return;

            // Subscribes each time the cell is attached to a grid; every handler ends in
            // ResetDropDown so the open list never stays at a stale position.
            this.DataGridView.Resize += new EventHandler(DataGridView_Resize);
            this.DataGridView.Scroll += new ScrollEventHandler(DataGridView_Scroll);
            this.DataGridView.CellClick += new DataGridViewCellEventHandler(DataGridView_CellClick);
            this.DataGridView.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(DataGridView_ColumnDisplayIndexChanged);
            this.DataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(DataGridView_ColumnWidthChanged);
            this.DataGridView.ColumnHeadersHeightChanged += new EventHandler(DataGridView_ColumnHeadersHeightChanged);
            // Mono raises a header click only as ColumnHeaderMouseClick, never as the cell's own click.
            this.DataGridView.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(DataGridView_ColumnHeaderMouseClick);
            if (CommonFunctions.IsRunningMono)
                this.DataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(DataGridView_ColumnHeaderMouseClick);
        }

        /// <summary>
        /// The grid raises this for every header, so only clicks on this cell's column are
        /// forwarded.
        /// </summary>
        private void DataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == this.ColumnIndex)
                OnMouseClick(e);
        }

        private void DataGridView_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            ResetDropDown();
        }

        private void DataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            ResetDropDown();
        }

        private void DataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            ResetDropDown();
        }

        private void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click anywhere other than this header cell closes the drop-down.
            if (e.ColumnIndex != this.ColumnIndex || e.RowIndex != this.RowIndex)
                ResetDropDown();
        }

        private void DataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling closes the list; horizontal scrolling leaves it open.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                ResetDropDown();
        }

        private void DataGridView_Resize(object sender, EventArgs e)
        {
            ResetDropDown();
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (AutoFilterEnable)
            {
                // e.Location is relative to the cell, so the button rectangle is rebuilt at the
                // left margin with the same vertical offset Paint used instead of reusing
                // buttonRect's grid coordinates.
                Rectangle r = new Rectangle(margin, (GetSize(RowIndex).Height - buttonRect.Height) / 2 + margin, buttonRect.Width, buttonRect.Height);
                if (r.Contains(e.Location))
                {
                    // A second click on the pushed button closes the list, so the button acts as a
                    // toggle.
                    if (buttonState == ButtonState.Normal)
                    {
                        ShowAutoFilterList();
                        buttonState = ButtonState.Pushed;
                    }
                    else
                        ResetDropDown();

                    this.DataGridView.InvalidateCell(this);
                    // AutoFilterClick records whether the last click hit the button, letting the
                    // grid tell filter clicks from ordinary header clicks such as sorting.
                    AutoFilterClick = true;
                }
                else
                {
                    ResetDropDown();
                    AutoFilterClick = false;
                }
            }
            // The base click handling still runs whether or not the button was hit.
            base.OnMouseClick(e);
        }

        public void ResetDropDown()
        {
            // The cell is repainted only when the button was pushed; hiding the list is always
            // attempted and does nothing if it is not showing.
            if (buttonState != ButtonState.Normal)
            {
                buttonState = ButtonState.Normal;
                this.DataGridView.InvalidateCell(this);
            }

            HideAutoFilterList();
        }

        private void PopulateFilters()
        {
            // Keys of the grid's list are raw values and its values are display strings; the
            // dictionary is built the other way round, keyed by display string.
            SortedList<Object, String> values = ((QuickDataGridViewControl)this.DataGridView).GetFilterValues(this);

            filters.Clear();
            for (int i = 0; i < values.Count; i++)
            {
                // When two raw values share a display string, only the first one in sorted order
                // is kept.
                if (!filters.Contains(values.Values[i]))
                {
                    filters.Add(values.Values[i], values.Keys[i]);
                }
            }
            // The two pseudo-entries are inserted after the real values so that they always sit at
            // indexes 0 and 1.
            filters.Insert(0 , "(All)", "(All)");
            filters.Insert(1, "(Custom)", "(Custom)");
        }

        public void ShowAutoFilterList()
        {
            if (listShowing)
                return;

            listShowing = true;

            PopulateFilters();

            // Set List Box items
            filterList.Items.Clear();
            String[] filItems = new String[filters.Count];
            (filters.Keys).CopyTo(filItems, 0);
            filterList.Items.AddRange(filItems);

            // Set List Box selected index
            if (CustomFilter)
                filterList.SelectedIndex = CustomFilterIndex;
            else if (Filter != null)
            {
                // The search starts at 2 to skip the pseudo-entries and compares raw values; if
                // nothing matches, no item is selected.
                for (int i = 2; i < filters.Count; i++)
                    if (filters[i].Equals(Filter.Value))
                        filterList.SelectedIndex = i;
            }
            else
                filterList.SelectedIndex = AllFilterIndex;

            // Add event handlers    
            filterList.Click += new EventHandler(list_Click);
            // Handlers are attached on every show and removed in HideAutoFilterList; the
            // listShowing guard keeps the two calls paired.
            filterList.KeyDown += new KeyEventHandler(list_KeyDown);
            filterList.LostFocus += new EventHandler(list_LostFocus);

            SetFilterListBoxBounds();
            filterList.Visible = true;

            // The list is hosted inside the grid, so its bounds are in grid coordinates, matching
            // buttonRect.
            this.DataGridView.Controls.Add(filterList);
            filterList.Focus();
        }

        public void HideAutoFilterList()
        {
            if (!listShowing)
                return;

            listShowing = false;

            filterList.Visible = false;

            // Cleanup event handlers
            filterList.Click -= new EventHandler(list_Click);
            // Removal works with a fresh delegate because delegates to the same method on the same
            // cell compare equal.
            filterList.KeyDown -= new KeyEventHandler(list_KeyDown);
            filterList.LostFocus -= new EventHandler(list_LostFocus);

            this.DataGridView.Controls.Remove(filterList);
        }

        private void SetFilterListBoxBounds()
        {
            // Height starts at 2 px for the border plus each item's measured height, or 14 px when
            // a measurement returns zero; five 13 px items give 67.
            int extraHeight = 2;
            int width = 0;
            int tempWidth = 0;
            using (Graphics g = filterList.CreateGraphics())
            {
                SizeF sf;
                foreach (String item in filters.Keys)
                {
                    sf = g.MeasureString(item, filterList.Font);
                    if (sf.Height > 0)
                        extraHeight += (int)sf.Height;
                    else
                        extraHeight += 14;
                    tempWidth = (int)sf.Width;
                    if (width < tempWidth)
                        width = tempWidth;
                    
                }
            }
            // Width is the widest item plus 6 px, and never less than MinFilterListWidth; a 40 px
            // widest item gives 70.
            width += 6;
            width = Math.Max(MinFilterListWidth, width);

            // Horizontal room runs from the button to the grid's right edge, less the vertical
            // scroll bar when not all rows are displayed.
            int width2 = this.DataGridView.Width - buttonRect.Left;
            if (this.DataGridView.DisplayedRowCount(false) < this.DataGridView.RowCount)
                width2 -= SystemInformation.VerticalScrollBarWidth;
            // Vertical room is the grid below the header row, less the horizontal scroll bar when
            // columns are hidden, then capped at MaxFilterListHeight.
            int height = this.DataGridView.Height - this.DataGridView.ColumnHeadersHeight;
            if (this.DataGridView.DisplayedColumnCount(false) < this.DataGridView.ColumnCount)
                height -= SystemInformation.HorizontalScrollBarHeight;
            height = Math.Min(MaxFilterListHeight, height);

            // When the items will not fit, the list gets its own scroll bar, so its width is
            // widened by one.
            if (extraHeight > height)
                width += SystemInformation.VerticalScrollBarWidth;

            width = Math.Min(width, width2);
            extraHeight = Math.Min(height, extraHeight);

            // The list opens directly below the drop-down button.
            filterList.Bounds = new Rectangle(
                buttonRect.Left,
                this.buttonRect.Bottom,
                width,
                extraHeight);

        }

        private void UpdateFilter()
        {
            int i = filterList.SelectedIndex;
            // "(All)" clears every part of the filter.
            if (i == AllFilterIndex)
            {
                CustomFilter = false;
                Filter = null;
                FilterAnd = null;
                FilterOr = null;

                ResetDropDown();
            }
            else if (i == CustomFilterIndex)
            {
                // The list is closed before the modal dialog opens so it cannot stay on screen
                // behind it.
                ResetDropDown();
                using (CustomAutoFilterDialog CAD = new CustomAutoFilterDialog())
                {
                    List<CustomField> cfs = new List<CustomField>();
                    // The list of fields always starts with an entry built from nulls, followed by
                    // this column's field when GetCustomField finds one.
                    cfs.Add(new CustomField(null, null, null));
                    CustomField cf = GetCustomField();
                    if (cf != null)
                        cfs.Add(cf);
                    CAD.Initialize(cfs, DMP);

                    CAD.Condition = Filter;
                    CAD.ConditionAnd = FilterAnd;
                    CAD.ConditionOr = FilterOr;

                    if (CAD.ShowDialog(this.DataGridView) == DialogResult.OK)
                    {
                        CustomFilter = true;

                        Filter = CAD.Condition;
                        FilterAnd = CAD.ConditionAnd;
                        FilterOr = CAD.ConditionOr;
                        // Promotes the first non-null part into Filter: with Condition null, Or X
                        // and And Y the result is Filter X, FilterAnd Y, FilterOr null; with only
                        // And Y it becomes Filter Y with the other two null.
                        if (Filter == null)
                        {
                            Filter = FilterOr;
                            FilterOr = null;
                        }
                        if (Filter == null)
                        {
                            Filter = FilterAnd;
                            FilterAnd = null;
                        }

                        // All parts are set so they do not depend on a value having changed.
                        if (Filter != null)
                            Filter.OnlyWhenChanged = false;
                        if (FilterAnd != null)
                            FilterAnd.OnlyWhenChanged = false;
                        if (FilterOr != null)
                            FilterOr.OnlyWhenChanged = false;
                    }
                }
            }
            else if (filterList.SelectedItem != null)
            {
                // Selecting a value replaces any custom filter with a single condition.
                CustomFilter = false;
                Filter = null;
                FilterAnd = null;
                FilterOr = null;

                Filter = new AlarmCondition();
                Filter.OnlyWhenChanged = false;
                // These three list-valued task columns match by containment; all other columns
                // need an equal value.
                if (this.OwningColumn.DataPropertyName == "TaskResourceAssignments" ||
                    this.OwningColumn.DataPropertyName == "TaskPredecessorList" ||
                    this.OwningColumn.DataPropertyName == "TaskSuccessorList")
                    Filter.Comparison = AlarmCondition.ComparisonType.CONTAINS;
                else
                    Filter.Comparison = AlarmCondition.ComparisonType.EQUAL;

                Filter.Field = null;
                // The selected display string is turned back into its raw value through the
                // filters dictionary.
                Filter.Value = filters[filterList.SelectedItem.ToString()];
                ResetDropDown();
                
            }

            // Raised after every call, including a cancelled dialog or an empty selection.
            if (FilterChangedEvent != null)
                FilterChangedEvent(this, EventArgs.Empty);
        }


        private void list_Click(object sender, EventArgs e)
        {
            UpdateFilter();
        }

        private void list_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Return commits the highlighted item as a click would; Escape closes without
                    // changing the filter.
                    UpdateFilter();
                    break;

                case Keys.Escape:
                    ResetDropDown();
                    break;
            }
        }

        private void list_LostFocus(object sender, EventArgs e)
        {
            // Focus moving back into the grid, such as a click on the button, does not close the
            // list here; OnMouseClick handles those cases.
            if (this.DataGridView != null && !this.DataGridView.Focused)
                ResetDropDown();
        }

        protected override void Dispose(bool disposing)
        {
            // Drops every subscriber so the grid's handlers are not kept alive by the cell.
            FilterChangedEvent = null;

            // The cell takes ownership of the header image and disposes it together with itself.
            if (this.HeaderImage != null)
                this.HeaderImage.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// A hidden, borderless-tab list box that treats every key as input, so Return and Escape
        /// reach KeyDown instead of being consumed by the form.
        /// </summary>
        private class FilterListBox : ListBox
        {
            public FilterListBox()
            {
                this.Visible = false;
                IntegralHeight = true;
                BorderStyle = BorderStyle.FixedSingle;
                this.TabStop = false;
            }
            protected override bool IsInputKey(Keys keyData)
            {
                return true;
            }
            protected override bool ProcessKeyMessage(ref Message m)
            {
                // Handles key messages directly in the list box, bypassing the usual forwarding to
                // the parent control.
                return (this).ProcessKeyEventArgs(ref m);
            }
        }

    }
}
