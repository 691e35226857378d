/*
 * Picks the in-place editor for two kinds of grid cell and fills it from the row's project data.
 * DataGridViewCustomTextCell looks up a custom field through the grid's per-row project lookup.
 * When that field has values, EditType switches to a combo-box editor, and
 * InitializeEditingControl binds the values and then either selects or types the current value.
 * Paint draws graphical indicators over the normal cell when the grid supplies them.
 * DataGridViewAssignmentCell always uses a multi-select editor, fills it with the row's resources
 * sorted by name and turns separator-list values into strings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace DashBoard
{
    /// <summary>
    /// Custom cell type just so we can set the editing control type as ComboBox for this cell
    /// </summary>
    public class DataGridViewCustomTextCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Returns the custom field under this cell
        /// </summary>
        /// <returns></returns>
        protected CustomField GetCustomField()
        {
            CustomField customField = null;
            if (this.DataGridView != null)
            {
                // Only project and task-usage grids are asked; any other grid gives null, so the
                // cell stays a plain text cell.
                if (this.DataGridView is QuickDataGridViewProjectControl ||
                    this.DataGridView is QuickDataGridViewTaskUsageControl)
                {
                    DataManagerProject dmp = ((QuickDataGridViewProjectBaseControl)this.DataGridView).GetDMP(this.RowIndex);
                    if (dmp != null)
                    {
                        // The lookup key is the owning column's Name, so the column must be named
                        // after the custom field.
                        customField = dmp.GetCustomTaskField(this.OwningColumn.Name);
                    }
                }
            }
            return customField;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            CustomField customField = GetCustomField();
            // This is the same test EditType uses, so the combo setup runs only when the editing
            // control really is the combo-box type.
            if (customField != null && customField.Values != null && customField.Values.Count > 0)
            {
                DataGridViewComboBoxPlusEditingControl cbo = DataGridView.EditingControl as DataGridViewComboBoxPlusEditingControl;
                // DropDown style lets the user type a value as well as pick one from the list.
                cbo.DropDownStyle = ComboBoxStyle.DropDown;
                cbo.DataSource = null;
                cbo.DataSource = customField.Values;
                // A value not among the field's values is kept as typed text with nothing
                // selected. A null Value leaves empty text, because Convert.ToString(null) returns
                // an empty string.
                if (Value != null && cbo.Items.Contains(Value))
                {
                    cbo.SelectedItem = Value;
                }
                else
                {
                    cbo.SelectedItem = null;
                    cbo.Text = Convert.ToString(Value);
                }
            }
        }
        public override Type EditType
        {
            get
            {
                CustomField customField = GetCustomField();
                // With no field, no value list or an empty list, the base text-box editor is used.
                if (customField == null || customField.Values == null || customField.Values.Count == 0)
                {
                    return base.EditType;
                }
                return typeof(DataGridViewComboBoxPlusEditingControl);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Paint indicators
            if (this.DataGridView != null && this.DataGridView is QuickDataGridViewControl)
            {
                // The indicator is looked up per row and column on every paint.
                GraphicalIndicatorsItem gii =
                    ((QuickDataGridViewControl)this.DataGridView).GetIndicator(this.RowIndex, this.ColumnIndex);
                if (gii != null)
                {
                    // The ErrorIcon bit is cleared from paintParts, so the error icon is not drawn
                    // under the indicators.
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                           formattedValue, errorText, cellStyle,
                           advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ErrorIcon);

                    gii.DrawIndicators(graphics, cellBounds, clipBounds);
                    // The indicator item is disposed right after drawing, and the return skips the
                    // normal paint below.
                    gii.Dispose();
                    return;
                }
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                           formattedValue, errorText, cellStyle,
                           advancedBorderStyle, paintParts);
        }
    }

    public class DataGridViewAssignmentCell : DataGridViewCustomTextCell
    {
        /// <summary>
        /// Returns the edit type - allowing multi-select
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(MultiSelectDropDownWithTextBox);
            }
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // EditType always returns this control type, so the cast matches; free text is turned
            // off.
            MultiSelectDropDownWithTextBox cbo = this.DataGridView.EditingControl as MultiSelectDropDownWithTextBox;
            cbo.AllowFreeText = false;
            if (this.DataGridView != null && this.DataGridView is QuickDataGridViewProjectBaseControl)
            {
                DataManagerProject dmp = ((QuickDataGridViewProjectBaseControl)this.DataGridView).GetDMP(rowIndex);
                if (dmp != null)
                {
                    // The resources are sorted ascending by ResourceName and copied into a new
                    // list for the editor.
                    cbo.Items = new List<object>(dmp.GetSortedResources("ResourceName", ListSortDirection.Ascending).ToArray());
                }
            }
            // The editor text is built by parsing resource names out of the cell's formatted
            // string.
            cbo.Text = DMPAssignment.ParseResourceNameListFromString((string)this.FormattedValue);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Separator lists are shown through their ToString; any other value is returned
            // unchanged, and the base formatting is skipped.
            if (value is DMPAssignmentSeparatorList)
            {
                return ((DMPAssignmentSeparatorList)value).ToString();
            }
            return value;
        }
    }
}
