/*
 * A modal dialog that edits the font and text color of fourteen calendar text items: task kinds,
 * month, week and day titles, and the four date-box corners. Two parallel lists hold one font and
 * one color per FontIndex value. Initialize loads them from a CalendarControl through LoadAll, and
 * the combo box picks which slot the Change Font button and the sample panel work on. OK writes
 * the lists back into the control's styles through SaveAll. The two default buttons copy between
 * the lists and CalendarControl's static default styles, and Cancel leaves everything untouched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObraRo;
using MileMex;
using System.Collections.Generic;

namespace DashBoard
{
	/// <summary>
	/// Summary description for CalendarTextStyleDialog.
	/// </summary>
	public class CalendarTextStyleDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ComboBox itemComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel samplePanel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button changeFontButton;
		private System.Windows.Forms.Button resetToDefaultButton;
		private System.Windows.Forms.Button setToDefaultButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.HelpProvider helpProvider1;

		/// <summary>
		/// Each value's number is its slot in Fonts and Colors. The combo box position is used
		/// directly as that slot, so the combo entries must come in this same order.
		/// </summary>
		enum FontIndex {
			[Description("Non-critical Tasks")]
			NON_CRITICICAL_TASKS,
			[Description("Critical Tasks")]
			CRITICAL_TASKS,
			[Description("Milestone Tasks")]
			MILESTONE_TASKS,
			[Description("Summary Tasks")]
			SUMMARY_TASKS,
			[Description("Project Summary Tasks")]
			PROJECT_SUMMARY_TASKS,
            [Description("Marked Tasks")]
            MARKED_TASKS,
			[Description("External Tasks")]
			EXTERNAL_TASKS,
			[Description("Monthly Titles")]
			MONTHLY_TITLES,
			[Description("Daily Titles")]
			DAILY_TITLES,
			[Description("Weekly Titles")]
			WEEKLY_TITLES,
			[Description("Date Box - Top Right")]
			DATE_TR,
			[Description("Date Box - Top Left")]
			DATE_TL,
			[Description("Date Box - Bottom Right")]
			DATE_BR,
			[Description("Date Box - Bottom Left")]
			DATE_BL}
		/// <summary>
		/// Filled by the constructor with one entry per FontIndex value (14, below the capacity of
		/// 15). A null font means "not set" and is painted with the form's own font.
		/// </summary>
		List<Font> Fonts = new List<Font>(15);
		List<Color> Colors = new List<Color>(15);
		/// <summary>
		/// Set only by Initialize. okButton_Click dereferences it, so Initialize must run before
		/// the dialog can be accepted.
		/// </summary>
		CalendarControl calendar;

		public CalendarTextStyleDialog()
		{
			InitializeComponent();
			GraphicsServices.FixScaling(this);
            Icon = ApplicationIcons.favicon;
            helpProvider1.SetHelpKeyword(this, "CalendarTextStyles.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			Statistics.Increment(Statistics.STATISTICS_FIELDS.dashboard_calendar_text_styles);

			itemComboBox.DataSource = EnumWrapper<FontIndex>.GetEnums();
			itemComboBox.SelectedIndex = 0;

			// Pre-sizes both lists so LoadAll and the handlers can assign by index. Without this,
			// every indexed write would throw because the lists start empty.
			for(int i = 0; i < Enum.GetValues(typeof(FontIndex)).Length; ++i) {
				this.Fonts.Add(null);
				this.Colors.Add(Color.Black);
			}
		}


		/// <summary>
		/// Remembers the control for the OK button and copies its current styles into the lists.
		/// Edits stay in the lists until OK, so cancelling changes nothing.
		/// </summary>
		public void Initialize(CalendarControl calendar)
		{
			this.calendar = calendar;
			LoadAll(calendar.CalendarStyle, calendar.CalendarDayStyles, 
				calendar.CalendarTaskStyles);
		}

		/// <summary>
		/// Reads one font/color pair per FontIndex slot from the three style sources. The date-box
		/// corners are read only from the NORMAL cell style. Font objects are shared by reference,
		/// not copied.
		/// </summary>
		void LoadAll(CalendarStyle CalendarStyle, CalendarDayStyle[] CalendarDayStyles, 
			CalendarTaskStyle[] CalendarTaskStyles)
		{
			Fonts[(int)FontIndex.NON_CRITICICAL_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.REGULARTASK].Font;
			Colors[(int)FontIndex.NON_CRITICICAL_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.REGULARTASK].TextColor;
			Fonts[(int)FontIndex.CRITICAL_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].Font;
			Colors[(int)FontIndex.CRITICAL_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].TextColor;
			Fonts[(int)FontIndex.MILESTONE_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.MILESTONETASK].Font;
			Colors[(int)FontIndex.MILESTONE_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.MILESTONETASK].TextColor;
            Fonts[(int)FontIndex.MARKED_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.MARKED_TASK].Font;
            Colors[(int)FontIndex.MARKED_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.MARKED_TASK].TextColor;
            Fonts[(int)FontIndex.SUMMARY_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.SUMMARYTASK].Font;
			Colors[(int)FontIndex.SUMMARY_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.SUMMARYTASK].TextColor;
			Fonts[(int)FontIndex.PROJECT_SUMMARY_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.PROJECTSUMMARYTASK].Font;
			Colors[(int)FontIndex.PROJECT_SUMMARY_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.PROJECTSUMMARYTASK].TextColor;
			Fonts[(int)FontIndex.EXTERNAL_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.EXTERNALTASK].Font;
			Colors[(int)FontIndex.EXTERNAL_TASKS] = CalendarTaskStyles[(int)CalendarControl.TaskType.EXTERNALTASK].TextColor;
			Fonts[(int)FontIndex.MONTHLY_TITLES] = CalendarStyle.MonthFont;
			Colors[(int)FontIndex.MONTHLY_TITLES] = CalendarStyle.MonthColor;
			Fonts[(int)FontIndex.WEEKLY_TITLES] = CalendarStyle.WeekFont;
			Colors[(int)FontIndex.WEEKLY_TITLES] = CalendarStyle.WeekColor;
			Fonts[(int)FontIndex.DAILY_TITLES] = CalendarStyle.DayFont;
			Colors[(int)FontIndex.DAILY_TITLES] = CalendarStyle.DayColor;
			Fonts[(int)FontIndex.DATE_TL] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].TopLeftFont;
			Colors[(int)FontIndex.DATE_TL] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].TopLeftColor;
			Fonts[(int)FontIndex.DATE_TR] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].TopRightFont;
			Colors[(int)FontIndex.DATE_TR] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].TopRightColor;
			Fonts[(int)FontIndex.DATE_BL] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].BottomLeftFont;
			Colors[(int)FontIndex.DATE_BL] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].BottomLeftColor;
			Fonts[(int)FontIndex.DATE_BR] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].BottomRightFont;
			Colors[(int)FontIndex.DATE_BR] = CalendarDayStyles[(int)CalendarControl.CELL_STYLE.NORMAL].BottomRightColor;
			// Repaints the sample so the selected item shows its newly loaded font and color.
			samplePanel.Refresh();
		}

		/// <summary>
		/// The inverse of LoadAll, writing each slot back into the matching style object. Unlike
		/// LoadAll, the four date-box corners are written to every CalendarDayStyle in the array,
		/// so all cell styles end up with the fonts read from NORMAL.
		/// </summary>
		void SaveAll(CalendarStyle CalendarStyle, CalendarDayStyle[] CalendarDayStyles, 
			CalendarTaskStyle[] CalendarTaskStyles)
		{
			CalendarTaskStyles[(int)CalendarControl.TaskType.REGULARTASK].Font = Fonts[(int)FontIndex.NON_CRITICICAL_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.REGULARTASK].TextColor = Colors[(int)FontIndex.NON_CRITICICAL_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].Font = Fonts[(int)FontIndex.CRITICAL_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].TextColor = Colors[(int)FontIndex.CRITICAL_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.MILESTONETASK].Font = Fonts[(int)FontIndex.MILESTONE_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.MILESTONETASK].TextColor = Colors[(int)FontIndex.MILESTONE_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.MARKED_TASK].Font = Fonts[(int)FontIndex.MARKED_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.MARKED_TASK].TextColor = Colors[(int)FontIndex.MARKED_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.SUMMARYTASK].Font = Fonts[(int)FontIndex.SUMMARY_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.SUMMARYTASK].TextColor = Colors[(int)FontIndex.SUMMARY_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.PROJECTSUMMARYTASK].Font = Fonts[(int)FontIndex.PROJECT_SUMMARY_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.PROJECTSUMMARYTASK].TextColor = Colors[(int)FontIndex.PROJECT_SUMMARY_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.EXTERNALTASK].Font = Fonts[(int)FontIndex.EXTERNAL_TASKS];
			CalendarTaskStyles[(int)CalendarControl.TaskType.EXTERNALTASK].TextColor = Colors[(int)FontIndex.EXTERNAL_TASKS];
			CalendarStyle.MonthFont = Fonts[(int)FontIndex.MONTHLY_TITLES];
			CalendarStyle.MonthColor = Colors[(int)FontIndex.MONTHLY_TITLES];
			CalendarStyle.WeekFont = Fonts[(int)FontIndex.WEEKLY_TITLES];
			CalendarStyle.WeekColor = Colors[(int)FontIndex.WEEKLY_TITLES];
			CalendarStyle.DayFont = Fonts[(int)FontIndex.DAILY_TITLES];
			CalendarStyle.DayColor = Colors[(int)FontIndex.DAILY_TITLES];
			// Each day-style entry gets the same four corner fonts and colors. An empty array
			// leaves the date settings unchanged.
			foreach(CalendarDayStyle day in CalendarDayStyles) {
				day.TopLeftFont = Fonts[(int)FontIndex.DATE_TL];
				day.TopLeftColor = Colors[(int)FontIndex.DATE_TL];
				day.TopRightFont = Fonts[(int)FontIndex.DATE_TR];
				day.TopRightColor = Colors[(int)FontIndex.DATE_TR];
				day.BottomLeftFont = Fonts[(int)FontIndex.DATE_BL];
				day.BottomLeftColor = Colors[(int)FontIndex.DATE_BL];
				day.BottomRightFont = Fonts[(int)FontIndex.DATE_BR];
				day.BottomRightColor = Colors[(int)FontIndex.DATE_BR];
			}
		}

		/// <summary>
		/// Disposing components also disposes the tooltip, which InitializeComponent created with
		/// that container.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.itemComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.samplePanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.changeFontButton = new System.Windows.Forms.Button();
            this.resetToDefaultButton = new System.Windows.Forms.Button();
            this.setToDefaultButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // fontDialog1
            // 
            this.fontDialog1.AllowScriptChange = false;
            this.fontDialog1.FontMustExist = true;
            this.fontDialog1.ShowColor = true;
            // 
            // itemComboBox
            // 
            this.itemComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.itemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.itemComboBox.FormattingEnabled = true;
            this.itemComboBox.Location = new System.Drawing.Point(108, 12);
            this.itemComboBox.Name = "itemComboBox";
            this.itemComboBox.Size = new System.Drawing.Size(219, 21);
            this.itemComboBox.TabIndex = 0;
            this.itemComboBox.SelectedIndexChanged += new System.EventHandler(this.itemComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Item to change:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Sample:";
            // 
            // samplePanel
            // 
            this.samplePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.samplePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.samplePanel.Location = new System.Drawing.Point(12, 67);
            this.samplePanel.Name = "samplePanel";
            this.samplePanel.Size = new System.Drawing.Size(409, 36);
            this.samplePanel.TabIndex = 3;
            this.samplePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.samplePanel_Paint);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(265, 109);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(346, 109);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // changeFontButton
            // 
            this.changeFontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.changeFontButton.Location = new System.Drawing.Point(333, 10);
            this.changeFontButton.Name = "changeFontButton";
            this.changeFontButton.Size = new System.Drawing.Size(88, 23);
            this.changeFontButton.TabIndex = 1;
            this.changeFontButton.Text = "Change Font";
            this.changeFontButton.UseVisualStyleBackColor = true;
            this.changeFontButton.Click += new System.EventHandler(this.changeFontButton_Click);
            // 
            // resetToDefaultButton
            // 
            this.resetToDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.resetToDefaultButton.Location = new System.Drawing.Point(114, 109);
            this.resetToDefaultButton.Name = "resetToDefaultButton";
            this.resetToDefaultButton.Size = new System.Drawing.Size(100, 23);
            this.resetToDefaultButton.TabIndex = 23;
            this.resetToDefaultButton.Text = "Reset to Default";
            this.toolTip1.SetToolTip(this.resetToDefaultButton, "Reset the settings to the default calendar settings.");
            this.resetToDefaultButton.UseVisualStyleBackColor = true;
            this.resetToDefaultButton.Click += new System.EventHandler(this.resetToDefaultButton_Click);
            // 
            // setToDefaultButton
            // 
            this.setToDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.setToDefaultButton.Location = new System.Drawing.Point(12, 109);
            this.setToDefaultButton.Name = "setToDefaultButton";
            this.setToDefaultButton.Size = new System.Drawing.Size(96, 23);
            this.setToDefaultButton.TabIndex = 22;
            this.setToDefaultButton.Text = "Set as Default";
            this.toolTip1.SetToolTip(this.setToDefaultButton, "Set the current settings as the default calendar settings.");
            this.setToDefaultButton.UseVisualStyleBackColor = true;
            this.setToDefaultButton.Click += new System.EventHandler(this.setToDefaultButton_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // CalendarTextStyleDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(433, 142);
            this.Controls.Add(this.resetToDefaultButton);
            this.Controls.Add(this.setToDefaultButton);
            this.Controls.Add(this.changeFontButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.samplePanel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.itemComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalendarTextStyleDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calendar Text Styles";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Runs before the dialog closes with DialogResult.OK, which the button's DialogResult
		/// property supplies. It pushes every slot into the calendar passed to Initialize.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			SaveAll(calendar.CalendarStyle, calendar.CalendarDayStyles, 
				calendar.CalendarTaskStyles);
		}

		private void changeFontButton_Click(object sender, System.EventArgs e)
		{
			// Seeds the font dialog with the selected slot, for example index 1 gives the Critical
			// Tasks font and color. Only an OK from the font dialog overwrites that slot.
			fontDialog1.Font = Fonts[itemComboBox.SelectedIndex];
			fontDialog1.Color = Colors[itemComboBox.SelectedIndex];
			if(fontDialog1.ShowDialog(this) == DialogResult.OK) {
				Fonts[itemComboBox.SelectedIndex] = fontDialog1.Font;
				Colors[itemComboBox.SelectedIndex] = fontDialog1.Color;
				samplePanel.Refresh();
			}
		}

		/// <summary>
		/// Draws fixed sample text centered in the clip rectangle, using the selected slot's color.
		/// When the slot's font is still null, it falls back to the form's font.
		/// </summary>
		private void samplePanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			using(Brush brush = new SolidBrush(Colors[itemComboBox.SelectedIndex])) {
				Font font = (Fonts[itemComboBox.SelectedIndex] != null ? 
					Fonts[itemComboBox.SelectedIndex] : this.Font);
				g.DrawString("Sample text, AaBbYyZz", font, brush, e.ClipRectangle, 
					stringFormat);
			}
		}

		/// <summary>
		/// Only a repaint is needed, because the paint handler reads the slot from the current
		/// SelectedIndex.
		/// </summary>
		private void itemComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			samplePanel.Refresh();

		}

		/// <summary>
		/// Writes the dialog's current lists into the static default styles and then persists them.
		/// The calendar being edited and the dialog's lists are not changed, and the dialog stays
		/// open.
		/// </summary>
		private void setToDefaultButton_Click(object sender, System.EventArgs e)
		{
			SaveAll(CalendarControl.DefaultCalendarStyle, 
				CalendarControl.DefaultCalendarDayStyles, 
				CalendarControl.DefaultCalendarTaskStyles);
			CalendarControl.SaveDefaultCalendarSettings();
		}

		/// <summary>
		/// Loads the static defaults into the lists only. The calendar itself changes only if the
		/// user then presses OK.
		/// </summary>
		private void resetToDefaultButton_Click(object sender, System.EventArgs e)
		{
			LoadAll(CalendarControl.DefaultCalendarStyle, 
				CalendarControl.DefaultCalendarDayStyles, 
				CalendarControl.DefaultCalendarTaskStyles);
		}

	}
}
