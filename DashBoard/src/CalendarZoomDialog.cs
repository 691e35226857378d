/*
 * Shows a modal dialog where the user picks a calendar zoom, either as a number of weeks (presets
 * of 1, 2, 4 or 6, or a custom count) or as a From/To date range. The caller shows it, then reads
 * ZoomByWeeks, ZoomByDates, Weeks, FromDate and ToDate. These properties read the controls
 * directly, so the dialog keeps no separate state. All the radio buttons sit in the form's own
 * control collection, so checking one unchecks the others. OK checks the date range before
 * closing, and Cancel closes through the form's CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
	public class CalendarZoomDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private DashBoard.GreyLineControl greyLineControl1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton Week1RadioButton;
		private System.Windows.Forms.RadioButton Week2RadioButton;
		private System.Windows.Forms.RadioButton Week4RadioButton;
		private System.Windows.Forms.RadioButton Week6RadioButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelButton1;
		private System.Windows.Forms.RadioButton CustomRadioButton;
		private System.Windows.Forms.NumericUpDown CustomNumericUpDown;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton fromRadioButton;
        private DateTimePicker fromDateTimePicker;
        private DateTimePicker toDateTimePicker;
        private Label toLabel;

        public bool ZoomByWeeks
        {
            // Always the inverse of ZoomByDates, so exactly one zoom mode is reported.
            get { return !fromRadioButton.Checked; }
        }

        public bool ZoomByDates
        {
            get { return fromRadioButton.Checked; }
        }

		/// <summary>
		/// Returns the count for whichever preset or Custom is checked. When From is checked, it
		/// falls through to the date-range calculation.
		/// </summary>
		public int Weeks
		{
			get 
			{
				if (Week1RadioButton.Checked)
					return 1;
				if (Week2RadioButton.Checked)
					return 2;
				if (Week4RadioButton.Checked)
					return 4;
				if (Week6RadioButton.Checked)
					return 6;
				if (CustomRadioButton.Checked)
					return (int)CustomNumericUpDown.Value;
                // In date mode this counts whole weeks between the pickers, rounded down, with a
                // minimum of 1. A 20-day span gives 2; a 5-day or reversed span gives 1.
                return Math.Max(1, (toDateTimePicker.Value - fromDateTimePicker.Value).Days / 7);
			}
			set
			{
				// Custom is selected first so a value set by the caller overrides any preset. The
				// value must be 1 to 9999, or NumericUpDown throws.
				CustomRadioButton.Checked = true;
				CustomNumericUpDown.Value = (decimal)value;
			}
        }

        /// <summary>
        /// The setters only move the pickers and do not select From mode. A date outside a picker's
        /// MinDate/MaxDate throws.
        /// </summary>
        public DateTime FromDate { get { return fromDateTimePicker.Value; } set { fromDateTimePicker.Value = value; } }
        public DateTime ToDate { get { return toDateTimePicker.Value; } set { toDateTimePicker.Value = value; } }


		public CalendarZoomDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent, once the form's controls exist.
			GraphicsServices.FixScaling(this);

			this.Icon = ApplicationIcons.favicon;

			// Counted each time the dialog is constructed, whether or not it is then shown or
			// confirmed.
			Statistics.Increment(Statistics.STATISTICS_FIELDS.PICK_CALENDAR_ZOOM);
			helpProvider1.SetHelpKeyword(this, "CalendarZoom.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
            // Only date mode is checked, and equal dates are accepted.
            if (this.ZoomByDates && this.FromDate > this.ToDate)
            {
                MessageBoxPlus.Show(this, "From date must be before To date.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Resetting to None keeps the dialog open so the dates can be corrected.
                this.DialogResult = DialogResult.None;
                return;
            }
            // OKButton has no DialogResult of its own, so this assignment is what closes the modal
            // dialog.
            DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clicking the box selects Custom even when the value stays the same and ValueChanged does
		/// not fire.
		/// </summary>
		private void CustomNumericUpDown_Click(object sender, System.EventArgs e)
		{
            CustomRadioButton.Checked = true;
		}

		/// <summary>
		/// Changing the number selects Custom. That unchecks From, which disables the date pickers.
		/// </summary>
		private void CustomNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
            CustomRadioButton.Checked = true;
		}

        private void fromRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This fires on both check and uncheck, so the pickers and label always follow From.
            // They start disabled to match.
            toDateTimePicker.Enabled = fromRadioButton.Checked;
            fromDateTimePicker.Enabled = fromRadioButton.Checked ;
            toLabel.Enabled = fromRadioButton.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and lays out the controls and wires the handlers. The custom count is limited to
		/// 1 to 9999, starting at 1 with Custom checked. AcceptButton and CancelButton map Enter to
		/// OK and Escape to Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            label1 = new System.Windows.Forms.Label();
            Week1RadioButton = new System.Windows.Forms.RadioButton();
            Week2RadioButton = new System.Windows.Forms.RadioButton();
            Week4RadioButton = new System.Windows.Forms.RadioButton();
            Week6RadioButton = new System.Windows.Forms.RadioButton();
            OKButton = new System.Windows.Forms.Button();
            CancelButton1 = new System.Windows.Forms.Button();
            CustomRadioButton = new System.Windows.Forms.RadioButton();
            CustomNumericUpDown = new System.Windows.Forms.NumericUpDown();
            greyLineControl1 = new DashBoard.GreyLineControl();
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            label2 = new System.Windows.Forms.Label();
            fromRadioButton = new System.Windows.Forms.RadioButton();
            fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            toLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.CustomNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(46, 13);
            label1.TabIndex = 0;
            label1.Text = "Zoom to";
            // 
            // Week1RadioButton
            // 
            Week1RadioButton.AutoSize = true;
            Week1RadioButton.Location = new System.Drawing.Point(33, 27);
            Week1RadioButton.Name = "Week1RadioButton";
            Week1RadioButton.Size = new System.Drawing.Size(60, 17);
            Week1RadioButton.TabIndex = 0;
            Week1RadioButton.Text = "&1 week";
            Week1RadioButton.UseVisualStyleBackColor = true;
            // 
            // Week2RadioButton
            // 
            Week2RadioButton.AutoSize = true;
            Week2RadioButton.Location = new System.Drawing.Point(33, 50);
            Week2RadioButton.Name = "Week2RadioButton";
            Week2RadioButton.Size = new System.Drawing.Size(65, 17);
            Week2RadioButton.TabIndex = 1;
            Week2RadioButton.Text = "&2 weeks";
            Week2RadioButton.UseVisualStyleBackColor = true;
            // 
            // Week4RadioButton
            // 
            Week4RadioButton.AutoSize = true;
            Week4RadioButton.Location = new System.Drawing.Point(33, 73);
            Week4RadioButton.Name = "Week4RadioButton";
            Week4RadioButton.Size = new System.Drawing.Size(65, 17);
            Week4RadioButton.TabIndex = 2;
            Week4RadioButton.Text = "&4 weeks";
            Week4RadioButton.UseVisualStyleBackColor = true;
            // 
            // Week6RadioButton
            // 
            Week6RadioButton.AutoSize = true;
            Week6RadioButton.Location = new System.Drawing.Point(33, 96);
            Week6RadioButton.Name = "Week6RadioButton";
            Week6RadioButton.Size = new System.Drawing.Size(65, 17);
            Week6RadioButton.TabIndex = 3;
            Week6RadioButton.Text = "&6 weeks";
            Week6RadioButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            OKButton.Location = new System.Drawing.Point(146, 205);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 9;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton1
            // 
            CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CancelButton1.Location = new System.Drawing.Point(227, 205);
            CancelButton1.Name = "CancelButton1";
            CancelButton1.Size = new System.Drawing.Size(75, 23);
            CancelButton1.TabIndex = 10;
            CancelButton1.Text = "Cancel";
            CancelButton1.UseVisualStyleBackColor = true;
            // 
            // CustomRadioButton
            // 
            CustomRadioButton.AutoSize = true;
            CustomRadioButton.Checked = true;
            CustomRadioButton.Location = new System.Drawing.Point(33, 119);
            CustomRadioButton.Name = "CustomRadioButton";
            CustomRadioButton.Size = new System.Drawing.Size(63, 17);
            CustomRadioButton.TabIndex = 4;
            CustomRadioButton.TabStop = true;
            CustomRadioButton.Text = "&Custom:";
            CustomRadioButton.UseVisualStyleBackColor = true;
            // 
            // CustomNumericUpDown
            // 
            CustomNumericUpDown.Location = new System.Drawing.Point(102, 119);
            CustomNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            CustomNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            CustomNumericUpDown.Name = "CustomNumericUpDown";
            CustomNumericUpDown.Size = new System.Drawing.Size(63, 20);
            CustomNumericUpDown.TabIndex = 5;
            CustomNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            CustomNumericUpDown.Click += new System.EventHandler(this.CustomNumericUpDown_Click);
            CustomNumericUpDown.ValueChanged += new System.EventHandler(this.CustomNumericUpDown_ValueChanged);
            // 
            // greyLineControl1
            // 
            greyLineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            greyLineControl1.DrawDirection = DashBoard.GreyLineControl.DRAWDIRECTION.HORIZONTAL;
            greyLineControl1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            greyLineControl1.Location = new System.Drawing.Point(60, 11);
            greyLineControl1.Name = "greyLineControl1";
            greyLineControl1.Size = new System.Drawing.Size(247, 10);
            greyLineControl1.TabIndex = 0;
            greyLineControl1.TabStop = false;
            // 
            // helpProvider1
            // 
            helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(171, 123);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(38, 13);
            label2.TabIndex = 13;
            label2.Text = "weeks";
            // 
            // fromRadioButton
            // 
            fromRadioButton.AutoSize = true;
            fromRadioButton.Location = new System.Drawing.Point(33, 145);
            fromRadioButton.Name = "fromRadioButton";
            fromRadioButton.Size = new System.Drawing.Size(51, 17);
            fromRadioButton.TabIndex = 6;
            fromRadioButton.Text = "From:";
            fromRadioButton.UseVisualStyleBackColor = true;
            fromRadioButton.CheckedChanged += new System.EventHandler(this.fromRadioButton_CheckedChanged);
            // 
            // fromDateTimePicker
            // 
            fromDateTimePicker.Enabled = false;
            fromDateTimePicker.Location = new System.Drawing.Point(102, 145);
            fromDateTimePicker.Name = "fromDateTimePicker";
            fromDateTimePicker.Size = new System.Drawing.Size(200, 20);
            fromDateTimePicker.TabIndex = 7;
            // 
            // toDateTimePicker
            // 
            toDateTimePicker.Enabled = false;
            toDateTimePicker.Location = new System.Drawing.Point(102, 171);
            toDateTimePicker.Name = "toDateTimePicker";
            toDateTimePicker.Size = new System.Drawing.Size(200, 20);
            toDateTimePicker.TabIndex = 8;
            // 
            // toLabel
            // 
            toLabel.AutoSize = true;
            toLabel.Enabled = false;
            toLabel.Location = new System.Drawing.Point(61, 177);
            toLabel.Name = "toLabel";
            toLabel.Size = new System.Drawing.Size(23, 13);
            toLabel.TabIndex = 17;
            toLabel.Text = "To:";
            toLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CalendarZoomDialog
            // 
            this.AcceptButton = OKButton;
            this.CancelButton = CancelButton1;
            this.ClientSize = new System.Drawing.Size(316, 240);
            this.Controls.Add(toLabel);
            this.Controls.Add(toDateTimePicker);
            this.Controls.Add(fromDateTimePicker);
            this.Controls.Add(fromRadioButton);
            this.Controls.Add(label2);
            this.Controls.Add(CustomNumericUpDown);
            this.Controls.Add(CustomRadioButton);
            this.Controls.Add(CancelButton1);
            this.Controls.Add(OKButton);
            this.Controls.Add(Week6RadioButton);
            this.Controls.Add(Week4RadioButton);
            this.Controls.Add(Week2RadioButton);
            this.Controls.Add(Week1RadioButton);
            this.Controls.Add(label1);
            this.Controls.Add(greyLineControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalendarZoomDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calendar Zoom";
            ((System.ComponentModel.ISupportInitialize)(this.CustomNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}


    }
}
