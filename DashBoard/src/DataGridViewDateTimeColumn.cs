/*
 * A grid column whose cell template is a DataGridViewDateTimeCell, handed to
 * DataGridViewColumnPlus by the constructor; the CellTemplate setter refuses other cell types.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewDateTimeColumn : DataGridViewColumnPlus
    {
        public DataGridViewDateTimeColumn() : base (new DataGridViewDateTimeCell()) {}

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewDateTimeCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewDateTimeCell)))
                {
                    // Thrown unless the template's type is DataGridViewDateTimeCell or one of its
                    // base types; a null template passes through.
                    throw new InvalidCastException("Must be a DataGridViewDMPDateTimeCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
