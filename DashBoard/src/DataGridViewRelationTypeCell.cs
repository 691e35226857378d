/*
 * Makes a grid cell edit its value through a drop-down of relation types that accepts only listed
 * choices. When editing starts, the inherited setup runs first, then the grid's combo box editor
 * is restricted to list picks, rebound to the relation-type wrappers and, if the cell holds a
 * value, set to that value.
 */
using System;
using ObraRo;
using System.Windows.Forms;

namespace DashBoard
{
    public class DataGridViewRelationTypeCell : DataGridViewCustomTextCell
    {
        public DataGridViewRelationTypeCell() : base() { }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewComboBoxEditingControl ceditor = this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl;

            ceditor.DropDownStyle = ComboBoxStyle.DropDownList;
            // Clearing the data source before assigning the list forces a fresh bind each time an
            // edit begins.
            ceditor.DataSource = null;
            ceditor.DataSource = EnumWrapper<DMPRelation.RELATIONTYPE>.GetEnums();

            if (this.Value != null)
            {
                ceditor.SelectedItem = new EnumWrapper<DMPRelation.RELATIONTYPE>((DMPRelation.RELATIONTYPE)Value);
            }
        }

        public override Type EditType
        {
            get
            {

                // This type makes the grid create a combo box editor, which the cast in
                // InitializeEditingControl relies on.
                return typeof(DataGridViewComboBoxEditingControl);
            }
        }
    }
}
