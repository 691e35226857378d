/*
 * Windows Forms dialog that collects print options for a project printout and drives preview, page
 * setup and printing of one PrintDocument supplied by the caller. The options cover table versus
 * Gantt chart, legends, notes, scaling and the Gantt timescale. Most public properties read or
 * write a control directly, some through an inverted checkbox, so the values live in the controls.
 * The constructor wires the document, one shared PrinterSettings instance and the print, page
 * setup and preview dialogs together. CheckedChanged handlers enable or disable dependent
 * controls, and ValidateParameters must pass before a preview or a print starts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using ObraRo;
using System.Net.Mail;
using Dundas.Charting.WinControl;
using MileMex;
using MessageBoxPlus = MileMex.MessageBoxPlus;
using DashBoard;
using LiveProjectClassLibrary;
using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;
using MelnoTia.Windows.PInvokes;

namespace DashBoard
{
    /// <summary>
    /// Controls how printing is performed in Dashboard.
    /// </summary>
    public class ProjectPrinterSetupDialog : Form
    {
        public Font OverrideFont;
        public string SaveTextOutputFilename = ApplicationPaths.PrintTextOutputFile;
        public bool SaveTextOutputEnabled;

        /// <summary>
        /// Created with the form and shared by reference with the document and both dialogs by the
        /// constructor, so a printer or paper choice made in one is seen by the others.
        /// </summary>
        private PrinterSettings printerSettings = new PrinterSettings();
        /// <summary>
        /// When true, turns off the Gantt-only option and disables the
        /// options that depend on printing the Gantt chart.
        /// </summary>
        public bool DisableGantt
        {
            set
            {
                // Unchecking first matters: its CheckedChanged handler re-enables the table group,
                // and the next line then reads the updated state. For example, with value true the
                // Gantt-only box clears, the table-only box is disabled and the Gantt group is
                // disabled.
                if (value)
                    this.ganttOnlyCheckBox.Checked = false;

                // With value false, each control is enabled only if the opposite "only" box is
                // unchecked, so both "only" boxes cannot be set at the same time.
                this.tableOnlyCheckBox.Enabled = !value && !this.ganttOnlyCheckBox.Checked;
                this.ganttGroupBox.Enabled = !value && !this.tableOnlyCheckBox.Checked;
            }
        }

        /// <summary>
        /// Controls whether the background color of the area behind the rows
        /// of the task table or resource table is white (true) or the color used
        /// to show non-critical tasks in the Gantt chart (false).
        /// </summary>
        public bool PrintWhiteBackground
        {
            get { return this.whiteBackgroundCheckBox.Checked; }
            set { this.whiteBackgroundCheckBox.Checked = value; }
        }

        /// <summary>
        /// Controls whether the column widths in the printout match the column widths in the viewer (false) or
        /// whether the column widths are adjusted to fit the cell contents.
        /// </summary>
        public bool FitCellContents
        {
            get { return this.fitCellContentsCheckBox.Checked; }
            set { this.fitCellContentsCheckBox.Checked = value; }
        }

        /// <summary>
        /// Whether the Gantt chart should be printed.
        /// </summary>
        public bool PrintGantt
        {
            // Inverted: the Gantt chart prints unless "Print table only" is checked, so setting
            // true unchecks that box and fires its handler.
            get { return !tableOnlyCheckBox.Checked; }
            set { tableOnlyCheckBox.Checked = !value; }
        }

        /// <summary>
        /// Whether the grid (table) should be printed.
        /// </summary>
        public bool PrintGrid
        {
            // Inverted like PrintGantt, but through the "Print Gantt only" checkbox, whose handler
            // toggles the table group.
            get { return !ganttOnlyCheckBox.Checked; }
            set { ganttOnlyCheckBox.Checked = !value; }
        }

        /// <summary>
        /// Whether to print the column legend (description of what each
        /// column represents) for the table.
        /// </summary>
        public bool PrintTableLegend
        {
            // The checkbox starts disabled and stays disabled while the white-background option is
            // checked, but the value can still be set here.
            get { return printTableLegendCheckBox.Checked; }
            set { printTableLegendCheckBox.Checked = value; }
        }

        /// <summary>
        /// Whether to print the symbol legend (description of what each Gantt
        /// symbol means)for the Gantt chart.
        /// </summary>
        public bool PrintGanttLegend
        {
            get { return printGanttLegendCheckBox.Checked; }
            set { printGanttLegendCheckBox.Checked = value; }
        }

        /// <summary>
        /// Whether to print the notes for tasks (if the task has notes)
        /// in the table.
        /// </summary>
        public bool PrintNotes
        {
            get { return printNotesCheckBox.Checked; }
            set { printNotesCheckBox.Checked = value; }
        }

        /// <summary>
        /// Whether to print all the columns in the table that are part of the
        /// the specified sheet, or just the columns that are currently being
        /// shown in the viewer.
        /// </summary>
        public bool PrintAllColumns
        {
            get { return printAllColumnsCheckBox.Checked; }
            set { printAllColumnsCheckBox.Checked = value; }
        }

        /// <summary>
        /// The scale factor with 1.0 as full size.
        /// </summary>
        public float ScaleFactor
        {
            // The control holds a percent from 20 to 500 in steps of 5, so the factor ranges from
            // 0.2 to 5.0; 150 reads as 1.5.
            get { return (float)(float)scalePercentNumericUpDown.Value / 100.0f; }
            // 1.25 becomes 125. A factor below 0.2 or above 5.0 gives a percent outside the
            // control's range, which NumericUpDown rejects with ArgumentOutOfRangeException.
            set { scalePercentNumericUpDown.Value = (decimal)(float)(value * 100.0f); }
        }
        /// <summary>
        /// Whether the printout should be scaled.
        /// </summary>
        public bool AdjustToScale
        {
            get { return adjustToRadioButton.Checked; }
            // Shares a group box with the "Fit to" button, so checking one unchecks the other.
            // Setting false does not check the sibling and can leave neither selected.
            set { adjustToRadioButton.Checked = value; }
        }
        /// <summary>
        /// Whether the printout should be scaled to fit pages.
        /// </summary>
        public bool FitToPages
        {
            get { return fitToRadioButton.Checked; }
            set { fitToRadioButton.Checked = value; }
        }
        /// <summary>
        /// Number of columns available when scaling to fit pages.
        /// </summary>
        public int FitPagesWide
        {
            get { return (int)pagesWideNumericUpDown.Value; }
            // The control's minimum is 1, so 0 or a negative count throws
            // ArgumentOutOfRangeException; the same holds for FitPagesTall and GanttPagesWide.
            set { pagesWideNumericUpDown.Value = value; }
        }
        /// <summary>
        /// Number of rows available when scaling to fit pages.
        /// </summary>
        public int FitPagesTall
        {
            get { return (int)pagesTallNumericUpDown.Value; }
            set { pagesTallNumericUpDown.Value = value; }
        }

        /// <summary>
        /// Whether to print the Gantt chart scaled to fill a specific number of pages wide.
        /// </summary>
        public bool PrintGanttXPagesWide
        {
            get { return printGanttXPagesWideCheckBox.Checked; }
            set { printGanttXPagesWideCheckBox.Checked = value; }
        }

        /// <summary>
        /// The number of pages wide in which to print the Gantt chart
        /// (scaling up to fill multiple pages if necessary) if 
        /// PrintGanttXPagesWide is True.
        /// </summary>
        public int GanttPagesWide
        {
            // Read regardless of whether the checkbox is on; the control is only enabled or
            // disabled, never reset.
            get { return (int)ganttPagesNumericUpDown.Value; }
            set { ganttPagesNumericUpDown.Value = value; }
        }

        /// <summary>
        /// Whether to print the entire project on the same timetime scale.
        /// </summary>
        public bool GanttTimescaleEntireProject
        {
            // The three timescale radio buttons share the Gantt group, so one checked button
            // normally excludes the others; Entire Project is the designer default.
            get { return entireProjectRadioButton.Checked; }
            set { entireProjectRadioButton.Checked = value; }
        }
        /// <summary>
        /// Whether to print the Gantt grid with the same timetime scale
        /// as used by the viewer.
        /// </summary>
        public bool GanttTimescaleSameAsViewer
        {
            get { return viewerTimescaleRadioButton.Checked; }
            set { viewerTimescaleRadioButton.Checked = value; }
        }
        /// <summary>
        /// Whether the user selected specific dates for the printed Gantt chart.
        /// If true, then GanttFromDate and GanttToDate should be used to set the
        /// timescale.
        /// </summary>
        public bool GanttTimescaleSelectedDates
        {
            get { return selectedTimescaleRadioButton.Checked; }
            set { selectedTimescaleRadioButton.Checked = value; }
        }
        /// <summary>
        /// From-date for the Gantt timescale.
        /// </summary>
        public DateTime GanttTimescaleFromDate
        {
            // Both pickers accept dates only from 1980 through 2099; assigning a date outside that
            // range throws ArgumentOutOfRangeException.
            get { return this.fromDateTimePicker.Value; }
            set { this.fromDateTimePicker.Value = value; }
        }
        /// <summary>
        /// To-date for the Gantt timescale.
        /// </summary>
        public DateTime GanttTimescaleToDate
        {
            get { return this.toDateTimePicker.Value; }
            set { this.toDateTimePicker.Value = value; }
        }

        /// <summary>
        /// Sets the print destination, page size, paper source etc.
        /// </summary>
        public PrinterSettings PrinterSettings
        {
            // Returns the shared instance itself, so changes a caller makes to it reach the
            // document and dialogs without calling the setter.
            get { return printerSettings; }
            // A null value is ignored and the current settings are kept. Replacing the settings
            // later passes the new instance to the document and both dialogs.
            set
            {
                if (value != null)
                {
                    printerSettings = value;
                    this.printDoc.PrinterSettings = value;
                    this.printDialog.PrinterSettings = value;
                    this.pageSetupDialog.PrinterSettings = value;
                }
            }
        }

        public void ShowPrintPreviewDialog(IWin32Window owner)
        {
            // Counted before validation, so a preview rejected by ValidateParameters is still
            // recorded.
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PRINT_OPTIONS_USED);
            if (!ValidateParameters())
                return;

            try
            {
                // Any exception from the preview is shown to the user in a message box instead of
                // propagating to the caller.
                PrinterBase.ShowPreview(this.printPreviewDialog, owner);
            }
            catch (Exception exp)
            {
                MessageBoxes.PrintingFailed(owner, exp.Message);
            }
        }

        public void ShowPageSetupDialog(IWin32Window owner)
        {
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PAGE_SETUP_USED);
            try
            {
                // The page setup dialog edits the document's page settings and the shared printer
                // settings; its result is not checked.
                this.pageSetupDialog.ShowDialog(owner);
            }
            catch (Exception exp)
            {
                MessageBoxes.PrintingFailed(owner, exp.Message);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button printPreviewButton;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.CheckBox tableOnlyCheckBox;
        private System.Windows.Forms.CheckBox ganttOnlyCheckBox;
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
        PrintDocument printDoc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown ganttPagesNumericUpDown;
        private System.Windows.Forms.GroupBox ganttGroupBox;
        private System.Windows.Forms.GroupBox tableGroupBox;
        private System.Windows.Forms.RadioButton viewerTimescaleRadioButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton entireProjectRadioButton;
        private System.Windows.Forms.RadioButton selectedTimescaleRadioButton;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox printTableLegendCheckBox;
        private System.Windows.Forms.CheckBox printGanttLegendCheckBox;
        private System.Windows.Forms.CheckBox printGanttXPagesWideCheckBox;
        private System.Windows.Forms.CheckBox printNotesCheckBox;
        private System.Windows.Forms.CheckBox fitCellContentsCheckBox;
        private System.Windows.Forms.CheckBox printAllColumnsCheckBox;

        /// <summary>
        /// The document is kept and its PrinterSettings and QueryPageSettings are changed by this
        /// constructor, so the caller should pass the document it will print.
        /// </summary>
        public ProjectPrinterSetupDialog(PrintDocument printDoc)
        {

            // Must run before anything else here: every later step uses controls and dialogs
            // created by InitializeComponent.
            this.InitializeComponent();
            GraphicsServices.FixScaling(this);

            this.Icon = ApplicationIcons.favicon;

            this.printDoc = printDoc;

            // PrinterSettings is a reference type, so the document and both dialogs share this one
            // instance. The document keeps its own page settings, which the page setup dialog edits.
            this.printDoc.PrinterSettings = this.PrinterSettings;

            // PrintDocument raises QueryPageSettings before each page, which lets the handler
            // change that page's settings in preview and in print.
            this.printDoc.QueryPageSettings += PrinterBase.TurnLandscapePaperForPreview;

            this.printDialog.Document = this.printDoc;
            this.printDialog.PrinterSettings = this.PrinterSettings;

            this.pageSetupDialog.Document = this.printDoc;
            this.pageSetupDialog.PrinterSettings = this.PrinterSettings;

            // Size the print preview dialog to three quarters of the screen, at least 800 x 600
            this.printPreviewDialog.Document = this.printDoc;
            // For example, a 1920 x 1080 screen gives 1440 x 810, while a 1024 x 768 screen gives
            // 768 x 576 and is raised to 800 x 600.
            this.printPreviewDialog.Width = (int)Math.Max(SystemInformation.PrimaryMonitorSize.Width * .75, 800);
            this.printPreviewDialog.Height = (int)Math.Max(SystemInformation.PrimaryMonitorSize.Height * .75, 600);

            // Points F1 help for this form at a topic inside the help file set on the provider in
            // InitializeComponent.
            this.helpProvider1.SetHelpKeyword(this, "Printing.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // Trial installs see the restriction in the window title.
            if (LicenseController.IsPremiumViewerTrial())
                this.Text += " (Premium Viewer and above only)";
        }

        private void printButton_Click(object sender, System.EventArgs e)
        {
            // Printing needs either the stored setting or an allowed premium feature; without
            // both, the click does nothing and shows no message.
            if (DashBoard.Properties.Settings.Default.PremiumFeatureGrandfatherFlag ||
                FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                if (!ValidateParameters())
                    return;

                // The shared printer settings are only changed by the user here; printing starts
                // only when the dialog returns OK, and Cancel skips it silently.
                if (this.printDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        this.printDoc.Print();
                    }
                    catch (Exception exp)
                    {
                        // Print failures are logged and reported with a message box, as in
                        // preview and page setup.
                        Logging.Log(exp);
                        MessageBoxes.PrintingFailed(this, exp.Message);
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

        private void tableOnlyCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking "table only" disables the whole Gantt group, including the "Gantt only" box
            // inside it, so the two cannot both be turned on.
            this.ganttGroupBox.Enabled = !(bool)tableOnlyCheckBox.Checked;
        }

        private void ganttOnlyCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The mirror of the handler above: "Gantt only" disables the table group, including
            // "table only".
            this.tableGroupBox.Enabled = !(bool)ganttOnlyCheckBox.Checked;
        }

        private void selectedTimescaleRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // The pickers start disabled in the designer, matching the default Entire Project
            // choice, and follow this radio button afterwards.
            fromDateTimePicker.Enabled = (bool)selectedTimescaleRadioButton.Checked;
            toDateTimePicker.Enabled = (bool)selectedTimescaleRadioButton.Checked;
        }

        private void adjustToRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Radio buttons raise CheckedChanged on both the button gaining and the button losing
            // the check, so this and the next handler run together when the scaling mode changes.
            ganttPagesNumericUpDown.Enabled = adjustToRadioButton.Checked;
        }

        private void fitToRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Reads the "Adjust to" state as well, so after either event the Gantt pages control
            // follows that button. The X-pages-wide checkbox handler writes the same control, and
            // whichever event fires last decides.
            ganttPagesNumericUpDown.Enabled = adjustToRadioButton.Checked;
        }

        private bool ValidateParameters()
        {
            // The check applies only when selected dates are in use. Equal From and To dates pass;
            // only a From date later than the To date is refused.
            if (GanttTimescaleSelectedDates && GanttTimescaleFromDate > GanttTimescaleToDate)
            {
                // The warning is shown on this form even when the preview was started with another
                // owner.
                MessageBoxPlus.Show(this, "The Gantt timescale From date must be less than the To date.",
                    "Printing - Invalid Parameter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void whiteBackgroundCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Tying the legend to the background choice: with a white background the legend box is
            // disabled but keeps its last value.
            printTableLegendCheckBox.Enabled = !whiteBackgroundCheckBox.Checked;
        }

        private void printGanttXPagesWideCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The label enables with the control so the "pages wide" caption greys out alongside
            // the number.
            ganttPagesNumericUpDown.Enabled = printGanttXPagesWideCheckBox.Checked;
            label5.Enabled = printGanttXPagesWideCheckBox.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components, including the help provider and dialogs added to the container,
            // are disposed only when disposing is true, not from a finalizer.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base Form releases its window handle and child controls, so it must run whether
            // or not disposing is true.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectPrinterSetupDialog));
            this.closeButton = new System.Windows.Forms.Button();
            this.printPreviewButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.tableOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.ganttOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.whiteBackgroundCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ganttPagesNumericUpDown = new System.Windows.Forms.NumericUpDown();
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
            this.ganttGroupBox = new System.Windows.Forms.GroupBox();
            this.printGanttXPagesWideCheckBox = new System.Windows.Forms.CheckBox();
            this.printGanttLegendCheckBox = new System.Windows.Forms.CheckBox();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.selectedTimescaleRadioButton = new System.Windows.Forms.RadioButton();
            this.viewerTimescaleRadioButton = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.entireProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.tableGroupBox = new System.Windows.Forms.GroupBox();
            this.printAllColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.fitCellContentsCheckBox = new System.Windows.Forms.CheckBox();
            this.printNotesCheckBox = new System.Windows.Forms.CheckBox();
            this.printTableLegendCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ganttPagesNumericUpDown)).BeginInit();
            this.scalingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalePercentNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesTallNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesWideNumericUpDown)).BeginInit();
            this.ganttGroupBox.SuspendLayout();
            this.tableGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(458, 324);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.printPreviewButton.Location = new System.Drawing.Point(12, 324);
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
            this.printButton.Location = new System.Drawing.Point(377, 324);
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
            // ganttOnlyCheckBox
            // 
            this.ganttOnlyCheckBox.AutoSize = true;
            this.ganttOnlyCheckBox.Location = new System.Drawing.Point(6, 19);
            this.ganttOnlyCheckBox.Name = "ganttOnlyCheckBox";
            this.ganttOnlyCheckBox.Size = new System.Drawing.Size(98, 17);
            this.ganttOnlyCheckBox.TabIndex = 1;
            this.ganttOnlyCheckBox.Text = "Print Gantt only";
            this.ganttOnlyCheckBox.UseVisualStyleBackColor = true;
            this.ganttOnlyCheckBox.CheckedChanged += new System.EventHandler(this.ganttOnlyCheckBox_CheckedChanged);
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
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(283, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "pages wide.";
            // 
            // ganttPagesNumericUpDown
            // 
            this.ganttPagesNumericUpDown.Enabled = false;
            this.ganttPagesNumericUpDown.Location = new System.Drawing.Point(218, 18);
            this.ganttPagesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ganttPagesNumericUpDown.Name = "ganttPagesNumericUpDown";
            this.ganttPagesNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.ganttPagesNumericUpDown.TabIndex = 2;
            this.ganttPagesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // scalingGroupBox
            // 
            this.scalingGroupBox.Controls.Add(this.label3);
            this.scalingGroupBox.Controls.Add(this.scalePercentNumericUpDown);
            this.scalingGroupBox.Controls.Add(this.label2);
            this.scalingGroupBox.Controls.Add(this.label1);
            this.scalingGroupBox.Controls.Add(this.pagesTallNumericUpDown);
            this.scalingGroupBox.Controls.Add(this.pagesWideNumericUpDown);
            this.scalingGroupBox.Controls.Add(this.fitToRadioButton);
            this.scalingGroupBox.Controls.Add(this.adjustToRadioButton);
            this.scalingGroupBox.Location = new System.Drawing.Point(12, 240);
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
            this.pageSetupButton.Location = new System.Drawing.Point(120, 324);
            this.pageSetupButton.Name = "pageSetupButton";
            this.pageSetupButton.Size = new System.Drawing.Size(99, 23);
            this.pageSetupButton.TabIndex = 4;
            this.pageSetupButton.Text = "Page Setup";
            this.pageSetupButton.UseVisualStyleBackColor = true;
            this.pageSetupButton.Click += new System.EventHandler(this.pageSetupButton_Click);
            // 
            // ganttGroupBox
            // 
            this.ganttGroupBox.Controls.Add(this.printGanttXPagesWideCheckBox);
            this.ganttGroupBox.Controls.Add(this.printGanttLegendCheckBox);
            this.ganttGroupBox.Controls.Add(this.toDateTimePicker);
            this.ganttGroupBox.Controls.Add(this.label9);
            this.ganttGroupBox.Controls.Add(this.label8);
            this.ganttGroupBox.Controls.Add(this.fromDateTimePicker);
            this.ganttGroupBox.Controls.Add(this.selectedTimescaleRadioButton);
            this.ganttGroupBox.Controls.Add(this.viewerTimescaleRadioButton);
            this.ganttGroupBox.Controls.Add(this.label7);
            this.ganttGroupBox.Controls.Add(this.entireProjectRadioButton);
            this.ganttGroupBox.Controls.Add(this.label5);
            this.ganttGroupBox.Controls.Add(this.ganttOnlyCheckBox);
            this.ganttGroupBox.Controls.Add(this.ganttPagesNumericUpDown);
            this.ganttGroupBox.Location = new System.Drawing.Point(12, 92);
            this.ganttGroupBox.Name = "ganttGroupBox";
            this.ganttGroupBox.Size = new System.Drawing.Size(521, 142);
            this.ganttGroupBox.TabIndex = 1;
            this.ganttGroupBox.TabStop = false;
            this.ganttGroupBox.Text = "Gantt Chart";
            // 
            // printGanttXPagesWideCheckBox
            // 
            this.printGanttXPagesWideCheckBox.AutoSize = true;
            this.printGanttXPagesWideCheckBox.Location = new System.Drawing.Point(136, 19);
            this.printGanttXPagesWideCheckBox.Name = "printGanttXPagesWideCheckBox";
            this.printGanttXPagesWideCheckBox.Size = new System.Drawing.Size(76, 17);
            this.printGanttXPagesWideCheckBox.TabIndex = 19;
            this.printGanttXPagesWideCheckBox.Text = "Print Gantt";
            this.printGanttXPagesWideCheckBox.UseVisualStyleBackColor = true;
            this.printGanttXPagesWideCheckBox.CheckedChanged += new System.EventHandler(this.printGanttXPagesWideCheckBox_CheckedChanged);
            // 
            // printGanttLegendCheckBox
            // 
            this.printGanttLegendCheckBox.AutoSize = true;
            this.printGanttLegendCheckBox.Location = new System.Drawing.Point(6, 42);
            this.printGanttLegendCheckBox.Name = "printGanttLegendCheckBox";
            this.printGanttLegendCheckBox.Size = new System.Drawing.Size(111, 17);
            this.printGanttLegendCheckBox.TabIndex = 3;
            this.printGanttLegendCheckBox.Text = "Print Gantt legend";
            this.printGanttLegendCheckBox.UseVisualStyleBackColor = true;
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Enabled = false;
            this.toDateTimePicker.Location = new System.Drawing.Point(286, 115);
            this.toDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.toDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.toDateTimePicker.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(254, 115);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "To: ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "From: ";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Enabled = false;
            this.fromDateTimePicker.Location = new System.Drawing.Point(48, 115);
            this.fromDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.fromDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.fromDateTimePicker.TabIndex = 7;
            // 
            // selectedTimescaleRadioButton
            // 
            this.selectedTimescaleRadioButton.AutoSize = true;
            this.selectedTimescaleRadioButton.Location = new System.Drawing.Point(251, 92);
            this.selectedTimescaleRadioButton.Name = "selectedTimescaleRadioButton";
            this.selectedTimescaleRadioButton.Size = new System.Drawing.Size(152, 17);
            this.selectedTimescaleRadioButton.TabIndex = 6;
            this.selectedTimescaleRadioButton.Text = "Date range selected below";
            this.selectedTimescaleRadioButton.UseVisualStyleBackColor = true;
            this.selectedTimescaleRadioButton.CheckedChanged += new System.EventHandler(this.selectedTimescaleRadioButton_CheckedChanged);
            // 
            // viewerTimescaleRadioButton
            // 
            this.viewerTimescaleRadioButton.AutoSize = true;
            this.viewerTimescaleRadioButton.Location = new System.Drawing.Point(100, 92);
            this.viewerTimescaleRadioButton.Name = "viewerTimescaleRadioButton";
            this.viewerTimescaleRadioButton.Size = new System.Drawing.Size(145, 17);
            this.viewerTimescaleRadioButton.TabIndex = 5;
            this.viewerTimescaleRadioButton.Text = "Same as shown in viewer";
            this.viewerTimescaleRadioButton.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Gantt timescale: ";
            // 
            // entireProjectRadioButton
            // 
            this.entireProjectRadioButton.AutoSize = true;
            this.entireProjectRadioButton.Checked = true;
            this.entireProjectRadioButton.Location = new System.Drawing.Point(6, 92);
            this.entireProjectRadioButton.Name = "entireProjectRadioButton";
            this.entireProjectRadioButton.Size = new System.Drawing.Size(88, 17);
            this.entireProjectRadioButton.TabIndex = 4;
            this.entireProjectRadioButton.TabStop = true;
            this.entireProjectRadioButton.Text = "Entire Project";
            this.entireProjectRadioButton.UseVisualStyleBackColor = true;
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
            this.printAllColumnsCheckBox.TabIndex = 6;
            this.printAllColumnsCheckBox.Text = "Print all sheet columns";
            this.printAllColumnsCheckBox.UseVisualStyleBackColor = true;
            // 
            // fitCellContentsCheckBox
            // 
            this.fitCellContentsCheckBox.AutoSize = true;
            this.fitCellContentsCheckBox.Location = new System.Drawing.Point(286, 19);
            this.fitCellContentsCheckBox.Name = "fitCellContentsCheckBox";
            this.fitCellContentsCheckBox.Size = new System.Drawing.Size(183, 17);
            this.fitCellContentsCheckBox.TabIndex = 5;
            this.fitCellContentsCheckBox.Text = "Adjust columns to fit cell contents";
            this.fitCellContentsCheckBox.UseVisualStyleBackColor = true;
            // 
            // printNotesCheckBox
            // 
            this.printNotesCheckBox.AutoSize = true;
            this.printNotesCheckBox.Location = new System.Drawing.Point(160, 19);
            this.printNotesCheckBox.Name = "printNotesCheckBox";
            this.printNotesCheckBox.Size = new System.Drawing.Size(76, 17);
            this.printNotesCheckBox.TabIndex = 4;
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
            // ProjectPrinterSetupDialog
            // 
            this.ClientSize = new System.Drawing.Size(545, 359);
            this.Controls.Add(this.tableGroupBox);
            this.Controls.Add(this.ganttGroupBox);
            this.Controls.Add(this.pageSetupButton);
            this.Controls.Add(this.scalingGroupBox);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.printPreviewButton);
            this.Controls.Add(this.closeButton);
            this.Name = "ProjectPrinterSetupDialog";
            this.Text = "Project Print Options";
            ((System.ComponentModel.ISupportInitialize)(this.ganttPagesNumericUpDown)).EndInit();
            this.scalingGroupBox.ResumeLayout(false);
            this.scalingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalePercentNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesTallNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesWideNumericUpDown)).EndInit();
            this.ganttGroupBox.ResumeLayout(false);
            this.ganttGroupBox.PerformLayout();
            this.tableGroupBox.ResumeLayout(false);
            this.tableGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }

}
