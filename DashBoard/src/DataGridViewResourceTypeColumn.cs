using System;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// This class is the resource type datagridview column that uses the
    /// DataGridViewResourceTypeCell as its cell template.
    /// </summary>
    public class DataGridViewResourceTypeColumn : DataGridViewColumnPlus
    {
        /// <summary>
        /// This is the constructor for the datagridview column. The cell template
        /// that must contain these columns is invoked here.
        /// </summary>
        public DataGridViewResourceTypeColumn()
            : base(new DataGridViewResourceTypeCell())
        {
        }

        /// <summary>
        /// The constructor installs a DataGridViewResourceTypeCell as the template. The getter
        /// returns whatever the base currently holds.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;

            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewResourceTypeCell.
                if (value != null &&
                        !value.GetType().IsAssignableFrom(typeof(DataGridViewResourceTypeCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewResourceTypeCell");
                }
                // A null template is accepted and passed on to the base.
                base.CellTemplate = value;
            }
        }
    }
}
