/*
 * An options page with one checkbox that controls whether project files are associated with the
 * application. The checkbox starts from the saved setting. When the user moves it away from that
 * setting, the page reports a change to the base class. On apply, it registers or removes the
 * associations, copies the checkbox state into the setting, and then lets the base class finish.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    public class FileAssociationOptionsControl : SetupBaseControl
    {
        private CheckBox associateProjectCheckBox;
        private HelpProvider helpProvider1;
        private GroupBox groupBox1;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Set to true once the checkbox has differed from the stored setting, and not reset in
        /// this class; it is passed to RegisterFileTypes.
        /// </summary>
        private bool force = false;

        public FileAssociationOptionsControl()
        {
            InitializeComponent();

            this.helpProvider1.SetHelpKeyword(this, "OptionFileAssociation.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // The CheckedChanged handler is already wired at this point, but the value matches the
            // setting, so nothing is flagged as changed.
            associateProjectCheckBox.Checked = Properties.Settings.Default.AssociateProjectFiles;
        }

        protected override void OnApplyChangesEvent()
        {
            // The two branches cover both checkbox states, so exactly one of them runs on every
            // apply.
            if (associateProjectCheckBox.Checked == true)
            {
                CommonFunctions.RegisterFileTypes(force);
            }
            else if (associateProjectCheckBox.Checked == false)
            {
                CommonFunctions.RemoveFileAssociations();
            }

            Properties.Settings.Default.AssociateProjectFiles = associateProjectCheckBox.Checked;

            base.OnApplyChangesEvent();
        }

        private void associateProjectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A change is reported only when the box differs from the saved value. Toggling back
            // to the saved value reports nothing, but force stays true.
            if (associateProjectCheckBox.Checked != Properties.Settings.Default.AssociateProjectFiles)
            {
                force = true;
                this.SomethingChanged();
            }
        }

        #region Designer generated code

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
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.associateProjectCheckBox = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.associateProjectCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 55);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File Associations";
            // 
            // associateProjectCheckBox
            // 
            this.associateProjectCheckBox.AutoSize = true;
            this.associateProjectCheckBox.Location = new System.Drawing.Point(7, 19);
            this.associateProjectCheckBox.Name = "associateProjectCheckBox";
            this.associateProjectCheckBox.Size = new System.Drawing.Size(226, 17);
            this.associateProjectCheckBox.TabIndex = 1;
            this.associateProjectCheckBox.Text = "Associate MS Project files with LiveProject";
            this.toolTip1.SetToolTip(this.associateProjectCheckBox, "If this option is checked then MS Project files will by default be opened by Live" +
                    "Project.");
            this.associateProjectCheckBox.UseVisualStyleBackColor = true;
            this.associateProjectCheckBox.CheckedChanged += new System.EventHandler(this.associateProjectCheckBox_CheckedChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // FileAssociationOptionsControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "FileAssociationOptionsControl";
            this.Size = new System.Drawing.Size(301, 68);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
