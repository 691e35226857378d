using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
	/// <summary>
	/// Form lets user specify how the Project Usage Sheet should be printed
	/// and allows the user to perform printing. The PrintPage event must be
	/// handled by the parent control.
	/// </summary>
	public class ProjectUsagePrinterSetupDialog : Form
	{
		/// <summary>
		/// Font that may be used instead of the default font when printing.
		/// </summary>
		public System.Drawing.Font OverrideFont;

		/// <summary>
		/// True if the printed result may also be saved in text format.
		/// </summary>
		public bool SaveTextOutputEnabled;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button printPreviewButton;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.CheckBox tableOnlyCheckBox;
		private System.Windows.Forms.CheckBox whiteBackgroundCheckBox;
		private System.Windows.Forms.GroupBox scalingGroupBox;
		private System.Windows.Forms.NumericUpDown pagesTallNumericUpDown;
		private System.Windows.Forms.NumericUpDown pagesWideNumericUpDown;
		private System.Windows.Forms.RadioButton fitToRadioButton;
		private System.Windows.Forms.RadioButton adjustToRadioButton;
		private System.Windows.Forms.NumericUpDown scalePercentNumericUpDown;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.Button pageSetupButton;
		/// <summary>
		/// Created in the initializer so the constructor can hand this one instance to the document
		/// and both dialogs.
		/// </summary>
		private PrinterSettings printerSettings = new PrinterSettings();
		private PrintDocument printDoc;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown usageSheetPagesNumericUpDown;
		private System.Windows.Forms.GroupBox usageSheetGroupBox;
		private System.Windows.Forms.GroupBox tableGroupBox;

		/// <summary>
		/// The file path where text formatted output should be saved.
		/// </summary>
		public string SaveTextOutputFilename = ApplicationPaths.PrintTextOutputFile;
		private System.Windows.Forms.RadioButton printXPagesTimescaleRadioButton;
		private System.Windows.Forms.RadioButton entireProjectRadioButton;
		private System.Windows.Forms.RadioButton selectedTimescaleRadioButton;
		private System.Windows.Forms.DateTimePicker fromDateTimePicker;
		private System.Windows.Forms.DateTimePicker toDateTimePicker;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox printTableLegendCheckBox;
		private System.Windows.Forms.CheckBox whiteUsageSheetCheckBox;
		private System.Windows.Forms.CheckBox printNotesCheckBox;
		private System.Windows.Forms.CheckBox fitCellContentsCheckBox;
		private System.Windows.Forms.CheckBox printAllColumnsCheckBox;

		/// <summary>
		/// Gets the selected printer configuration.
		/// </summary>
		/// <value>The printer configuration.</value>
		public PrinterSettings PrinterSettings
		{
			get
			{
				// This returns the live instance, so edits to it affect the document directly.
				return this.printerSettings;
			}
			set
			{
				// A null value is ignored and the current settings are kept.
				if (value != null)
				{
					this.printerSettings = value;
					this.printDoc.PrinterSettings = value;
					this.printDialog.PrinterSettings = value;
					this.pageSetupDialog.PrinterSettings = value;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether table rows are printed with a white background.
		/// </summary>
		/// <value><c>true</c> if [print white background]; otherwise, <c>false</c>.</value>
		public bool PrintWhiteBackground
		{
			get
			{
				return this.whiteBackgroundCheckBox.Checked;
			}

			set
			{
				this.whiteBackgroundCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether cell contents in the table are fit to the column width.
		/// </summary>
		/// <value><c>true</c> if [fit cell contents]; otherwise, <c>false</c>.</value>
		public bool FitCellContents
		{
			get
			{
				return this.fitCellContentsCheckBox.Checked;
			}

			set
			{
				this.fitCellContentsCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether usage sheet is printed with a white background.
		/// </summary>
		/// <value><c>true</c> if [print usage sheet white background]; otherwise, <c>false</c>.</value>
		public bool PrintUsageSheetWhiteBackground
		{
			get
			{
				return this.whiteUsageSheetCheckBox.Checked;
			}

			set
			{
				this.whiteUsageSheetCheckBox.Checked = value;
			}
		}


		/// <summary>
		/// Gets a value indicating whether usage sheet or a task table will be printed.
		/// </summary>
		/// <value><c>true</c> if [print usage sheets]; otherwise, <c>false</c>.</value>
		public bool PrintUsageSheet
		{
			get
			{
				// This is the inverse of the "Print table only" box, so true means the box is
				// unchecked.
				return !this.tableOnlyCheckBox.Checked;
			}

			set
			{
				this.tableOnlyCheckBox.Checked = !value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a legend explaining every item in the 
		/// task table is printed below the table.
		/// </summary>
		/// <value><c>true</c> if [print table legend]; otherwise, <c>false</c>.</value>
		public bool PrintTableLegend
		{
			get
			{
				return this.printTableLegendCheckBox.Checked;
			}
			set
			{
				this.printTableLegendCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether notes are printed.
		/// </summary>
		/// <value><c>true</c> if [print notes]; otherwise, <c>false</c>.</value>
		public bool PrintNotes
		{
			get
			{
				return this.printNotesCheckBox.Checked;
			}
			set
			{
				this.printNotesCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether all visible columns will be printed.
		/// </summary>
		/// <value><c>true</c> if [print all columns]; otherwise, <c>false</c>.</value>
		public bool PrintAllColumns
		{
			get
			{
				return this.printAllColumnsCheckBox.Checked;
			}
			set
			{
				this.printAllColumnsCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Gets or sets the display scaling factor. Values
		/// greater than 1.0 cause the content to appear larger;
		/// values less than 1.0 cause it to appear smaller.
		/// </summary>
		public float ScaleFactor
		{
			get
			{
				// The spin box holds a percentage, so 150 gives 1.5. Its designer range is 20 to
				// 500, in steps of 5.
				return (float) this.scalePercentNumericUpDown.Value / 100F;
			}
			set
			{
				// Values that map outside 20–500 percent, such as 0.1, make NumericUpDown throw
				// ArgumentOutOfRangeException. Values between steps, such as 1.23, are accepted.
				this.scalePercentNumericUpDown.Value = (decimal)(value * 100F);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the document is forcibly
		/// scaled, despite the resulting size, or whether it is constrained
		/// the the number of pages specified by FitPagesWide and FitPagesTall.
		/// </summary>
		public bool AdjustToScale
		{
			set
			{
				// The scaling radio buttons share one group box, so setting this true clears Fit
				// to. Setting it false does not check Fit to, which leaves neither selected.
				this.adjustToRadioButton.Checked = value;
			}
			get
			{
				return this.adjustToRadioButton.Checked;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the document is forcibly
		/// scaled, despite the resulting size, or whether it is constrained
		/// the the number of pages specified by FitPagesWide and FitPagesTall.
		/// </summary>
		public bool FitToPages
		{
			set
			{
				this.fitToRadioButton.Checked = value;
			}
			get
			{
				return this.fitToRadioButton.Checked;
			}
		}

		/// <summary>
		/// Gets or sets the number of pages the content should fit in, 
		/// calculating the scale as needed.
		/// </summary>
		public int FitPagesWide
		{
			set
			{
				// The minimum is 1 and the maximum is the NumericUpDown default of 100. Values
				// outside that range throw ArgumentOutOfRangeException.
				this.pagesWideNumericUpDown.Value = value;
			}
			get
			{
				return (int)this.pagesWideNumericUpDown.Value;
			}
		}

		/// <summary>
		/// Gets or sets the number of pages the content should fit in, 
		/// calculating the scale as needed.
		/// </summary>
		public int FitPagesTall
		{
			set
			{
				this.pagesTallNumericUpDown.Value = value;
			}
			get
			{
				return (int)this.pagesTallNumericUpDown.Value;
			}
		}

		/// <summary>
		/// Gets or sets the number of pages wide the usage sheet should fit in
		/// if printed with a scale greater than 100%.
		/// </summary>
		public int UsageSheetPagesWide
		{
			set
			{
				// The same 1 to 100 range applies, so 0 throws.
				this.usageSheetPagesNumericUpDown.Value = value;
			}
			get
			{
				return (int)this.usageSheetPagesNumericUpDown.Value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the timescale covers the 
		/// entire project duration. Only one of the three Timescale options can be true.
		/// </summary>
		public bool TimescaleEntireProject
		{
			set
			{
				// The three timescale radio buttons share the usage sheet group box. Setting one
				// true clears the others, but setting one false does not select another.
				this.entireProjectRadioButton.Checked = value;
			}
			get
			{
				return this.entireProjectRadioButton.Checked;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the timescale covers a 
		/// specific number of pages wide. Only one of the three Timescale options can be true.
		/// </summary>
		public bool TimescaleXPagesWide
		{
			set
			{
				this.printXPagesTimescaleRadioButton.Checked = value;
			}
			get
			{
				return this.printXPagesTimescaleRadioButton.Checked;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the timescale covers the 
		/// date range defined by a start and end date. Only one of the three Timescale options can be true.
		/// </summary>
		public bool TimescaleSelectedDates
		{
			set
			{
				this.selectedTimescaleRadioButton.Checked = value;
			}
			get
			{
				return this.selectedTimescaleRadioButton.Checked;
			}
		}
		
		/// <summary>
		/// Gets or sets the starting date for the timescale
		/// </summary>
		public DateTime TimescaleFromDate
		{
			set
			{
				// The picker only allows 1980-01-01 through 2099-12-31. Dates outside that range
				// throw ArgumentOutOfRangeException.
				this.fromDateTimePicker.Value = value;
			}
			get
			{
				return this.fromDateTimePicker.Value;
			}
		}

		/// <summary>
		/// Gets or sets the ending date for the timescale
		/// </summary>
		public DateTime TimescaleToDate
		{
			set
			{
				// Same 1980–2099 limit as the From date.
				this.toDateTimePicker.Value = value;
			}
			get
			{
				return this.toDateTimePicker.Value;
			}
		}

		/// <summary>
		/// Validates the print options and shows the print preview dialog.
		/// </summary>
		/// <param name="owner">The owner window.</param>
		public void ShowPrintPreviewDialog(IWin32Window owner)
		{

			// The counter is incremented before validation, so a preview rejected for bad dates is
			// still counted.
			Statistics.Increment(Statistics.STATISTICS_FIELDS.PRINT_PROJECT_USAGE_SHEET);

			//First validate parameters like to and from dates
			if (!ValidateParameters())
				return;

			try
			{
				// The preview runs the parent's PrintPage handler while the dialog shows, so
				// exceptions from that handler are caught here and reported to the user.
				PrinterBase.ShowPreview(this.printPreviewDialog, owner);
			}
			catch (Exception e)
			{
				MessageBoxes.PrintingFailed(owner, e.Message);
			}
		}

		/// <summary>
		/// Shows the page setup dialog.
		/// </summary>
		/// <param name="owner">The owner window.</param>
		public void ShowPageSetupDialog(IWin32Window owner)
		{
			Statistics.Increment(Statistics.STATISTICS_FIELDS.PRINT_PREVIEW_PROJECT_USAGE_SHEET);
			try
			{
				this.pageSetupDialog.ShowDialog(owner);
			}
			catch (Exception e)
			{
				MessageBoxes.PrintingFailed(owner, e.Message);
			}
		}

		/// <summary>
		/// Create a form for specifying options for printing a Project Usage Sheet.
		/// </summary>
		public ProjectUsagePrinterSetupDialog(PrintDocument printDoc)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			//Detect display scaling and adjust the window items as needed
			ObraRo.GraphicsServices.FixScaling(this);

			//Set the form icon to the company logo
			this.Icon = ApplicationIcons.favicon;

			// printDoc must not be null; the next line dereferences it.
			this.printDoc = printDoc;
			// The document and the print and page setup dialogs all hold this same PrinterSettings
			// instance, so a printer or page choice made in one is seen by the others and by the
			// parent's PrintPage handler.
			this.printDoc.PrinterSettings = this.printerSettings;
			this.printDoc.QueryPageSettings += PrinterBase.TurnLandscapePaperForPreview;

			this.printDialog.Document = printDoc;
			this.printDialog.PrinterSettings = this.printerSettings; //This is unneccesary because printerOptions assignment was already made

			this.pageSetupDialog.Document = printDoc;
			this.pageSetupDialog.PrinterSettings = this.printerSettings; //This is unneccesary because printerOptions assignment was already made

			this.printPreviewDialog.Document = printDoc;
			//Adjust the size of the print preview dialog to the screen it is on
			this.printPreviewDialog.Width = (int) System.Math.Max(SystemInformation.PrimaryMonitorSize.Width * 0.75, 800);
			// With a 1920x1080 primary monitor this gives 1440x810. On 1024x768 the computed 768
			// is raised to the 800 minimum and 576 to 600.
			this.printPreviewDialog.Height = (int)System.Math.Max(SystemInformation.PrimaryMonitorSize.Height * 0.75, 600);

			// F1 on this form opens the Printing topic of the help file set on helpProvider1.
			this.helpProvider1.SetHelpKeyword(this, "Printing.htm");
			this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

		}

		private void printButton_Click(object sender, System.EventArgs e)
		{
			// The grandfather setting skips the licence check. Without it or the premium feature,
			// the click returns with no message.
			if (!DashBoard.Properties.Settings.Default.PremiumFeatureGrandfatherFlag
				&& !FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
			{
				return;
			}

			//First validate parameters like to and from dates
			if (!ValidateParameters())
				return;

			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.printDoc.Print();
				}
				catch (Exception ex)
				{
					// Print failures are logged and shown in a message box.
					Logging.Log(ex);
					MessageBoxes.PrintingFailed(this, ex.Message);
				}
			}
		}

		private void printPreviewButton_Click(object sender, EventArgs e)
		{
			this.ShowPrintPreviewDialog(this);
		}

		private void pageSetupButton_Click(object sender, EventArgs e)
		{
			this.ShowPageSetupDialog(this);
		}

		/// <summary>
		/// Enables and disables control elements as needed when the "Table only" 
		/// checkbox is checked or unchecked.
		/// </summary>
		private void tableOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Disabling the group does not change its values, and the timescale properties can
			// still be read while it is disabled.
			this.usageSheetGroupBox.Enabled = !this.tableOnlyCheckBox.Checked;
		}

		/// <summary>
		/// Enables and disables control elements as needed when the timescale option 
		/// is entire project, or in the number of pages wide.
		/// </summary>
		private void entireProjectRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires on both the button being checked and the one being cleared, so
			// each handler reads the current state rather than the sender. The pages-wide box is
			// enabled only for the "Print sheet" option.
			this.usageSheetPagesNumericUpDown.Enabled = this.printXPagesTimescaleRadioButton.Checked;
			this.label5.Enabled = this.printXPagesTimescaleRadioButton.Checked;
		}

		/// <summary>
		/// Enables and disables control elements as needed when the timescale option 
		/// is entire project, or in the number of pages wide.
		/// </summary>
		private void printXPagesTimescaleRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.usageSheetPagesNumericUpDown.Enabled = this.printXPagesTimescaleRadioButton.Checked;
			this.label5.Enabled = this.printXPagesTimescaleRadioButton.Checked;
		}

		/// <summary>
		/// Enables and disables control elements as needed when the timescale option 
		/// is a specific date range.
		/// </summary>
		private void selectedTimescaleRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.usageSheetPagesNumericUpDown.Enabled = this.printXPagesTimescaleRadioButton.Checked;
			this.label5.Enabled = this.printXPagesTimescaleRadioButton.Checked;

			// The date pickers are enabled only for the date-range option, matching the only case
			// ValidateParameters checks.
			this.fromDateTimePicker.Enabled = this.selectedTimescaleRadioButton.Checked;
			this.toDateTimePicker.Enabled = this.selectedTimescaleRadioButton.Checked;
		}

		/// <summary>
		/// Enables and disables control elements as needed when the print option 
		/// is adjust print size.
		/// </summary>
		private void adjustToRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Both scaling handlers key off the Adjust to button, so the pages-wide timescale
			// option is offered only with percentage scaling.
			this.printXPagesTimescaleRadioButton.Enabled = this.adjustToRadioButton.Checked;
			this.usageSheetPagesNumericUpDown.Enabled = this.adjustToRadioButton.Checked;
			this.label5.Enabled = this.adjustToRadioButton.Checked;
		}

		/// <summary>
		/// Enables and disables control elements as needed when the print option 
		/// is fit print size to the number of pages.
		/// </summary>
		private void fitToRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as the Adjust to handler, because the two radio buttons always change
			// together.
			this.printXPagesTimescaleRadioButton.Enabled = this.adjustToRadioButton.Checked;
			this.usageSheetPagesNumericUpDown.Enabled = this.adjustToRadioButton.Checked;
			this.label5.Enabled = this.adjustToRadioButton.Checked;
		}

		/// <summary>
		/// Applies as many heuristics as it can to detect that all values
		/// are in legal and within reason ranges.
		/// </summary>
		/// <returns><c>true</c> if all values are valid; otherwise, <c>false</c>.</returns>
		private bool ValidateParameters()
		{
			//Check for invalid dates
			if (TimescaleSelectedDates && TimescaleFromDate > TimescaleToDate)
			{
				// Equal From and To dates pass. Only a From date later than To is rejected, and
				// only when the date-range option is selected.
				MessageBoxPlus.Show(this, "The timescale From date must be less than the To date.", "Printing - Invalid Parameter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
			return true;
		}

		private void whiteBackgroundCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// A legend is offered only without white table backgrounds. The designer starts the
			// legend box disabled because white background starts checked.
			this.printTableLegendCheckBox.Enabled = !this.whiteBackgroundCheckBox.Checked;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectUsagePrinterSetupDialog));
            this.closeButton = new System.Windows.Forms.Button();
            this.printPreviewButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.tableOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.whiteBackgroundCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.usageSheetPagesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.scalingGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.scalePercentNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pagesTallNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.pagesWideNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.fitToRadioButton = new System.Windows.Forms.RadioButton();
            this.adjustToRadioButton = new System.Windows.Forms.RadioButton();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.pageSetupButton = new System.Windows.Forms.Button();
            this.usageSheetGroupBox = new System.Windows.Forms.GroupBox();
            this.whiteUsageSheetCheckBox = new System.Windows.Forms.CheckBox();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.selectedTimescaleRadioButton = new System.Windows.Forms.RadioButton();
            this.printXPagesTimescaleRadioButton = new System.Windows.Forms.RadioButton();
            this.entireProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.tableGroupBox = new System.Windows.Forms.GroupBox();
            this.printAllColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.fitCellContentsCheckBox = new System.Windows.Forms.CheckBox();
            this.printNotesCheckBox = new System.Windows.Forms.CheckBox();
            this.printTableLegendCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.usageSheetPagesNumericUpDown)).BeginInit();
            this.scalingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalePercentNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesTallNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesWideNumericUpDown)).BeginInit();
            this.usageSheetGroupBox.SuspendLayout();
            this.tableGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(458, 286);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.printPreviewButton.Location = new System.Drawing.Point(12, 286);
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
            this.printButton.Location = new System.Drawing.Point(377, 286);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(75, 23);
            this.printButton.TabIndex = 5;
            this.printButton.Text = "Print...";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // tableOnlyCheckBox
            // 
            this.tableOnlyCheckBox.AutoSize = true;
            this.tableOnlyCheckBox.Location = new System.Drawing.Point(6, 19);
            this.tableOnlyCheckBox.Name = "tableOnlyCheckBox";
            this.tableOnlyCheckBox.Size = new System.Drawing.Size(95, 17);
            this.tableOnlyCheckBox.TabIndex = 1;
            this.tableOnlyCheckBox.Text = "Print table only";
            this.tableOnlyCheckBox.UseVisualStyleBackColor = true;
            this.tableOnlyCheckBox.CheckedChanged += new System.EventHandler(this.tableOnlyCheckBox_CheckedChanged);
            // 
            // whiteBackgroundCheckBox
            // 
            this.whiteBackgroundCheckBox.AutoSize = true;
            this.whiteBackgroundCheckBox.Checked = true;
            this.whiteBackgroundCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.whiteBackgroundCheckBox.Location = new System.Drawing.Point(286, 42);
            this.whiteBackgroundCheckBox.Name = "whiteBackgroundCheckBox";
            this.whiteBackgroundCheckBox.Size = new System.Drawing.Size(199, 17);
            this.whiteBackgroundCheckBox.TabIndex = 2;
            this.whiteBackgroundCheckBox.Text = "Use white background for table rows";
            this.whiteBackgroundCheckBox.UseVisualStyleBackColor = true;
            this.whiteBackgroundCheckBox.CheckedChanged += new System.EventHandler(this.whiteBackgroundCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(245, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "pages wide.";
            // 
            // usageSheetPagesNumericUpDown
            // 
            this.usageSheetPagesNumericUpDown.Location = new System.Drawing.Point(189, 19);
            this.usageSheetPagesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.usageSheetPagesNumericUpDown.Name = "usageSheetPagesNumericUpDown";
            this.usageSheetPagesNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.usageSheetPagesNumericUpDown.TabIndex = 2;
            this.usageSheetPagesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // scalingGroupBox
            // 
            this.scalingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.scalingGroupBox.Controls.Add(this.label3);
            this.scalingGroupBox.Controls.Add(this.scalePercentNumericUpDown);
            this.scalingGroupBox.Controls.Add(this.label2);
            this.scalingGroupBox.Controls.Add(this.label1);
            this.scalingGroupBox.Controls.Add(this.pagesTallNumericUpDown);
            this.scalingGroupBox.Controls.Add(this.pagesWideNumericUpDown);
            this.scalingGroupBox.Controls.Add(this.fitToRadioButton);
            this.scalingGroupBox.Controls.Add(this.adjustToRadioButton);
            this.scalingGroupBox.Location = new System.Drawing.Point(12, 201);
            this.scalingGroupBox.Name = "scalingGroupBox";
            this.scalingGroupBox.Size = new System.Drawing.Size(521, 76);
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(274, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "tall";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(137, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "pages wide by";
            // 
            // pagesTallNumericUpDown
            // 
            this.pagesTallNumericUpDown.Location = new System.Drawing.Point(218, 45);
            this.pagesTallNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pagesTallNumericUpDown.Name = "pagesTallNumericUpDown";
            this.pagesTallNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.pagesTallNumericUpDown.TabIndex = 5;
            this.pagesTallNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pagesWideNumericUpDown
            // 
            this.pagesWideNumericUpDown.Location = new System.Drawing.Point(81, 45);
            this.pagesWideNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pagesWideNumericUpDown.Name = "pagesWideNumericUpDown";
            this.pagesWideNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.pagesWideNumericUpDown.TabIndex = 4;
            this.pagesWideNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // fitToRadioButton
            // 
            this.fitToRadioButton.AutoSize = true;
            this.fitToRadioButton.Location = new System.Drawing.Point(6, 45);
            this.fitToRadioButton.Name = "fitToRadioButton";
            this.fitToRadioButton.Size = new System.Drawing.Size(51, 17);
            this.fitToRadioButton.TabIndex = 3;
            this.fitToRadioButton.Text = "Fit to:";
            this.fitToRadioButton.UseVisualStyleBackColor = true;
            this.fitToRadioButton.CheckedChanged += new System.EventHandler(this.fitToRadioButton_CheckedChanged);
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
            this.adjustToRadioButton.CheckedChanged += new System.EventHandler(this.adjustToRadioButton_CheckedChanged);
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
            this.pageSetupButton.Location = new System.Drawing.Point(120, 286);
            this.pageSetupButton.Name = "pageSetupButton";
            this.pageSetupButton.Size = new System.Drawing.Size(99, 23);
            this.pageSetupButton.TabIndex = 4;
            this.pageSetupButton.Text = "Page Setup";
            this.pageSetupButton.UseVisualStyleBackColor = true;
            this.pageSetupButton.Click += new System.EventHandler(this.pageSetupButton_Click);
            // 
            // usageSheetGroupBox
            // 
            this.usageSheetGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.usageSheetGroupBox.Controls.Add(this.whiteUsageSheetCheckBox);
            this.usageSheetGroupBox.Controls.Add(this.toDateTimePicker);
            this.usageSheetGroupBox.Controls.Add(this.label9);
            this.usageSheetGroupBox.Controls.Add(this.label8);
            this.usageSheetGroupBox.Controls.Add(this.fromDateTimePicker);
            this.usageSheetGroupBox.Controls.Add(this.selectedTimescaleRadioButton);
            this.usageSheetGroupBox.Controls.Add(this.printXPagesTimescaleRadioButton);
            this.usageSheetGroupBox.Controls.Add(this.entireProjectRadioButton);
            this.usageSheetGroupBox.Controls.Add(this.label5);
            this.usageSheetGroupBox.Controls.Add(this.usageSheetPagesNumericUpDown);
            this.usageSheetGroupBox.Location = new System.Drawing.Point(12, 92);
            this.usageSheetGroupBox.Name = "usageSheetGroupBox";
            this.usageSheetGroupBox.Size = new System.Drawing.Size(521, 103);
            this.usageSheetGroupBox.TabIndex = 1;
            this.usageSheetGroupBox.TabStop = false;
            this.usageSheetGroupBox.Text = "Usage Sheet";
            // 
            // whiteUsageSheetCheckBox
            // 
            this.whiteUsageSheetCheckBox.AutoSize = true;
            this.whiteUsageSheetCheckBox.Location = new System.Drawing.Point(9, 71);
            this.whiteUsageSheetCheckBox.Name = "whiteUsageSheetCheckBox";
            this.whiteUsageSheetCheckBox.Size = new System.Drawing.Size(202, 17);
            this.whiteUsageSheetCheckBox.TabIndex = 19;
            this.whiteUsageSheetCheckBox.Text = "Use white background for sheet rows";
            this.whiteUsageSheetCheckBox.UseVisualStyleBackColor = true;
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Enabled = false;
            this.toDateTimePicker.Location = new System.Drawing.Point(286, 45);
            this.toDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.toDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.toDateTimePicker.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(254, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "To: ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "From: ";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Enabled = false;
            this.fromDateTimePicker.Location = new System.Drawing.Point(48, 45);
            this.fromDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.fromDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.fromDateTimePicker.TabIndex = 7;
            // 
            // selectedTimescaleRadioButton
            // 
            this.selectedTimescaleRadioButton.AutoSize = true;
            this.selectedTimescaleRadioButton.Location = new System.Drawing.Point(325, 19);
            this.selectedTimescaleRadioButton.Name = "selectedTimescaleRadioButton";
            this.selectedTimescaleRadioButton.Size = new System.Drawing.Size(152, 17);
            this.selectedTimescaleRadioButton.TabIndex = 6;
            this.selectedTimescaleRadioButton.Text = "Date range selected below";
            this.selectedTimescaleRadioButton.UseVisualStyleBackColor = true;
            this.selectedTimescaleRadioButton.CheckedChanged += new System.EventHandler(this.selectedTimescaleRadioButton_CheckedChanged);
            // 
            // printXPagesTimescaleRadioButton
            // 
            this.printXPagesTimescaleRadioButton.AutoSize = true;
            this.printXPagesTimescaleRadioButton.Location = new System.Drawing.Point(108, 19);
            this.printXPagesTimescaleRadioButton.Name = "printXPagesTimescaleRadioButton";
            this.printXPagesTimescaleRadioButton.Size = new System.Drawing.Size(75, 17);
            this.printXPagesTimescaleRadioButton.TabIndex = 5;
            this.printXPagesTimescaleRadioButton.Text = "Print sheet";
            this.printXPagesTimescaleRadioButton.UseVisualStyleBackColor = true;
            this.printXPagesTimescaleRadioButton.CheckedChanged += new System.EventHandler(this.printXPagesTimescaleRadioButton_CheckedChanged);
            // 
            // entireProjectRadioButton
            // 
            this.entireProjectRadioButton.AutoSize = true;
            this.entireProjectRadioButton.Checked = true;
            this.entireProjectRadioButton.Location = new System.Drawing.Point(6, 19);
            this.entireProjectRadioButton.Name = "entireProjectRadioButton";
            this.entireProjectRadioButton.Size = new System.Drawing.Size(88, 17);
            this.entireProjectRadioButton.TabIndex = 4;
            this.entireProjectRadioButton.TabStop = true;
            this.entireProjectRadioButton.Text = "Entire Project";
            this.entireProjectRadioButton.UseVisualStyleBackColor = true;
            this.entireProjectRadioButton.CheckedChanged += new System.EventHandler(this.entireProjectRadioButton_CheckedChanged);
            // 
            // tableGroupBox
            // 
            this.tableGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableGroupBox.Controls.Add(this.printAllColumnsCheckBox);
            this.tableGroupBox.Controls.Add(this.fitCellContentsCheckBox);
            this.tableGroupBox.Controls.Add(this.printNotesCheckBox);
            this.tableGroupBox.Controls.Add(this.printTableLegendCheckBox);
            this.tableGroupBox.Controls.Add(this.tableOnlyCheckBox);
            this.tableGroupBox.Controls.Add(this.whiteBackgroundCheckBox);
            this.tableGroupBox.Location = new System.Drawing.Point(12, 12);
            this.tableGroupBox.Name = "tableGroupBox";
            this.tableGroupBox.Size = new System.Drawing.Size(521, 74);
            this.tableGroupBox.TabIndex = 0;
            this.tableGroupBox.TabStop = false;
            this.tableGroupBox.Text = "Task/Resource Table";
            // 
            // printAllColumnsCheckBox
            // 
            this.printAllColumnsCheckBox.AutoSize = true;
            this.printAllColumnsCheckBox.Location = new System.Drawing.Point(6, 42);
            this.printAllColumnsCheckBox.Name = "printAllColumnsCheckBox";
            this.printAllColumnsCheckBox.Size = new System.Drawing.Size(131, 17);
            this.printAllColumnsCheckBox.TabIndex = 7;
            this.printAllColumnsCheckBox.Text = "Print all sheet columns";
            this.printAllColumnsCheckBox.UseVisualStyleBackColor = true;
            // 
            // fitCellContentsCheckBox
            // 
            this.fitCellContentsCheckBox.AutoSize = true;
            this.fitCellContentsCheckBox.Location = new System.Drawing.Point(286, 19);
            this.fitCellContentsCheckBox.Name = "fitCellContentsCheckBox";
            this.fitCellContentsCheckBox.Size = new System.Drawing.Size(183, 17);
            this.fitCellContentsCheckBox.TabIndex = 6;
            this.fitCellContentsCheckBox.Text = "Adjust columns to fit cell contents";
            this.fitCellContentsCheckBox.UseVisualStyleBackColor = true;
            // 
            // printNotesCheckBox
            // 
            this.printNotesCheckBox.AutoSize = true;
            this.printNotesCheckBox.Location = new System.Drawing.Point(160, 19);
            this.printNotesCheckBox.Name = "printNotesCheckBox";
            this.printNotesCheckBox.Size = new System.Drawing.Size(76, 17);
            this.printNotesCheckBox.TabIndex = 5;
            this.printNotesCheckBox.Text = "Print notes";
            this.printNotesCheckBox.UseVisualStyleBackColor = true;
            // 
            // printTableLegendCheckBox
            // 
            this.printTableLegendCheckBox.AutoSize = true;
            this.printTableLegendCheckBox.Enabled = false;
            this.printTableLegendCheckBox.Location = new System.Drawing.Point(160, 42);
            this.printTableLegendCheckBox.Name = "printTableLegendCheckBox";
            this.printTableLegendCheckBox.Size = new System.Drawing.Size(108, 17);
            this.printTableLegendCheckBox.TabIndex = 3;
            this.printTableLegendCheckBox.Text = "Print table legend";
            this.printTableLegendCheckBox.UseVisualStyleBackColor = true;
            // 
            // ProjectUsagePrinterSetupDialog
            // 
            this.ClientSize = new System.Drawing.Size(545, 321);
            this.Controls.Add(this.tableGroupBox);
            this.Controls.Add(this.usageSheetGroupBox);
            this.Controls.Add(this.pageSetupButton);
            this.Controls.Add(this.scalingGroupBox);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.printPreviewButton);
            this.Controls.Add(this.closeButton);
            this.Name = "ProjectUsagePrinterSetupDialog";
            this.Text = "Project Print Options";
            ((System.ComponentModel.ISupportInitialize)(this.usageSheetPagesNumericUpDown)).EndInit();
            this.scalingGroupBox.ResumeLayout(false);
            this.scalingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalePercentNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesTallNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesWideNumericUpDown)).EndInit();
            this.usageSheetGroupBox.ResumeLayout(false);
            this.usageSheetGroupBox.PerformLayout();
            this.tableGroupBox.ResumeLayout(false);
            this.tableGroupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
