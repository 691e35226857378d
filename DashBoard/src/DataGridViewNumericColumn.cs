/*
 * A grid column whose cell template is a DataGridViewNumericCell, handed to DataGridViewColumnPlus
 * by the constructor; the CellTemplate setter refuses other cell types.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewNumericColumn : DataGridViewColumnPlus
    {
        public DataGridViewNumericColumn() : base(new DataGridViewNumericCell()) { }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewNumericCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewNumericCell)))
                {
                    // Thrown unless the template's type is DataGridViewNumericCell or one of its
                    // base types; a null template passes through.
                    throw new InvalidCastException("Must be a DataGridViewNumericCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
