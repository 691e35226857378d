/*
 * Windows Forms options dialog for printing the calendar. Its controls hold the layout, range,
 * overflow and scale choices, and its buttons run preview, page setup and printing on the
 * PrintDocument passed in. The constructor ties that document and both standard print dialogs to
 * one PrinterSettings object, and the PrinterSettings property swaps that object in all three
 * places at once. CheckedChanged handlers enable only the controls that apply to the chosen mode.
 * Both preview and print first run ValidateParameters, which stops on a From date later than the
 * To date.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;
using ObraRo;
using DashBoard.Properties;

namespace DashBoard
{
	/// <summary>
	/// Options dialog for printing the project calendar. Each public property reads or writes a
	/// control directly, so values hold only while the dialog is alive, and setters behave like
	/// user clicks, including firing CheckedChanged handlers.
	/// </summary>
	public class ProjectCalendarPrinterSetupDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button printPreviewButton;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.GroupBox scalingGroupBox;
		private System.Windows.Forms.RadioButton adjustToRadioButton;
		private System.Windows.Forms.NumericUpDown scalePercentNumericUpDown;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.Button pageSetupButton;
	    private PrintDocument printDoc;
		private GroupBox tableGroupBox;
		private RadioButton weeksAsScreenRadioButton;
		private RadioButton weeksPerPageRadioButton;
		private RadioButton monthsPerPageRadioButton;
		private Panel panel1;
		private NumericUpDown weeksPerPageNumericUpDown;
		private RadioButton twoMonthsRadioButton;
		private RadioButton oneMonthRadioButton;
		private CheckBox printTitleCheckBox;
		private RadioButton entireProjectRadioButton;
		private Label label7;
		private RadioButton selectedTimescaleRadioButton;
		private DateTimePicker fromDateTimePicker;
		private Label label8;
		private Label label9;
		private DateTimePicker toDateTimePicker;
		private GroupBox ganttGroupBox;
		private CheckBox printLegendCheckBox;
		private CheckBox showOverflowTasksCheckBox;
		private Panel panel2;
		private RadioButton overflowAfterLastPageRadioButton;
		private RadioButton overflowTasksAfterEveryPageRadioButton;
		public System.Drawing.Font OverrideFont = null;
        public string SaveTextOutputFilename = ApplicationPaths.PrintTextOutputFile;
		private CheckBox onlyShowDaysCheckBox;
		private CheckBox groupOverflowTasksByDayCheckBox;
	    public bool SaveTextOutputEnabled = false;

		/// <summary>
		/// Created with the form. It is replaced only by a non-null value set through the
		/// PrinterSettings property.
		/// </summary>
		private PrinterSettings printerSettings = new PrinterSettings();

		public ProjectCalendarPrinterSetupDialog(PrintDocument printDoc)
		{
			InitializeComponent();
			// Runs after InitializeComponent, once every control exists.
			GraphicsServices.FixScaling(this);
			this.Icon = ApplicationIcons.favicon;

			this.printDoc = printDoc;
			// The document, print dialog and page setup dialog all share this one PrinterSettings
			// instance; Page Setup edits the document's own page settings.
			this.printDoc.PrinterSettings = this.printerSettings;
			this.printDoc.QueryPageSettings += PrinterBase.TurnLandscapePaperForPreview;

			this.printDialog.Document = printDoc;
			this.printDialog.PrinterSettings = printerSettings;
			this.pageSetupDialog.Document = printDoc;
			this.pageSetupDialog.PrinterSettings = printerSettings;
			this.printPreviewDialog.Document = printDoc;

			// F1 on the form opens the Printing topic of the help file named in
			// InitializeComponent.
			this.helpProvider1.SetHelpKeyword(this, "Printing.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);


            // The preview takes 75% of the primary monitor, but never less than 800x600. A
            // 1920x1080 screen gives 1440x810, while 1024x768 gives 800x600.
            this.printPreviewDialog.Width = (int)Math.Max(System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width *
                0.75, 800);
            this.printPreviewDialog.Height = (int)Math.Max(System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height *
                0.75, 600);

		    // This only changes the caption. Printing itself is gated in printButton_Click.
		    if (LicenseController.IsPremiumViewerTrial())
		    {
		        this.Text += " (Premium Viewer and above only)";
		    }
		}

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
		/// The defaults set here are what the properties return until changed: months per page with
		/// one month, only days in month, entire project, overflow tasks shown after every page and
		/// grouped by day, 100% scale, title on and legend off.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectCalendarPrinterSetupDialog));
            this.closeButton = new System.Windows.Forms.Button();
            this.printPreviewButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.scalingGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.scalePercentNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.adjustToRadioButton = new System.Windows.Forms.RadioButton();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.pageSetupButton = new System.Windows.Forms.Button();
            this.tableGroupBox = new System.Windows.Forms.GroupBox();
            this.onlyShowDaysCheckBox = new System.Windows.Forms.CheckBox();
            this.weeksPerPageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.twoMonthsRadioButton = new System.Windows.Forms.RadioButton();
            this.oneMonthRadioButton = new System.Windows.Forms.RadioButton();
            this.weeksAsScreenRadioButton = new System.Windows.Forms.RadioButton();
            this.weeksPerPageRadioButton = new System.Windows.Forms.RadioButton();
            this.monthsPerPageRadioButton = new System.Windows.Forms.RadioButton();
            this.printTitleCheckBox = new System.Windows.Forms.CheckBox();
            this.entireProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.selectedTimescaleRadioButton = new System.Windows.Forms.RadioButton();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ganttGroupBox = new System.Windows.Forms.GroupBox();
            this.groupOverflowTasksByDayCheckBox = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.overflowAfterLastPageRadioButton = new System.Windows.Forms.RadioButton();
            this.overflowTasksAfterEveryPageRadioButton = new System.Windows.Forms.RadioButton();
            this.showOverflowTasksCheckBox = new System.Windows.Forms.CheckBox();
            this.printLegendCheckBox = new System.Windows.Forms.CheckBox();
            this.scalingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalePercentNumericUpDown)).BeginInit();
            this.tableGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weeksPerPageNumericUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.ganttGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(458, 422);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.printPreviewButton.Location = new System.Drawing.Point(12, 422);
            this.printPreviewButton.Name = "printPreviewButton";
            this.printPreviewButton.Size = new System.Drawing.Size(102, 23);
            this.printPreviewButton.TabIndex = 3;
            this.printPreviewButton.Text = "Print Preview";
            this.printPreviewButton.UseVisualStyleBackColor = true;
            this.printPreviewButton.Click += new System.EventHandler(this.printPreviewButton_Click);
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.Location = new System.Drawing.Point(377, 422);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(75, 23);
            this.printButton.TabIndex = 5;
            this.printButton.Text = "Print...";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // scalingGroupBox
            // 
            this.scalingGroupBox.Controls.Add(this.label3);
            this.scalingGroupBox.Controls.Add(this.scalePercentNumericUpDown);
            this.scalingGroupBox.Controls.Add(this.adjustToRadioButton);
            this.scalingGroupBox.Location = new System.Drawing.Point(12, 361);
            this.scalingGroupBox.Name = "scalingGroupBox";
            this.scalingGroupBox.Size = new System.Drawing.Size(521, 55);
            this.scalingGroupBox.TabIndex = 2;
            this.scalingGroupBox.TabStop = false;
            this.scalingGroupBox.Text = "Scaling";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(137, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "% normal size";
            // 
            // scalePercentNumericUpDown
            // 
            this.scalePercentNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.scalePercentNumericUpDown.Location = new System.Drawing.Point(81, 19);
            this.scalePercentNumericUpDown.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.scalePercentNumericUpDown.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.scalePercentNumericUpDown.Name = "scalePercentNumericUpDown";
            this.scalePercentNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.scalePercentNumericUpDown.TabIndex = 2;
            this.scalePercentNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // adjustToRadioButton
            // 
            this.adjustToRadioButton.AutoSize = true;
            this.adjustToRadioButton.Checked = true;
            this.adjustToRadioButton.Location = new System.Drawing.Point(6, 19);
            this.adjustToRadioButton.Name = "adjustToRadioButton";
            this.adjustToRadioButton.Size = new System.Drawing.Size(69, 17);
            this.adjustToRadioButton.TabIndex = 1;
            this.adjustToRadioButton.TabStop = true;
            this.adjustToRadioButton.Text = "Adjust to:";
            this.adjustToRadioButton.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog1";
            this.printPreviewDialog.UseAntiAlias = true;
            this.printPreviewDialog.Visible = false;
            // 
            // printDialog
            // 
            this.printDialog.AllowSomePages = true;
            this.printDialog.UseEXDialog = true;
            // 
            // pageSetupButton
            // 
            this.pageSetupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pageSetupButton.Location = new System.Drawing.Point(120, 422);
            this.pageSetupButton.Name = "pageSetupButton";
            this.pageSetupButton.Size = new System.Drawing.Size(99, 23);
            this.pageSetupButton.TabIndex = 4;
            this.pageSetupButton.Text = "Page Setup";
            this.pageSetupButton.UseVisualStyleBackColor = true;
            this.pageSetupButton.Click += new System.EventHandler(this.pageSetupButton_Click);
            // 
            // tableGroupBox
            // 
            this.tableGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableGroupBox.Controls.Add(this.onlyShowDaysCheckBox);
            this.tableGroupBox.Controls.Add(this.weeksPerPageNumericUpDown);
            this.tableGroupBox.Controls.Add(this.panel1);
            this.tableGroupBox.Controls.Add(this.weeksAsScreenRadioButton);
            this.tableGroupBox.Controls.Add(this.weeksPerPageRadioButton);
            this.tableGroupBox.Controls.Add(this.monthsPerPageRadioButton);
            this.tableGroupBox.Location = new System.Drawing.Point(12, 12);
            this.tableGroupBox.Name = "tableGroupBox";
            this.tableGroupBox.Size = new System.Drawing.Size(521, 120);
            this.tableGroupBox.TabIndex = 0;
            this.tableGroupBox.TabStop = false;
            this.tableGroupBox.Text = "Print";
            // 
            // onlyShowDaysCheckBox
            // 
            this.onlyShowDaysCheckBox.AutoSize = true;
            this.onlyShowDaysCheckBox.Checked = true;
            this.onlyShowDaysCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.onlyShowDaysCheckBox.Location = new System.Drawing.Point(37, 42);
            this.onlyShowDaysCheckBox.Name = "onlyShowDaysCheckBox";
            this.onlyShowDaysCheckBox.Size = new System.Drawing.Size(143, 17);
            this.onlyShowDaysCheckBox.TabIndex = 5;
            this.onlyShowDaysCheckBox.Text = "Only show days in month";
            this.onlyShowDaysCheckBox.UseVisualStyleBackColor = true;
            // 
            // weeksPerPageNumericUpDown
            // 
            this.weeksPerPageNumericUpDown.Location = new System.Drawing.Point(119, 65);
            this.weeksPerPageNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.weeksPerPageNumericUpDown.Name = "weeksPerPageNumericUpDown";
            this.weeksPerPageNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.weeksPerPageNumericUpDown.TabIndex = 4;
            this.weeksPerPageNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.twoMonthsRadioButton);
            this.panel1.Controls.Add(this.oneMonthRadioButton);
            this.panel1.Location = new System.Drawing.Point(120, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(102, 17);
            this.panel1.TabIndex = 3;
            // 
            // twoMonthsRadioButton
            // 
            this.twoMonthsRadioButton.AutoSize = true;
            this.twoMonthsRadioButton.Location = new System.Drawing.Point(53, 0);
            this.twoMonthsRadioButton.Name = "twoMonthsRadioButton";
            this.twoMonthsRadioButton.Size = new System.Drawing.Size(31, 17);
            this.twoMonthsRadioButton.TabIndex = 1;
            this.twoMonthsRadioButton.TabStop = true;
            this.twoMonthsRadioButton.Text = "2";
            this.twoMonthsRadioButton.UseVisualStyleBackColor = true;
            // 
            // oneMonthRadioButton
            // 
            this.oneMonthRadioButton.AutoSize = true;
            this.oneMonthRadioButton.Checked = true;
            this.oneMonthRadioButton.Location = new System.Drawing.Point(3, 0);
            this.oneMonthRadioButton.Name = "oneMonthRadioButton";
            this.oneMonthRadioButton.Size = new System.Drawing.Size(31, 17);
            this.oneMonthRadioButton.TabIndex = 0;
            this.oneMonthRadioButton.TabStop = true;
            this.oneMonthRadioButton.Text = "1";
            this.oneMonthRadioButton.UseVisualStyleBackColor = true;
            // 
            // weeksAsScreenRadioButton
            // 
            this.weeksAsScreenRadioButton.AutoSize = true;
            this.weeksAsScreenRadioButton.Location = new System.Drawing.Point(6, 88);
            this.weeksAsScreenRadioButton.Name = "weeksAsScreenRadioButton";
            this.weeksAsScreenRadioButton.Size = new System.Drawing.Size(150, 17);
            this.weeksAsScreenRadioButton.TabIndex = 2;
            this.weeksAsScreenRadioButton.Text = "Week height as on screen";
            this.weeksAsScreenRadioButton.UseVisualStyleBackColor = true;
            this.weeksAsScreenRadioButton.CheckedChanged += new System.EventHandler(this.weeksAsScreenRadioButton_CheckedChanged);
            // 
            // weeksPerPageRadioButton
            // 
            this.weeksPerPageRadioButton.AutoSize = true;
            this.weeksPerPageRadioButton.Location = new System.Drawing.Point(6, 65);
            this.weeksPerPageRadioButton.Name = "weeksPerPageRadioButton";
            this.weeksPerPageRadioButton.Size = new System.Drawing.Size(107, 17);
            this.weeksPerPageRadioButton.TabIndex = 1;
            this.weeksPerPageRadioButton.Text = "Weeks per page:";
            this.weeksPerPageRadioButton.UseVisualStyleBackColor = true;
            this.weeksPerPageRadioButton.CheckedChanged += new System.EventHandler(this.weeksPerPageRadioButton_CheckedChanged);
            // 
            // monthsPerPageRadioButton
            // 
            this.monthsPerPageRadioButton.AutoSize = true;
            this.monthsPerPageRadioButton.Checked = true;
            this.monthsPerPageRadioButton.Location = new System.Drawing.Point(6, 19);
            this.monthsPerPageRadioButton.Name = "monthsPerPageRadioButton";
            this.monthsPerPageRadioButton.Size = new System.Drawing.Size(108, 17);
            this.monthsPerPageRadioButton.TabIndex = 0;
            this.monthsPerPageRadioButton.TabStop = true;
            this.monthsPerPageRadioButton.Text = "Months per page:";
            this.monthsPerPageRadioButton.UseVisualStyleBackColor = true;
            this.monthsPerPageRadioButton.CheckedChanged += new System.EventHandler(this.monthsPerPageRadioButton_CheckedChanged);
            // 
            // printTitleCheckBox
            // 
            this.printTitleCheckBox.AutoSize = true;
            this.printTitleCheckBox.Checked = true;
            this.printTitleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printTitleCheckBox.Location = new System.Drawing.Point(6, 19);
            this.printTitleCheckBox.Name = "printTitleCheckBox";
            this.printTitleCheckBox.Size = new System.Drawing.Size(110, 17);
            this.printTitleCheckBox.TabIndex = 1;
            this.printTitleCheckBox.Text = "Print calendar title";
            this.printTitleCheckBox.UseVisualStyleBackColor = true;
            // 
            // entireProjectRadioButton
            // 
            this.entireProjectRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.entireProjectRadioButton.AutoSize = true;
            this.entireProjectRadioButton.Checked = true;
            this.entireProjectRadioButton.Location = new System.Drawing.Point(6, 161);
            this.entireProjectRadioButton.Name = "entireProjectRadioButton";
            this.entireProjectRadioButton.Size = new System.Drawing.Size(88, 17);
            this.entireProjectRadioButton.TabIndex = 4;
            this.entireProjectRadioButton.TabStop = true;
            this.entireProjectRadioButton.Text = "Entire Project";
            this.entireProjectRadioButton.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 141);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Calendar timescale: ";
            // 
            // selectedTimescaleRadioButton
            // 
            this.selectedTimescaleRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.selectedTimescaleRadioButton.AutoSize = true;
            this.selectedTimescaleRadioButton.Location = new System.Drawing.Point(108, 161);
            this.selectedTimescaleRadioButton.Name = "selectedTimescaleRadioButton";
            this.selectedTimescaleRadioButton.Size = new System.Drawing.Size(152, 17);
            this.selectedTimescaleRadioButton.TabIndex = 6;
            this.selectedTimescaleRadioButton.Text = "Date range selected below";
            this.selectedTimescaleRadioButton.UseVisualStyleBackColor = true;
            this.selectedTimescaleRadioButton.CheckedChanged += new System.EventHandler(this.selectedTimescaleRadioButton_CheckedChanged);
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fromDateTimePicker.Enabled = false;
            this.fromDateTimePicker.Location = new System.Drawing.Point(48, 184);
            this.fromDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.fromDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.fromDateTimePicker.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 184);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "From: ";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(254, 184);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "To: ";
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.toDateTimePicker.Enabled = false;
            this.toDateTimePicker.Location = new System.Drawing.Point(286, 184);
            this.toDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.toDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.toDateTimePicker.TabIndex = 8;
            // 
            // ganttGroupBox
            // 
            this.ganttGroupBox.Controls.Add(this.groupOverflowTasksByDayCheckBox);
            this.ganttGroupBox.Controls.Add(this.panel2);
            this.ganttGroupBox.Controls.Add(this.showOverflowTasksCheckBox);
            this.ganttGroupBox.Controls.Add(this.printLegendCheckBox);
            this.ganttGroupBox.Controls.Add(this.toDateTimePicker);
            this.ganttGroupBox.Controls.Add(this.label9);
            this.ganttGroupBox.Controls.Add(this.label8);
            this.ganttGroupBox.Controls.Add(this.fromDateTimePicker);
            this.ganttGroupBox.Controls.Add(this.selectedTimescaleRadioButton);
            this.ganttGroupBox.Controls.Add(this.label7);
            this.ganttGroupBox.Controls.Add(this.entireProjectRadioButton);
            this.ganttGroupBox.Controls.Add(this.printTitleCheckBox);
            this.ganttGroupBox.Location = new System.Drawing.Point(12, 138);
            this.ganttGroupBox.Name = "ganttGroupBox";
            this.ganttGroupBox.Size = new System.Drawing.Size(521, 217);
            this.ganttGroupBox.TabIndex = 1;
            this.ganttGroupBox.TabStop = false;
            this.ganttGroupBox.Text = "Details";
            // 
            // groupOverflowTasksByDayCheckBox
            // 
            this.groupOverflowTasksByDayCheckBox.AutoSize = true;
            this.groupOverflowTasksByDayCheckBox.Checked = true;
            this.groupOverflowTasksByDayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.groupOverflowTasksByDayCheckBox.Location = new System.Drawing.Point(25, 118);
            this.groupOverflowTasksByDayCheckBox.Name = "groupOverflowTasksByDayCheckBox";
            this.groupOverflowTasksByDayCheckBox.Size = new System.Drawing.Size(160, 17);
            this.groupOverflowTasksByDayCheckBox.TabIndex = 21;
            this.groupOverflowTasksByDayCheckBox.Text = "Group overflow tasks by day";
            this.groupOverflowTasksByDayCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.overflowAfterLastPageRadioButton);
            this.panel2.Controls.Add(this.overflowTasksAfterEveryPageRadioButton);
            this.panel2.Location = new System.Drawing.Point(22, 88);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(280, 24);
            this.panel2.TabIndex = 20;
            // 
            // overflowAfterLastPageRadioButton
            // 
            this.overflowAfterLastPageRadioButton.AutoSize = true;
            this.overflowAfterLastPageRadioButton.Location = new System.Drawing.Point(127, 3);
            this.overflowAfterLastPageRadioButton.Name = "overflowAfterLastPageRadioButton";
            this.overflowAfterLastPageRadioButton.Size = new System.Drawing.Size(111, 17);
            this.overflowAfterLastPageRadioButton.TabIndex = 1;
            this.overflowAfterLastPageRadioButton.TabStop = true;
            this.overflowAfterLastPageRadioButton.Text = "After the last page";
            this.overflowAfterLastPageRadioButton.UseVisualStyleBackColor = true;
            // 
            // overflowTasksAfterEveryPageRadioButton
            // 
            this.overflowTasksAfterEveryPageRadioButton.AutoSize = true;
            this.overflowTasksAfterEveryPageRadioButton.Checked = true;
            this.overflowTasksAfterEveryPageRadioButton.Location = new System.Drawing.Point(3, 3);
            this.overflowTasksAfterEveryPageRadioButton.Name = "overflowTasksAfterEveryPageRadioButton";
            this.overflowTasksAfterEveryPageRadioButton.Size = new System.Drawing.Size(103, 17);
            this.overflowTasksAfterEveryPageRadioButton.TabIndex = 0;
            this.overflowTasksAfterEveryPageRadioButton.TabStop = true;
            this.overflowTasksAfterEveryPageRadioButton.Text = "After every page";
            this.overflowTasksAfterEveryPageRadioButton.UseVisualStyleBackColor = true;
            // 
            // showOverflowTasksCheckBox
            // 
            this.showOverflowTasksCheckBox.AutoSize = true;
            this.showOverflowTasksCheckBox.Checked = true;
            this.showOverflowTasksCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showOverflowTasksCheckBox.Location = new System.Drawing.Point(6, 65);
            this.showOverflowTasksCheckBox.Name = "showOverflowTasksCheckBox";
            this.showOverflowTasksCheckBox.Size = new System.Drawing.Size(124, 17);
            this.showOverflowTasksCheckBox.TabIndex = 19;
            this.showOverflowTasksCheckBox.Text = "Show overflow tasks";
            this.showOverflowTasksCheckBox.UseVisualStyleBackColor = true;
            this.showOverflowTasksCheckBox.CheckedChanged += new System.EventHandler(this.showOverflowTasksCheckBox_CheckedChanged);
            // 
            // printLegendCheckBox
            // 
            this.printLegendCheckBox.AutoSize = true;
            this.printLegendCheckBox.Location = new System.Drawing.Point(6, 42);
            this.printLegendCheckBox.Name = "printLegendCheckBox";
            this.printLegendCheckBox.Size = new System.Drawing.Size(126, 17);
            this.printLegendCheckBox.TabIndex = 3;
            this.printLegendCheckBox.Text = "Print calendar legend";
            this.printLegendCheckBox.UseVisualStyleBackColor = true;
            // 
            // ProjectCalendarPrinterSetupDialog
            // 
            this.ClientSize = new System.Drawing.Size(545, 457);
            this.Controls.Add(this.tableGroupBox);
            this.Controls.Add(this.ganttGroupBox);
            this.Controls.Add(this.pageSetupButton);
            this.Controls.Add(this.scalingGroupBox);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.printPreviewButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProjectCalendarPrinterSetupDialog";
            this.Text = "Project Calendar Print Options";
            this.scalingGroupBox.ResumeLayout(false);
            this.scalingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalePercentNumericUpDown)).EndInit();
            this.tableGroupBox.ResumeLayout(false);
            this.tableGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weeksPerPageNumericUpDown)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ganttGroupBox.ResumeLayout(false);
            this.ganttGroupBox.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		#region Properties
		/// <summary>
		/// Setting true checks this button, which unchecks the other two layout buttons in the same
		/// group box. Setting false can leave none of the three checked.
		/// </summary>
		public bool MonthsPerPageEnabled
		{
			get
			{
				return this.monthsPerPageRadioButton.Checked;
			}
			set
			{
				this.monthsPerPageRadioButton.Checked = value;
			}
		}

		/// <summary>
		/// Anything other than one month counts as two, both when read and when set, so a value of
		/// 3 selects two months.
		/// </summary>
		public int MonthsPerPage
		{
			get
			{
				if (this.oneMonthRadioButton.Checked)
					return 1;
				return 2;
			}
			set
			{
				if (value == 1)
				{
					this.oneMonthRadioButton.Checked = true;
				}
				else
				{
					this.twoMonthsRadioButton.Checked = true;
				}
			}
		}

		/// <summary>
		/// Setting true also enables the week count through the CheckedChanged handlers.
		/// </summary>
		public bool WeeksPerPageEnabled
		{
			get
			{
				return this.weeksPerPageRadioButton.Checked;
			}
			set
			{
				this.weeksPerPageRadioButton.Checked = value;
			}
		}

		/// <summary>
		/// The control's range is 1 to its default maximum of 100. Setting a value outside it
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public int WeeksPerPage
		{
			get
			{
				// The cast drops any fraction of the decimal value, and the control shows no
				// decimal places.
				return (int)this.weeksPerPageNumericUpDown.Value;
			}
			set
			{
				this.weeksPerPageNumericUpDown.Value = value;
			}
		}

		/// <summary>
		/// Checking this unchecks the months and weeks options, which is the combination
		/// ProjectCalendarPrinter treats as taking the week height from the screen.
		/// </summary>
		public bool WeekHeightAsScreen
		{
			get
			{
				return this.weeksAsScreenRadioButton.Checked;
			}
			set
			{
				this.weeksAsScreenRadioButton.Checked = value;
			}
		}

		/// <summary>
		/// The value is kept while the box is disabled, so it can still read true in the week
		/// modes. The printer uses it only for month pages.
		/// </summary>
		public bool OnlyShowDaysInMonth
		{
			get
			{
				return this.onlyShowDaysCheckBox.Checked;
			}
			set
			{
				this.onlyShowDaysCheckBox.Checked = value;
			}
		}

		public bool PrintTitle
		{
			get
			{
				return this.printTitleCheckBox.Checked;
			}
			set
			{
				this.printTitleCheckBox.Checked = value;
			}
		}

		public bool PrintLegend
		{
			get
			{
				return this.printLegendCheckBox.Checked;
			}
			set
			{
				this.printLegendCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Converts between the 20–500 percent control and a factor, so 150% becomes 1.5. A factor
		/// outside 0.2–5.0 makes the setter throw.
		/// </summary>
		public float ScaleFactor
		{
			get
			{
				// Example: 125 in the control reads as 1.25.
				return (float)this.scalePercentNumericUpDown.Value / 100;
			}
			set
			{
				// Example: 0.75 sets the control to 75.
				this.scalePercentNumericUpDown.Value = (decimal)(value * 100);
			}
		}

		/// <summary>
		/// The only radio button in the scaling group, checked by default. A user click cannot
		/// uncheck it.
		/// </summary>
		public bool AdjustToScale
		{
			get
			{
				return this.adjustToRadioButton.Checked;
			}
			set
			{
				this.adjustToRadioButton.Checked = value;
			}
		}

		/// <summary>
		/// The two timescale buttons share the Details group box, so checking one unchecks the
		/// other.
		/// </summary>
		public bool TimescaleEntireProject
		{
			get
			{
				return this.entireProjectRadioButton.Checked;
			}
			set
			{
				this.entireProjectRadioButton.Checked = value;
			}
		}

		public bool TimescaleSelectedDates
		{
			get
			{
				return this.selectedTimescaleRadioButton.Checked;
			}
			set
			{
				this.selectedTimescaleRadioButton.Checked = value;
			}
		}

		/// <summary>
		/// The pickers accept only dates from 1980-01-01 to 2099-12-31. Setting a date outside that
		/// range throws.
		/// </summary>
		public DateTime TimescaleFromDate
		{
			get
			{
				// The picker's value holds a time of day as well as the date, and
				// ValidateParameters compares the full values.
				return this.fromDateTimePicker.Value;
			}
			set
			{
				this.fromDateTimePicker.Value = value;
			}
		}

		public DateTime TimescaleToDate
		{
			get
			{
				return this.toDateTimePicker.Value;
			}
			set
			{
				this.toDateTimePicker.Value = value;
			}
		}

		/// <summary>
		/// Setting it fires the CheckedChanged handler, which enables or disables the placement and
		/// grouping options.
		/// </summary>
		public bool ShowOverflowTasks
		{
			get
			{
				return this.showOverflowTasksCheckBox.Checked;
			}
			set
			{
				this.showOverflowTasksCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// The two placement buttons share panel2, so checking one unchecks the other. Setting
		/// either to false can leave neither checked.
		/// </summary>
		public bool ShowOverflowTasksAfterEveryPage
		{
			get
			{
				return this.overflowTasksAfterEveryPageRadioButton.Checked;
			}
			set
			{
				overflowTasksAfterEveryPageRadioButton.Checked = value;
			}
		}

		public bool ShowOverflowTasksAfterLastPage
		{
			get
			{
				return this.overflowAfterLastPageRadioButton.Checked;
			}
			set
			{
				this.overflowAfterLastPageRadioButton.Checked = value;
			}
		}

		public bool GroupOverflowTasksByDate
		{
			get
			{
				return this.groupOverflowTasksByDayCheckBox.Checked;
			}
			set
			{
				this.groupOverflowTasksByDayCheckBox.Checked = value;
			}
		}
     
		/// <summary>
		/// Null is ignored, so the getter never returns null.
		/// </summary>
		public PrinterSettings PrinterSettings {
			get {
				return this.printerSettings;
			}
			set {
				// A new settings object has to reach the document and both dialogs; otherwise they
				// would keep using the old one.
				if (value != null) {
					this.printerSettings = value;
					this.printDoc.PrinterSettings = value;
					this.printDialog.PrinterSettings = value;
					this.pageSetupDialog.PrinterSettings = value;
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Can be called from outside the form. Messages from validation use this form as owner,
		/// while print errors use the given owner.
		/// </summary>
		public void ShowPrintPreviewDialog(IWin32Window owner)
		{
		    // This counts every request, including ones that then fail validation.
		    Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.Print_Calendar);

			if (ValidateParameters() == false)
			{
				return;
			}
			try 
			{
			    // The preview dialog was bound to printDoc in the constructor, so it renders the
			    // same document Print would.
			    PrinterBase.ShowPreview(this.printPreviewDialog, owner);
			} 
			catch (System.Exception exc) 
			{
				MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(owner, exc.Message);
			}
		}

		public void ShowPageSetupDialog(IWin32Window owner)
		{
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.Print_Setup);
			try
			{
				// Changes reach printDoc directly because pageSetupDialog.Document is that
				// document. The dialog's result is not checked.
				this.pageSetupDialog.ShowDialog(owner);
			}
			catch(Exception exc)
			{
				MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(owner, exc.Message); 
			}
		}

		#endregion

		#region Private Methods

        private void printButton_Click(object sender, System.EventArgs e)
		{
		    // Without the grandfather flag or the premium feature, the click does nothing and
		    // shows no message.
		    if (Settings.Default.PremiumFeatureGrandfatherFlag ||
		        FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
		    {
		        if (ValidateParameters() == false)
		        {
		            return;
		        }
		        // The print dialog shares printerSettings, so the printer and page range picked
		        // here are what printDoc.Print uses.
		        if (this.printDialog.ShowDialog() == DialogResult.OK)
		        {
		            // Print project calendar
		            try
		            {
		                printDoc.Print();
		            }
		            catch (Exception exc)
		            {
		                // Print failures are logged and shown in a message box, as in preview and
		                // page setup.
		                Logging.Log(exc);
		                MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(this, exc.Message);
		            }
		        }
		    }
		}

		private void printPreviewButton_Click(object sender, System.EventArgs e)
		{
			ShowPrintPreviewDialog(this);
		}

		private void pageSetupButton_Click(object sender, System.EventArgs e)
		{
			ShowPageSetupDialog(this);
		}

		private void selectedTimescaleRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// The pickers can be edited only while the date range is chosen, and they keep their
			// dates while disabled.
			this.fromDateTimePicker.Enabled = this.selectedTimescaleRadioButton.Checked;
			this.toDateTimePicker.Enabled = this.selectedTimescaleRadioButton.Checked;
		}

		/// <summary>
		/// The check runs only for a selected date range. Equal From and To dates pass.
		/// </summary>
		private bool ValidateParameters()
		{
			// Example: a From date of the 10th with a To date of the 9th shows the message and
			// returns false, so nothing is previewed or printed.
			if (this.TimescaleSelectedDates && this.TimescaleFromDate > this.TimescaleToDate)
			{
				MessageBoxPlus.Show(this, "The Gantt timescale From date must be less than the To date.", 
					"Printing - Invalid Parameter", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Checking one radio button unchecks another, so CheckedChanged fires on both. All three
		/// handlers therefore recompute every dependent control from the current state rather than
		/// from the sender.
		/// </summary>
		private void monthsPerPageRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.onlyShowDaysCheckBox.Enabled = this.monthsPerPageRadioButton.Checked;
			this.oneMonthRadioButton.Enabled = this.monthsPerPageRadioButton.Checked;
			this.twoMonthsRadioButton.Enabled = this.monthsPerPageRadioButton.Checked;
			// The week count is enabled only in weeks-per-page mode, so the as-on-screen mode
			// disables both the month choices and the count.
			this.weeksPerPageNumericUpDown.Enabled = this.weeksPerPageRadioButton.Checked;
		}

		private void weeksPerPageRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.onlyShowDaysCheckBox.Enabled = this.monthsPerPageRadioButton.Checked;
			this.oneMonthRadioButton.Enabled = this.monthsPerPageRadioButton.Checked;
			this.twoMonthsRadioButton.Enabled = this.monthsPerPageRadioButton.Checked;
			this.weeksPerPageNumericUpDown.Enabled = this.weeksPerPageRadioButton.Checked;
		}

		private void weeksAsScreenRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.onlyShowDaysCheckBox.Enabled = this.monthsPerPageRadioButton.Checked;
			this.oneMonthRadioButton.Enabled = this.monthsPerPageRadioButton.Checked;
			this.twoMonthsRadioButton.Enabled = this.monthsPerPageRadioButton.Checked;
			this.weeksPerPageNumericUpDown.Enabled = this.weeksPerPageRadioButton.Checked;
		}

		/// <summary>
		/// The overflow placement and grouping options apply only when overflow tasks are shown.
		/// They keep their values while disabled.
		/// </summary>
		private void showOverflowTasksCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Reading the checkbox state rather than the sender also keeps all three controls in
			// step when the ShowOverflowTasks property is set from code.
			this.overflowAfterLastPageRadioButton.Enabled = this.showOverflowTasksCheckBox.Checked;
			this.overflowTasksAfterEveryPageRadioButton.Enabled = this.showOverflowTasksCheckBox.Checked;
			this.groupOverflowTasksByDayCheckBox.Enabled = this.showOverflowTasksCheckBox.Checked;
		}

		#endregion
	}
}
