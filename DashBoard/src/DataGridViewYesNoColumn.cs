/*
 * A grid column whose cell template must be a DataGridViewYesNoCell. The constructor passes a new
 * one to the DataGridViewColumnPlus base.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewYesNoColumn : DataGridViewColumnPlus
    {
        public DataGridViewYesNoColumn()
            : base(new DataGridViewYesNoCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // Null passes. A non-null value passes only if its type is DataGridViewYesNoCell or a
            // type it derives from; any other value throws InvalidCastException before the base
            // template changes.
            set
            {
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewYesNoCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewYesNoCell");
                }
                base.CellTemplate = value;
            }
        }
    }

}
