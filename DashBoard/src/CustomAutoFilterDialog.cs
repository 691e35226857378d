/*
 * A fixed-size dialog for building a row filter from two condition editors joined by And or Or.
 * Initialize gives both editors the same field list and DMP, and stops either editor from being
 * removed. Condition reads and writes the first editor. ConditionAnd and ConditionOr share the
 * second editor, and the radio buttons decide which of the two returns it. OK validates every
 * non-null condition before closing the dialog, and Cancel closes it through the button's own
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LiveProjectClassLibrary;
using MelnoTia.LiveProject.Localization;
using NGenerics.DataStructures;
using ObraRo;

namespace DashBoard
{
    public class CustomAutoFilterDialog : Form
    {
        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private Button saveButton;
        private Label label1;
        private AlarmConditionControl alarmConditionControl2;
        private RadioButton orRadioButton;
        private RadioButton andRadioButton;
        private AlarmConditionControl alarmConditionControl1;

        public CustomAutoFilterDialog()
        {
            InitializeComponent();

            ObraRo.GraphicsServices.FixScaling(this);

            this.Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// Both editors get identical settings, so either one can pick any of the same fields.
        /// </summary>
        public void Initialize(List<CustomField> fields, DataManagerProject DMP)
        {
            this.alarmConditionControl1.AllowRemove = false;
            this.alarmConditionControl2.AllowRemove = false;
            this.alarmConditionControl1.OnlyWhenChanged = false;
            this.alarmConditionControl2.OnlyWhenChanged = false;
            this.alarmConditionControl1.Fields = fields;
            this.alarmConditionControl2.Fields = fields;
            this.alarmConditionControl1.DMP = DMP;
            this.alarmConditionControl2.DMP = DMP;
        }

        public AlarmCondition Condition
        {
            get
            {
                return alarmConditionControl1.Condition;
            }
            set
            {
                alarmConditionControl1.Condition = value as AlarmCondition;
            }
        }

        public AlarmCondition ConditionAnd
        {
            get
            {
                // Only the property that matches the checked radio button returns the second
                // condition, so at most one of ConditionAnd and ConditionOr is non-null.
                return andRadioButton.Checked ? alarmConditionControl2.Condition : null;
            }
            // A non-null value checks And, and the Or button clears because both buttons sit in
            // the same container. A null value leaves the buttons alone but still clears the
            // second editor. So setting ConditionAnd to a condition and then ConditionOr to null
            // leaves the second editor empty.
            set
            {
                if (value != null)
                    andRadioButton.Checked = true;
                alarmConditionControl2.Condition = value as AlarmCondition;
            }
        }

        public AlarmCondition ConditionOr
        {
            get
            {
                return orRadioButton.Checked ? alarmConditionControl2.Condition : null;
            }
            // This mirrors the ConditionAnd setter with Or, and it shares the same editor.
            // Whichever of the two setters runs last decides the editor's content.
            set
            {
                if (value != null)
                    orRadioButton.Checked = true;
                alarmConditionControl2.Condition = value as AlarmCondition;
            }
        }

        private void alarmConditionControl1_FieldChangedEvent(object sender, EventArgs e)
        {

        }


        private void alarmConditionControl1_ChangedEvent(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A null condition in either editor is not validated, so an empty editor never blocks OK.
        /// Any non-null condition that fails ValidateCondition shows the warning and keeps the
        /// dialog open. Otherwise setting DialogResult closes a modal dialog.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            
            if ((alarmConditionControl1.Condition != null && !alarmConditionControl1.Condition.ValidateCondition())
                || (alarmConditionControl2.Condition != null && !alarmConditionControl2.Condition.ValidateCondition()))
            {
                MessageBox.Show(this, "Please make sure you have entered a valid value and try again.", "Invalid condition", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
                this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Releases the components container when disposing, then lets the form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.orRadioButton = new System.Windows.Forms.RadioButton();
            this.andRadioButton = new System.Windows.Forms.RadioButton();
            this.alarmConditionControl2 = new AlarmConditionControl();
            this.alarmConditionControl1 = new AlarmConditionControl();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(501, 133);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(582, 133);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveButton.Location = new System.Drawing.Point(12, 133);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save...";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Show rows where:";
            // 
            // orRadioButton
            // 
            this.orRadioButton.AutoSize = true;
            this.orRadioButton.Location = new System.Drawing.Point(82, 70);
            this.orRadioButton.Name = "orRadioButton";
            this.orRadioButton.Size = new System.Drawing.Size(36, 17);
            this.orRadioButton.TabIndex = 7;
            this.orRadioButton.Text = "Or";
            this.orRadioButton.UseVisualStyleBackColor = true;
            // 
            // andRadioButton
            // 
            this.andRadioButton.AutoSize = true;
            this.andRadioButton.Checked = true;
            this.andRadioButton.Location = new System.Drawing.Point(15, 70);
            this.andRadioButton.Name = "andRadioButton";
            this.andRadioButton.Size = new System.Drawing.Size(44, 17);
            this.andRadioButton.TabIndex = 6;
            this.andRadioButton.TabStop = true;
            this.andRadioButton.Text = "And";
            this.andRadioButton.UseVisualStyleBackColor = true;
            // 
            // alarmConditionControl2
            // 
            this.alarmConditionControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.alarmConditionControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.alarmConditionControl2.Condition = null;
            this.alarmConditionControl2.Fields = null;
            this.alarmConditionControl2.Location = new System.Drawing.Point(12, 93);
            this.alarmConditionControl2.Name = "alarmConditionControl2";
            this.alarmConditionControl2.Size = new System.Drawing.Size(645, 29);
            this.alarmConditionControl2.TabIndex = 8;
            // 
            // alarmConditionControl1
            // 
            this.alarmConditionControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.alarmConditionControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.alarmConditionControl1.Condition = null;
            this.alarmConditionControl1.Fields = null;
            this.alarmConditionControl1.Location = new System.Drawing.Point(12, 35);
            this.alarmConditionControl1.Name = "alarmConditionControl1";
            this.alarmConditionControl1.Size = new System.Drawing.Size(645, 29);
            this.alarmConditionControl1.TabIndex = 5;
            this.alarmConditionControl1.FieldChangedEvent += new System.EventHandler(this.alarmConditionControl1_FieldChangedEvent);
            this.alarmConditionControl1.ChangedEvent += new System.EventHandler(this.alarmConditionControl1_ChangedEvent);
            // 
            // CustomAutoFilterDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(669, 168);
            this.Controls.Add(this.alarmConditionControl2);
            this.Controls.Add(this.orRadioButton);
            this.Controls.Add(this.andRadioButton);
            this.Controls.Add(this.alarmConditionControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomAutoFilterDialog";
            this.Text = "Custom AutoFilter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
