/*
 * Column and cell types for the project grids. Each column class hands a template cell to its base
 * constructor, and the grid makes its cells by cloning that template, so cells with their own
 * fields copy them in Clone. List cells edit through the grid's combo editing control filled with
 * a fixed value array, and the numeric cell turns typed text back into a bounded number. Two
 * editing controls implement IDataGridViewEditingControl so a combo that takes free text and a
 * date picker can edit cells. Both mark the current cell dirty on every change so the grid commits
 * the edit.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Text column of the project tables; a custom field with a value list edits through a combo.
    /// </summary>
    public class DataGridViewTextBoxColumnPlus : DataGridViewColumnPlus
    {
        /// <summary>
        /// The template cell formats model collections by their own text.
        /// </summary>
        public DataGridViewTextBoxColumnPlus() : base(new DataGridViewTextBoxCellPlus()) { }
    }

    /// <summary>
    /// Same template cell as DataGridViewTextBoxColumnPlus, under its own column type.
    /// </summary>
    public class DataGridViewCustomTextColumn : DataGridViewColumnPlus
    {
        public DataGridViewCustomTextColumn() : base(new DataGridViewTextBoxCellPlus()) { }
    }

    /// <summary>
    /// Lists of the model (predecessors, successors) show their own text, not "(Collection)".
    /// </summary>
    public class DataGridViewTextBoxCellPlus : DataGridViewCustomTextCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // A string is not an ICollection, so only model lists take this path and show whatever
            // their ToString returns.
            if (value is System.Collections.ICollection)
                return value.ToString();
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }

    /// <summary>
    /// Durations and work show their text and are parsed by the model when pushed.
    /// </summary>
    public class DataGridViewDurationColumn : DataGridViewColumnPlus
    {
        public DataGridViewDurationColumn() : base(new DataGridViewCustomTextCell()) { }
    }

    public class DataGridViewRateColumn : DataGridViewColumnPlus
    {
        public DataGridViewRateColumn() : base(new DataGridViewCustomTextCell()) { }
    }

    public class DataGridViewCostColumn : DataGridViewColumnPlus
    {
        public DataGridViewCostColumn() : base(new DataGridViewCostCell()) { }
    }

    public class DataGridViewLinkPlusColumn : DataGridViewColumnPlus
    {
        public DataGridViewLinkPlusColumn() : base(new DataGridViewLinkPlusCell()) { }
    }

    public class DataGridViewTreeBranchColumn : DataGridViewColumnPlus
    {
        public DataGridViewTreeBranchColumn() : base(new DataGridViewTreeBranchCell()) { }
    }

    public class DataGridViewCostAccrualColumn : DataGridViewColumnPlus
    {
        public DataGridViewCostAccrualColumn() : base(new DataGridViewCostAccrualCell()) { }
    }

    public class DataGridViewAssignmentColumn : DataGridViewColumnPlus
    {
        public DataGridViewAssignmentColumn() : base(new DataGridViewAssignmentCell()) { }
    }

    public class DataGridViewRelationTypeColumn : DataGridViewColumnPlus
    {
        public DataGridViewRelationTypeColumn() : base(new DataGridViewRelationTypeCell()) { }
    }

    public class DataGridViewWorkContourColumn : DataGridViewColumnPlus
    {
        /// <summary>
        /// The template carries DMPWorkContour.Values, and every cloned cell shares that one array.
        /// </summary>
        public DataGridViewWorkContourColumn() : base(new DataGridViewListCell(DMPWorkContour.Values)) { }
    }

    /// <summary>
    /// One period column of a usage sheet.
    /// </summary>
    public class DataGridViewTaskUsageColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewTaskUsageColumn()
        {
            // Period columns keep their order; a header click does not sort the rows.
            SortMode = DataGridViewColumnSortMode.NotSortable;
        }
    }

    /// <summary>
    /// A cell edited by picking one of a fixed list of values.
    /// </summary>
    public class DataGridViewListCell : DataGridViewCustomTextCell
    {
        /// <summary>
        /// Shared, not copied, between a cell and its clones; null unless set through the
        /// constructor.
        /// </summary>
        private object[] values;

        /// <summary>
        /// Needed because base.Clone builds the clone through the parameterless constructor,
        /// leaving values empty until Clone copies it.
        /// </summary>
        public DataGridViewListCell() { }

        public DataGridViewListCell(object[] values)
        {
            this.values = values;
        }

        public override object Clone()
        {
            DataGridViewListCell cell = (DataGridViewListCell)base.Clone();
            cell.values = values;
            return cell;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid reuses one editing control per EditType, so the list is unbound first and
            // then bound to this cell's values. The current Value is selected, and a value missing
            // from the list leaves nothing selected; DropDownList allows no free text.
            DataGridViewComboBoxEditingControl comboBox = DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DataSource = null;
            comboBox.DataSource = values;
            comboBox.SelectedItem = Value;
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewComboBoxEditingControl); }
        }
    }

    public class DataGridViewResourceTypeCell : DataGridViewListCell
    {
        public DataGridViewResourceTypeCell() : base(DMPResourceType.Values) { }
    }

    public class DataGridViewTaskConstraintTypeCell : DataGridViewListCell
    {
        public DataGridViewTaskConstraintTypeCell() : base(DMPTaskConstraintType.Values) { }
    }

    /// <summary>
    /// A yes/no field shown as "Yes" or "No" and picked from those two.
    /// </summary>
    public class DataGridViewYesNoCell : DataGridViewListCell
    {
        /// <summary>
        /// Index 0 stands for true and index 1 for false, in both formatting and parsing.
        /// </summary>
        private static readonly string[] YesNo = { "Yes", "No" };

        public DataGridViewYesNoCell() : base(YesNo) { }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Values that are not bool, such as null, go to the base formatting.
            if (value is bool)
                return (bool)value ? YesNo[0] : YesNo[1];
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Only the exact text "Yes" gives true; "No", "yes", null or anything else gives
            // false.
            return YesNo[0].Equals(formattedValue);
        }
    }

    /// <summary>
    /// A number kept between Minimum and Maximum. Text around the number, such as a currency
    /// sign or a percent label, is ignored when the text is parsed.
    /// </summary>
    public class DataGridViewNumericCell : DataGridViewCustomTextCell
    {
        /// <summary>
        /// Public fields set per cell or on the template; Clone copies them so all cells of a
        /// column keep the same bounds.
        /// </summary>
        public double Minimum = double.MinValue;
        public double Maximum = double.MaxValue;
        public int DecimalPlaces = 2;

        public DataGridViewNumericCell() { }

        public override object Clone()
        {
            DataGridViewNumericCell cell = (DataGridViewNumericCell)base.Clone();
            cell.Minimum = Minimum;
            cell.Maximum = Maximum;
            cell.DecimalPlaces = DecimalPlaces;
            return cell;
        }

        /// <summary>
        /// Returns the number in the type the cell holds now (int, decimal or double).
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Trace under the en-US culture: "$1,234.50 USD" skips "$" to the first digit and
            // trims " USD" off the end. It then parses "1,234.50" as 1234.5, clamps it and rounds
            // it to DecimalPlaces.
            string text = formattedValue == null ? string.Empty : formattedValue.ToString();
            int start = 0;
            while (start < text.Length && !char.IsDigit(text[start]) && text[start] != '-' && text[start] != '.' && text[start] != ',')
                start++;
            int end = text.Length;
            // The end is trimmed back to a digit, so "50%" parses as 50 and a trailing "-" or "."
            // is dropped. Text with no digit leaves an empty or sign-only string, which
            // double.Parse rejects with a FormatException.
            while (end > start && !char.IsDigit(text[end - 1]))
                end--;
            double number = double.Parse(text.Substring(start, end - start), NumberStyles.Number, CultureInfo.CurrentCulture);
            // Math.Round takes at most 15 digits, so DecimalPlaces is held in 0..15; with Minimum
            // 0, "-3" becomes 0.
            number = Math.Round(Math.Max(Minimum, Math.Min(Maximum, number)), Math.Max(0, Math.Min(15, DecimalPlaces)));

            // The result keeps the type of the value already in the cell. An int cell rounds again
            // to whole numbers, so "12.5" becomes 12 under Math.Round's round-half-to-even; a cell
            // with no row or no value gets a double.
            object current = RowIndex >= 0 && DataGridView != null ? GetValue(RowIndex) : null;
            if (current is int)
                return (int)Math.Round(number);
            if (current is decimal)
                return (decimal)number;
            return number;
        }
    }

    /// <summary>
    /// Combo editing control that also takes text not in its list.
    /// </summary>
    public class DataGridViewComboBoxPlusEditingControl : ComboBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;

        public DataGridViewComboBoxPlusEditingControl()
        {
            TabStop = false;
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            // Text, not SelectedItem, is the formatted value, so typed text not in the list
            // reaches the cell; null shows as empty.
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The combo keeps the arrow, Home and End keys to move in its list and text; other
            // keys go to the grid when the grid wants them.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                SelectAll();
        }

        /// <summary>
        /// Marks the control changed and the current cell dirty, so the grid commits the edit; both
        /// typing and picking an item come here.
        /// </summary>
        private void NotifyChange()
        {
            valueChanged = true;
            if (dataGridView != null)
                dataGridView.NotifyCurrentCellDirty(true);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyChange();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            NotifyChange();
        }
    }

    /// <summary>
    /// Date picker editing control; an unchecked box means no date.
    /// </summary>
    public class DataGridViewDateTimeEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;

        public DataGridViewDateTimeEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            // An unchecked picker gives an empty string, meaning no date; a checked one gives the
            // date and time in the current culture's format.
            get { return Checked ? Value.ToString(CultureInfo.CurrentCulture) : string.Empty; }
            set
            {
                DateTime date;
                // Only a string that parses as a date changes the picker; anything else, including
                // an empty string, leaves the last date shown.
                if (value is string && DateTime.TryParse((string)value, out date))
                    Value = date;
            }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Besides the keys the combo also keeps, PageUp, PageDown and Space stay with the
            // picker.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                case Keys.Space:
                    return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Left empty: a date picker has no text to select.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            // Every value change, whether typed or picked from the calendar, marks the cell dirty
            // so the grid commits it.
            valueChanged = true;
            if (dataGridView != null)
                dataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
