/*
 * Column whose default cell template is a DataGridViewTaskConstraintTypeCell. Its setter guards
 * which templates can replace it.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewTaskConstraintTypeColumn : DataGridViewColumnPlus
    {
        public DataGridViewTaskConstraintTypeColumn()
            : base(new DataGridViewTaskConstraintTypeCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template passes. Otherwise the template's type must be
                // DataGridViewTaskConstraintTypeCell or one of its base types, or this throws.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewTaskConstraintTypeCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewTaskConstraintTypeCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
