namespace DashBoard
{
    public partial class TaskFieldRulesControl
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
			this.addTaskSelectionRuleButton = new System.Windows.Forms.Button();
			this.conditionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.conditionFieldsPanel = new System.Windows.Forms.Panel();
			this.conditionFieldsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// addTaskSelectionRuleButton
			// 
			this.addTaskSelectionRuleButton.Location = new System.Drawing.Point(3, 3);
			this.addTaskSelectionRuleButton.Name = "addTaskSelectionRuleButton";
			this.addTaskSelectionRuleButton.Size = new System.Drawing.Size(177, 23);
			this.addTaskSelectionRuleButton.TabIndex = 11;
			this.addTaskSelectionRuleButton.Text = "Add new task field rule";
			this.addTaskSelectionRuleButton.UseVisualStyleBackColor = true;
			this.addTaskSelectionRuleButton.Click += new System.EventHandler(this.newConditionButton_Click);
			// 
			// conditionsTableLayoutPanel
			// 
			this.conditionsTableLayoutPanel.AutoSize = true;
			this.conditionsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.conditionsTableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.conditionsTableLayoutPanel.ColumnCount = 4;
			this.conditionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
			this.conditionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71F));
			this.conditionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
			this.conditionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
			this.conditionsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.conditionsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.conditionsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.conditionsTableLayoutPanel.Name = "conditionsTableLayoutPanel";
			this.conditionsTableLayoutPanel.RowCount = 1;
			this.conditionsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.conditionsTableLayoutPanel.Size = new System.Drawing.Size(538, 2);
			this.conditionsTableLayoutPanel.TabIndex = 1;
			// 
			// conditionFieldsPanel
			// 
			this.conditionFieldsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.conditionFieldsPanel.AutoScroll = true;
			this.conditionFieldsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.conditionFieldsPanel.Controls.Add(this.conditionsTableLayoutPanel);
			this.conditionFieldsPanel.Location = new System.Drawing.Point(3, 32);
			this.conditionFieldsPanel.Name = "conditionFieldsPanel";
			this.conditionFieldsPanel.Size = new System.Drawing.Size(540, 115);
			this.conditionFieldsPanel.TabIndex = 8;
			// 
			// TaskFieldRulesControl
			// 
			this.Controls.Add(this.addTaskSelectionRuleButton);
			this.Controls.Add(this.conditionFieldsPanel);
			this.Name = "TaskFieldRulesControl";
			this.Size = new System.Drawing.Size(546, 150);
			this.conditionFieldsPanel.ResumeLayout(false);
			this.conditionFieldsPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button addTaskSelectionRuleButton;
		private System.Windows.Forms.TableLayoutPanel conditionsTableLayoutPanel;
        private System.Windows.Forms.Panel conditionFieldsPanel;
	}
}
