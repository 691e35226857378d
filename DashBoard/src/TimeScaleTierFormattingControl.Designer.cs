namespace DashBoard
{
    partial class TimeScaleTierFormattingControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.headerLabel = new System.Windows.Forms.Label();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelLabel = new System.Windows.Forms.Label();
            this.labelComboBox = new System.Windows.Forms.ComboBox();
            this.countLabel = new System.Windows.Forms.Label();
            this.countNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alignLabel = new System.Windows.Forms.Label();
            this.alignComboBox = new System.Windows.Forms.ComboBox();
            this.tickLinesCheckBox = new System.Windows.Forms.CheckBox();
            this.greyLineControl1 = new GreyLineControl();
            ((System.ComponentModel.ISupportInitialize)(this.countNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Location = new System.Drawing.Point(3, 0);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(106, 13);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Text = "Bottom tier formatting";
            // 
            // unitsComboBox
            // 
            this.unitsComboBox.FormattingEnabled = true;
            this.unitsComboBox.Location = new System.Drawing.Point(47, 19);
            this.unitsComboBox.Name = "unitsComboBox";
            this.unitsComboBox.Size = new System.Drawing.Size(118, 21);
            this.unitsComboBox.TabIndex = 0;
            this.unitsComboBox.SelectedIndexChanged += new System.EventHandler(this.unitsComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Units:";
            // 
            // labelLabel
            // 
            this.labelLabel.AutoSize = true;
            this.labelLabel.Location = new System.Drawing.Point(182, 22);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size(36, 13);
            this.labelLabel.TabIndex = 5;
            this.labelLabel.Text = "Label:";
            // 
            // labelComboBox
            // 
            this.labelComboBox.FormattingEnabled = true;
            this.labelComboBox.Location = new System.Drawing.Point(224, 19);
            this.labelComboBox.Name = "labelComboBox";
            this.labelComboBox.Size = new System.Drawing.Size(228, 21);
            this.labelComboBox.TabIndex = 1;
            this.labelComboBox.SelectedIndexChanged += new System.EventHandler(this.labelComboBox_SelectedIndexChanged);
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Location = new System.Drawing.Point(3, 49);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(38, 13);
            this.countLabel.TabIndex = 7;
            this.countLabel.Text = "Count:";
            // 
            // countNumericUpDown
            // 
            this.countNumericUpDown.Location = new System.Drawing.Point(47, 47);
            this.countNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.countNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.countNumericUpDown.Name = "countNumericUpDown";
            this.countNumericUpDown.Size = new System.Drawing.Size(46, 20);
            this.countNumericUpDown.TabIndex = 2;
            this.countNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // alignLabel
            // 
            this.alignLabel.AutoSize = true;
            this.alignLabel.Location = new System.Drawing.Point(183, 49);
            this.alignLabel.Name = "alignLabel";
            this.alignLabel.Size = new System.Drawing.Size(33, 13);
            this.alignLabel.TabIndex = 10;
            this.alignLabel.Text = "Align:";
            // 
            // alignComboBox
            // 
            this.alignComboBox.FormattingEnabled = true;
            this.alignComboBox.Location = new System.Drawing.Point(224, 46);
            this.alignComboBox.Name = "alignComboBox";
            this.alignComboBox.Size = new System.Drawing.Size(94, 21);
            this.alignComboBox.TabIndex = 3;
            // 
            // tickLinesCheckBox
            // 
            this.tickLinesCheckBox.AutoSize = true;
            this.tickLinesCheckBox.Location = new System.Drawing.Point(336, 49);
            this.tickLinesCheckBox.Name = "tickLinesCheckBox";
            this.tickLinesCheckBox.Size = new System.Drawing.Size(71, 17);
            this.tickLinesCheckBox.TabIndex = 4;
            this.tickLinesCheckBox.Text = "Tick lines";
            this.tickLinesCheckBox.UseVisualStyleBackColor = true;
            // 
            // greyLineControl1
            // 
            this.greyLineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.greyLineControl1.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
            this.greyLineControl1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.greyLineControl1.Location = new System.Drawing.Point(115, 3);
            this.greyLineControl1.Name = "greyLineControl1";
            this.greyLineControl1.Size = new System.Drawing.Size(337, 10);
            this.greyLineControl1.TabIndex = 1;
            // 
            // TimeScaleTierFormattingControl
            // 
            this.Controls.Add(this.tickLinesCheckBox);
            this.Controls.Add(this.alignLabel);
            this.Controls.Add(this.alignComboBox);
            this.Controls.Add(this.countNumericUpDown);
            this.Controls.Add(this.countLabel);
            this.Controls.Add(this.labelLabel);
            this.Controls.Add(this.labelComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.greyLineControl1);
            this.Controls.Add(this.headerLabel);
            this.Name = "TimeScaleTierFormattingControl";
            this.Size = new System.Drawing.Size(460, 90);
            ((System.ComponentModel.ISupportInitialize)(this.countNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label headerLabel;
        private GreyLineControl greyLineControl1;
        private System.Windows.Forms.ComboBox unitsComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelLabel;
        private System.Windows.Forms.ComboBox labelComboBox;
        private System.Windows.Forms.Label countLabel;
        private System.Windows.Forms.NumericUpDown countNumericUpDown;
        private System.Windows.Forms.Label alignLabel;
        private System.Windows.Forms.ComboBox alignComboBox;
        private System.Windows.Forms.CheckBox tickLinesCheckBox;
    }
}
