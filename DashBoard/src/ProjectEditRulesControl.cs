/*
 * Shows a list of project edit rules as a four-column table: enable checkbox, name, Edit and
 * Delete. Initialize takes the caller's list and builds one row per rule through AddRule. The row
 * handlers find their rule through the row the clicked control sits in. They then change the rule
 * or the shared list directly: toggling it, editing it in a dialog, or deleting it and compacting
 * the table. The add button creates a rule through the same dialog and appends it as a new row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
    public class ProjectEditRulesControl : UserControl
    {
        // Column Indexes
        private const int EnableColumnIndex = 0;
        private const int RuleColumnIndex = 1;
        private const int EditColumnIndex = 2;
        private const int DeleteColumnIndex = 3;

        /// <summary>
        /// After Initialize this is the caller's own list object, so adds and deletes made here
        /// change that list.
        /// </summary>
        private List<ProjectEditRule> Rules = new List<ProjectEditRule>();

        private System.ComponentModel.IContainer components;
        private Button addRuleButton;
        private TableLayoutPanel rulesTableLayoutPanel;
        private Panel conditionFieldsPanel;

        public ProjectEditRulesControl()
        {
            InitializeComponent();
        }

        public void Initialize(List<ProjectEditRule> rules)
        {
            Rules = rules;

            rulesTableLayoutPanel.Controls.Clear();
            // RowCount is reset to 0 because AddRule grows it by one and places the new controls
            // in the last row.
            rulesTableLayoutPanel.RowCount = 0;
            rulesTableLayoutPanel.SuspendLayout();

            foreach (ProjectEditRule rule in rules)
            {
                AddRule(rule);
            }
            rulesTableLayoutPanel.ResumeLayout(true);

            // When the rows overflow the scrolling panel, jump to the bottom so the last rule is
            // in view.
            if (conditionFieldsPanel.VerticalScroll.Visible)
            {
                conditionFieldsPanel.VerticalScroll.Value = conditionFieldsPanel.VerticalScroll.Maximum;
            }
        }

        /// <summary>
        /// Appends one row whose four controls all carry the same rule in Tag.
        /// </summary>
        private void AddRule(ProjectEditRule rule)
        {
            rulesTableLayoutPanel.RowCount++;

            // Add enable checkbox
            CheckBox enableCheckbox = new CheckBox();
            enableCheckbox.Checked = rule.RuleEnabled;
            enableCheckbox.CheckAlign = ContentAlignment.MiddleCenter;
            enableCheckbox.CheckedChanged += new EventHandler(enabledCheckBox_CheckedChanged);
            enableCheckbox.Tag = rule;
            rulesTableLayoutPanel.Controls.Add(enableCheckbox, EnableColumnIndex, rulesTableLayoutPanel.RowCount - 1);

            // Add rule name
            Label ruleLabel = new Label();
            ruleLabel.Text = rule.Name;
            ruleLabel.TextAlign = ContentAlignment.MiddleLeft;
            ruleLabel.Dock = DockStyle.Fill;
            ruleLabel.Tag = rule;
            rulesTableLayoutPanel.Controls.Add(ruleLabel, RuleColumnIndex, rulesTableLayoutPanel.RowCount - 1);

            // Add edit button
            Button editBtn = new Button();
            editBtn.Text = "Edit";
            editBtn.Click += new EventHandler(editButton_Click);
            editBtn.Tag = rule;
            rulesTableLayoutPanel.Controls.Add(editBtn, EditColumnIndex, rulesTableLayoutPanel.RowCount - 1);

            // Add delete button
            Button deleteBtn = new Button();
            deleteBtn.Text = "Delete";
            deleteBtn.Click += new EventHandler(deleteButton_Click);
            deleteBtn.Tag = rule;
            rulesTableLayoutPanel.Controls.Add(deleteBtn, DeleteColumnIndex, rulesTableLayoutPanel.RowCount - 1);
        }

        private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The row is looked up from where the sender sits now, not stored, because deletes
            // shift rows up. The rule is read from the name label's Tag in that row.
            TableLayoutPanelCellPosition position = rulesTableLayoutPanel.GetPositionFromControl((Control)sender);
            ProjectEditRule rule = (ProjectEditRule)rulesTableLayoutPanel.GetControlFromPosition(RuleColumnIndex, position.Row).Tag;

            rule.RuleEnabled = ((CheckBox)sender).Checked;
            // Only switching a rule on is counted. Switching it off records nothing.
            if(rule.RuleEnabled)
            {
                // rule has been enabled
                Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECTEDITING_RULES_ENABLED);
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            TableLayoutPanelCellPosition position = rulesTableLayoutPanel.GetPositionFromControl((Control)sender);

            Label ruleLabel = (Label)rulesTableLayoutPanel.GetControlFromPosition(RuleColumnIndex, position.Row);

            ProjectEditRule rule = (ProjectEditRule)ruleLabel.Tag;
            // The dialog receives the rule object itself; on OK only the label is refreshed from
            // the rule's name.
            ProjectEditRuleDialog dialog = new ProjectEditRuleDialog(rule);
            using (dialog)
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ruleLabel.Text = rule.Name;
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Layout stays suspended through removal and repositioning so the table lays out once.
            // The early return when the user declines resumes it too.
            rulesTableLayoutPanel.SuspendLayout();

            TableLayoutPanelCellPosition position = rulesTableLayoutPanel.GetPositionFromControl((Control)sender);
            CheckBox enableCheckbox = (CheckBox)rulesTableLayoutPanel.GetControlFromPosition(EnableColumnIndex, position.Row);
            Label ruleLabel = (Label)rulesTableLayoutPanel.GetControlFromPosition(RuleColumnIndex, position.Row);
            Button editBtn = (Button)rulesTableLayoutPanel.GetControlFromPosition(EditColumnIndex, position.Row);
            Button deleteBtn = (Button)rulesTableLayoutPanel.GetControlFromPosition(DeleteColumnIndex, position.Row);

            ProjectEditRule rule = (ProjectEditRule)ruleLabel.Tag;

            if (MessageBoxPlus.Show(this, "Are you sure you wish to delete rule '" + rule.Name + "'?", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                rulesTableLayoutPanel.ResumeLayout(true);
                return;
            }

            // Removes the rule from the caller's list as well, since Rules is shared.
            Rules.Remove(rule);

            rulesTableLayoutPanel.Controls.Remove(enableCheckbox);
            rulesTableLayoutPanel.Controls.Remove(ruleLabel);
            rulesTableLayoutPanel.Controls.Remove(editBtn);
            rulesTableLayoutPanel.Controls.Remove(deleteBtn);

            // Compacts the table by scanning old rows in order and moving each surviving control
            // into row 'row'. That counter only advances after a row's Delete button is placed.
            // Deleting row 1 of three keeps row 0, finds row 1 empty and moves row 2 into row 1.
            // SetChildIndex keeps the control order in step with the rows.
            int controlIndex = 0;
            int row = 0;

            // Move the remaining controls up to fill the removed row
            for (int i = 0; i < rulesTableLayoutPanel.RowCount; i++)
            {
                Control c = rulesTableLayoutPanel.GetControlFromPosition(EnableColumnIndex, i);
                if (c != null)
                {
                    rulesTableLayoutPanel.Controls.SetChildIndex(c, controlIndex++);
                    rulesTableLayoutPanel.SetCellPosition(c, new TableLayoutPanelCellPosition(EnableColumnIndex, row));
                }

                c = rulesTableLayoutPanel.GetControlFromPosition(RuleColumnIndex, i);
                if (c != null)
                {
                    rulesTableLayoutPanel.Controls.SetChildIndex(c, controlIndex++);
                    rulesTableLayoutPanel.SetCellPosition(c, new TableLayoutPanelCellPosition(RuleColumnIndex, row));
                }

                c = rulesTableLayoutPanel.GetControlFromPosition(EditColumnIndex, i);
                if (c != null)
                {
                    rulesTableLayoutPanel.Controls.SetChildIndex(c, controlIndex++);
                    rulesTableLayoutPanel.SetCellPosition(c, new TableLayoutPanelCellPosition(EditColumnIndex, row));
                }

                c = rulesTableLayoutPanel.GetControlFromPosition(DeleteColumnIndex, i);
                if (c != null)
                {
                    rulesTableLayoutPanel.Controls.SetChildIndex(c, controlIndex++);
                    rulesTableLayoutPanel.SetCellPosition(c, new TableLayoutPanelCellPosition(DeleteColumnIndex, row));
                    row++;// Go to next row
                }
            }

            rulesTableLayoutPanel.RowCount--; // Get rid of the now empty row

            rulesTableLayoutPanel.ResumeLayout(true);
        }

        /// <summary>
        /// Creates a blank rule and adds it to the list and table only if the dialog closes with
        /// OK; otherwise the rule is dropped.
        /// </summary>
        private void newConditionButton_Click(object sender, EventArgs e)
        {
            ProjectEditRule rule = new ProjectEditRule();

            using (ProjectEditRuleDialog dialog = new ProjectEditRuleDialog(rule))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECTEDITING_RULES_CREATED);

                    rulesTableLayoutPanel.SuspendLayout();

                    this.Rules.Add(rule);
                    AddRule(rule);

                    rulesTableLayoutPanel.ResumeLayout(true);

                    // Scroll to the bottom so the newly added row is visible.
                    if (conditionFieldsPanel.VerticalScroll.Visible)
                    {
                        conditionFieldsPanel.VerticalScroll.Value = conditionFieldsPanel.VerticalScroll.Maximum;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.addRuleButton = new System.Windows.Forms.Button();
            this.rulesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.conditionFieldsPanel = new System.Windows.Forms.Panel();
            this.conditionFieldsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addRuleButton
            // 
            this.addRuleButton.Location = new System.Drawing.Point(3, 3);
            this.addRuleButton.Name = "addRuleButton";
            this.addRuleButton.Size = new System.Drawing.Size(97, 23);
            this.addRuleButton.TabIndex = 11;
            this.addRuleButton.Text = "Add new rule";
            this.addRuleButton.UseVisualStyleBackColor = true;
            this.addRuleButton.Click += new System.EventHandler(this.newConditionButton_Click);
            // 
            // rulesTableLayoutPanel
            // 
            this.rulesTableLayoutPanel.AutoSize = true;
            this.rulesTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rulesTableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.rulesTableLayoutPanel.ColumnCount = 4;
            this.rulesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.rulesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.rulesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.rulesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.rulesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.rulesTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.rulesTableLayoutPanel.Name = "rulesTableLayoutPanel";
            this.rulesTableLayoutPanel.RowCount = 1;
            this.rulesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rulesTableLayoutPanel.Size = new System.Drawing.Size(686, 2);
            this.rulesTableLayoutPanel.TabIndex = 1;
            // 
            // conditionFieldsPanel
            // 
            this.conditionFieldsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.conditionFieldsPanel.AutoScroll = true;
            this.conditionFieldsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.conditionFieldsPanel.Controls.Add(this.rulesTableLayoutPanel);
            this.conditionFieldsPanel.Location = new System.Drawing.Point(3, 32);
            this.conditionFieldsPanel.Name = "conditionFieldsPanel";
            this.conditionFieldsPanel.Size = new System.Drawing.Size(688, 115);
            this.conditionFieldsPanel.TabIndex = 8;
            // 
            // ProjectEditRulesControl
            // 
            this.Controls.Add(this.addRuleButton);
            this.Controls.Add(this.conditionFieldsPanel);
            this.Name = "ProjectEditRulesControl";
            this.Size = new System.Drawing.Size(694, 150);
            this.conditionFieldsPanel.ResumeLayout(false);
            this.conditionFieldsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
