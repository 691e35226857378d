/*
 * Edits a list of alarm conditions as rows of a two-column table, with an AND/OR label in column 0
 * and an AlarmConditionControl editor in column 1. AddCondition appends a row, AddConditions
 * rebuilds the table from two lists, and the remove handler deletes a row and compacts the rows
 * below it. GetConditions reads the table back by walking its Controls collection in order. The
 * fields conditionCount and orConditionCount track the rows, and once any OR row exists the OR
 * radio button is forced on and AND is disabled. Initialize supplies the field list given to each
 * new editor, so call it before any conditions are added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DashBoard
{
	public partial class AlarmConditionsControl : UserControl
	{
		/// <summary>
		/// Replaced by reference in Initialize and passed to every editor created by AddCondition.
		/// </summary>
		private List<CustomField> fields = new List<CustomField>();

		public bool AllowChangeComparisons { set { allowChangeComparisons = value; } }

		public bool OnlyWhenChanged { set { onlyWhenChanged = value; } }

		public bool ShowExplanationLabel { set { explanationLabel.Visible = value; } }

		public string NoConditionsText
		{
			get
			{
				return noConditionsLabel.Text;
			}
			set
			{
				noConditionsLabel.Text = value;
			}
		}

		/// <summary>
		/// Number of condition rows in the table; a value of zero hides the next row's AND/OR label
		/// and shows noConditionsLabel.
		/// </summary>
		private int conditionCount;
		/// <summary>
		/// Number of rows labelled "OR"; while this is above zero the AND radio button stays
		/// disabled.
		/// </summary>
		private int orConditionCount;
		/// <summary>
		/// These two settings are copied into each editor when it is created, so changing them
		/// later affects only rows added afterwards.
		/// </summary>
		private bool allowChangeComparisons = true;
		private bool onlyWhenChanged = true;

		public AlarmConditionsControl()
		{
			InitializeComponent();
		}

		public void Initialize(List<CustomField> fields)
		{
			this.fields = fields;
		}

		/// <summary>
		/// Relies on each row's label coming just before its editor in Controls, so a label's text
		/// routes the editor that follows it; the hidden first-row label still counts. Editors
		/// whose Condition is null are skipped, and the caller's lists are appended to, not
		/// cleared.
		/// </summary>
		public void GetConditions(List<AlarmCondition> andConditions, List<AlarmCondition> orConditions)
		{
			bool InsertIntoAndConditions = true;
			for (int i = 0; i < conditionFieldsTableLayoutPanel.Controls.Count; i++)
			{
				if (conditionFieldsTableLayoutPanel.Controls[i] is AlarmConditionControl)
				{
					AlarmConditionControl CurrentConditionControl = (AlarmConditionControl)conditionFieldsTableLayoutPanel.Controls[i];
					if (CurrentConditionControl.Condition != null)
					{
						if (InsertIntoAndConditions)
						{
							andConditions.Add(CurrentConditionControl.Condition);
						}
						else
						{
							orConditions.Add(CurrentConditionControl.Condition);
						}
					}
				}
				else if (conditionFieldsTableLayoutPanel.Controls[i] is Label)
				{
					InsertIntoAndConditions = ((Label)conditionFieldsTableLayoutPanel.Controls[i]).Text == "AND";
				}
			}
		}

		public void AddConditions(List<AlarmCondition> andConditions, List<AlarmCondition> orConditions)
		{
			// The AND conditions are added first and the OR conditions last, so GetConditions
			// returns them in the same groups.
			conditionFieldsTableLayoutPanel.Controls.Clear();
			conditionFieldsTableLayoutPanel.RowCount = 0;

			bool ConditionsWereAdded = false;
			foreach (AlarmCondition Condition in andConditions)
			{
				AlarmConditionControl ConditionControl = AddCondition(true);
				ConditionControl.Condition = Condition;
				ConditionsWereAdded = true;
			}

			foreach (AlarmCondition Condition in orConditions)
			{
				orRadioButton.Checked = true;
				andRadioButton.Enabled = false;
				AlarmConditionControl ConditionControl = AddCondition(false);
				ConditionControl.Condition = Condition;
				ConditionsWereAdded = true;
			}

			// With two empty lists the table stays empty and the placeholder is shown over it.
			if (!ConditionsWereAdded)
			{
				noConditionsLabel.Visible = true;
				noConditionsLabel.BringToFront();
			}
			else
			{
				noConditionsLabel.Visible = false;
			}
		}

		private AlarmConditionControl AddCondition(bool And)
		{
			conditionFieldsTableLayoutPanel.SuspendLayout();

			noConditionsLabel.Visible = false;

			conditionFieldsTableLayoutPanel.RowCount++;

			Label AndOrLabel = new Label();
			if (And)
			{
				AndOrLabel.Text = "AND";
			}
			else
			{
				AndOrLabel.Text = "OR";
				orConditionCount++;
			}
			// The first row has no earlier condition to join, so its label is hidden but its text
			// is still read by GetConditions.
			AndOrLabel.Visible = (conditionCount > 0);
			AndOrLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			AndOrLabel.Dock = DockStyle.Fill;
			// The label must be added before the editor to keep the Controls order that
			// GetConditions and the removal loop depend on.
			conditionFieldsTableLayoutPanel.Controls.Add(AndOrLabel, 0, conditionFieldsTableLayoutPanel.RowCount - 1);

			AlarmConditionControl NewConditionControl = new AlarmConditionControl(fields, allowChangeComparisons);
			NewConditionControl.OnlyWhenChanged = onlyWhenChanged;
			conditionFieldsTableLayoutPanel.Controls.Add(NewConditionControl, 1, conditionFieldsTableLayoutPanel.RowCount - 1);
			NewConditionControl.Margin = new Padding(3);
			NewConditionControl.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			NewConditionControl.RemoveEvent += new EventHandler(alarmConditionControl_RemoveEvent);
			NewConditionControl.FieldChangedEvent += new EventHandler(alarmConditionControl_FieldChangedEvent);

			conditionCount++;
			if (orConditionCount > 0)
			{
				orRadioButton.Checked = true;
				andRadioButton.Enabled = false;
			}

      conditionFieldsTableLayoutPanel.ResumeLayout(true);
			// Scrolls to the bottom so the newly added row is visible.
			if (conditionFieldsPanel.VerticalScroll.Visible)
			{
				conditionFieldsPanel.VerticalScroll.Value = conditionFieldsPanel.VerticalScroll.Maximum;
			}
			return NewConditionControl;
		}

		private void alarmConditionControl_FieldChangedEvent(object sender, EventArgs e)
		{
		}

		private void alarmConditionControl_RemoveEvent(object sender, EventArgs e)
		{
			AlarmConditionControl ConditionControl = (AlarmConditionControl)sender;
			ConditionControl.RemoveEvent -= alarmConditionControl_RemoveEvent;
			ConditionControl.FieldChangedEvent -= alarmConditionControl_FieldChangedEvent;

			//find the control and it's associated "AND/OR" label and remove it
			int Row = conditionFieldsTableLayoutPanel.GetRow(ConditionControl);
			Label AndOrLabel = (Label)conditionFieldsTableLayoutPanel.GetControlFromPosition(0, Row);
			if (AndOrLabel != null && AndOrLabel.Text == "OR")
			{
				orConditionCount--;
			}
			conditionFieldsTableLayoutPanel.Controls.Remove(AndOrLabel);

			conditionFieldsTableLayoutPanel.Controls.Remove(ConditionControl);

			//need to reinitialize the row and control positioning
			int ChildControlIndex = 0;
			int RowIndex = 0;
			// Moves the remaining controls up into consecutive rows and resets their child indices
			// to row order. For example, with rows 0, 1 and 2, removing row 1 moves row 2's label
			// and editor to row 1 with child indices 2 and 3. RowIndex advances only after an
			// editor is placed.
			for (int i = 0; i < conditionFieldsTableLayoutPanel.RowCount; i++)
			{
				Control MyControl = conditionFieldsTableLayoutPanel.GetControlFromPosition(0, i);
				if (MyControl != null)
				{
					conditionFieldsTableLayoutPanel.Controls.SetChildIndex(MyControl, ChildControlIndex++);
					conditionFieldsTableLayoutPanel.SetCellPosition(MyControl, new TableLayoutPanelCellPosition(0, RowIndex));
				}
				MyControl = conditionFieldsTableLayoutPanel.GetControlFromPosition(1, i);
				if (MyControl != null)
				{
					conditionFieldsTableLayoutPanel.Controls.SetChildIndex(MyControl, ChildControlIndex++);
					conditionFieldsTableLayoutPanel.SetCellPosition(MyControl, new TableLayoutPanelCellPosition(1, RowIndex));
					RowIndex++;
				}
			}
			conditionFieldsTableLayoutPanel.RowCount--;
			if (orConditionCount == 0)
			{
				andRadioButton.Enabled = true;
			}
			conditionCount--;
			// noConditionsLabel fills the same panel as the table, so BringToFront puts it on top.
			if (conditionCount == 0)
			{
				noConditionsLabel.Visible = true;
				noConditionsLabel.BringToFront();
			}
		}

		private void newConditionButton_Click(object sender, EventArgs e)
		{
			// Once any OR row exists the AND button is disabled and OR stays checked, so every
			// later row is added as OR.
			AddCondition(andRadioButton.Checked);
		}
	}
}
