/*
 * Dialog that edits a timeline chart's label date format and its interval as a count plus a unit.
 * The three properties read and write the controls directly, so values set before showing the
 * dialog appear in it and are read back the same way. The unit list is filled from the
 * IntervalUnits enum, and choosing Auto disables the count. OK tests the format by formatting
 * today's date and stays open if that throws.
 */
using System;
using System.Windows.Forms;

using ObraRo;

namespace DashBoard.Controls.Charts
{
	/// <summary>
	/// Asks for the date format of a timeline chart's labels and the step between its points: a
	/// count of days, weeks, months or years, or Auto to fit the points to the chart's width.
	/// </summary>
	public class ConfigureChartTimelineDialog : Form
	{
		private Label dateFormatLabel;
		private ComboBox dateFormatComboBox;
		private Label intervalLabel;
		private NumericUpDown intervalCountNumericUpDown;
		private ComboBox intervalUnitsComboBox;
		private Button okButton;
		private Button cancelButton;

		public ConfigureChartTimelineDialog()
		{
			InitializeComponent();

			GraphicsServices.FixScaling(this);

			Icon = ApplicationIcons.favicon;

			// Runs after InitializeComponent has wired SelectedIndexChanged, so selecting Auto
			// here already disables the count box.
			foreach (BaseChartControl.IntervalUnits units in Enum.GetValues(typeof(BaseChartControl.IntervalUnits)))
				intervalUnitsComboBox.Items.Add(units);
			intervalUnitsComboBox.SelectedItem = BaseChartControl.IntervalUnits.Auto;
		}

		/// <summary>
		/// A .NET date format, either a standard one such as "d" or a custom one such as "MMM yy".
		/// </summary>
		public string DateFormat
		{
			get { return dateFormatComboBox.Text; }
			set { dateFormatComboBox.Text = value; }
		}

		public int IntervalCount
		{
			get { return (int)intervalCountNumericUpDown.Value; }
			// NumericUpDown throws on a value outside Minimum and Maximum, so the value is clamped
			// to 1..1000 first; 0 becomes 1 and 5000 becomes 1000.
			set { intervalCountNumericUpDown.Value = Math.Max(intervalCountNumericUpDown.Minimum, Math.Min(intervalCountNumericUpDown.Maximum, value)); }
		}

		public BaseChartControl.IntervalUnits IntervalUnits
		{
			get { return (BaseChartControl.IntervalUnits)intervalUnitsComboBox.SelectedItem; }
			set { intervalUnitsComboBox.SelectedItem = value; }
		}

		private void intervalUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Auto picks its own step, so the count does not apply.
			intervalCountNumericUpDown.Enabled = IntervalUnits != BaseChartControl.IntervalUnits.Auto;
		}

		/// <summary>
		/// A format that cannot format a date keeps the dialog open.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				DateTime.Today.ToString(DateFormat);
			}
			catch (FormatException)
			{
				MessageBox.Show(this, "'" + DateFormat + "' is not a valid date format.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// The OK button's DialogResult would close the form; None cancels that close.
				DialogResult = DialogResult.None;
			}
		}

		private void InitializeComponent()
		{
			this.dateFormatLabel = new Label();
			this.dateFormatComboBox = new ComboBox();
			this.intervalLabel = new Label();
			this.intervalCountNumericUpDown = new NumericUpDown();
			this.intervalUnitsComboBox = new ComboBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			((System.ComponentModel.ISupportInitialize)(this.intervalCountNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// dateFormatLabel
			// 
			this.dateFormatLabel.AutoSize = true;
			this.dateFormatLabel.Location = new System.Drawing.Point(12, 15);
			this.dateFormatLabel.Name = "dateFormatLabel";
			this.dateFormatLabel.Text = "Date format:";
			// 
			// dateFormatComboBox
			// 
			this.dateFormatComboBox.Items.AddRange(new object[] { "d", "M", "Y", "dd/MM", "MM/dd", "MMM yy", "MMM yyyy", "yyyy" });
			this.dateFormatComboBox.Location = new System.Drawing.Point(100, 12);
			this.dateFormatComboBox.Name = "dateFormatComboBox";
			this.dateFormatComboBox.Size = new System.Drawing.Size(160, 21);
			this.dateFormatComboBox.TabIndex = 0;
			// 
			// intervalLabel
			// 
			this.intervalLabel.AutoSize = true;
			this.intervalLabel.Location = new System.Drawing.Point(12, 45);
			this.intervalLabel.Name = "intervalLabel";
			this.intervalLabel.Text = "Interval:";
			// 
			// intervalCountNumericUpDown
			// 
			this.intervalCountNumericUpDown.Location = new System.Drawing.Point(100, 42);
			this.intervalCountNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.intervalCountNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.intervalCountNumericUpDown.Name = "intervalCountNumericUpDown";
			this.intervalCountNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.intervalCountNumericUpDown.TabIndex = 1;
			this.intervalCountNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// intervalUnitsComboBox
			// 
			this.intervalUnitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.intervalUnitsComboBox.Location = new System.Drawing.Point(166, 42);
			this.intervalUnitsComboBox.Name = "intervalUnitsComboBox";
			this.intervalUnitsComboBox.Size = new System.Drawing.Size(94, 21);
			this.intervalUnitsComboBox.TabIndex = 2;
			this.intervalUnitsComboBox.SelectedIndexChanged += new EventHandler(this.intervalUnitsComboBox_SelectedIndexChanged);
			// 
			// okButton
			// 
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(104, 78);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(185, 78);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// ConfigureChartTimelineDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(272, 113);
			this.Controls.Add(this.dateFormatLabel);
			this.Controls.Add(this.dateFormatComboBox);
			this.Controls.Add(this.intervalLabel);
			this.Controls.Add(this.intervalCountNumericUpDown);
			this.Controls.Add(this.intervalUnitsComboBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigureChartTimelineDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Configure Timeline";
			((System.ComponentModel.ISupportInitialize)(this.intervalCountNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
