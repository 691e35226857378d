/*
 * Edits a list of TaskFieldRule objects supplied by the caller. Each rule is one table row holding
 * an enable checkbox, a name label, an Edit button and a Delete button. Initialize stores the
 * caller's list and builds the rows. The handlers then change the rule objects and that same list
 * directly. Each handler finds the row of the control clicked and reads the rule from the label's
 * Tag in that row. Deleting moves the later rows up, because the table does not shift them on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public partial class TaskFieldRulesControl : UserControl
    {
        /// <summary>
        /// Replaced by the caller's list in Initialize. Add and Remove here change that list.
        /// </summary>
        private List<TaskFieldRule> Rules = new List<TaskFieldRule>();

        /// <summary>
        /// These are the cells of each rule row. The handlers find a row's controls by cell.
        /// </summary>
        private const int EnableColumnIndex = 0;
        private const int ConditionColumnIndex = 1;
        private const int EditColumnIndex = 2;
        private const int DeleteColumnIndex = 3;

		public TaskFieldRulesControl()
		{
			InitializeComponent();
		}

		public void Initialize(List<TaskFieldRule> rules)
		{
			// The list is kept by reference, not copied.
			Rules = rules;

            conditionsTableLayoutPanel.Controls.Clear();
            // The designer leaves RowCount at 1. Resetting it to 0 means n rules give exactly n
            // rows, since AddRule adds one row each time.
            conditionsTableLayoutPanel.RowCount = 0;
            conditionsTableLayoutPanel.SuspendLayout();

            foreach (TaskFieldRule rule in rules)
            {
				AddRule(rule);
            }
            conditionsTableLayoutPanel.ResumeLayout(true);

            // Scrolls to the bottom so the last rule is in view.
            if(conditionFieldsPanel.VerticalScroll.Visible == true)
            {
                conditionFieldsPanel.VerticalScroll.Value = conditionFieldsPanel.VerticalScroll.Maximum;
            }
		}

		/// <summary>
		/// The row index is RowCount - 1 after the increment, so the third rule added goes to row
		/// 2. Every control gets the rule in its Tag, but the handlers read it from the label.
		/// </summary>
		private void AddRule(TaskFieldRule rule)
		{
            conditionsTableLayoutPanel.RowCount += 1;

			CheckBox enableCheckBox = new CheckBox();
			enableCheckBox.Checked = rule.RuleEnabled;
			enableCheckBox.CheckAlign = ContentAlignment.MiddleCenter;
			enableCheckBox.CheckedChanged += new EventHandler(enabledCheckBox_CheckedChanged);
			enableCheckBox.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(enableCheckBox, EnableColumnIndex, conditionsTableLayoutPanel.RowCount - 1);

            Label conditionLabel = new Label();
            conditionLabel.Text = rule.Name;
            conditionLabel.TextAlign = ContentAlignment.MiddleLeft;
            conditionLabel.Dock = DockStyle.Fill;
            conditionLabel.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(conditionLabel, ConditionColumnIndex, conditionsTableLayoutPanel.RowCount - 1);

			Button editButton = new Button();
			editButton.Text = "Edit";
			editButton.Click += new EventHandler(editButton_Click);
			editButton.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(editButton, EditColumnIndex, conditionsTableLayoutPanel.RowCount - 1);

			Button deleteButton = new Button();
			deleteButton.Text = "Delete";
			deleteButton.Click += new EventHandler(deleteButton_Click);
			deleteButton.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(deleteButton, DeleteColumnIndex, conditionsTableLayoutPanel.RowCount - 1);
		}

        private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The current cell is looked up at click time, so the row stays right after deletions
            // have moved it up.
            int index = conditionsTableLayoutPanel.GetPositionFromControl((Control)sender).Row;

            TaskFieldRule rule = (TaskFieldRule)conditionsTableLayoutPanel.GetControlFromPosition(
                                                                                                ConditionColumnIndex, index).Tag;
            // Changes the rule object itself, which the caller's list also holds.
            rule.RuleEnabled = ((CheckBox)sender).Checked;   
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            int index = conditionsTableLayoutPanel.GetPositionFromControl((Control)sender).Row;

            Label nameLabel = (Label)conditionsTableLayoutPanel.GetControlFromPosition(ConditionColumnIndex, index);
			TaskFieldRule rule = (TaskFieldRule)nameLabel.Tag;
            // The dialog receives the rule object, and the label is refreshed from rule.Name only
            // on OK. The using block disposes the dialog either way.
            using (TaskFieldRuleDialog form = new TaskFieldRuleDialog(rule))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    nameLabel.Text = rule.Name;
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Layout stays suspended until the end, and the cancel path below also resumes it.
            conditionsTableLayoutPanel.SuspendLayout();

            int index = conditionsTableLayoutPanel.GetPositionFromControl((Control)sender).Row;

            CheckBox enableCheckBox = (CheckBox)conditionsTableLayoutPanel.GetControlFromPosition(EnableColumnIndex, index);
            Label conditionLabel = (Label)conditionsTableLayoutPanel.GetControlFromPosition(ConditionColumnIndex, index);
            Button editButton = (Button)conditionsTableLayoutPanel.GetControlFromPosition(EditColumnIndex, index);
            Button deleteButton = (Button)conditionsTableLayoutPanel.GetControlFromPosition(DeleteColumnIndex, index);

            TaskFieldRule rule = (TaskFieldRule)conditionLabel.Tag;

			if (MessageBoxPlus.Show(this, "Are you sure you wish to delete rule '" + rule.Name + "'?", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
                conditionsTableLayoutPanel.ResumeLayout(true);
                return;
			}

            // Removes the rule from the caller's list before its row controls are taken out.
            Rules.Remove(rule);

            // remove controls from the table
            conditionsTableLayoutPanel.Controls.Remove(enableCheckBox);
            conditionsTableLayoutPanel.Controls.Remove(conditionLabel);
            conditionsTableLayoutPanel.Controls.Remove(editButton);
            conditionsTableLayoutPanel.Controls.Remove(deleteButton);

            // this complexity is because when you remove a row from a table layout panel
            // the remaining controls remain in their original position
            int controlIndex = 0;
            // controlIndex orders the remaining children row by row. newIndex is the compacted row
            // number. With rows 0, 1 and 2 and row 1 deleted, row 0 stays, the empty row 1 is
            // skipped and row 2 moves to 1. The loop runs over the old RowCount because it is
            // lowered only afterwards.
            int newIndex = 0;
            for (int i = 0; i < conditionsTableLayoutPanel.RowCount; i++)
            {
                Control control = conditionsTableLayoutPanel.GetControlFromPosition(EnableColumnIndex, i);
                if (control != null)
                {
                    // Sets the child order to match the new row and column order.
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(control, new TableLayoutPanelCellPosition(EnableColumnIndex, newIndex));
                }
                control = conditionsTableLayoutPanel.GetControlFromPosition(ConditionColumnIndex, i);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(control, new TableLayoutPanelCellPosition(ConditionColumnIndex, newIndex));
                }
                control = conditionsTableLayoutPanel.GetControlFromPosition(EditColumnIndex, i);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(control, new TableLayoutPanelCellPosition(EditColumnIndex, newIndex));
                }
                control = conditionsTableLayoutPanel.GetControlFromPosition(DeleteColumnIndex, i);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(control, new TableLayoutPanelCellPosition(DeleteColumnIndex, newIndex));
                    // A row counts as finished only once its Delete button is found, and AddRule
                    // gives each row one.
                    newIndex++;
                }
            }
            // One fewer row after compaction, so no empty row is left at the bottom.
            conditionsTableLayoutPanel.RowCount -= 1;
            conditionsTableLayoutPanel.ResumeLayout(true);
        }

        private void newConditionButton_Click(object sender, EventArgs e)
        {
			// The new rule joins the list only on OK; on cancel it is discarded.
			TaskFieldRule rule = new TaskFieldRule();
            using (TaskFieldRuleDialog form = new TaskFieldRuleDialog(rule))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    conditionsTableLayoutPanel.SuspendLayout();
                    Rules.Add(rule);
                    AddRule(rule);
                    conditionsTableLayoutPanel.ResumeLayout(true);
                    // Scrolls down to show the row just added.
                    if (conditionFieldsPanel.VerticalScroll.Visible == true)
                    {
                        conditionFieldsPanel.VerticalScroll.Value = conditionFieldsPanel.VerticalScroll.Maximum;
                    }
                }
            }
        }
	}
}
