/*
 * Loads three Explorer settings into a checkbox, a radio-button pair and a second checkbox when
 * the options page is built. Every state change calls SomethingChanged on the base control, and
 * OnApplyChangesEvent writes the control states back to Properties.Settings.Default. Clearing the
 * bold checkbox disables both clear-mode radio buttons, but their state is still saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Explorer settings.
    /// </summary>
    public class ExplorerOptionsControl : SetupBaseControl
    {
        /// <summary>
        /// Holds toolTip1, which InitializeComponent creates in this container, so Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox boldChangedResourcesCheckbox;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton clearBoldManuallyRadioButton;
        private System.Windows.Forms.RadioButton clearBoldOnSelectRadioButton;
        private System.Windows.Forms.CheckBox askForCommitMsgCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.clearBoldManuallyRadioButton = new System.Windows.Forms.RadioButton();
            this.clearBoldOnSelectRadioButton = new System.Windows.Forms.RadioButton();
            this.boldChangedResourcesCheckbox = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.askForCommitMsgCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.askForCommitMsgCheckBox);
            this.groupBox1.Controls.Add(this.clearBoldManuallyRadioButton);
            this.groupBox1.Controls.Add(this.clearBoldOnSelectRadioButton);
            this.groupBox1.Controls.Add(this.boldChangedResourcesCheckbox);
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(367, 166);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Explorer";
            // 
            // clearBoldManuallyRadioButton
            // 
            this.clearBoldManuallyRadioButton.AutoSize = true;
            this.clearBoldManuallyRadioButton.Location = new System.Drawing.Point(7, 79);
            this.clearBoldManuallyRadioButton.Name = "clearBoldManuallyRadioButton";
            this.clearBoldManuallyRadioButton.Size = new System.Drawing.Size(191, 17);
            this.clearBoldManuallyRadioButton.TabIndex = 2;
            this.clearBoldManuallyRadioButton.TabStop = true;
            this.clearBoldManuallyRadioButton.Text = "Clear \'changed\' resources manually";
            this.toolTip1.SetToolTip(this.clearBoldManuallyRadioButton, "If checked, then the \'changed\' status of a resource in Explorer\r\nwill only be cle" +
                    "ared if the file is opened, downloaded or the\r\nclear option is selected from th" +
                    "e context menu.");
            this.clearBoldManuallyRadioButton.UseVisualStyleBackColor = true;
            this.clearBoldManuallyRadioButton.CheckedChanged += new System.EventHandler(this.clearBoldManually_CheckedChanged);
            // 
            // clearBoldOnSelectRadioButton
            // 
            this.clearBoldOnSelectRadioButton.AutoSize = true;
            this.clearBoldOnSelectRadioButton.Checked = true;
            this.clearBoldOnSelectRadioButton.Location = new System.Drawing.Point(7, 56);
            this.clearBoldOnSelectRadioButton.Name = "clearBoldOnSelectRadioButton";
            this.clearBoldOnSelectRadioButton.Size = new System.Drawing.Size(219, 17);
            this.clearBoldOnSelectRadioButton.TabIndex = 1;
            this.clearBoldOnSelectRadioButton.TabStop = true;
            this.clearBoldOnSelectRadioButton.Text = "Clear \'changed\' resources when selected";
            this.toolTip1.SetToolTip(this.clearBoldOnSelectRadioButton, "If checked, then changed resources will be cleared (bold style removed)\r\nwhen the" +
                    " changed file/folder is selected.");
            this.clearBoldOnSelectRadioButton.UseVisualStyleBackColor = true;
            this.clearBoldOnSelectRadioButton.CheckedChanged += new System.EventHandler(this.clearBoldOnSelectRadioButton_CheckedChanged);
            // 
            // boldChangedResourcesCheckbox
            // 
            this.boldChangedResourcesCheckbox.AutoSize = true;
            this.boldChangedResourcesCheckbox.Checked = true;
            this.boldChangedResourcesCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.boldChangedResourcesCheckbox.Location = new System.Drawing.Point(7, 20);
            this.boldChangedResourcesCheckbox.Name = "boldChangedResourcesCheckbox";
            this.boldChangedResourcesCheckbox.Size = new System.Drawing.Size(145, 17);
            this.boldChangedResourcesCheckbox.TabIndex = 0;
            this.boldChangedResourcesCheckbox.Text = "Bold \'changed\' resources";
            this.toolTip1.SetToolTip(this.boldChangedResourcesCheckbox, "If checked, then changed and new resources (files and folders) in the Explorer\r\nw" +
                    "ill be bolded until the bolding is cleared. This is to easily notice changed res" +
                    "ources.");
            this.boldChangedResourcesCheckbox.UseVisualStyleBackColor = true;
            this.boldChangedResourcesCheckbox.CheckedChanged += new System.EventHandler(this.boldChangedResources_CheckedChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // askForCommitMsgCheckBox
            // 
            this.askForCommitMsgCheckBox.AutoSize = true;
            this.askForCommitMsgCheckBox.Location = new System.Drawing.Point(7, 125);
            this.askForCommitMsgCheckBox.Name = "askForCommitMsgCheckBox";
            this.askForCommitMsgCheckBox.Size = new System.Drawing.Size(291, 17);
            this.askForCommitMsgCheckBox.TabIndex = 3;
            this.askForCommitMsgCheckBox.Text = "Ask for a commit message when publishing file to server.";
            this.toolTip1.SetToolTip(this.askForCommitMsgCheckBox, "If checked, then you will be asked to provide a commit message\r\nwhen publishing a" +
                    " file to the server. That commit message will then\r\nbe shown in the file log for" +
                    " the new version of the file.");
            this.askForCommitMsgCheckBox.UseVisualStyleBackColor = true;
            this.askForCommitMsgCheckBox.CheckedChanged += new System.EventHandler(this.askForCommitMsgCheckBox_CheckedChanged);
            // 
            // ExplorerOptionsControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "ExplorerOptionsControl";
            this.Size = new System.Drawing.Size(370, 173);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public ExplorerOptionsControl()
        {
            InitializeComponent();
            this.helpProvider1.SetHelpKeyword(this, "OptionsExplorer.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // Handlers are already wired here, so a stored value that differs from the designer
            // default raises CheckedChanged. For example, a stored false for bold unticks the
            // checkbox, which disables both radio buttons and calls SomethingChanged during
            // construction.
            this.boldChangedResourcesCheckbox.Checked = Properties.Settings.Default.ExplorerBoldChangedResources;
            this.clearBoldOnSelectRadioButton.Checked = Properties.Settings.Default.ExplorerClearBoldOnSelect;
            // Both radio buttons are set from the one stored flag, so exactly one of them ends up
            // checked.
            this.clearBoldManuallyRadioButton.Checked = !Properties.Settings.Default.ExplorerClearBoldOnSelect;
            this.askForCommitMsgCheckBox.Checked = Properties.Settings.Default.AskForCommitMsg;
        }
        protected override void OnApplyChangesEvent()
        {
            Properties.Settings.Default.ExplorerBoldChangedResources = boldChangedResourcesCheckbox.Checked;
 
            // Only the on-select radio button is stored; a manual clear mode is saved as false
            // here.
            Properties.Settings.Default.ExplorerClearBoldOnSelect = clearBoldOnSelectRadioButton.Checked;
            Properties.Settings.Default.AskForCommitMsg = askForCommitMsgCheckBox.Checked;
            base.OnApplyChangesEvent();
        }

        #region Events
        private void boldChangedResources_CheckedChanged(object sender, EventArgs e)
        {
            // Disabled radio buttons keep their checked state, so the clear mode survives turning
            // bolding off and on again.
            this.clearBoldOnSelectRadioButton.Enabled = boldChangedResourcesCheckbox.Checked;
            this.clearBoldManuallyRadioButton.Enabled = boldChangedResourcesCheckbox.Checked;
            SomethingChanged();
        }
        private void clearBoldOnSelectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }
        private void clearBoldManually_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }
        private void askForCommitMsgCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }
        #endregion
    }
}
