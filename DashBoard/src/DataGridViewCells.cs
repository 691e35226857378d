/*
 * Custom DataGridView cells: a date cell that edits with a date picker, or with an editable combo
 * box when its custom field lists values; a cost-accrual cell that picks from
 * DMPCostAccrual.Values in a fixed drop-down list; and a column whose template is a notes cell.
 * For the date cell, EditType and InitializeEditingControl apply the same test on the custom
 * field, so the grid creates exactly the control type that InitializeEditingControl then casts to.
 */
using System;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    public class DataGridViewDateTimeCell : DataGridViewCustomTextCell
    {
        /// <summary>
        /// A value that fails to parse is logged and becomes null instead of the exception reaching
        /// the grid.
        /// </summary>
        public override Object ParseFormattedValue(Object formattedValue, DataGridViewCellStyle cellStyle,
                                                   System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            try
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
            catch (Exception e)
            {
                Logging.Log(e);
                return null;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            //Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Same test as EditType: no list of values means the date picker.
            CustomField cf = this.GetCustomField();
            if(cf == null ||
               cf.Values == null ||
               cf.Values.Count == 0)
            {
	            DataGridViewDateTimeEditingControl ctl = this.DataGridView.EditingControl as DataGridViewDateTimeEditingControl;
	            // The cell value is a DMPDateTime from the plan, or a DateTime (ValueType, and the
	            // new row's default). An invalid date shows as an unchecked picker with its text cleared.
	            DMPDateTime dateTime = this.Value as DMPDateTime ?? new DMPDateTime(Convert.ToDateTime(this.Value));
	            ctl.Checked = dateTime.isValid;
	            if(ctl.Checked)
	            {
	                ctl.Value = dateTime.Date;
	            }
				else
				{
					ctl.ResetText();
				}
	            // The checkbox lets the user leave the date unset.
	            ctl.ShowCheckBox = true;
            }
            else
            {
                DataGridViewComboBoxPlusEditingControl box = this.DataGridView.EditingControl as 
                    DataGridViewComboBoxPlusEditingControl;
                box.DropDownStyle = ComboBoxStyle.DropDown;//stops the dropdown forming
                // Clearing first makes the assignment rebind even when cf.Values is the list bound
                // last time.
                box.DataSource = null;
                box.DataSource = cf.Values;
                // A value outside the list, such as a date typed in freely, is kept as plain text.
                if(this.Value != null && box.Items.Contains(this.Value))
                {
                    box.SelectedItem = this.Value;
                }
                else
                {
                    box.SelectedItem = null;
                    box.Text = Convert.ToString(this.Value);
                }
            }
        }
        
        public override Type EditType
        {
            get
            {
                CustomField cf = this.GetCustomField();
                if (cf == null ||
                   cf.Values == null ||
                   cf.Values.Count == 0)
                {
                    return typeof(DataGridViewDateTimeEditingControl);
                }
                return typeof(DataGridViewComboBoxPlusEditingControl);
            }
        }
        
        public override Type ValueType
        {
            get
            {
                // Formatting and parsing of this cell work on DateTime values.
                return typeof(DateTime);
            }
        }
        
        public override Object DefaultNewRowValue
        {
            get
            {
                // A new row's date starts at the current time, which InitializeEditingControl
                // wraps in a DMPDateTime.
                return DateTime.Now;
            }
        }
    }

	public class DataGridViewCostAccrualCell : DataGridViewCustomTextCell
	{
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			//Set the value of the editing control to the current cell value.
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			DataGridViewComboBoxEditingControl box = this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
			// DropDownList lets the user choose only values from the list; no text can be typed.
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			box.DataSource = null;
			box.DataSource = DMPCostAccrual.Values;
			box.SelectedItem = this.Value;
		}
		
		public override Type EditType
		{
			get
			{
				return typeof(DataGridViewComboBoxEditingControl);
			}
		}
	}

	public class DataGridViewProjectNotesColumn : DataGridViewColumnPlus
	{
		/// <summary>
		/// The base column takes a notes cell as its starting template.
		/// </summary>
		public DataGridViewProjectNotesColumn() : base(new DataGridViewProjectNotesCell())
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
				// Ensure that the cell used for the template is a ProjectNotesCell.
				if (value != null &&
					!value.GetType().IsAssignableFrom(typeof(DataGridViewProjectNotesCell)))
				{
					throw new InvalidCastException("Must be a DataGridViewProjectNotesCell");
				}
				base.CellTemplate = value;
			}
		}
	}
};
