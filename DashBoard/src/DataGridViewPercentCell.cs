/*
 * Shows whole-number percentages in a grid cell by adding a "%" label to numeric values. The
 * constructor limits the base numeric cell to 0 to 100 with no decimal places, and
 * GetFormattedValue builds the displayed text.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewPercentCell : DataGridViewNumericCell
    {
        public String Label = "%";
        public String FormattingString = "0";

        public DataGridViewPercentCell()
        {
            Maximum = 100;
            Minimum = 0;
            this.DecimalPlaces = 0;
        }

        /// <summary>
        /// A Double is formatted with FormattingString, so with the default "0" a value of 42.6
        /// shows as "43%". An Int32 gets only the label, so 7 shows as "7%". Any other value, null
        /// included, is returned unchanged with no label.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value is Double)
            {
                return String.Format("{0}{1}",
                    ((Double)value).ToString(this.FormattingString), this.Label);
            }
            else if (value is Int32)
            {
                return String.Format("{0}{1}",
                    ((Int32)value).ToString(), this.Label);
            }
            else
            {
                return value;
            }
        }
    }
}
