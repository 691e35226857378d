/*
 * A modal form for choosing dashboard print options, which also runs the print, page setup and
 * preview dialogs on a PrintDocument passed in by the caller. The constructor points the document
 * and the print and page setup dialogs at one shared PrinterSettings, and points the preview
 * dialog at the document. Each public option property reads or writes its control directly, so
 * values set before ShowDialog become the starting state and values read afterwards are the user's
 * last choices. CheckedChanged handlers enable or disable the options that do not apply to the
 * chosen layout or colour mode. The Close button's DialogResult is Cancel, so closing the form
 * that way returns Cancel.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
	/// <summary>
	/// Edits the dashboard print options and runs print, preview and page setup on a PrintDocument
	/// supplied by the caller. The caller reads the chosen options back through the public
	/// properties.
	/// </summary>
	public class DashboardPrinterSetupDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds toolTip1, which is the only component added to it, and Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button printPreviewButton;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.CheckBox printerFriendlySettingsCheckBox;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.Button pageSetupButton;
		/// <summary>
		/// Owned by the caller: Dispose does not release it, and the constructor changes its page
		/// settings and printer settings.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDoc;
		private System.Windows.Forms.GroupBox tableGroupBox;
		private System.Windows.Forms.CheckBox printLegendCheckBox;
		private System.Windows.Forms.CheckBox stretchChartToFillPageCheckBox;
		private System.Windows.Forms.CheckBox printChartTitleCheckBox;
		private System.Windows.Forms.CheckBox fitToPageCheckBox;
		private System.Windows.Forms.CheckBox printBackgroundCheckBox;
		private System.Windows.Forms.RadioButton dashboardLayoutRadioButton;
		private System.Windows.Forms.RadioButton oneChartPerPageRadioButton;
		private System.Windows.Forms.GroupBox layoutGoupBox;
		private System.Windows.Forms.CheckBox stretchToFillPageCheckBox;
		private System.Windows.Forms.CheckBox showEntireChartCheckBox;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox printTitleCheckBox;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.TextBox titleTextBox;

		/// <summary>
		/// The controls in Controls are disposed by the base Form; only the components container is
		/// released here.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardPrinterSetupDialog));
            this.closeButton = new System.Windows.Forms.Button();
            this.printPreviewButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.printerFriendlySettingsCheckBox = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.pageSetupButton = new System.Windows.Forms.Button();
            this.tableGroupBox = new System.Windows.Forms.GroupBox();
            this.printTitleCheckBox = new System.Windows.Forms.CheckBox();
            this.printBackgroundCheckBox = new System.Windows.Forms.CheckBox();
            this.printChartTitleCheckBox = new System.Windows.Forms.CheckBox();
            this.printLegendCheckBox = new System.Windows.Forms.CheckBox();
            this.fitToPageCheckBox = new System.Windows.Forms.CheckBox();
            this.stretchChartToFillPageCheckBox = new System.Windows.Forms.CheckBox();
            this.dashboardLayoutRadioButton = new System.Windows.Forms.RadioButton();
            this.oneChartPerPageRadioButton = new System.Windows.Forms.RadioButton();
            this.layoutGoupBox = new System.Windows.Forms.GroupBox();
            this.showEntireChartCheckBox = new System.Windows.Forms.CheckBox();
            this.stretchToFillPageCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.titleLabel = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.tableGroupBox.SuspendLayout();
            this.layoutGoupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(471, 229);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.printPreviewButton.Location = new System.Drawing.Point(12, 229);
            this.printPreviewButton.Name = "printPreviewButton";
            this.printPreviewButton.Size = new System.Drawing.Size(102, 23);
            this.printPreviewButton.TabIndex = 2;
            this.printPreviewButton.Text = "Print Preview";
            this.printPreviewButton.UseVisualStyleBackColor = true;
            this.printPreviewButton.Click += new System.EventHandler(this.printPreviewButton_Click);
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.Location = new System.Drawing.Point(390, 229);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(75, 23);
            this.printButton.TabIndex = 4;
            this.printButton.Text = "Print...";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // printerFriendlySettingsCheckBox
            // 
            this.printerFriendlySettingsCheckBox.AutoSize = true;
            this.printerFriendlySettingsCheckBox.Location = new System.Drawing.Point(6, 19);
            this.printerFriendlySettingsCheckBox.Name = "printerFriendlySettingsCheckBox";
            this.printerFriendlySettingsCheckBox.Size = new System.Drawing.Size(226, 17);
            this.printerFriendlySettingsCheckBox.TabIndex = 1;
            this.printerFriendlySettingsCheckBox.Text = "Use black and white \'printer friendly\' colors";
            this.printerFriendlySettingsCheckBox.UseVisualStyleBackColor = true;
            this.printerFriendlySettingsCheckBox.CheckedChanged += new System.EventHandler(this.printerFriendlySettingsCheckBox_CheckedChanged);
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
            this.pageSetupButton.Location = new System.Drawing.Point(120, 229);
            this.pageSetupButton.Name = "pageSetupButton";
            this.pageSetupButton.Size = new System.Drawing.Size(99, 23);
            this.pageSetupButton.TabIndex = 3;
            this.pageSetupButton.Text = "Page Setup";
            this.pageSetupButton.UseVisualStyleBackColor = true;
            this.pageSetupButton.Click += new System.EventHandler(this.pageSetupButton_Click);
            // 
            // tableGroupBox
            // 
            this.tableGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableGroupBox.Controls.Add(this.titleLabel);
            this.tableGroupBox.Controls.Add(this.titleTextBox);
            this.tableGroupBox.Controls.Add(this.printTitleCheckBox);
            this.tableGroupBox.Controls.Add(this.printBackgroundCheckBox);
            this.tableGroupBox.Controls.Add(this.printChartTitleCheckBox);
            this.tableGroupBox.Controls.Add(this.printLegendCheckBox);
            this.tableGroupBox.Controls.Add(this.printerFriendlySettingsCheckBox);
            this.tableGroupBox.Location = new System.Drawing.Point(12, 12);
            this.tableGroupBox.Name = "tableGroupBox";
            this.tableGroupBox.Size = new System.Drawing.Size(534, 136);
            this.tableGroupBox.TabIndex = 0;
            this.tableGroupBox.TabStop = false;
            this.tableGroupBox.Text = "Options";
            // 
            // printTitleCheckBox
            // 
            this.printTitleCheckBox.AutoSize = true;
            this.printTitleCheckBox.Checked = true;
            this.printTitleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printTitleCheckBox.Location = new System.Drawing.Point(6, 65);
            this.printTitleCheckBox.Name = "printTitleCheckBox";
            this.printTitleCheckBox.Size = new System.Drawing.Size(66, 17);
            this.printTitleCheckBox.TabIndex = 10;
            this.printTitleCheckBox.Text = "Print title";
            this.printTitleCheckBox.UseVisualStyleBackColor = true;
            // 
            // printBackgroundCheckBox
            // 
            this.printBackgroundCheckBox.AutoSize = true;
            this.printBackgroundCheckBox.Location = new System.Drawing.Point(6, 42);
            this.printBackgroundCheckBox.Name = "printBackgroundCheckBox";
            this.printBackgroundCheckBox.Size = new System.Drawing.Size(107, 17);
            this.printBackgroundCheckBox.TabIndex = 9;
            this.printBackgroundCheckBox.Text = "Print background";
            this.printBackgroundCheckBox.UseVisualStyleBackColor = true;
            // 
            // printChartTitleCheckBox
            // 
            this.printChartTitleCheckBox.AutoSize = true;
            this.printChartTitleCheckBox.Checked = true;
            this.printChartTitleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printChartTitleCheckBox.Location = new System.Drawing.Point(6, 88);
            this.printChartTitleCheckBox.Name = "printChartTitleCheckBox";
            this.printChartTitleCheckBox.Size = new System.Drawing.Size(98, 17);
            this.printChartTitleCheckBox.TabIndex = 7;
            this.printChartTitleCheckBox.Text = "Print chart titles";
            this.printChartTitleCheckBox.UseVisualStyleBackColor = true;
            // 
            // printLegendCheckBox
            // 
            this.printLegendCheckBox.AutoSize = true;
            this.printLegendCheckBox.Checked = true;
            this.printLegendCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printLegendCheckBox.Location = new System.Drawing.Point(6, 111);
            this.printLegendCheckBox.Name = "printLegendCheckBox";
            this.printLegendCheckBox.Size = new System.Drawing.Size(82, 17);
            this.printLegendCheckBox.TabIndex = 2;
            this.printLegendCheckBox.Text = "Print legend";
            this.printLegendCheckBox.UseVisualStyleBackColor = true;
            // 
            // fitToPageCheckBox
            // 
            this.fitToPageCheckBox.AutoSize = true;
            this.fitToPageCheckBox.Checked = true;
            this.fitToPageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fitToPageCheckBox.Location = new System.Drawing.Point(163, 42);
            this.fitToPageCheckBox.Name = "fitToPageCheckBox";
            this.fitToPageCheckBox.Size = new System.Drawing.Size(151, 17);
            this.fitToPageCheckBox.TabIndex = 8;
            this.fitToPageCheckBox.Text = "Fit each chart to one page";
            this.fitToPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // stretchChartToFillPageCheckBox
            // 
            this.stretchChartToFillPageCheckBox.AutoSize = true;
            this.stretchChartToFillPageCheckBox.Checked = true;
            this.stretchChartToFillPageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stretchChartToFillPageCheckBox.Location = new System.Drawing.Point(340, 42);
            this.stretchChartToFillPageCheckBox.Name = "stretchChartToFillPageCheckBox";
            this.stretchChartToFillPageCheckBox.Size = new System.Drawing.Size(165, 17);
            this.stretchChartToFillPageCheckBox.TabIndex = 6;
            this.stretchChartToFillPageCheckBox.Text = "Stretch each chart to fill page";
            this.stretchChartToFillPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // dashboardLayoutRadioButton
            // 
            this.dashboardLayoutRadioButton.AutoSize = true;
            this.dashboardLayoutRadioButton.Location = new System.Drawing.Point(6, 19);
            this.dashboardLayoutRadioButton.Name = "dashboardLayoutRadioButton";
            this.dashboardLayoutRadioButton.Size = new System.Drawing.Size(135, 17);
            this.dashboardLayoutRadioButton.TabIndex = 10;
            this.dashboardLayoutRadioButton.Text = "Layout as in dashboard";
            this.dashboardLayoutRadioButton.UseVisualStyleBackColor = true;
            this.dashboardLayoutRadioButton.CheckedChanged += new System.EventHandler(this.dashboardLayoutRadioButton_CheckedChanged);
            // 
            // oneChartPerPageRadioButton
            // 
            this.oneChartPerPageRadioButton.AutoSize = true;
            this.oneChartPerPageRadioButton.Checked = true;
            this.oneChartPerPageRadioButton.Location = new System.Drawing.Point(5, 42);
            this.oneChartPerPageRadioButton.Name = "oneChartPerPageRadioButton";
            this.oneChartPerPageRadioButton.Size = new System.Drawing.Size(117, 17);
            this.oneChartPerPageRadioButton.TabIndex = 11;
            this.oneChartPerPageRadioButton.TabStop = true;
            this.oneChartPerPageRadioButton.Text = "One chart per page";
            this.oneChartPerPageRadioButton.UseVisualStyleBackColor = true;
            this.oneChartPerPageRadioButton.CheckedChanged += new System.EventHandler(this.oneChartPerPageRadioButton_CheckedChanged);
            // 
            // layoutGoupBox
            // 
            this.layoutGoupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutGoupBox.Controls.Add(this.showEntireChartCheckBox);
            this.layoutGoupBox.Controls.Add(this.stretchToFillPageCheckBox);
            this.layoutGoupBox.Controls.Add(this.oneChartPerPageRadioButton);
            this.layoutGoupBox.Controls.Add(this.fitToPageCheckBox);
            this.layoutGoupBox.Controls.Add(this.dashboardLayoutRadioButton);
            this.layoutGoupBox.Controls.Add(this.stretchChartToFillPageCheckBox);
            this.layoutGoupBox.Location = new System.Drawing.Point(12, 154);
            this.layoutGoupBox.Name = "layoutGoupBox";
            this.layoutGoupBox.Size = new System.Drawing.Size(534, 69);
            this.layoutGoupBox.TabIndex = 6;
            this.layoutGoupBox.TabStop = false;
            this.layoutGoupBox.Text = "Scaling/Layout";
            // 
            // showEntireChartCheckBox
            // 
            this.showEntireChartCheckBox.AutoSize = true;
            this.showEntireChartCheckBox.Checked = true;
            this.showEntireChartCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showEntireChartCheckBox.Enabled = false;
            this.showEntireChartCheckBox.Location = new System.Drawing.Point(163, 20);
            this.showEntireChartCheckBox.Name = "showEntireChartCheckBox";
            this.showEntireChartCheckBox.Size = new System.Drawing.Size(109, 17);
            this.showEntireChartCheckBox.TabIndex = 13;
            this.showEntireChartCheckBox.Text = "Show entire chart";
            this.showEntireChartCheckBox.UseVisualStyleBackColor = true;
            // 
            // stretchToFillPageCheckBox
            // 
            this.stretchToFillPageCheckBox.AutoSize = true;
            this.stretchToFillPageCheckBox.Checked = true;
            this.stretchToFillPageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stretchToFillPageCheckBox.Enabled = false;
            this.stretchToFillPageCheckBox.Location = new System.Drawing.Point(340, 19);
            this.stretchToFillPageCheckBox.Name = "stretchToFillPageCheckBox";
            this.stretchToFillPageCheckBox.Size = new System.Drawing.Size(111, 17);
            this.stretchToFillPageCheckBox.TabIndex = 12;
            this.stretchToFillPageCheckBox.Text = "Stretch to fill page";
            this.stretchToFillPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(91, 66);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(50, 13);
            this.titleLabel.TabIndex = 13;
            this.titleLabel.Text = "Title text:";
            // 
            // titleTextBox
            // 
            this.titleTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.titleTextBox.Location = new System.Drawing.Point(156, 63);
            this.titleTextBox.MaxLength = 200;
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(372, 20);
            this.titleTextBox.TabIndex = 12;
            // 
            // DashboardPrinterSetupDialog
            // 
            this.ClientSize = new System.Drawing.Size(558, 264);
            this.Controls.Add(this.layoutGoupBox);
            this.Controls.Add(this.tableGroupBox);
            this.Controls.Add(this.pageSetupButton);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.printPreviewButton);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DashboardPrinterSetupDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dashboard Print Options";
            this.tableGroupBox.ResumeLayout(false);
            this.tableGroupBox.PerformLayout();
            this.layoutGoupBox.ResumeLayout(false);
            this.layoutGoupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A new instance is made for each dialog and is replaced only through the PrinterSettings
		/// property.
		/// </summary>
		private System.Drawing.Printing.PrinterSettings printerSettings = new PrinterSettings();

		/// <summary>
		/// printDoc must not be null, because it is dereferenced at once when its PrinterSettings
		/// is assigned.
		/// </summary>
		public DashboardPrinterSetupDialog(PrintDocument printDoc)
		{
			InitializeComponent();
            
            GraphicsServices.FixScaling(this);

            Icon = ApplicationIcons.favicon;

 			// Pressing F1 on the form opens this topic in the help file set by HelpNamespace.
 			helpProvider1.SetHelpKeyword(this, "ProjectDashboardPrint.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			this.printDoc = printDoc;
			// The document and all three dialogs share one PrinterSettings instance; page setup
			// edits the document's own page settings. Margins are in hundredths of an inch, so 50
			// gives half an inch on each side.
			this.printDoc.PrinterSettings = printerSettings;
			// These defaults are written to the caller's document, so they stay after this dialog
			// closes.
			printDoc.DefaultPageSettings.Landscape = true;
			printDoc.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
			printDoc.QueryPageSettings += PrinterBase.TurnLandscapePaperForPreview;
			// The dialog takes the document's settings, which are already the shared instance, so
			// the next line assigns the same object again.
			printDialog.Document = printDoc;
			printDialog.PrinterSettings = printerSettings;
			pageSetupDialog.Document = printDoc;
			pageSetupDialog.PrinterSettings = printerSettings;
			printPreviewDialog.Document = printDoc;
            // The preview is sized to 75% of the primary screen, but never below 800x600. A
            // 1920x1080 screen gives 1440x810; a 1024x768 screen gives 800x600, because 768 × 0.75
            // = 576 is raised to 600.
            printPreviewDialog.Width = (int)Math.Max(SystemInformation.PrimaryMonitorSize.Width * 0.75, 800);
            printPreviewDialog.Height = (int)Math.Max(SystemInformation.PrimaryMonitorSize.Height * 0.75, 600);
		}

		/// <summary>
		/// AllowSomePages lets the user choose a page range, and that range is stored in the shared
		/// PrinterSettings.
		/// </summary>
		private void printButton_Click(object sender, System.EventArgs e)
		{
			// Printing starts only when the user confirms the print dialog. A failure is logged
			// and shown in a message box, as preview and page setup failures are.
			if(printDialog.ShowDialog() == DialogResult.OK) {
				try {
					// Print raises the document's page events, which run before control returns to
					// this dialog.
					printDoc.Print();
				} catch (Exception ex) {
                    Logging.Log(ex);
					MessageBoxes.PrintingFailed(this, ex.Message);
				}
			}
		}

		/// <summary>
		/// Assigning Checked raises CheckedChanged, so setting this property also enables or
		/// disables the background option.
		/// </summary>
		public bool PrinterFriendlySettings
		{
			get
			{
				return printerFriendlySettingsCheckBox.Checked;
			}
			set
			{
				printerFriendlySettingsCheckBox.Checked = value;
			}
		}

		public bool PrintLegend
		{
			get
			{
				return printLegendCheckBox.Checked;
			}
			set
			{
				printLegendCheckBox.Checked = value;
			}
		}

		public bool PrintTitle
		{
			get
			{
				return printTitleCheckBox.Checked;
			}
			set
			{
				printTitleCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// MaxLength limits only what the user types to 200 characters; a string assigned here is
		/// not shortened.
		/// </summary>
		public string Title
		{
			get
			{
				return titleTextBox.Text;
			}
			set
			{
				titleTextBox.Text = value;
			}
		}

		public bool PrintChartTitle
		{
			get
			{
				return printChartTitleCheckBox.Checked;
			}
			set
			{
				printChartTitleCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Maps to the dashboard-layout stretch box, while StretchChartToFullPage maps to the
		/// per-chart stretch box.
		/// </summary>
		public bool StretchToFullPage
		{
			get
			{
				return stretchToFillPageCheckBox.Checked;
			}
			set
			{
				stretchToFillPageCheckBox.Checked = value;
			}
		}

		public bool StretchChartToFullPage
		{
			get
			{
				return stretchChartToFillPageCheckBox.Checked;
			}
			set
			{
				stretchChartToFillPageCheckBox.Checked = value;
			}
		}

		public bool FitToPage
		{
			get
			{
				return fitToPageCheckBox.Checked;
			}
			set
			{
				fitToPageCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Starts checked and disabled, so it reads true even while one chart per page is selected.
		/// </summary>
		public bool ShowEntireChart
		{
			get
			{
				return showEntireChartCheckBox.Checked;
			}
			set
			{
				showEntireChartCheckBox.Checked = value;
			}
		}

		public bool PrintBackground
		{
			get
			{
				return printBackgroundCheckBox.Checked;
			}
			set
			{
				printBackgroundCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Both radio buttons sit in the same group box. Setting one to true unchecks the other,
		/// but setting one to false leaves neither checked.
		/// </summary>
		public bool PrintCurrentView
		{
			get
			{
				return dashboardLayoutRadioButton.Checked;
			}
			set
			{
				dashboardLayoutRadioButton.Checked = value;
			}
		}

		/// <summary>
		/// Setting this to true unchecks the dashboard button, and both CheckedChanged handlers
		/// update the enabled states.
		/// </summary>
		public bool PrintOneChartPerPage
		{
			get
			{
				return oneChartPerPageRadioButton.Checked;
			}
			set
			{
				oneChartPerPageRadioButton.Checked = value;
			}
		}

		private void printPreviewButton_Click(object sender, System.EventArgs e)
		{
            ShowPrintPreviewDialog();
		}

		/// <summary>
		/// The preview dialog has no separate settings to update because it prints through the
		/// document.
		/// </summary>
		public PrinterSettings PrinterSettings
		{
			get
			{
				return printerSettings;
			}
			set
			{
				// A null value is ignored, and the current settings are kept.
				if (value != null)
				{
					printerSettings = value;
					printDoc.PrinterSettings = printerSettings;
					printDialog.PrinterSettings = printerSettings;
					pageSetupDialog.PrinterSettings = printerSettings;
				}
			}
		}

		private void pageSetupButton_Click(object sender, System.EventArgs e)
		{
            ShowPageSetupDialog();
		}

		/// <summary>
		/// Public, so a caller can open the preview without the buttons; a failure here is shown in
		/// a message box but not logged.
		/// </summary>
		public void ShowPrintPreviewDialog()
		{
			try
			{
				PrinterBase.ShowPreview(printPreviewDialog, this);
			}
			catch (Exception ex)
			{
				MessageBoxes.PrintingFailed(this, ex.Message);
			}
		}

		/// <summary>
		/// The page setup dialog edits the document's DefaultPageSettings, which the constructor
		/// set to landscape with half-inch margins.
		/// </summary>
		public void ShowPageSetupDialog()
		{
			try
			{
				pageSetupDialog.ShowDialog(this);
			}
			catch (Exception ex)
			{
                MessageBoxes.PrintingFailed(this, ex.Message);
			}
		}

		private void printerFriendlySettingsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The background option is disabled while printer-friendly colours are on, and its
			// checked state is kept.
			printBackgroundCheckBox.Enabled = !printerFriendlySettingsCheckBox.Checked;
		}

		/// <summary>
		/// Both radio handlers fire on a switch. For example, choosing the dashboard layout enables
		/// "show entire chart" and "stretch to fill" and disables fit and per-chart stretch.
		/// </summary>
		private void dashboardLayoutRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// "Show entire chart" and "stretch to fill" apply only to the dashboard layout, while
			// per-chart fit and stretch apply only to one chart per page.
			showEntireChartCheckBox.Enabled = dashboardLayoutRadioButton.Checked;
			stretchToFillPageCheckBox.Enabled = dashboardLayoutRadioButton.Checked;
			stretchChartToFillPageCheckBox.Enabled = !dashboardLayoutRadioButton.Checked;
			fitToPageCheckBox.Enabled = !dashboardLayoutRadioButton.Checked;
		}

		/// <summary>
		/// At start one chart per page is checked, and the designer already leaves the
		/// dashboard-only boxes disabled, which matches what this handler would set.
		/// </summary>
		private void oneChartPerPageRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// This reads the dashboard button, as the other handler does, so whichever handler
			// fires last leaves the same enabled states.
			showEntireChartCheckBox.Enabled = dashboardLayoutRadioButton.Checked;
			stretchToFillPageCheckBox.Enabled = dashboardLayoutRadioButton.Checked;
			stretchChartToFillPageCheckBox.Enabled = !dashboardLayoutRadioButton.Checked;
			fitToPageCheckBox.Enabled = !dashboardLayoutRadioButton.Checked;
		}
	}
}
