namespace DashBoard
{
	partial class AlarmConditionsControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.orRadioButton = new System.Windows.Forms.RadioButton();
			this.noConditionsLabel = new System.Windows.Forms.Label();
			this.andRadioButton = new System.Windows.Forms.RadioButton();
			this.newConditionButton = new System.Windows.Forms.Button();
			this.conditionFieldsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.conditionFieldsPanel = new System.Windows.Forms.Panel();
			this.explanationLabel = new System.Windows.Forms.Label();
			this.conditionFieldsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// orRadioButton
			// 
			this.orRadioButton.AutoSize = true;
			this.orRadioButton.Location = new System.Drawing.Point(57, 7);
			this.orRadioButton.Name = "orRadioButton";
			this.orRadioButton.Size = new System.Drawing.Size(41, 17);
			this.orRadioButton.TabIndex = 10;
			this.orRadioButton.Text = "OR";
			this.orRadioButton.UseVisualStyleBackColor = true;
			// 
			// noConditionsLabel
			// 
			this.noConditionsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.noConditionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.noConditionsLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.noConditionsLabel.Location = new System.Drawing.Point(0, 0);
			this.noConditionsLabel.Name = "noConditionsLabel";
			this.noConditionsLabel.Size = new System.Drawing.Size(763, 112);
			this.noConditionsLabel.TabIndex = 2;
			this.noConditionsLabel.Text = "No conditions. Any change to the selected tasks will trigger the alert.";
			this.noConditionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// andRadioButton
			// 
			this.andRadioButton.AutoSize = true;
			this.andRadioButton.Checked = true;
			this.andRadioButton.Location = new System.Drawing.Point(3, 7);
			this.andRadioButton.Name = "andRadioButton";
			this.andRadioButton.Size = new System.Drawing.Size(48, 17);
			this.andRadioButton.TabIndex = 9;
			this.andRadioButton.TabStop = true;
			this.andRadioButton.Text = "AND";
			this.andRadioButton.UseVisualStyleBackColor = true;
			// 
			// newConditionButton
			// 
			this.newConditionButton.Location = new System.Drawing.Point(104, 3);
			this.newConditionButton.Name = "newConditionButton";
			this.newConditionButton.Size = new System.Drawing.Size(111, 23);
			this.newConditionButton.TabIndex = 11;
			this.newConditionButton.Text = "Add condition";
			this.newConditionButton.UseVisualStyleBackColor = true;
			this.newConditionButton.Click += new System.EventHandler(this.newConditionButton_Click);
			// 
			// conditionFieldsTableLayoutPanel
			// 
			this.conditionFieldsTableLayoutPanel.AutoSize = true;
			this.conditionFieldsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.conditionFieldsTableLayoutPanel.ColumnCount = 2;
			this.conditionFieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.conditionFieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.conditionFieldsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.conditionFieldsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.conditionFieldsTableLayoutPanel.Name = "conditionFieldsTableLayoutPanel";
			this.conditionFieldsTableLayoutPanel.RowCount = 1;
			this.conditionFieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.conditionFieldsTableLayoutPanel.Size = new System.Drawing.Size(763, 0);
			this.conditionFieldsTableLayoutPanel.TabIndex = 1;
			// 
			// conditionFieldsPanel
			// 
			this.conditionFieldsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.conditionFieldsPanel.AutoScroll = true;
			this.conditionFieldsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.conditionFieldsPanel.Controls.Add(this.noConditionsLabel);
			this.conditionFieldsPanel.Controls.Add(this.conditionFieldsTableLayoutPanel);
			this.conditionFieldsPanel.Location = new System.Drawing.Point(3, 33);
			this.conditionFieldsPanel.Name = "conditionFieldsPanel";
			this.conditionFieldsPanel.Size = new System.Drawing.Size(765, 114);
			this.conditionFieldsPanel.TabIndex = 8;
			// 
			// explanationLabel
			// 
			this.explanationLabel.AutoSize = true;
			this.explanationLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.explanationLabel.Location = new System.Drawing.Point(240, 7);
			this.explanationLabel.Name = "explanationLabel";
			this.explanationLabel.Size = new System.Drawing.Size(410, 13);
			this.explanationLabel.TabIndex = 12;
			this.explanationLabel.Text = "* Conditions are only evaluated when the value has changed from the previous valu" +
    "e.";
			// 
			// AlarmConditionsControl
			// 
			this.Controls.Add(this.explanationLabel);
			this.Controls.Add(this.orRadioButton);
			this.Controls.Add(this.andRadioButton);
			this.Controls.Add(this.newConditionButton);
			this.Controls.Add(this.conditionFieldsPanel);
			this.Name = "AlarmConditionsControl";
			this.Size = new System.Drawing.Size(771, 150);
			this.conditionFieldsPanel.ResumeLayout(false);
			this.conditionFieldsPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RadioButton orRadioButton;
		private System.Windows.Forms.Label noConditionsLabel;
		private System.Windows.Forms.RadioButton andRadioButton;
		private System.Windows.Forms.Button newConditionButton;
		private System.Windows.Forms.TableLayoutPanel conditionFieldsTableLayoutPanel;
		private System.Windows.Forms.Panel conditionFieldsPanel;
		private System.Windows.Forms.Label explanationLabel;
	}
}
