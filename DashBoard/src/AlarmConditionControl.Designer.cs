namespace DashBoard
{
	partial class AlarmConditionControl
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmConditionControl));
			this.valueCheckBox = new System.Windows.Forms.CheckBox();
			this.valueTextBox = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.removePictureBox = new System.Windows.Forms.PictureBox();
			this.andChangedCheckBox = new System.Windows.Forms.CheckBox();
			this.valueComboBox = new System.Windows.Forms.ComboBox();
			this.valueLabel = new System.Windows.Forms.Label();
			this.selectFieldLabel = new System.Windows.Forms.Label();
			this.fieldComboBox = new System.Windows.Forms.ComboBox();
			this.comparisonComboBox = new System.Windows.Forms.ComboBox();
			this.conditionLabel = new System.Windows.Forms.Label();
			this.valueDurationTextField = new DurationTextField();
			this.valueDateTimePickerPlus = new MelnoTia.LiveProject.UI.DateTimePickerPlus();
			this.valueNumericUpDownPlus = new NumericUpDownPlus();
			((System.ComponentModel.ISupportInitialize)(this.removePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valueNumericUpDownPlus)).BeginInit();
			this.SuspendLayout();
			// 
			// valueCheckBox
			// 
			this.valueCheckBox.AutoSize = true;
			this.valueCheckBox.Location = new System.Drawing.Point(399, 6);
			this.valueCheckBox.Name = "valueCheckBox";
			this.valueCheckBox.Size = new System.Drawing.Size(15, 14);
			this.valueCheckBox.TabIndex = 17;
			this.valueCheckBox.UseVisualStyleBackColor = true;
			this.valueCheckBox.Visible = false;
			this.valueCheckBox.CheckedChanged += new System.EventHandler(this.valueCheckBox_CheckedChanged);
			// 
			// valueTextBox
			// 
			this.valueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.valueTextBox.Location = new System.Drawing.Point(399, 4);
			this.valueTextBox.Name = "valueTextBox";
			this.valueTextBox.Size = new System.Drawing.Size(221, 20);
			this.valueTextBox.TabIndex = 16;
			this.valueTextBox.Visible = false;
			this.valueTextBox.TextChanged += new System.EventHandler(this.valueTextBox_TextChanged);
			// 
			// removePictureBox
			// 
			this.removePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.removePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.removePictureBox.Image = global::DashBoard.Properties.Resources.CloseIcon;
			this.removePictureBox.InitialImage = null;
			this.removePictureBox.Location = new System.Drawing.Point(626, 6);
			this.removePictureBox.Name = "removePictureBox";
			this.removePictureBox.Size = new System.Drawing.Size(16, 16);
			this.removePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.removePictureBox.TabIndex = 13;
			this.removePictureBox.TabStop = false;
			this.toolTip1.SetToolTip(this.removePictureBox, "Remove");
			this.removePictureBox.Click += new System.EventHandler(this.removePictureBox_Click);
			// 
			// andChangedCheckBox
			// 
			this.andChangedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.andChangedCheckBox.AutoSize = true;
			this.andChangedCheckBox.Location = new System.Drawing.Point(499, 5);
			this.andChangedCheckBox.Name = "andChangedCheckBox";
			this.andChangedCheckBox.Size = new System.Drawing.Size(121, 17);
			this.andChangedCheckBox.TabIndex = 20;
			this.andChangedCheckBox.Text = "Only when changed";
			this.toolTip1.SetToolTip(this.andChangedCheckBox, resources.GetString("andChangedCheckBox.ToolTip"));
			this.andChangedCheckBox.UseVisualStyleBackColor = true;
			this.andChangedCheckBox.Visible = false;
			// 
			// valueComboBox
			// 
			this.valueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.valueComboBox.FormattingEnabled = true;
			this.valueComboBox.Location = new System.Drawing.Point(399, 3);
			this.valueComboBox.Name = "valueComboBox";
			this.valueComboBox.Size = new System.Drawing.Size(221, 21);
			this.valueComboBox.TabIndex = 12;
			this.valueComboBox.Visible = false;
			this.valueComboBox.SelectedIndexChanged += new System.EventHandler(this.valueComboBox_TextChanged);
			// 
			// valueLabel
			// 
			this.valueLabel.AutoSize = true;
			this.valueLabel.Location = new System.Drawing.Point(356, 7);
			this.valueLabel.Name = "valueLabel";
			this.valueLabel.Size = new System.Drawing.Size(37, 13);
			this.valueLabel.TabIndex = 11;
			this.valueLabel.Text = "Value:";
			// 
			// selectFieldLabel
			// 
			this.selectFieldLabel.AutoSize = true;
			this.selectFieldLabel.Location = new System.Drawing.Point(3, 6);
			this.selectFieldLabel.Name = "selectFieldLabel";
			this.selectFieldLabel.Size = new System.Drawing.Size(32, 13);
			this.selectFieldLabel.TabIndex = 10;
			this.selectFieldLabel.Text = "Field:";
			// 
			// fieldComboBox
			// 
			this.fieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fieldComboBox.FormattingEnabled = true;
			this.fieldComboBox.Location = new System.Drawing.Point(41, 3);
			this.fieldComboBox.Name = "fieldComboBox";
			this.fieldComboBox.Size = new System.Drawing.Size(160, 21);
			this.fieldComboBox.TabIndex = 9;
			this.fieldComboBox.SelectedIndexChanged += new System.EventHandler(this.fieldComboBox_SelectedIndexChanged);
			this.fieldComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.fieldComboBox_Format);
			// 
			// comparisonComboBox
			// 
			this.comparisonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comparisonComboBox.FormattingEnabled = true;
			this.comparisonComboBox.Location = new System.Drawing.Point(278, 3);
			this.comparisonComboBox.Name = "comparisonComboBox";
			this.comparisonComboBox.Size = new System.Drawing.Size(72, 21);
			this.comparisonComboBox.TabIndex = 18;
			this.comparisonComboBox.SelectedIndexChanged += new System.EventHandler(this.comparisonComboBox_SelectedIndexChanged);
			// 
			// conditionLabel
			// 
			this.conditionLabel.AutoSize = true;
			this.conditionLabel.Location = new System.Drawing.Point(207, 7);
			this.conditionLabel.Name = "conditionLabel";
			this.conditionLabel.Size = new System.Drawing.Size(65, 13);
			this.conditionLabel.TabIndex = 19;
			this.conditionLabel.Text = "Comparison:";
			// 
			// valueDurationTextField
			// 
			this.valueDurationTextField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.valueDurationTextField.EditingControlDataGridView = null;
			this.valueDurationTextField.EditingControlFormattedValue = "";
			this.valueDurationTextField.EditingControlRowIndex = 0;
			this.valueDurationTextField.EditingControlValueChanged = false;
			this.valueDurationTextField.Location = new System.Drawing.Point(399, 3);
			this.valueDurationTextField.Name = "valueDurationTextField";
			this.valueDurationTextField.Size = new System.Drawing.Size(221, 20);
			this.valueDurationTextField.TabIndex = 21;
			this.valueDurationTextField.TextChanged += new System.EventHandler(this.valueDurationTextField_TextChanged);
			// 
			// valueDateTimePickerPlus
			// 
			this.valueDateTimePickerPlus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.valueDateTimePickerPlus.Location = new System.Drawing.Point(399, 3);
			this.valueDateTimePickerPlus.Name = "valueDateTimePickerPlus";
			this.valueDateTimePickerPlus.ShowCheckBox = true;
			this.valueDateTimePickerPlus.Size = new System.Drawing.Size(221, 20);
			this.valueDateTimePickerPlus.TabIndex = 14;
			this.valueDateTimePickerPlus.Visible = false;
			this.valueDateTimePickerPlus.ValueChanged += new System.EventHandler(this.valueDateTimePickerPlus_ValueChanged);
			// 
			// valueNumericUpDownPlus
			// 
			this.valueNumericUpDownPlus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.valueNumericUpDownPlus.DecimalPlaces = 2;
			this.valueNumericUpDownPlus.Location = new System.Drawing.Point(399, 3);
			this.valueNumericUpDownPlus.Maximum = new decimal(new int[] {
			1410065407,
			2,
			0,
			0});
			this.valueNumericUpDownPlus.Minimum = new decimal(new int[] {
			1410065407,
			2,
			0,
			-2147483648});
			this.valueNumericUpDownPlus.Name = "valueNumericUpDownPlus";
			this.valueNumericUpDownPlus.PostFix = "";
			this.valueNumericUpDownPlus.Size = new System.Drawing.Size(221, 20);
			this.valueNumericUpDownPlus.TabIndex = 15;
			this.valueNumericUpDownPlus.ThousandsSeparator = true;
			this.valueNumericUpDownPlus.Visible = false;
			this.valueNumericUpDownPlus.ValueChanged += new System.EventHandler(this.valueNumericUpDownPlus_ValueChanged);
			// 
			// AlarmConditionControl
			// 
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.valueDurationTextField);
			this.Controls.Add(this.andChangedCheckBox);
			this.Controls.Add(this.conditionLabel);
			this.Controls.Add(this.comparisonComboBox);
			this.Controls.Add(this.valueCheckBox);
			this.Controls.Add(this.removePictureBox);
			this.Controls.Add(this.selectFieldLabel);
			this.Controls.Add(this.fieldComboBox);
			this.Controls.Add(this.valueDateTimePickerPlus);
			this.Controls.Add(this.valueComboBox);
			this.Controls.Add(this.valueTextBox);
			this.Controls.Add(this.valueNumericUpDownPlus);
			this.Controls.Add(this.valueLabel);
			this.Name = "AlarmConditionControl";
			this.Size = new System.Drawing.Size(645, 27);
			((System.ComponentModel.ISupportInitialize)(this.removePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueNumericUpDownPlus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.CheckBox valueCheckBox;
		private System.Windows.Forms.TextBox valueTextBox;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox removePictureBox;
		private NumericUpDownPlus valueNumericUpDownPlus;
		private MelnoTia.LiveProject.UI.DateTimePickerPlus valueDateTimePickerPlus;
		private System.Windows.Forms.ComboBox valueComboBox;
		private System.Windows.Forms.Label valueLabel;
		private System.Windows.Forms.Label selectFieldLabel;
		private System.Windows.Forms.ComboBox fieldComboBox;
		private System.Windows.Forms.ComboBox comparisonComboBox;
		private System.Windows.Forms.Label conditionLabel;
		private System.Windows.Forms.CheckBox andChangedCheckBox;
		private DurationTextField valueDurationTextField;
	}
}
