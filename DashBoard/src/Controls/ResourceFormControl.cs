/*
 * Shows one resource's details in an editable form. InitializeComponent builds the labels, text
 * boxes, the Costs group, two combo boxes, two buttons and a project grid. Reload then copies the
 * resource's name, initials, max units, rates, per-use cost, accrual choice, group and code into
 * those controls. The project is needed alongside the resource because it formats the per-use
 * cost. Reload leaves the base calendar list and the grid in the state the designer gave them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls
{
    /// <summary>
    /// Defines the UserControl that are used for modifying Resources
    /// </summary>
    public class ResourceFormControl : UserControl
    {
        public ResourceFormControl()
        {
            // Must run before any Reload call, because Reload writes into the controls it creates.
            InitializeComponent();
        }

        /// <summary>
        /// Null arguments leave the form unchanged. Any exception is logged and swallowed, so
        /// fields after the failing one keep their earlier values.
        /// </summary>
        public void Reload(DataManagerProject DMP, DMPResource resource)
        {
            if (DMP == null || resource == null)
                return;
            try
            {
                //Initialize basic values
                this.nameTextBox.Text = resource.ResourceName;
                this.initialsTextBox.Text = resource.ResourceInitials;
                // NumericUpDown throws if the value lies outside Minimum..Maximum. A negative
                // value fails against the default minimum of 0, and the catch then skips the
                // remaining fields.
                this.maxUnitsNumericUpDown.Value = (decimal)resource.ResourceMaxUnits;
                this.standardRateTextBox.Text = resource.ResourceStandardRate.ToString();
                this.overtimeRateTextBox.Text = resource.ResourceOvertimeRate.ToString();
                // The per-use cost is formatted by the project, while the rates use plain
                // ToString.
                this.perUseTextBox.Text = DMP.GetCostString(resource.ResourceCostPerUse);

                //Initialize accrueAt combo box
                this.accrueAtComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // Cleared first so the list is rebound even when the same Values collection is
                // assigned again.
                this.accrueAtComboBox.DataSource = (null);
                this.accrueAtComboBox.DataSource = (DMPCostAccrual.Values);
                // Must follow the DataSource assignment, since SelectedItem can only pick an item
                // already in the list.
                this.accrueAtComboBox.SelectedItem = (resource.ResourceAccrueAt);

                //Initialize group and code
                this.groupTextBox.Text = resource.ResourceGroup;
                // The last field written; baseCalendarComboBox is not filled anywhere in Reload.
                this.codeTextBox.Text = resource.ResourceCode;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so callers cannot tell that the form was only
                // partly filled.
                Logging.Log(ex);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The shown designer code never assigns components, so this branch is skipped, and
            // base.Dispose disposes the child controls.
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
            ProjectTransactionHelper projectTransactionHelper1 = new ProjectTransactionHelper();
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.initialsTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.maxUnitsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.previousButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.costsGroupBox = new System.Windows.Forms.GroupBox();
            this.accrueAtComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.overtimeRateTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.perUseTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.standardRateTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.baseCalendarComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.quickDataGridViewProjectControl1 = new QuickDataGridViewProjectControl();
            ((System.ComponentModel.ISupportInitialize)(this.maxUnitsNumericUpDown)).BeginInit();
            this.costsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quickDataGridViewProjectControl1)).BeginInit();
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
            this.nameTextBox.Size = new System.Drawing.Size(169, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(222, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Initials:";
            // 
            // initialsTextBox
            // 
            this.initialsTextBox.Location = new System.Drawing.Point(267, 6);
            this.initialsTextBox.Name = "initialsTextBox";
            this.initialsTextBox.Size = new System.Drawing.Size(38, 20);
            this.initialsTextBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(311, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Max units:";
            // 
            // maxUnitsNumericUpDown
            // 
            this.maxUnitsNumericUpDown.Location = new System.Drawing.Point(372, 6);
            this.maxUnitsNumericUpDown.Maximum = new decimal(new int[] {
            1705032704,
            1,
            0,
            0});
            this.maxUnitsNumericUpDown.Name = "maxUnitsNumericUpDown";
            this.maxUnitsNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.maxUnitsNumericUpDown.TabIndex = 5;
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
            // costsGroupBox
            // 
            this.costsGroupBox.Controls.Add(this.accrueAtComboBox);
            this.costsGroupBox.Controls.Add(this.label7);
            this.costsGroupBox.Controls.Add(this.overtimeRateTextBox);
            this.costsGroupBox.Controls.Add(this.label6);
            this.costsGroupBox.Controls.Add(this.perUseTextBox);
            this.costsGroupBox.Controls.Add(this.label5);
            this.costsGroupBox.Controls.Add(this.standardRateTextBox);
            this.costsGroupBox.Controls.Add(this.label4);
            this.costsGroupBox.Location = new System.Drawing.Point(3, 32);
            this.costsGroupBox.Name = "costsGroupBox";
            this.costsGroupBox.Size = new System.Drawing.Size(300, 82);
            this.costsGroupBox.TabIndex = 8;
            this.costsGroupBox.TabStop = false;
            this.costsGroupBox.Text = "Costs";
            // 
            // accrueAtComboBox
            // 
            this.accrueAtComboBox.FormattingEnabled = true;
            this.accrueAtComboBox.Location = new System.Drawing.Point(211, 45);
            this.accrueAtComboBox.Name = "accrueAtComboBox";
            this.accrueAtComboBox.Size = new System.Drawing.Size(80, 21);
            this.accrueAtComboBox.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(149, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Accrue at:";
            // 
            // overtimeRateTextBox
            // 
            this.overtimeRateTextBox.Location = new System.Drawing.Point(60, 45);
            this.overtimeRateTextBox.Name = "overtimeRateTextBox";
            this.overtimeRateTextBox.Size = new System.Drawing.Size(80, 20);
            this.overtimeRateTextBox.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Ovt rate:";
            // 
            // perUseTextBox
            // 
            this.perUseTextBox.Location = new System.Drawing.Point(211, 19);
            this.perUseTextBox.Name = "perUseTextBox";
            this.perUseTextBox.Size = new System.Drawing.Size(80, 20);
            this.perUseTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(149, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Per use:";
            // 
            // standardRateTextBox
            // 
            this.standardRateTextBox.Location = new System.Drawing.Point(60, 19);
            this.standardRateTextBox.Name = "standardRateTextBox";
            this.standardRateTextBox.Size = new System.Drawing.Size(80, 20);
            this.standardRateTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Std rate:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(311, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Base cal:";
            // 
            // baseCalendarComboBox
            // 
            this.baseCalendarComboBox.FormattingEnabled = true;
            this.baseCalendarComboBox.Location = new System.Drawing.Point(372, 33);
            this.baseCalendarComboBox.Name = "baseCalendarComboBox";
            this.baseCalendarComboBox.Size = new System.Drawing.Size(192, 21);
            this.baseCalendarComboBox.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(311, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Group:";
            // 
            // groupTextBox
            // 
            this.groupTextBox.Location = new System.Drawing.Point(372, 60);
            this.groupTextBox.Name = "groupTextBox";
            this.groupTextBox.Size = new System.Drawing.Size(192, 20);
            this.groupTextBox.TabIndex = 12;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(311, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Code:";
            // 
            // codeTextBox
            // 
            this.codeTextBox.Location = new System.Drawing.Point(372, 86);
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.Size = new System.Drawing.Size(192, 20);
            this.codeTextBox.TabIndex = 14;
            // 
            // quickDataGridViewProjectControl1
            // 
            this.quickDataGridViewProjectControl1.AllowAcceptance = false;
            this.quickDataGridViewProjectControl1.AllowRowMove = false;
            this.quickDataGridViewProjectControl1.AllowTransactions = true;
            this.quickDataGridViewProjectControl1.AllowUserToAddRows = false;
            this.quickDataGridViewProjectControl1.AllowUserToDeleteRows = false;
            this.quickDataGridViewProjectControl1.AllowUserToOrderColumns = true;
            this.quickDataGridViewProjectControl1.AllowUserToResizeRows = false;
            this.quickDataGridViewProjectControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.quickDataGridViewProjectControl1.AutoFilterEnable = false;
            this.quickDataGridViewProjectControl1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.quickDataGridViewProjectControl1.editedTask = null;
            this.quickDataGridViewProjectControl1.Location = new System.Drawing.Point(3, 120);
            this.quickDataGridViewProjectControl1.Name = "quickDataGridViewProjectControl1";
            this.quickDataGridViewProjectControl1.RowHeadersVisible = false;
            this.quickDataGridViewProjectControl1.SelectedTask = null;
            this.quickDataGridViewProjectControl1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.quickDataGridViewProjectControl1.ShowCellToolTips = false;
            this.quickDataGridViewProjectControl1.ShowChangedBorder = true;
            this.quickDataGridViewProjectControl1.Size = new System.Drawing.Size(561, 223);
            this.quickDataGridViewProjectControl1.TabIndex = 15;
            this.quickDataGridViewProjectControl1.Transactions = null;
            this.quickDataGridViewProjectControl1.TransactionSettings = projectTransactionHelper1;
            this.quickDataGridViewProjectControl1.VirtualMode = true;
            // 
            // ResourceFormControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.quickDataGridViewProjectControl1);
            this.Controls.Add(this.codeTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.groupTextBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.baseCalendarComboBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.costsGroupBox);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.maxUnitsNumericUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.initialsTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label1);
            this.Name = "ResourceFormControl";
            this.Size = new System.Drawing.Size(570, 346);
            ((System.ComponentModel.ISupportInitialize)(this.maxUnitsNumericUpDown)).EndInit();
            this.costsGroupBox.ResumeLayout(false);
            this.costsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quickDataGridViewProjectControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Stays null because InitializeComponent adds no container-hosted component.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private TextBox nameTextBox;
        private Label label2;
        private TextBox initialsTextBox;
        private Label label3;
        /// <summary>
        /// Its Maximum is set in InitializeComponent, while Minimum keeps the default of 0 that
        /// Reload's cast value must respect.
        /// </summary>
        private NumericUpDown maxUnitsNumericUpDown;
        private Button previousButton;
        private Button nextButton;
        
        private GroupBox costsGroupBox;
        /// <summary>
        /// Reload sets DropDownList here, so only items from DMPCostAccrual.Values can be chosen,
        /// never typed text.
        /// </summary>
        private ComboBox accrueAtComboBox;
        private Label label7;
        private TextBox overtimeRateTextBox;
        private Label label6;
        private TextBox perUseTextBox;
        private Label label5;
        private TextBox standardRateTextBox;
        private Label label4;
        private Label label8;
        private ComboBox baseCalendarComboBox;
        private Label label9;
        private TextBox groupTextBox;
        private Label label10;
        private TextBox codeTextBox;

        /// <summary>
        /// Configured with transactions allowed, but Transactions is null and VirtualMode is on;
        /// Reload never supplies it rows.
        /// </summary>
        private QuickDataGridViewProjectControl quickDataGridViewProjectControl1;
    }
}
