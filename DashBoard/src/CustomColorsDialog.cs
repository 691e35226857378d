/*
 * Edits a view's colour rules on clones, so the caller's list and rule objects stay untouched
 * unless OK is pressed. On OK, the contents of the caller's list are replaced with the edited
 * clones. The InheritDefaultColors value is passed straight through the check box, so the caller
 * sets it before showing the dialog and reads it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Edits a view's own colour rules and whether the view also uses the default colours. The
    /// rules are edited on copies; OK puts the copies into the list given.
    /// </summary>
    public class CustomColorsDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CustomColorRulesControl customColorRulesControl1;
        private CheckBox inheritDefaultColorsCheckBox;
        private Button okButton;
        private Button cancelButton;

        private List<CustomColorRule> rules;
        private List<CustomColorRule> editedRules = new List<CustomColorRule>();

        public CustomColorsDialog(List<CustomColorRule> rules)
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.rules = rules;
            foreach (CustomColorRule rule in rules)
            {
                // Clone gives the rules control its own objects to edit, which is what lets Cancel
                // leave the originals unchanged.
                editedRules.Add((CustomColorRule)rule.Clone());
            }
            customColorRulesControl1.Initialize(editedRules);
        }

        public bool InheritDefaultColors
        {
            get { return inheritDefaultColorsCheckBox.Checked; }
            set { inheritDefaultColorsCheckBox.Checked = value; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The list is emptied and refilled in place, so the caller's existing reference sees
            // the edited rules. The button's DialogResult then closes the form.
            rules.Clear();
            rules.AddRange(editedRules);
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
            this.customColorRulesControl1 = new DashBoard.CustomColorRulesControl();
            this.inheritDefaultColorsCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // customColorRulesControl1
            // 
            this.customColorRulesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customColorRulesControl1.Location = new System.Drawing.Point(12, 12);
            this.customColorRulesControl1.Name = "customColorRulesControl1";
            this.customColorRulesControl1.Size = new System.Drawing.Size(460, 260);
            this.customColorRulesControl1.TabIndex = 0;
            // 
            // inheritDefaultColorsCheckBox
            // 
            this.inheritDefaultColorsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.inheritDefaultColorsCheckBox.AutoSize = true;
            this.inheritDefaultColorsCheckBox.Location = new System.Drawing.Point(12, 284);
            this.inheritDefaultColorsCheckBox.Name = "inheritDefaultColorsCheckBox";
            this.inheritDefaultColorsCheckBox.TabIndex = 1;
            this.inheritDefaultColorsCheckBox.Text = "Also use the default colour rules";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(316, 280);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(397, 280);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // CustomColorsDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 315);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.inheritDefaultColorsCheckBox);
            this.Controls.Add(this.customColorRulesControl1);
            this.MinimizeBox = false;
            this.Name = "CustomColorsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colours";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
