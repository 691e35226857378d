/*
 * A link cell that is edited as plain text. It reports a text box as its editing control and asks
 * a shared text box cell which keys should start editing.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewLinkPlusCell : DataGridViewLinkCell
    {
        public DataGridViewLinkPlusCell() : base()
        {

        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewTextBoxEditingControl);
            }
        }

        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            return textBoxCell.KeyEntersEditMode(e);
        }

        /// <summary>
        /// A single instance is shared by all cells of this type and is used only to answer key
        /// queries.
        /// </summary>
        static DataGridViewTextBoxCell textBoxCell = new DataGridViewTextBoxCell();
    }

}
