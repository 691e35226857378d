using System;
using System.Windows.Forms;
using System.Security.Principal;

namespace DashBoard
{
    public class DataGridViewTaskTypeCell : DataGridViewCustomTextCell
    {
        public DataGridViewTaskTypeCell()
            : base()
        {
        }
        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // This relies on EditType, which asks for a combo box editing control.
            DataGridViewComboBoxEditingControl comboBox = DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            
            // DropDownList allows only the listed task types, with no free text.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // The old binding is cleared before DMPTaskType.Values is bound again.
            comboBox.DataSource = null;
            comboBox.DataSource = DMPTaskType.Values;
            // The selection is found through DMPTaskType.Equals, so a value with the same TaskType
            // is selected.
            comboBox.SelectedItem = this.Value;

        }
        public override Type EditType
        {
            get
            {
                // Return the type of the editing control used by this cell.
                return typeof(DataGridViewComboBoxEditingControl);
            }
        }
    }
}
