/*
 * Builds modal editors for three kinds of rule on one shared form. RuleDialogBase lays out a name
 * box, an enabled box, a settings panel that each subclass fills, and a conditions editor. Each
 * subclass constructor copies the rule's current values into these controls, then calls
 * LoadConditions. OK calls the virtual SaveRule, which copies the controls back into the same rule
 * object, and the form closes only when SaveRule returns true. Nothing in these classes writes to
 * the rule before OK, so Cancel leaves it as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Common layout of the rule dialogs: a name, an enabled box, the rule's own settings in
    /// settingsPanel and its conditions. OK writes everything back into the rule.
    /// </summary>
    public class RuleDialogBase : Form
    {
        /// <summary>
        /// Protected so that subclass constructors can load the rule's name and enabled state into
        /// these controls, and SaveRule can read them back.
        /// </summary>
        protected TextBox nameTextBox = new TextBox();
        protected CheckBox enabledCheckBox = new CheckBox();
        /// <summary>
        /// Flows each subclass's own controls left to right and wraps them into more rows. It
        /// starts 60 pixels high, and SetSettingsHeight enlarges it.
        /// </summary>
        protected FlowLayoutPanel settingsPanel = new FlowLayoutPanel();
        protected AlarmConditionsControl conditionsControl = new AlarmConditionsControl();
        private GroupBox conditionsGroupBox = new GroupBox();
        private Button okButton = new Button();
        private Button cancelButton = new Button();

        public RuleDialogBase()
        {
            Label nameLabel = new Label();
            nameLabel.Text = "Name:";
            nameLabel.AutoSize = true;
            nameLabel.Location = new Point(12, 15);
            nameTextBox.Location = new Point(70, 12);
            nameTextBox.Width = 300;
            nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            enabledCheckBox.Text = "Enabled";
            enabledCheckBox.Location = new Point(380, 12);
            enabledCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            settingsPanel.Location = new Point(12, 40);
            settingsPanel.Size = new Size(460, 60);
            settingsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            conditionsGroupBox.Text = "Conditions";
            conditionsGroupBox.Location = new Point(12, 106);
            conditionsGroupBox.Size = new Size(460, 220);
            conditionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            conditionsControl.Dock = DockStyle.Fill;
            conditionsGroupBox.Controls.Add(conditionsControl);
            okButton.Text = "OK";
            okButton.Location = new Point(316, 336);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // A handler is used here instead of okButton.DialogResult, so the form closes only
            // when SaveRule accepts. An override can return false to keep the dialog open with the
            // user's entries.
            okButton.Click += delegate
            {
                if (SaveRule())
                    DialogResult = DialogResult.OK;
            };
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(397, 336);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Enter goes through the same OK handler and SaveRule, while Escape closes the form
            // with Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // The positions above are laid out for this 484 by 371 area. For example, Cancel at x
            // 397 with the default 75 width ends 12 pixels from the right edge. Adding the
            // controls at this size fixes the distances their anchors keep.
            ClientSize = new Size(484, 371);
            Controls.AddRange(new Control[] { nameLabel, nameTextBox, enabledCheckBox, settingsPanel, conditionsGroupBox, okButton, cancelButton });
            // Widened after the anchored controls are in: the conditions box grows to hold a whole condition row.
            ClientSize = new Size(770, 371);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            GraphicsServices.FixScaling(this);
            Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// Gives the settings more height, moving the conditions down.
        /// </summary>
        protected void SetSettingsHeight(int height)
        {
            // The grow value may be negative. For example, ProjectEditRuleDialog passes 180, so
            // grow is 180 - 60 = 120: the conditions box top moves from 106 to 226 and the client
            // height from 371 to 491. The old height is read before it is overwritten.
            int grow = height - settingsPanel.Height;
            settingsPanel.Height = height;
            conditionsGroupBox.Top += grow;
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + grow);
        }

        protected void LoadConditions(List<CustomField> fields, List<AlarmCondition> andConditions, List<AlarmCondition> orConditions)
        {
            // The editor is given the field list before AddConditions adds the rule's AND and OR
            // lists.
            conditionsControl.Initialize(fields);
            conditionsControl.AddConditions(andConditions, orConditions);
        }

        protected void SaveConditions(List<AlarmCondition> andConditions, List<AlarmCondition> orConditions)
        {
            // The rule's own lists are emptied and refilled in place by GetConditions, so anything
            // holding these list references sees the edited conditions.
            andConditions.Clear();
            orConditions.Clear();
            conditionsControl.GetConditions(andConditions, orConditions);
        }

        /// <summary>
        /// Writes the dialog into the rule; false keeps the dialog open.
        /// </summary>
        protected virtual bool SaveRule()
        {
            // Without an override, OK closes the dialog and writes nothing into any rule.
            return true;
        }
    }

    /// <summary>
    /// Edits a colour rule: the colour rows take when its conditions hold.
    /// </summary>
    public class CustomColorRuleDialog : RuleDialogBase
    {
        /// <summary>
        /// The rule being edited. It is only written in SaveRule.
        /// </summary>
        private CustomColorRule rule;
        private Button colorButton = new Button();

        /// <summary>
        /// By default the conditions offer task fields and no resource fields.
        /// </summary>
        public CustomColorRuleDialog(CustomColorRule rule)
            : this(rule, true, false)
        {
        }

        public CustomColorRuleDialog(CustomColorRule rule, bool allowTaskFields, bool allowResourceFields)
        {
            this.rule = rule;
            Text = "Color rule";
            nameTextBox.Text = rule.Name;
            enabledCheckBox.Checked = rule.RuleEnabled;
            colorButton.Text = "Color...";
            // The chosen colour lives in the button's BackColor until OK, so cancelling the dialog
            // keeps the rule's old colour.
            colorButton.BackColor = rule.Color;
            colorButton.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    // The picker opens at the current choice, and cancelling the picker keeps that
                    // choice.
                    dialog.Color = colorButton.BackColor;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        colorButton.BackColor = dialog.Color;
                }
            };
            settingsPanel.Controls.Add(colorButton);
            // Colours follow the current values, not only the changed ones.
            conditionsControl.OnlyWhenChanged = false;
            conditionsControl.ShowExplanationLabel = false;
            // The offered fields come from CustomColorRule.GetFields with the constructor's two
            // flags, not from the rule object as in the other dialogs.
            LoadConditions(CustomColorRule.GetFields(null, allowTaskFields, allowResourceFields), rule.AndConditions, rule.OrConditions);
        }

        protected override bool SaveRule()
        {
            rule.Name = nameTextBox.Text;
            rule.RuleEnabled = enabledCheckBox.Checked;
            rule.Color = colorButton.BackColor;
            SaveConditions(rule.AndConditions, rule.OrConditions);
            return true;
        }
    }

    /// <summary>
    /// Edits a task field rule: the field it fills in when its conditions hold.
    /// </summary>
    public class TaskFieldRuleDialog : RuleDialogBase
    {
        private TaskFieldRule rule;
        /// <summary>
        /// Holds the CustomField objects themselves, so SaveRule gets the chosen field back from
        /// SelectedItem. DropDownList prevents typed text.
        /// </summary>
        private ComboBox fieldComboBox = new ComboBox();

        public TaskFieldRuleDialog(TaskFieldRule rule)
        {
            this.rule = rule;
            Text = "Task field rule";
            nameTextBox.Text = rule.Name;
            enabledCheckBox.Checked = rule.RuleEnabled;
            Label label = new Label();
            label.Text = "Field:";
            label.AutoSize = true;
            fieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            fieldComboBox.Width = 250;
            // Selects the entry whose property name equals rule.Field. If several fields match,
            // the last one wins. With no match, nothing is selected and SaveRule refuses until the
            // user picks a field.
            foreach (CustomField field in rule.Fields)
            {
                int index = fieldComboBox.Items.Add(field);
                if (field.Property != null && field.Property.Name == rule.Field)
                    fieldComboBox.SelectedIndex = index;
            }
            settingsPanel.Controls.Add(label);
            settingsPanel.Controls.Add(fieldComboBox);
            LoadConditions(rule.Fields, rule.AndConditions, rule.OrConditions);
        }

        protected override bool SaveRule()
        {
            CustomField field = fieldComboBox.SelectedItem as CustomField;
            // Fields without a Property are refused too, because only the property name is stored
            // in rule.Field.
            if (field == null || field.Property == null)
            {
                MessageBox.Show(this, "Please choose the field this rule sets.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            rule.Name = nameTextBox.Text;
            rule.RuleEnabled = enabledCheckBox.Checked;
            rule.Field = field.Property.Name;
            SaveConditions(rule.AndConditions, rule.OrConditions);
            return true;
        }
    }

    /// <summary>
    /// Edits an editing rule: its kind, the task actions and fields it applies to, its message.
    /// </summary>
    public class ProjectEditRuleDialog : RuleDialogBase
    {
        private ProjectEditRule rule;
        private ComboBox typeComboBox = new ComboBox();
        private CheckBox addCheckBox = new CheckBox();
        private CheckBox editCheckBox = new CheckBox();
        private CheckBox deleteCheckBox = new CheckBox();
        private CheckBox commentCheckBox = new CheckBox();
        private CheckedListBox fieldsListBox = new CheckedListBox();
        private TextBox messageTextBox = new TextBox();

        public ProjectEditRuleDialog(ProjectEditRule rule)
        {
            this.rule = rule;
            Text = "Editing rule";
            nameTextBox.Text = rule.Name;
            enabledCheckBox.Checked = rule.RuleEnabled;
            typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            typeComboBox.Width = 130;
            // Each RuleType value is wrapped as a list entry. If none equals rule.Rule, nothing is
            // selected and SaveRule keeps the old type.
            foreach (EnumWrapper<ProjectEditRule.RuleType> type in EnumWrapper<ProjectEditRule.RuleType>.GetEnums())
            {
                int index = typeComboBox.Items.Add(type);
                if (type.obj.Equals(rule.Rule))
                    typeComboBox.SelectedIndex = index;
            }
            addCheckBox.Text = "Add task";
            addCheckBox.Checked = rule.ApplyToAddTask;
            editCheckBox.Text = "Edit task";
            editCheckBox.Checked = rule.ApplyToEditTask;
            deleteCheckBox.Text = "Delete task";
            deleteCheckBox.Checked = rule.ApplyToDeleteTask;
            commentCheckBox.Text = "Comment required";
            commentCheckBox.Checked = rule.CommentMandatory;
            foreach (CheckBox box in new CheckBox[] { addCheckBox, editCheckBox, deleteCheckBox, commentCheckBox })
                box.AutoSize = true;
            // Made taller before the seven settings controls are added, because the flow panel
            // wraps them into several rows.
            SetSettingsHeight(180);
            fieldsListBox.Size = new Size(220, 110);
            fieldsListBox.CheckOnClick = true;
            foreach (CustomField field in rule.Fields)
                fieldsListBox.Items.Add(field, rule.ApplyToFields.Contains(field));
            messageTextBox.Width = 220;
            // An empty box stands for no custom message, so a stored message is shown only while
            // UseCustomErrorMessage is set.
            messageTextBox.Text = rule.UseCustomErrorMessage ? rule.CustomErrorMessage : string.Empty;
            settingsPanel.Controls.AddRange(new Control[] { typeComboBox, addCheckBox, editCheckBox, deleteCheckBox, commentCheckBox, fieldsListBox, messageTextBox });
            LoadConditions(rule.Fields, rule.AndConditions, rule.OrConditions);
        }

        protected override bool SaveRule()
        {
            rule.Name = nameTextBox.Text;
            rule.RuleEnabled = enabledCheckBox.Checked;
            if (typeComboBox.SelectedItem != null)
                rule.Rule = ((EnumWrapper<ProjectEditRule.RuleType>)typeComboBox.SelectedItem).obj;
            rule.ApplyToAddTask = addCheckBox.Checked;
            rule.ApplyToEditTask = editCheckBox.Checked;
            rule.ApplyToDeleteTask = deleteCheckBox.Checked;
            rule.CommentMandatory = commentCheckBox.Checked;
            // A fresh list replaces ApplyToFields, unlike the conditions, which are refilled in
            // place.
            rule.ApplyToFields = new List<CustomField>();
            foreach (object field in fieldsListBox.CheckedItems)
                rule.ApplyToFields.Add((CustomField)field);
            // An empty box turns the custom message off. For example, clearing the box saves
            // UseCustomErrorMessage as false and CustomErrorMessage as an empty string.
            rule.UseCustomErrorMessage = messageTextBox.Text.Length > 0;
            rule.CustomErrorMessage = messageTextBox.Text;
            SaveConditions(rule.AndConditions, rule.OrConditions);
            return true;
        }
    }
}
