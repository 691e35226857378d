/*
 * Shows cost values in a project grid and tolerates bad input. Parsing defers to the numeric base
 * cell, but any exception is logged and turned into a null value. When a double is shown in a
 * QuickDataGridViewProjectBaseControl, the row's DataManagerProject turns it into a cost string.
 */
using System;
using ObraRo;

namespace DashBoard
{
    public class DataGridViewCostCell : DataGridViewNumericCell
    {

        public DataGridViewCostCell():base()
        {
        }

        public override object ParseFormattedValue(object formattedValue, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            try
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
            catch (Exception ex)
            {
                // The exception is logged and null returned, so a failed parse never reaches the
                // grid.
                Logging.Log(ex);
                return null;
            }
        }

        protected override object GetFormattedValue(object value,
            int rowIndex, ref System.Windows.Forms.DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter,
            System.ComponentModel.TypeConverter formattedValueTypeConverter,
            System.Windows.Forms.DataGridViewDataErrorContexts context)
        {

            // If there is no project for the row, or the grid is another type, the raw value is
            // returned as is.
            if (value is double && this.DataGridView is QuickDataGridViewProjectBaseControl)
            {
                DataManagerProject dmp = ((QuickDataGridViewProjectBaseControl)DataGridView).GetDMP(rowIndex);
                if (dmp != null)
                {
                    return dmp.GetCostString((double)value);
                }
            }
            return value;
        }

    }
}
