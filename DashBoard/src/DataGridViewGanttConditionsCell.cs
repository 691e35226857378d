/*
 * Grid cell for Gantt bar conditions that edits through a MultiSelectDropDownWithTextBox. EditType
 * makes the grid create that editor. InitializeEditingControl then turns off free text, lists
 * every GanttConditions value and loads the cell's current text. GetFormattedValue shows a
 * SeparatorList of conditions as its ToString text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewGanttConditionsCell : DataGridViewTextBoxCell
    {
        public DataGridViewGanttConditionsCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The cast relies on EditType below, which makes the grid host this editor type for
            // the cell.
            MultiSelectDropDownWithTextBox control = DataGridView.EditingControl as MultiSelectDropDownWithTextBox;
            control.AllowFreeText = false;
            control.Items = new List<object>(ObraRo.EnumWrapper<GanttBarStyleItem.GanttConditions>.GetEnums().ToArray());
            control.Text = Convert.ToString(initialFormattedValue);
        }

        public override Type EditType
        {
            get
            {
                return typeof(MultiSelectDropDownWithTextBox);
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value is SeparatorList<ObraRo.EnumWrapper<GanttBarStyleItem.GanttConditions>>)
            {
                return ((SeparatorList<ObraRo.EnumWrapper<GanttBarStyleItem.GanttConditions>>)value).ToString();
            }
            // Any other value is returned as is, bypassing the base class formatting.
            return value;
        }
    }
}
