/*
 * Shows a DataTable in a virtual-mode grid: the grid keeps no values and asks GetCellValue for
 * each cell, which reads the DataRow at the same index in CurrentData. LoadData sets both tables
 * to the given one and re-sorts when a sort column is already set. Each sort rebuilds CurrentData
 * as a sorted copy of OriginalData. Values typed into a cell are written back through
 * OnCellValuePushed into the matching CurrentData row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// A grid over a DataTable in virtual mode: row i shows CurrentData.Rows[i], a column its
    /// table column of the same DataPropertyName (or Name). OriginalData keeps the table as loaded,
    /// CurrentData its sorted copy. Values typed into the grid go into CurrentData.
    /// </summary>
    public class QuickDataGridViewGTableControl : QuickDataGridViewControl
    {
        public DataTable OriginalData;
        /// <summary>
        /// Replaced by a new table on every SortRows call, so row indexes only mean something for
        /// the current order.
        /// </summary>
        public DataTable CurrentData;

        public QuickDataGridViewGTableControl()
        {
            VirtualMode = true;
            UsingQuickStyles = true;
        }

        public virtual void LoadData(DataTable table)
        {
            OriginalData = table;
            CurrentData = table;
            FreezePainting = true;
            Rows.Clear();
            // A null table gives zero rows; SortRows then returns early because OriginalData is
            // null.
            RowCount = table != null ? table.Rows.Count : 0;
            // Keeps the user's chosen sort when new data arrives; a stale index outside the
            // columns is ignored.
            if (SortedColumnIndex >= 0 && SortedColumnIndex < ColumnCount)
                SortRows(Columns[SortedColumnIndex]);
            ConfigureTable();
            FreezePainting = false;
        }

        private string GetTableColumn(int columnIndex)
        {
            // Null means the grid column has no table column, and callers then fall back to the
            // base behaviour.
            if (CurrentData == null || columnIndex < 0 || columnIndex >= ColumnCount)
                return null;
            DataGridViewColumn column = Columns[columnIndex];
            // DataPropertyName wins over Name, so a column named "A" bound to property "B" reads
            // table column "B" when the table has it.
            if (!string.IsNullOrEmpty(column.DataPropertyName) && CurrentData.Columns.Contains(column.DataPropertyName))
                return column.DataPropertyName;
            if (CurrentData.Columns.Contains(column.Name))
                return column.Name;
            return null;
        }

        public override object GetRowItem(int rowIndex)
        {
            if (CurrentData != null && rowIndex >= 0 && rowIndex < CurrentData.Rows.Count)
                return CurrentData.Rows[rowIndex];
            return base.GetRowItem(rowIndex);
        }

        public override object GetCellValue(int rowIndex, int columnIndex)
        {
            string name = GetTableColumn(columnIndex);
            DataRow row = GetRowItem(rowIndex) as DataRow;
            if (name == null || row == null)
                return base.GetCellValue(rowIndex, columnIndex);
            object value = row[name];
            // DBNull becomes null for the grid, and OnCellValuePushed turns null back into DBNull,
            // so an empty cell round-trips as a database null.
            return value is DBNull ? null : value;
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            string name = GetTableColumn(e.ColumnIndex);
            DataRow row = GetRowItem(e.RowIndex) as DataRow;
            if (name != null && row != null)
                row[name] = e.Value == null ? DBNull.Value : e.Value;
        }

        protected override void SetQuickStyles()
        {
            if (CurrentData == null)
                return;
            ExpandQuickStyles(CurrentData.Rows.Count);
            for (int i = 0; i < CurrentData.Rows.Count; i++)
                SetRowStyle(i);
            Invalidate();
        }

        public override void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            if (CurrentData == null)
                return;
            SortByColumn(column, direction);
            SortRows(column);
            // Setting RowCount to zero drops every row before recreating them, so no row keeps
            // per-row state from the old order.
            RowCount = 0;
            RowCount = CurrentData.Rows.Count;
            ConfigureTable();
        }

        /// <summary>
        /// Orders CurrentData by the column, starting from the table as loaded.
        /// </summary>
        protected virtual void SortRows(DataGridViewColumn column)
        {
            string name = GetTableColumn(column.Index);
            if (OriginalData == null || name == null)
                return;
            DataView view = new DataView(OriginalData);
            // The column name is bracketed so names with spaces work in the DataView sort
            // expression.
            view.Sort = "[" + name + "]" + (SortDirection == ListSortDirection.Descending ? " DESC" : " ASC");
            CurrentData = view.ToTable();
        }

        /// <summary>
        /// Every row is shown again before the column filters apply.
        /// </summary>
        protected override void UpdateAutoFilter()
        {
            SuspendEvents();
            CurrentCell = null;
            // Rows hidden by an earlier filter are shown again so the base filter starts from
            // every row.
            for (int i = 0; i < RowCount; i++)
                Rows[i].Visible = true;
            ResumeEvents();
            base.UpdateAutoFilter();
        }
    }
}
