/*
 * Shows a chart's print options as check boxes and a title box, and exposes each one as a
 * read/write property. The print, preview and page setup buttons each call one method on the chart
 * given to the constructor. Failures from those calls are caught and shown in a message box, so an
 * error never escapes a button handler. The Close button and Escape both close the form with a
 * Cancel result.
 */
using System;
using System.Windows.Forms;

using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard.Controls.Charts
{
	/// <summary>
	/// The print options of one chart, with print, preview and page setup run on that chart. The
	/// chart reads the chosen options back through the public properties while it prints.
	/// </summary>
	public class ChartPrinterSetupDialog : Form
	{
		/// <summary>
		/// Set only in the constructor, so every button handler acts on the same chart.
		/// </summary>
		private BaseChartControl chart;

		private Button closeButton;
		private Button printPreviewButton;
		private Button printButton;
		private Button pageSetupButton;
		private GroupBox optionsGroupBox;
		private CheckBox printerFriendlySettingsCheckBox;
		private CheckBox printBackgroundCheckBox;
		private CheckBox printTitleCheckBox;
		private Label titleLabel;
		private TextBox titleTextBox;
		private CheckBox printLegendCheckBox;
		private GroupBox layoutGroupBox;
		private CheckBox fitToPageCheckBox;
		private CheckBox stretchToFillPageCheckBox;
		private HelpProvider helpProvider1;

		public ChartPrinterSetupDialog(BaseChartControl chart)
		{
			InitializeComponent();

			GraphicsServices.FixScaling(this);

			Icon = ApplicationIcons.favicon;

			helpProvider1.SetHelpKeyword(this, "ProjectDashboardPrint.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			this.chart = chart;
			// Starts the title box with the chart's current title, so an unedited box prints that
			// title; a null chart throws here.
			titleTextBox.Text = chart.GetTitle();
		}

		public bool PrinterFriendlySettings
		{
			get { return printerFriendlySettingsCheckBox.Checked; }
			set { printerFriendlySettingsCheckBox.Checked = value; }
		}

		public bool PrintBackground
		{
			get { return printBackgroundCheckBox.Checked; }
			set { printBackgroundCheckBox.Checked = value; }
		}

		public bool PrintTitle
		{
			get { return printTitleCheckBox.Checked; }
			set { printTitleCheckBox.Checked = value; }
		}

		public string Title
		{
			get { return titleTextBox.Text; }
			set { titleTextBox.Text = value; }
		}

		public bool PrintLegend
		{
			get { return printLegendCheckBox.Checked; }
			set { printLegendCheckBox.Checked = value; }
		}

		/// <summary>
		/// All the chart's items on one page, instead of a page per screenful.
		/// </summary>
		public bool FitToPage
		{
			get { return fitToPageCheckBox.Checked; }
			set { fitToPageCheckBox.Checked = value; }
		}

		/// <summary>
		/// Both this box and fit-to-page start checked, and nothing here makes one depend on the
		/// other.
		/// </summary>
		public bool StretchToFullPage
		{
			get { return stretchToFillPageCheckBox.Checked; }
			set { stretchToFillPageCheckBox.Checked = value; }
		}

		/// <summary>
		/// Only print failures are logged; preview and page setup failures are shown but not
		/// logged.
		/// </summary>
		private void printButton_Click(object sender, EventArgs e)
		{
			try
			{
				chart.PrintChart();
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
				MessageBoxes.PrintingFailed(this, ex.Message);
			}
		}

		private void printPreviewButton_Click(object sender, EventArgs e)
		{
			try
			{
				chart.PrintPreview();
			}
			catch (Exception ex)
			{
				MessageBoxes.PrintingFailed(this, ex.Message);
			}
		}

		private void pageSetupButton_Click(object sender, EventArgs e)
		{
			try
			{
				chart.PrintPageSetup();
			}
			catch (Exception ex)
			{
				MessageBoxes.PrintingFailed(this, ex.Message);
			}
		}

		/// <summary>
		/// Runs only when Checked changes, so the background box stays enabled until this box is
		/// ticked by the user or the PrinterFriendlySettings setter.
		/// </summary>
		private void printerFriendlySettingsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Printer-friendly colours print on white, so the background option is off meanwhile.
			printBackgroundCheckBox.Enabled = !printerFriendlySettingsCheckBox.Checked;
		}

		/// <summary>
		/// The print-title box starts checked and the text box starts enabled, so the two agree
		/// before this first runs.
		/// </summary>
		private void printTitleCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			titleTextBox.Enabled = printTitleCheckBox.Checked;
		}

		/// <summary>
		/// Closing needs no handler, because closeButton's DialogResult of Cancel closes the form,
		/// and as CancelButton it also answers Escape.
		/// </summary>
		private void InitializeComponent()
		{
			this.closeButton = new Button();
			this.printPreviewButton = new Button();
			this.printButton = new Button();
			this.pageSetupButton = new Button();
			this.optionsGroupBox = new GroupBox();
			this.printerFriendlySettingsCheckBox = new CheckBox();
			this.printBackgroundCheckBox = new CheckBox();
			this.printTitleCheckBox = new CheckBox();
			this.titleLabel = new Label();
			this.titleTextBox = new TextBox();
			this.printLegendCheckBox = new CheckBox();
			this.layoutGroupBox = new GroupBox();
			this.fitToPageCheckBox = new CheckBox();
			this.stretchToFillPageCheckBox = new CheckBox();
			this.helpProvider1 = new HelpProvider();
			this.optionsGroupBox.SuspendLayout();
			this.layoutGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// printerFriendlySettingsCheckBox
			// 
			this.printerFriendlySettingsCheckBox.AutoSize = true;
			this.printerFriendlySettingsCheckBox.Location = new System.Drawing.Point(6, 19);
			this.printerFriendlySettingsCheckBox.Name = "printerFriendlySettingsCheckBox";
			this.printerFriendlySettingsCheckBox.TabIndex = 0;
			this.printerFriendlySettingsCheckBox.Text = "Use black and white 'printer friendly' colors";
			this.printerFriendlySettingsCheckBox.CheckedChanged += new EventHandler(this.printerFriendlySettingsCheckBox_CheckedChanged);
			// 
			// printBackgroundCheckBox
			// 
			this.printBackgroundCheckBox.AutoSize = true;
			this.printBackgroundCheckBox.Location = new System.Drawing.Point(6, 42);
			this.printBackgroundCheckBox.Name = "printBackgroundCheckBox";
			this.printBackgroundCheckBox.TabIndex = 1;
			this.printBackgroundCheckBox.Text = "Print background";
			// 
			// printTitleCheckBox
			// 
			this.printTitleCheckBox.AutoSize = true;
			this.printTitleCheckBox.Checked = true;
			this.printTitleCheckBox.Location = new System.Drawing.Point(6, 65);
			this.printTitleCheckBox.Name = "printTitleCheckBox";
			this.printTitleCheckBox.TabIndex = 2;
			this.printTitleCheckBox.Text = "Print title";
			this.printTitleCheckBox.CheckedChanged += new EventHandler(this.printTitleCheckBox_CheckedChanged);
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new System.Drawing.Point(91, 66);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Text = "Title text:";
			// 
			// titleTextBox
			// 
			this.titleTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.titleTextBox.Location = new System.Drawing.Point(156, 63);
			this.titleTextBox.MaxLength = 200;
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(272, 20);
			this.titleTextBox.TabIndex = 3;
			// 
			// printLegendCheckBox
			// 
			this.printLegendCheckBox.AutoSize = true;
			this.printLegendCheckBox.Checked = true;
			this.printLegendCheckBox.Location = new System.Drawing.Point(6, 88);
			this.printLegendCheckBox.Name = "printLegendCheckBox";
			this.printLegendCheckBox.TabIndex = 4;
			this.printLegendCheckBox.Text = "Print legend";
			// 
			// optionsGroupBox
			// 
			this.optionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.optionsGroupBox.Controls.Add(this.printerFriendlySettingsCheckBox);
			this.optionsGroupBox.Controls.Add(this.printBackgroundCheckBox);
			this.optionsGroupBox.Controls.Add(this.printTitleCheckBox);
			this.optionsGroupBox.Controls.Add(this.titleLabel);
			this.optionsGroupBox.Controls.Add(this.titleTextBox);
			this.optionsGroupBox.Controls.Add(this.printLegendCheckBox);
			this.optionsGroupBox.Location = new System.Drawing.Point(12, 12);
			this.optionsGroupBox.Name = "optionsGroupBox";
			this.optionsGroupBox.Size = new System.Drawing.Size(434, 114);
			this.optionsGroupBox.TabIndex = 0;
			this.optionsGroupBox.TabStop = false;
			this.optionsGroupBox.Text = "Options";
			// 
			// fitToPageCheckBox
			// 
			this.fitToPageCheckBox.AutoSize = true;
			this.fitToPageCheckBox.Checked = true;
			this.fitToPageCheckBox.Location = new System.Drawing.Point(6, 19);
			this.fitToPageCheckBox.Name = "fitToPageCheckBox";
			this.fitToPageCheckBox.TabIndex = 0;
			this.fitToPageCheckBox.Text = "Fit chart to one page";
			// 
			// stretchToFillPageCheckBox
			// 
			this.stretchToFillPageCheckBox.AutoSize = true;
			this.stretchToFillPageCheckBox.Checked = true;
			this.stretchToFillPageCheckBox.Location = new System.Drawing.Point(200, 19);
			this.stretchToFillPageCheckBox.Name = "stretchToFillPageCheckBox";
			this.stretchToFillPageCheckBox.TabIndex = 1;
			this.stretchToFillPageCheckBox.Text = "Stretch to fill page";
			// 
			// layoutGroupBox
			// 
			this.layoutGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.layoutGroupBox.Controls.Add(this.fitToPageCheckBox);
			this.layoutGroupBox.Controls.Add(this.stretchToFillPageCheckBox);
			this.layoutGroupBox.Location = new System.Drawing.Point(12, 132);
			this.layoutGroupBox.Name = "layoutGroupBox";
			this.layoutGroupBox.Size = new System.Drawing.Size(434, 46);
			this.layoutGroupBox.TabIndex = 1;
			this.layoutGroupBox.TabStop = false;
			this.layoutGroupBox.Text = "Scaling/Layout";
			// 
			// printPreviewButton
			// 
			this.printPreviewButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.printPreviewButton.Location = new System.Drawing.Point(12, 189);
			this.printPreviewButton.Name = "printPreviewButton";
			this.printPreviewButton.Size = new System.Drawing.Size(102, 23);
			this.printPreviewButton.TabIndex = 2;
			this.printPreviewButton.Text = "Print Preview";
			this.printPreviewButton.Click += new EventHandler(this.printPreviewButton_Click);
			// 
			// pageSetupButton
			// 
			this.pageSetupButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.pageSetupButton.Location = new System.Drawing.Point(120, 189);
			this.pageSetupButton.Name = "pageSetupButton";
			this.pageSetupButton.Size = new System.Drawing.Size(99, 23);
			this.pageSetupButton.TabIndex = 3;
			this.pageSetupButton.Text = "Page Setup";
			this.pageSetupButton.Click += new EventHandler(this.pageSetupButton_Click);
			// 
			// printButton
			// 
			this.printButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.printButton.Location = new System.Drawing.Point(290, 189);
			this.printButton.Name = "printButton";
			this.printButton.Size = new System.Drawing.Size(75, 23);
			this.printButton.TabIndex = 4;
			this.printButton.Text = "Print...";
			this.printButton.Click += new EventHandler(this.printButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(371, 189);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 5;
			this.closeButton.Text = "Close";
			// 
			// ChartPrinterSetupDialog
			// 
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(458, 224);
			this.Controls.Add(this.optionsGroupBox);
			this.Controls.Add(this.layoutGroupBox);
			this.Controls.Add(this.printPreviewButton);
			this.Controls.Add(this.pageSetupButton);
			this.Controls.Add(this.printButton);
			this.Controls.Add(this.closeButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChartPrinterSetupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Print Chart";
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			this.layoutGroupBox.ResumeLayout(false);
			this.layoutGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
