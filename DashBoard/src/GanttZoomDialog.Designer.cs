namespace DashBoard
{
    partial class GanttZoomDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.Week1RadioButton = new System.Windows.Forms.RadioButton();
            this.Week2RadioButton = new System.Windows.Forms.RadioButton();
            this.Month1RadioButton = new System.Windows.Forms.RadioButton();
            this.Month3RadioButton = new System.Windows.Forms.RadioButton();
            this.SelectedTaskRadioButton = new System.Windows.Forms.RadioButton();
            this.EntireProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.CustomRadioButton = new System.Windows.Forms.RadioButton();
            this.CustomComboBox = new System.Windows.Forms.ComboBox();
            this.CustomNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.greyLineControl1 = new GreyLineControl();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.CustomNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zoom to";
            // 
            // Week1RadioButton
            // 
            this.Week1RadioButton.AutoSize = true;
            this.Week1RadioButton.Location = new System.Drawing.Point(33, 27);
            this.Week1RadioButton.Name = "Week1RadioButton";
            this.Week1RadioButton.Size = new System.Drawing.Size(60, 17);
            this.Week1RadioButton.TabIndex = 1;
            this.Week1RadioButton.TabStop = true;
            this.Week1RadioButton.Text = "&1 week";
            this.Week1RadioButton.UseVisualStyleBackColor = true;
            // 
            // Week2RadioButton
            // 
            this.Week2RadioButton.AutoSize = true;
            this.Week2RadioButton.Location = new System.Drawing.Point(33, 50);
            this.Week2RadioButton.Name = "Week2RadioButton";
            this.Week2RadioButton.Size = new System.Drawing.Size(65, 17);
            this.Week2RadioButton.TabIndex = 2;
            this.Week2RadioButton.TabStop = true;
            this.Week2RadioButton.Text = "&2 weeks";
            this.Week2RadioButton.UseVisualStyleBackColor = true;
            // 
            // Month1RadioButton
            // 
            this.Month1RadioButton.AutoSize = true;
            this.Month1RadioButton.Location = new System.Drawing.Point(33, 73);
            this.Month1RadioButton.Name = "Month1RadioButton";
            this.Month1RadioButton.Size = new System.Drawing.Size(63, 17);
            this.Month1RadioButton.TabIndex = 3;
            this.Month1RadioButton.TabStop = true;
            this.Month1RadioButton.Text = "&1 month";
            this.Month1RadioButton.UseVisualStyleBackColor = true;
            // 
            // Month3RadioButton
            // 
            this.Month3RadioButton.AutoSize = true;
            this.Month3RadioButton.Location = new System.Drawing.Point(33, 96);
            this.Month3RadioButton.Name = "Month3RadioButton";
            this.Month3RadioButton.Size = new System.Drawing.Size(68, 17);
            this.Month3RadioButton.TabIndex = 4;
            this.Month3RadioButton.TabStop = true;
            this.Month3RadioButton.Text = "&3 months";
            this.Month3RadioButton.UseVisualStyleBackColor = true;
            // 
            // SelectedTaskRadioButton
            // 
            this.SelectedTaskRadioButton.AutoSize = true;
            this.SelectedTaskRadioButton.Location = new System.Drawing.Point(33, 119);
            this.SelectedTaskRadioButton.Name = "SelectedTaskRadioButton";
            this.SelectedTaskRadioButton.Size = new System.Drawing.Size(101, 17);
            this.SelectedTaskRadioButton.TabIndex = 5;
            this.SelectedTaskRadioButton.TabStop = true;
            this.SelectedTaskRadioButton.Text = "&Selected task(s)";
            this.SelectedTaskRadioButton.UseVisualStyleBackColor = true;
            // 
            // EntireProjectRadioButton
            // 
            this.EntireProjectRadioButton.AutoSize = true;
            this.EntireProjectRadioButton.Location = new System.Drawing.Point(33, 142);
            this.EntireProjectRadioButton.Name = "EntireProjectRadioButton";
            this.EntireProjectRadioButton.Size = new System.Drawing.Size(87, 17);
            this.EntireProjectRadioButton.TabIndex = 6;
            this.EntireProjectRadioButton.TabStop = true;
            this.EntireProjectRadioButton.Text = "&Entire project";
            this.EntireProjectRadioButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(104, 192);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 11;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton1
            // 
            this.CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(193, 192);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.TabIndex = 12;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.UseVisualStyleBackColor = true;
            // 
            // CustomRadioButton
            // 
            this.CustomRadioButton.AutoSize = true;
            this.CustomRadioButton.Location = new System.Drawing.Point(33, 165);
            this.CustomRadioButton.Name = "CustomRadioButton";
            this.CustomRadioButton.Size = new System.Drawing.Size(63, 17);
            this.CustomRadioButton.TabIndex = 7;
            this.CustomRadioButton.TabStop = true;
            this.CustomRadioButton.Text = "&Custom:";
            this.CustomRadioButton.UseVisualStyleBackColor = true;
            // 
            // CustomComboBox
            // 
            this.CustomComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CustomComboBox.FormattingEnabled = true;
            this.CustomComboBox.Items.AddRange(new object[] {
            "Day(s)",
            "Weeks(s)",
            "Third of Month(s)",
            "Month(s)",
            "Quarter(s)",
            "Half Year(s)",
            "Year(s)"});
            this.CustomComboBox.Location = new System.Drawing.Point(155, 165);
            this.CustomComboBox.Name = "CustomComboBox";
            this.CustomComboBox.Size = new System.Drawing.Size(108, 21);
            this.CustomComboBox.TabIndex = 9;
            this.CustomComboBox.Click += new System.EventHandler(this.CustomComboBox_Click);
            // 
            // CustomNumericUpDown
            // 
            this.CustomNumericUpDown.Location = new System.Drawing.Point(102, 165);
            this.CustomNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.CustomNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CustomNumericUpDown.Name = "CustomNumericUpDown";
            this.CustomNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.CustomNumericUpDown.TabIndex = 8;
            this.CustomNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CustomNumericUpDown.ValueChanged += new System.EventHandler(this.CustomNumericUpDown_ValueChanged);
            this.CustomNumericUpDown.Click += new System.EventHandler(this.CustomNumericUpDown_Click);
            // 
            // greyLineControl1
            // 
            this.greyLineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.greyLineControl1.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
            this.greyLineControl1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.greyLineControl1.Location = new System.Drawing.Point(60, 11);
            this.greyLineControl1.Name = "greyLineControl1";
            this.greyLineControl1.Size = new System.Drawing.Size(212, 10);
            this.greyLineControl1.TabIndex = 0;
            this.greyLineControl1.TabStop = false;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // GanttZoomDialog
            // 
            this.ClientSize = new System.Drawing.Size(281, 227);
            this.Controls.Add(this.CustomNumericUpDown);
            this.Controls.Add(this.CustomComboBox);
            this.Controls.Add(this.CustomRadioButton);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.EntireProjectRadioButton);
            this.Controls.Add(this.SelectedTaskRadioButton);
            this.Controls.Add(this.Month3RadioButton);
            this.Controls.Add(this.Month1RadioButton);
            this.Controls.Add(this.Week2RadioButton);
            this.Controls.Add(this.Week1RadioButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.greyLineControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GanttZoomDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gantt Zoom";
            ((System.ComponentModel.ISupportInitialize)(this.CustomNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GreyLineControl greyLineControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton Week1RadioButton;
        private System.Windows.Forms.RadioButton Week2RadioButton;
        private System.Windows.Forms.RadioButton Month1RadioButton;
        private System.Windows.Forms.RadioButton Month3RadioButton;
        private System.Windows.Forms.RadioButton SelectedTaskRadioButton;
        private System.Windows.Forms.RadioButton EntireProjectRadioButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton1;
        private System.Windows.Forms.RadioButton CustomRadioButton;
        private System.Windows.Forms.ComboBox CustomComboBox;
        private System.Windows.Forms.NumericUpDown CustomNumericUpDown;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
