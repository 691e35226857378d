/*
 * Builds a task editing panel with name, duration, start and finish pickers, task type,
 * effort-driven and milestone flags, percent complete and a resource grid. The constructor creates
 * and lays out these controls through InitializeComponent, and Reload later copies the task's name
 * into the name box, leaving the other fields at their designer defaults.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using DashBoard.Controls;

namespace DashBoard.Controls
{
    /// <summary>
    /// User control that contains the UI for the working with a Task. Name, Duration etc.
    /// </summary>
    public class TaskFormControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button previousButton;
        private System.Windows.Forms.Button nextButton;
        /// <summary>
        /// Starts with text "0" and is set up as a grid editing control with no grid attached.
        /// </summary>
        private DashBoard.DurationTextField durationTextField1;
        private System.Windows.Forms.Label label4;
        private MelnoTia.LiveProject.UI.DateTimePickerPlus finishDateTimePicker;
        private System.Windows.Forms.Label finishLabel;
        private MelnoTia.LiveProject.UI.DateTimePickerPlus startDateTimePicker;
        private System.Windows.Forms.CheckBox milestoneTaskCheckBox;
        private System.Windows.Forms.CheckBox EffortDrivenCheckbox;
        private System.Windows.Forms.ComboBox TypeComboBox;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// InitializeComponent sets no bounds, so this keeps the NumericUpDown default range of 0
        /// to 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown percentCompleteNumericUpDown;
        private System.Windows.Forms.Label percentCompleteLabel;
        /// <summary>
        /// Runs in virtual mode with transactions enabled through a ProjectTransactionHelper
        /// created in InitializeComponent, and is anchored on all four sides so it resizes with the
        /// panel.
        /// </summary>
        private DashBoard.QuickDataGridViewProjectResourceControl quickDataGridViewProjectResourceControl1;

        public TaskFormControl()
        {
            // Reload writes to nameTextBox, so this must run first to create it.
            InitializeComponent();
        }

        /// <summary>
        /// Sets the fields in the user control so that they show
        /// the details of the task
        /// </summary>
        public void Reload(DataManagerProject DMP, DMPTask task)
        {
            // If either argument is null nothing is changed, so the fields keep showing the
            // previously loaded task.
            if (DMP == null || task == null)
            {
                return;
            }

            // Only the name is shown; Reload does not set the duration, dates, type or flags.
            this.nameTextBox.Text = task.TaskName;
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class's InitializeComponent, so without this
            // check Dispose would throw.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DashBoard.ProjectTransactionHelper projectTransactionHelper2 = new DashBoard.ProjectTransactionHelper();
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.previousButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.durationTextField1 = new DashBoard.DurationTextField();
            this.label4 = new System.Windows.Forms.Label();
            this.finishDateTimePicker = new MelnoTia.LiveProject.UI.DateTimePickerPlus();
            this.finishLabel = new System.Windows.Forms.Label();
            this.startDateTimePicker = new MelnoTia.LiveProject.UI.DateTimePickerPlus();
            this.milestoneTaskCheckBox = new System.Windows.Forms.CheckBox();
            this.EffortDrivenCheckbox = new System.Windows.Forms.CheckBox();
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.percentCompleteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.percentCompleteLabel = new System.Windows.Forms.Label();
            this.quickDataGridViewProjectResourceControl1 = new DashBoard.QuickDataGridViewProjectResourceControl();
            ((System.ComponentModel.ISupportInitialize)(this.percentCompleteNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickDataGridViewProjectResourceControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(47, 6);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(216, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(269, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Duration:";
            // 
            // previousButton
            // 
            this.previousButton.Location = new System.Drawing.Point(426, 4);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(66, 23);
            this.previousButton.TabIndex = 6;
            this.previousButton.Text = "Previous";
            this.previousButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(498, 4);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(66, 23);
            this.nextButton.TabIndex = 7;
            this.nextButton.Text = "Next";
            this.nextButton.UseVisualStyleBackColor = true;
            // 
            // durationTextField1
            // 
            this.durationTextField1.EditingControlDataGridView = null;
            this.durationTextField1.EditingControlFormattedValue = "0";
            this.durationTextField1.EditingControlRowIndex = 0;
            this.durationTextField1.EditingControlValueChanged = false;
            this.durationTextField1.Location = new System.Drawing.Point(325, 6);
            this.durationTextField1.Name = "durationTextField1";
            this.durationTextField1.Size = new System.Drawing.Size(95, 20);
            this.durationTextField1.TabIndex = 17;
            this.durationTextField1.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 31;
            this.label4.Text = "&Start:";
            // 
            // finishDateTimePicker
            // 
            this.finishDateTimePicker.Location = new System.Drawing.Point(296, 32);
            this.finishDateTimePicker.Name = "finishDateTimePicker";
            this.finishDateTimePicker.ShowCheckBox = true;
            this.finishDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.finishDateTimePicker.TabIndex = 29;
            // 
            // finishLabel
            // 
            this.finishLabel.AutoSize = true;
            this.finishLabel.Location = new System.Drawing.Point(253, 36);
            this.finishLabel.Name = "finishLabel";
            this.finishLabel.Size = new System.Drawing.Size(37, 13);
            this.finishLabel.TabIndex = 30;
            this.finishLabel.Text = "&Finish:";
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.CalendarTitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.startDateTimePicker.Location = new System.Drawing.Point(47, 32);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.ShowCheckBox = true;
            this.startDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.startDateTimePicker.TabIndex = 28;
            // 
            // milestoneTaskCheckBox
            // 
            this.milestoneTaskCheckBox.AutoSize = true;
            this.milestoneTaskCheckBox.Location = new System.Drawing.Point(345, 60);
            this.milestoneTaskCheckBox.Name = "milestoneTaskCheckBox";
            this.milestoneTaskCheckBox.Size = new System.Drawing.Size(71, 17);
            this.milestoneTaskCheckBox.TabIndex = 49;
            this.milestoneTaskCheckBox.Text = "Milestone";
            this.milestoneTaskCheckBox.UseVisualStyleBackColor = true;
            // 
            // EffortDrivenCheckbox
            // 
            this.EffortDrivenCheckbox.AutoSize = true;
            this.EffortDrivenCheckbox.BackColor = System.Drawing.Color.Transparent;
            this.EffortDrivenCheckbox.Location = new System.Drawing.Point(256, 60);
            this.EffortDrivenCheckbox.Name = "EffortDrivenCheckbox";
            this.EffortDrivenCheckbox.Size = new System.Drawing.Size(83, 17);
            this.EffortDrivenCheckbox.TabIndex = 48;
            this.EffortDrivenCheckbox.Text = "Eff&ort driven";
            this.EffortDrivenCheckbox.UseVisualStyleBackColor = false;
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.Location = new System.Drawing.Point(67, 58);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new System.Drawing.Size(180, 21);
            this.TypeComboBox.TabIndex = 47;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 50;
            this.label10.Text = "&Task type:";
            // 
            // percentCompleteNumericUpDown
            // 
            this.percentCompleteNumericUpDown.Location = new System.Drawing.Point(498, 58);
            this.percentCompleteNumericUpDown.Name = "percentCompleteNumericUpDown";
            this.percentCompleteNumericUpDown.Size = new System.Drawing.Size(66, 20);
            this.percentCompleteNumericUpDown.TabIndex = 51;
            // 
            // percentCompleteLabel
            // 
            this.percentCompleteLabel.AutoSize = true;
            this.percentCompleteLabel.Location = new System.Drawing.Point(427, 61);
            this.percentCompleteLabel.Name = "percentCompleteLabel";
            this.percentCompleteLabel.Size = new System.Drawing.Size(65, 13);
            this.percentCompleteLabel.TabIndex = 52;
            this.percentCompleteLabel.Text = "% Complete:";
            // 
            // quickDataGridViewProjectResourceControl1
            // 
            this.quickDataGridViewProjectResourceControl1.AllowAcceptance = false;
            this.quickDataGridViewProjectResourceControl1.AllowRowMove = false;
            this.quickDataGridViewProjectResourceControl1.AllowTransactions = true;
            this.quickDataGridViewProjectResourceControl1.AllowUserToAddRows = false;
            this.quickDataGridViewProjectResourceControl1.AllowUserToDeleteRows = false;
            this.quickDataGridViewProjectResourceControl1.AllowUserToOrderColumns = true;
            this.quickDataGridViewProjectResourceControl1.AllowUserToResizeRows = false;
            this.quickDataGridViewProjectResourceControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.quickDataGridViewProjectResourceControl1.AutoFilterEnable = false;
            this.quickDataGridViewProjectResourceControl1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.quickDataGridViewProjectResourceControl1.editedResource = null;
            this.quickDataGridViewProjectResourceControl1.Location = new System.Drawing.Point(7, 85);
            this.quickDataGridViewProjectResourceControl1.Name = "quickDataGridViewProjectResourceControl1";
            this.quickDataGridViewProjectResourceControl1.RowHeadersVisible = false;
            this.quickDataGridViewProjectResourceControl1.SelectedResource = null;
            this.quickDataGridViewProjectResourceControl1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.quickDataGridViewProjectResourceControl1.ShowCellToolTips = false;
            this.quickDataGridViewProjectResourceControl1.ShowChangedBorder = true;
            this.quickDataGridViewProjectResourceControl1.Size = new System.Drawing.Size(557, 258);
            this.quickDataGridViewProjectResourceControl1.TabIndex = 53;
            this.quickDataGridViewProjectResourceControl1.Transactions = null;
            this.quickDataGridViewProjectResourceControl1.TransactionSettings = projectTransactionHelper2;
            this.quickDataGridViewProjectResourceControl1.VirtualMode = true;
            // 
            // TaskFormControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.quickDataGridViewProjectResourceControl1);
            this.Controls.Add(this.percentCompleteNumericUpDown);
            this.Controls.Add(this.percentCompleteLabel);
            this.Controls.Add(this.milestoneTaskCheckBox);
            this.Controls.Add(this.EffortDrivenCheckbox);
            this.Controls.Add(this.TypeComboBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.finishDateTimePicker);
            this.Controls.Add(this.finishLabel);
            this.Controls.Add(this.startDateTimePicker);
            this.Controls.Add(this.durationTextField1);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label1);
            this.Name = "TaskFormControl";
            this.Size = new System.Drawing.Size(570, 346);
            ((System.ComponentModel.ISupportInitialize)(this.percentCompleteNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quickDataGridViewProjectResourceControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
