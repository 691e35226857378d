/*
 * Declares a grid column whose template is a DataGridViewPercentCell handed to the base
 * constructor, and checks any template assigned later.
 */
using System;
using MelnoTia;

namespace DashBoard
{
    public class DataGridViewPercentColumn : DataGridViewColumnPlus
    {
        public DataGridViewPercentColumn()
            : base(new DataGridViewPercentCell())
        {
        }

        public override System.Windows.Forms.DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewPercentCell.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewPercentCell)))
                {
                    // A null template skips the check and goes straight to the base setter.
                    throw new InvalidCastException("Must be a DataGridViewPercentCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
