/*
 * Shows a caller-supplied list of color rules as rows of a five-column table (enable checkbox,
 * name label, color swatch, Edit button, Delete button) and keeps that list and the rows in step
 * as the user toggles, edits, deletes or adds rules. Initialize must be called with the list
 * before any rule appears, and the control then works on that same list object, so deletions and
 * additions change the caller's list. Each row's controls carry their rule in Tag, and the
 * handlers find sibling controls by looking up the row their sender occupies. Statistics counters
 * are incremented for the user's actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;
using MelnoTia.LiveProject.UI;
using DashBoard;

namespace DashBoard
{
    public partial class CustomColorRulesControl : UserControl
    {
        /// <summary>
        /// Cell columns of each control in a rule row; AddRule, every handler and the
        /// row-compaction loop in deleteButton_Click address cells through these, so they must stay
        /// in line with the five ColumnStyles the designer creates.
        /// </summary>
        private const int EnableColumnIndex = 0;
        private const int ConditionColumnIndex = 1;
        private const int ConditionColorIndex = 2;
        private const int EditColumnIndex = 3;
        private const int DeleteColumnIndex = 4;

        /// <summary>
        /// Replaced by the list passed to Initialize rather than a copy of it, so Rules.Remove and
        /// Rules.Add in the handlers act on the caller's list.
        /// </summary>
        private List<CustomColorRule> Rules = new List<CustomColorRule>();
        /// <summary>
        /// Both flags are handed to every CustomColorRuleDialog this control opens, so they must be
        /// set before the Edit or Add button is clicked to take effect.
        /// </summary>
        public bool AllowTaskFields = true;
        public bool AllowResourceFields = true;

        public CustomColorRulesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the table from nothing: old row controls are cleared and RowCount reset to 0,
        /// then one row is appended per rule in list order. An empty list leaves an empty table.
        /// </summary>
        public void Initialize(List<CustomColorRule> rules)
        {
            Rules = rules;
            conditionsTableLayoutPanel.Controls.Clear();
            conditionsTableLayoutPanel.RowCount = 0;
            // Suspended so the five Controls.Add calls per rule do not each trigger a layout pass;
            // ResumeLayout(true) lays everything out once after all rows exist.
            conditionsTableLayoutPanel.SuspendLayout();
            foreach (CustomColorRule rule in rules)
            {
                AddRule(rule);
            }
            conditionsTableLayoutPanel.ResumeLayout(true);
            // Once laid out, scrolls to the bottom so the last row is in view; skipped when every
            // row already fits.
            if (conditionFieldsPanel.VerticalScroll.Visible)
            {
                conditionFieldsPanel.VerticalScroll.Value = conditionFieldsPanel.VerticalScroll.Maximum;
            }
        }

        /// <summary>
        /// Grows RowCount first and places all five controls in the new last row, e.g. with 2 rows
        /// the controls go into row 2 and RowCount becomes 3. Every control's Tag is the rule.
        /// Callers wrap this in SuspendLayout/ResumeLayout.
        /// </summary>
        private void AddRule(CustomColorRule rule)
        {
            conditionsTableLayoutPanel.RowCount += 1;

            CheckBox enabledCheckBox = new CheckBox();
            enabledCheckBox.Checked = rule.RuleEnabled;
            enabledCheckBox.CheckAlign = ContentAlignment.MiddleCenter;
            enabledCheckBox.CheckedChanged += new EventHandler(enabledCheckBox_CheckedChanged);
            enabledCheckBox.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(
                enabledCheckBox,
                EnableColumnIndex,
                conditionsTableLayoutPanel.RowCount - 1
                );

            Label label = new Label();
            label.Text = rule.Name;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Dock = DockStyle.Fill;
            label.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(
                label,
                ConditionColumnIndex,
                conditionsTableLayoutPanel.RowCount - 1
                );

            Panel panel = new Panel();
            // Swatch height is taken from the label so the color fills a cell of the same height
            // as the name.
            panel.Height = label.Height;
            panel.BackColor = rule.Color;
            panel.Dock = DockStyle.Fill;
            panel.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(
                panel,
                ConditionColorIndex,
                conditionsTableLayoutPanel.RowCount - 1
                );

            Button editButton = new Button();
            editButton.Text = "Edit";
            editButton.Click += new EventHandler(editButton_Click);
            editButton.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(
                editButton,
                EditColumnIndex,
                conditionsTableLayoutPanel.RowCount - 1
                );

            Button deleteButton = new Button();
            deleteButton.Text = "Delete";
            deleteButton.Click += new EventHandler(deleteButton_Click);
            deleteButton.Tag = rule;
            conditionsTableLayoutPanel.Controls.Add(
                deleteButton,
                DeleteColumnIndex,
                conditionsTableLayoutPanel.RowCount - 1
                );
        }

        private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The rule is read from the name label's Tag in the sender's row; the checkbox's own
            // Tag holds the same rule.
            int rowNumber = conditionsTableLayoutPanel.GetPositionFromControl((Control)sender).Row;
            CustomColorRule rule = (CustomColorRule)conditionsTableLayoutPanel.GetControlFromPosition(ConditionColumnIndex, rowNumber).Tag;
            rule.RuleEnabled = ((CheckBox)sender).Checked;
            if (rule.RuleEnabled)
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_CUSTOM_COLOR_RULES_ENABLED);
            }
            else
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_CUSTOM_COLOR_RULES_DISABLED);
            }
        }

        /// <summary>
        /// The Edit counter is incremented whenever the dialog is opened, even if it is cancelled.
        /// After OK, the label text and swatch color are re-read from the same rule instance that
        /// was passed to the dialog.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            int rowNumber = conditionsTableLayoutPanel.GetPositionFromControl((Control)sender).Row;
            Label label = (Label)conditionsTableLayoutPanel.GetControlFromPosition(ConditionColumnIndex, rowNumber);
            Panel colorPanel = (Panel)conditionsTableLayoutPanel.GetControlFromPosition(ConditionColorIndex, rowNumber);
            CustomColorRule rule = (CustomColorRule)label.Tag;

            using (CustomColorRuleDialog dialog = new CustomColorRuleDialog(rule, AllowTaskFields, AllowResourceFields))
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_CUSTOM_COLOR_RULE_PROPERTIES_EDITED);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    label.Text = rule.Name;
                    colorPanel.BackColor = rule.Color;
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Layout is suspended before the confirmation prompt so both the abort path and the
            // delete path must resume it.
            conditionsTableLayoutPanel.SuspendLayout();
            int rowNumber = conditionsTableLayoutPanel.GetPositionFromControl((Control)sender).Row;
            CheckBox enabledCheckBox = (CheckBox)conditionsTableLayoutPanel.GetControlFromPosition(EnableColumnIndex, rowNumber);
            Label label = (Label)conditionsTableLayoutPanel.GetControlFromPosition(ConditionColumnIndex, rowNumber);
            Panel colorPanel = (Panel)conditionsTableLayoutPanel.GetControlFromPosition(ConditionColorIndex, rowNumber);
            Button editButton = (Button)conditionsTableLayoutPanel.GetControlFromPosition(EditColumnIndex, rowNumber);
            Button deleteButton = (Button)conditionsTableLayoutPanel.GetControlFromPosition(DeleteColumnIndex, rowNumber);

            CustomColorRule rule = (CustomColorRule)label.Tag;

            // Any answer other than Yes leaves both the list and the table unchanged.
            if (MessageBoxPlus.Show(this, "Are you sure you wish to delete rule '" + rule.Name + "'?", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                conditionsTableLayoutPanel.ResumeLayout(true);
                return; //aborted
            }

            // Removes the rule from the shared list before its row's controls are taken out of the
            // table.
            Rules.Remove(rule);
            Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_CUSTOM_COLOR_RULES_DELETED);
            conditionsTableLayoutPanel.Controls.Remove(enabledCheckBox);
            conditionsTableLayoutPanel.Controls.Remove(label);
            conditionsTableLayoutPanel.Controls.Remove(colorPanel);
            conditionsTableLayoutPanel.Controls.Remove(editButton);
            conditionsTableLayoutPanel.Controls.Remove(deleteButton);

            //re-sort the controls 
            int controlIndex = 0;
            int newRow = 0; //since we'll be collapsing the row value ourselves
            // Removing the five controls leaves an empty row, so every old row is walked and each
            // remaining control is moved up to newRow, with its child index reset so Controls
            // order follows row order. Example: rows 0, 1, 2 with row 1 deleted; row 0 stays at 0,
            // row 2 moves to 1, and newRow ends at 2.
            for (int rowIndex = 0; rowIndex < conditionsTableLayoutPanel.RowCount; rowIndex++)
            {
                Control control = conditionsTableLayoutPanel.GetControlFromPosition(EnableColumnIndex, rowIndex);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(
                        control,
                        new TableLayoutPanelCellPosition(EnableColumnIndex, newRow)
                        );
                }
                control = conditionsTableLayoutPanel.GetControlFromPosition(ConditionColumnIndex, rowIndex);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(
                        control,
                        new TableLayoutPanelCellPosition(ConditionColumnIndex, newRow)
                        );
                }
                control = conditionsTableLayoutPanel.GetControlFromPosition(ConditionColorIndex, rowIndex);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(
                        control,
                        new TableLayoutPanelCellPosition(ConditionColorIndex, newRow)
                        );
                }
                control = conditionsTableLayoutPanel.GetControlFromPosition(EditColumnIndex, rowIndex);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(
                        control,
                        new TableLayoutPanelCellPosition(EditColumnIndex, newRow)
                        );
                }
                control = conditionsTableLayoutPanel.GetControlFromPosition(DeleteColumnIndex, rowIndex);
                if (control != null)
                {
                    conditionsTableLayoutPanel.Controls.SetChildIndex(control, controlIndex++);
                    conditionsTableLayoutPanel.SetCellPosition(
                        control,
                        new TableLayoutPanelCellPosition(DeleteColumnIndex, newRow)
                        );

                    // A surviving row always has all five controls, so finding its Delete-column
                    // control marks the end of that row.
                    newRow++; //finally, advance our new row number
                }
            }

            // One row fewer now that the gap is closed; in the example RowCount goes from 3 to 2.
            conditionsTableLayoutPanel.RowCount -= 1;
            conditionsTableLayoutPanel.ResumeLayout(true);
        }

        /// <summary>
        /// A fresh rule is added to the list and to the table only when the dialog returns OK; on
        /// cancel it is discarded and nothing changes. After adding, the panel scrolls to the
        /// bottom so the new row is visible.
        /// </summary>
        private void newConditionButton_Click(object sender, EventArgs e)
        {
            CustomColorRule rule = new CustomColorRule();
            using (CustomColorRuleDialog dialog = new CustomColorRuleDialog(rule, AllowTaskFields, AllowResourceFields))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_CUSTOM_COLOR_RULES_CREATED);
                    conditionsTableLayoutPanel.SuspendLayout();
                    Rules.Add(rule);
                    AddRule(rule);
                    conditionsTableLayoutPanel.ResumeLayout(true);
                    if (conditionFieldsPanel.VerticalScroll.Visible)
                    {
                        conditionFieldsPanel.VerticalScroll.Value = conditionFieldsPanel.VerticalScroll.Maximum;
                    }
                }
            }
        }
    }
}
