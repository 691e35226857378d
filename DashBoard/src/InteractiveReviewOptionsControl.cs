/*
 * Shows the interactive review options as check boxes and text boxes, each tied to a matching
 * setting in Properties.Settings.Default. The constructor builds the controls, points the
 * control's help at its topic and copies the stored settings into them. OnApplyChangesEvent copies
 * the values back and then defers to the base class. Every check box and text box sends its change
 * event through SomethingChanged to the base class.
 */
namespace DashBoard
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Options for interactive review
    /// </summary>
    public class InteractiveReviewOptionsControl : SetupBaseControl
    {
        /// <summary>
        /// Container that owns toolTip1, so disposing it in Dispose also disposes the tooltip.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private HelpProvider helpProvider1;
        private ToolTip toolTip1;
        private CheckBox autoAcceptCheckBox;
        private CheckBox addMissingFieldsCheckBox;
        private Label label5;
        private TextBox resourceViewTextBox;
        private Label label4;
        private TextBox taskViewTextBox;
        private Label label3;
        private TextBox resourceTableTextBox;
        private Label label1;
        private TextBox taskTableTextBox;
        private CheckBox autoAcceptTPChangeCheckBox;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InteractiveReviewOptionsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.addMissingFieldsCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.resourceViewTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.taskViewTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.resourceTableTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.taskTableTextBox = new System.Windows.Forms.TextBox();
            this.autoAcceptCheckBox = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.autoAcceptTPChangeCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.autoAcceptTPChangeCheckBox);
            this.groupBox1.Controls.Add(this.addMissingFieldsCheckBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.resourceViewTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.taskViewTextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.resourceTableTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.taskTableTextBox);
            this.groupBox1.Controls.Add(this.autoAcceptCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(367, 294);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Interactive Review";
            // 
            // addMissingFieldsCheckBox
            // 
            this.addMissingFieldsCheckBox.AutoSize = true;
            this.addMissingFieldsCheckBox.Location = new System.Drawing.Point(3, 65);
            this.addMissingFieldsCheckBox.Name = "addMissingFieldsCheckBox";
            this.addMissingFieldsCheckBox.Size = new System.Drawing.Size(233, 17);
            this.addMissingFieldsCheckBox.TabIndex = 11;
            this.addMissingFieldsCheckBox.Text = "Automatically add \'missing\' fields to the table";
            this.addMissingFieldsCheckBox.UseVisualStyleBackColor = true;
            this.addMissingFieldsCheckBox.CheckedChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Resource \'view\':";
            // 
            // resourceViewTextBox
            // 
            this.resourceViewTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceViewTextBox.Location = new System.Drawing.Point(113, 166);
            this.resourceViewTextBox.Name = "resourceViewTextBox";
            this.resourceViewTextBox.Size = new System.Drawing.Size(245, 20);
            this.resourceViewTextBox.TabIndex = 9;
            this.resourceViewTextBox.TextChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Task \'view\':";
            // 
            // taskViewTextBox
            // 
            this.taskViewTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskViewTextBox.Location = new System.Drawing.Point(113, 140);
            this.taskViewTextBox.Name = "taskViewTextBox";
            this.taskViewTextBox.Size = new System.Drawing.Size(245, 20);
            this.taskViewTextBox.TabIndex = 7;
            this.taskViewTextBox.TextChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Resource \'table\':";
            // 
            // resourceTableTextBox
            // 
            this.resourceTableTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceTableTextBox.Location = new System.Drawing.Point(113, 114);
            this.resourceTableTextBox.Name = "resourceTableTextBox";
            this.resourceTableTextBox.Size = new System.Drawing.Size(245, 20);
            this.resourceTableTextBox.TabIndex = 5;
            this.resourceTableTextBox.TextChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Task \'table\':";
            // 
            // taskTableTextBox
            // 
            this.taskTableTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskTableTextBox.Location = new System.Drawing.Point(113, 88);
            this.taskTableTextBox.Name = "taskTableTextBox";
            this.taskTableTextBox.Size = new System.Drawing.Size(245, 20);
            this.taskTableTextBox.TabIndex = 1;
            this.taskTableTextBox.TextChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // autoAcceptCheckBox
            // 
            this.autoAcceptCheckBox.AutoSize = true;
            this.autoAcceptCheckBox.Location = new System.Drawing.Point(6, 19);
            this.autoAcceptCheckBox.Name = "autoAcceptCheckBox";
            this.autoAcceptCheckBox.Size = new System.Drawing.Size(153, 17);
            this.autoAcceptCheckBox.TabIndex = 0;
            this.autoAcceptCheckBox.Text = "Accept changes by default";
            this.toolTip1.SetToolTip(this.autoAcceptCheckBox, resources.GetString("autoAcceptCheckBox.ToolTip"));
            this.autoAcceptCheckBox.UseVisualStyleBackColor = true;
            this.autoAcceptCheckBox.CheckedChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // autoAcceptTPChangeCheckBox
            // 
            this.autoAcceptTPChangeCheckBox.AutoSize = true;
            this.autoAcceptTPChangeCheckBox.Location = new System.Drawing.Point(6, 42);
            this.autoAcceptTPChangeCheckBox.Name = "autoAcceptTPChangeCheckBox";
            this.autoAcceptTPChangeCheckBox.Size = new System.Drawing.Size(210, 17);
            this.autoAcceptTPChangeCheckBox.TabIndex = 12;
            this.autoAcceptTPChangeCheckBox.Text = "Accept timephased changes by default";
            this.toolTip1.SetToolTip(this.autoAcceptTPChangeCheckBox, resources.GetString("autoAcceptTPChangeCheckBox.ToolTip"));
            this.autoAcceptTPChangeCheckBox.UseVisualStyleBackColor = true;
            this.autoAcceptTPChangeCheckBox.CheckedChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // InteractiveReviewOptionsControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "InteractiveReviewOptionsControl";
            this.Size = new System.Drawing.Size(370, 298);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public InteractiveReviewOptionsControl()
        {
            // InitializeComponent must run first because the lines below use the controls and help
            // provider it creates.
            this.InitializeComponent();

            this.helpProvider1.SetHelpKeyword(this, "OptionsInteractiveReview.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            
            // The change handlers are already attached, so any assignment that differs from the
            // designer default can raise SomethingChanged during construction.
            this.autoAcceptCheckBox.Checked = global::DashBoard.Properties.Settings.Default.IRAutoAcceptChangesByDefault;
            this.autoAcceptTPChangeCheckBox.Checked = global::DashBoard.Properties.Settings.Default.IRAutoAcceptTPChangesByDefault;
            this.addMissingFieldsCheckBox.Checked = global::DashBoard.Properties.Settings.Default.IRAddMissingFieldsToTable;
            this.taskTableTextBox.Text = global::DashBoard.Properties.Settings.Default.IRTaskTable;
            this.resourceTableTextBox.Text = global::DashBoard.Properties.Settings.Default.IRResourceTable;
            this.taskViewTextBox.Text = global::DashBoard.Properties.Settings.Default.IRTaskView;
            this.resourceViewTextBox.Text = global::DashBoard.Properties.Settings.Default.IRResourceView;
        }
        protected override void OnApplyChangesEvent()
        {
            // Each setting is written back from the same control the constructor loaded it into,
            // so a value the user leaves alone stays unchanged.
            global::DashBoard.Properties.Settings.Default.IRAutoAcceptChangesByDefault = this.autoAcceptCheckBox.Checked;
            global::DashBoard.Properties.Settings.Default.IRAutoAcceptTPChangesByDefault = this.autoAcceptTPChangeCheckBox.Checked;
            global::DashBoard.Properties.Settings.Default.IRAddMissingFieldsToTable = this.addMissingFieldsCheckBox.Checked;
            global::DashBoard.Properties.Settings.Default.IRTaskTable = this.taskTableTextBox.Text;
            global::DashBoard.Properties.Settings.Default.IRResourceTable = this.resourceTableTextBox.Text;
            global::DashBoard.Properties.Settings.Default.IRTaskView = this.taskViewTextBox.Text;
            global::DashBoard.Properties.Settings.Default.IRResourceView = this.resourceViewTextBox.Text;
            
            // Called last so the base class acts only after all seven settings hold their new
            // values.
            base.OnApplyChangesEvent ();
        }

        /// <summary>
        /// Adapts the EventHandler signature shared by all seven controls to the parameterless base
        /// method.
        /// </summary>
        private void SomethingChanged(object sender, EventArgs e)
        {
            base.SomethingChanged();
        }
    }
}
