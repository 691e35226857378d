using MileMex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia;

namespace DashBoard
{
	/// <summary>
	/// Summary description for Export2Excel.
	/// </summary>
	public partial class Export2Excel : System.Windows.Forms.Form, IExportData
	{
		#region " WINDOWS FORM DESIGNER GENERATED CODE "
		

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button doneButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button ExportButton;
		private System.Windows.Forms.GroupBox exportOptionsGroupBox;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.NumericUpDown blankRowsNumericUpDown;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button configureCustomColorsButton;
		private System.Windows.Forms.RadioButton useCustomColorsRadioButton;
		private System.Windows.Forms.RadioButton noColoringRadioButton;
		private System.Windows.Forms.CheckBox autoFitCheckBox;
		private System.Windows.Forms.CheckBox maintainOutlineIndentCheckBox;
		private System.Windows.Forms.TabControl optionsTabControl;
		private System.Windows.Forms.TabPage taskColumnsTabPage;
		private System.Windows.Forms.CheckBox exportViewerTaskColumnsCheckBox;
		private System.Windows.Forms.Label selectTaskColumnsLabel;
		private System.Windows.Forms.CheckedListBox taskColumnCheckedListBox;
		private System.Windows.Forms.CheckBox exportAllTaskColumnsCheckBox;
		private System.Windows.Forms.TabPage resourceColumnsTabPage;
		private System.Windows.Forms.CheckBox exportViewerResourceColumnsCheckBox;
		private System.Windows.Forms.Label selectResourceColumnsLabel;
		private System.Windows.Forms.CheckedListBox resourceColumnsCheckedListBox;
		private System.Windows.Forms.CheckBox exportAllResourceColumnsCheckBox;
		private System.Windows.Forms.TabPage taskTimephasedTabPage;
		private System.Windows.Forms.GroupBox tpTasksIncludeGroupBox;
		private System.Windows.Forms.CheckBox exportTimephasedSummaryTasksCheckBox;
		private System.Windows.Forms.CheckBox exportTimephasedTasksCheckBox;
		private System.Windows.Forms.CheckBox exportTimephasedTaskAssignmentsCheckBox;
		private System.Windows.Forms.TabControl taskTimephasedFieldsTabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.CheckBox exportViewerTaskUsageColumnsCheckBox;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckedListBox timephasedTaskColumnsCheckedListBox;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.CheckedListBox timephasedTaskFieldsCheckedListBox;
		private System.Windows.Forms.GroupBox timephasedTaskTimelineGroupBox;
		private DashBoard.TimeScaleTierFormattingControl taskTPTimeScaleTierFormattingControl;
		private System.Windows.Forms.RadioButton taskTPEntireProjectRadioButton;
		private System.Windows.Forms.DateTimePicker taskTPToDateTimePicker;
		private System.Windows.Forms.RadioButton taskTPSelectedTimescaleRadioButton;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker taskTPFromDateTimePicker;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage resourceTimephasedTabPage;
		private System.Windows.Forms.GroupBox tpResourcesIncludeGroupBox;
		private System.Windows.Forms.CheckBox exportTimephasedResourcesCheckBox;
		private System.Windows.Forms.CheckBox exportTimephasedResourceAssignmentsCheckBox;
		private System.Windows.Forms.TabControl resourceTimephasedFieldsTabControl;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.CheckBox exportViewerResourceUsageColumnsCheckBox;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckedListBox timephasedResourceColumnsCheckedListBox;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.CheckedListBox timephasedResourceFieldsCheckedListBox;
		private System.Windows.Forms.GroupBox timephasedResourceTimelineGroupBox;
		private DashBoard.TimeScaleTierFormattingControl resourceTPTimeScaleTierFormattingControl;
		private System.Windows.Forms.RadioButton resourceTPEntireProjectRadioButton;
		private System.Windows.Forms.DateTimePicker resourceTPToDateTimePicker;
		private System.Windows.Forms.RadioButton resourceTPSelectedTimescaleRadioButton;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.DateTimePicker resourceTPFromDateTimePicker;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TabPage changeHistoryColumnsTabPage;
		private System.Windows.Forms.CheckBox exportViewerChangeHistoryColumnsCheckBox;
		private System.Windows.Forms.CheckBox includePendingSuggestionsCheckBox;
		private System.Windows.Forms.CheckBox includeChangeInfoCheckBox;
		private System.Windows.Forms.CheckBox onlyChangedTasksCheckBox;
		private System.Windows.Forms.Label selectChangeHistoryColumnsLabel;
		private System.Windows.Forms.CheckBox excludeParentTasksCheckBox;
		private System.Windows.Forms.CheckedListBox changeHistoryColumnsCheckedListBox;
		private System.Windows.Forms.RadioButton oneChangePerLineRadioButton;
		private System.Windows.Forms.CheckBox exportAllChangeHistoryColumnsCheckBox;
		private System.Windows.Forms.RadioButton groupChangesRadioButton;
		private System.Windows.Forms.CheckBox exportAllChangedColumnsCheckBox;
		private System.Windows.Forms.CheckBox IncludeHeaderCheckbox;
		private System.Windows.Forms.GroupBox exportGroupBox;
		private System.Windows.Forms.TextBox ResourceTimephasedRangeNameTextBox;
		private System.Windows.Forms.TextBox ResourceTimephasedSheetNameTextBox;
		private System.Windows.Forms.CheckBox exportResourceTPDataCheckBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox TaskTimephasedRangeNameTextBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox TaskTimephasedSheetNameTextBox;
		private System.Windows.Forms.CheckBox exportTaskTimephasedDataCheckBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox TaskHistoryRangeNameTextBox;
		private System.Windows.Forms.TextBox ResourceRangeNameTextBox;
		private System.Windows.Forms.TextBox TaskRangeNameTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TaskHistorySheetNameTextbox;
		private System.Windows.Forms.TextBox ResourceSheetNameTextbox;
		private System.Windows.Forms.TextBox TaskSheetTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button browseExcelButton;
		private System.Windows.Forms.TextBox exportExcelTextBox;
		private System.Windows.Forms.CheckBox exportChangeHistoryCheckBox;
		private System.Windows.Forms.CheckBox exportResourcesCheckBox;
		private System.Windows.Forms.CheckBox exportTasksCheckBox;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button getTemplatesButton;
		private System.Windows.Forms.LinkLabel moreTemplatesLinkLabel;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private MileMex.WindowStateManager windowStateManager1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            GanttDateTimeFormatter.FormatInfo formatInfo1 = new GanttDateTimeFormatter.FormatInfo();
            this.doneButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ExportButton = new System.Windows.Forms.Button();
            this.exportOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.blankRowsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.configureCustomColorsButton = new System.Windows.Forms.Button();
            this.useCustomColorsRadioButton = new System.Windows.Forms.RadioButton();
            this.noColoringRadioButton = new System.Windows.Forms.RadioButton();
            this.autoFitCheckBox = new System.Windows.Forms.CheckBox();
            this.maintainOutlineIndentCheckBox = new System.Windows.Forms.CheckBox();
            this.optionsTabControl = new System.Windows.Forms.TabControl();
            this.taskColumnsTabPage = new System.Windows.Forms.TabPage();
            this.exportViewerTaskColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.selectTaskColumnsLabel = new System.Windows.Forms.Label();
            this.taskColumnCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.exportAllTaskColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.resourceColumnsTabPage = new System.Windows.Forms.TabPage();
            this.exportViewerResourceColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.selectResourceColumnsLabel = new System.Windows.Forms.Label();
            this.resourceColumnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.exportAllResourceColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.taskTimephasedTabPage = new System.Windows.Forms.TabPage();
            this.tpTasksIncludeGroupBox = new System.Windows.Forms.GroupBox();
            this.exportTimephasedSummaryTasksCheckBox = new System.Windows.Forms.CheckBox();
            this.exportTimephasedTasksCheckBox = new System.Windows.Forms.CheckBox();
            this.exportTimephasedTaskAssignmentsCheckBox = new System.Windows.Forms.CheckBox();
            this.taskTimephasedFieldsTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.exportViewerTaskUsageColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.timephasedTaskColumnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.timephasedTaskFieldsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.timephasedTaskTimelineGroupBox = new System.Windows.Forms.GroupBox();
            this.taskTPTimeScaleTierFormattingControl = new DashBoard.TimeScaleTierFormattingControl();
            this.taskTPEntireProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.taskTPToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.taskTPSelectedTimescaleRadioButton = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.taskTPFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.resourceTimephasedTabPage = new System.Windows.Forms.TabPage();
            this.tpResourcesIncludeGroupBox = new System.Windows.Forms.GroupBox();
            this.exportTimephasedResourcesCheckBox = new System.Windows.Forms.CheckBox();
            this.exportTimephasedResourceAssignmentsCheckBox = new System.Windows.Forms.CheckBox();
            this.resourceTimephasedFieldsTabControl = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.exportViewerResourceUsageColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.timephasedResourceColumnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.timephasedResourceFieldsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.timephasedResourceTimelineGroupBox = new System.Windows.Forms.GroupBox();
            this.resourceTPTimeScaleTierFormattingControl = new DashBoard.TimeScaleTierFormattingControl();
            this.resourceTPEntireProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.resourceTPToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.resourceTPSelectedTimescaleRadioButton = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.resourceTPFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.changeHistoryColumnsTabPage = new System.Windows.Forms.TabPage();
            this.exportViewerChangeHistoryColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.includePendingSuggestionsCheckBox = new System.Windows.Forms.CheckBox();
            this.includeChangeInfoCheckBox = new System.Windows.Forms.CheckBox();
            this.onlyChangedTasksCheckBox = new System.Windows.Forms.CheckBox();
            this.selectChangeHistoryColumnsLabel = new System.Windows.Forms.Label();
            this.excludeParentTasksCheckBox = new System.Windows.Forms.CheckBox();
            this.changeHistoryColumnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.oneChangePerLineRadioButton = new System.Windows.Forms.RadioButton();
            this.exportAllChangeHistoryColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.groupChangesRadioButton = new System.Windows.Forms.RadioButton();
            this.exportAllChangedColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.IncludeHeaderCheckbox = new System.Windows.Forms.CheckBox();
            this.exportGroupBox = new System.Windows.Forms.GroupBox();
            this.ResourceTimephasedRangeNameTextBox = new System.Windows.Forms.TextBox();
            this.ResourceTimephasedSheetNameTextBox = new System.Windows.Forms.TextBox();
            this.exportResourceTPDataCheckBox = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.TaskTimephasedRangeNameTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TaskTimephasedSheetNameTextBox = new System.Windows.Forms.TextBox();
            this.exportTaskTimephasedDataCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.TaskHistoryRangeNameTextBox = new System.Windows.Forms.TextBox();
            this.ResourceRangeNameTextBox = new System.Windows.Forms.TextBox();
            this.TaskRangeNameTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TaskHistorySheetNameTextbox = new System.Windows.Forms.TextBox();
            this.ResourceSheetNameTextbox = new System.Windows.Forms.TextBox();
            this.TaskSheetTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.browseExcelButton = new System.Windows.Forms.Button();
            this.exportExcelTextBox = new System.Windows.Forms.TextBox();
            this.exportChangeHistoryCheckBox = new System.Windows.Forms.CheckBox();
            this.exportResourcesCheckBox = new System.Windows.Forms.CheckBox();
            this.exportTasksCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.getTemplatesButton = new System.Windows.Forms.Button();
            this.moreTemplatesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.windowStateManager1 = new MileMex.WindowStateManager(this.components);
            this.exportOptionsGroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.optionsTabControl.SuspendLayout();
            this.taskColumnsTabPage.SuspendLayout();
            this.resourceColumnsTabPage.SuspendLayout();
            this.taskTimephasedTabPage.SuspendLayout();
            this.tpTasksIncludeGroupBox.SuspendLayout();
            this.taskTimephasedFieldsTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.timephasedTaskTimelineGroupBox.SuspendLayout();
            this.resourceTimephasedTabPage.SuspendLayout();
            this.tpResourcesIncludeGroupBox.SuspendLayout();
            this.resourceTimephasedFieldsTabControl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.timephasedResourceTimelineGroupBox.SuspendLayout();
            this.changeHistoryColumnsTabPage.SuspendLayout();
            this.exportGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blankRowsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.doneButton.Location = new System.Drawing.Point(582, 648);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(75, 23);
            this.doneButton.TabIndex = 6;
            this.doneButton.Text = "Done";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.Filter = "Excel files|*.xls|All files|*.*";
            this.openFileDialog1.SupportMultiDottedExtensions = true;
            this.openFileDialog1.Title = "Select export filename";
            // 
            // ExportButton
            // 
            this.ExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportButton.Enabled = false;
            this.ExportButton.Location = new System.Drawing.Point(501, 648);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(75, 23);
            this.ExportButton.TabIndex = 5;
            this.ExportButton.Text = "Export";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // exportOptionsGroupBox
            // 
            this.exportOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exportOptionsGroupBox.Controls.Add(this.label19);
            this.exportOptionsGroupBox.Controls.Add(this.label18);
            this.exportOptionsGroupBox.Controls.Add(this.blankRowsNumericUpDown);
            this.exportOptionsGroupBox.Controls.Add(this.groupBox4);
            this.exportOptionsGroupBox.Controls.Add(this.autoFitCheckBox);
            this.exportOptionsGroupBox.Controls.Add(this.maintainOutlineIndentCheckBox);
            this.exportOptionsGroupBox.Controls.Add(this.optionsTabControl);
            this.exportOptionsGroupBox.Controls.Add(this.IncludeHeaderCheckbox);
            this.exportOptionsGroupBox.Location = new System.Drawing.Point(12, 211);
            this.exportOptionsGroupBox.Name = "exportOptionsGroupBox";
            this.exportOptionsGroupBox.Size = new System.Drawing.Size(645, 431);
            this.exportOptionsGroupBox.TabIndex = 1;
            this.exportOptionsGroupBox.TabStop = false;
            this.exportOptionsGroupBox.Text = "Export Options";
            // 
            // blankRowsNumericUpDown
            // 
            this.blankRowsNumericUpDown.Location = new System.Drawing.Point(476, 18);
            this.blankRowsNumericUpDown.Name = "blankRowsNumericUpDown";
            this.blankRowsNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.blankRowsNumericUpDown.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(433, 20);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(37, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "Leave";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(524, 20);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(63, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "empty rows.";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.configureCustomColorsButton);
            this.groupBox4.Controls.Add(this.useCustomColorsRadioButton);
            this.groupBox4.Controls.Add(this.noColoringRadioButton);
            this.groupBox4.Location = new System.Drawing.Point(6, 42);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(633, 49);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Colors";
            // 
            // configureCustomColorsButton
            // 
            this.configureCustomColorsButton.Enabled = false;
            this.configureCustomColorsButton.Location = new System.Drawing.Point(305, 16);
            this.configureCustomColorsButton.Name = "configureCustomColorsButton";
            this.configureCustomColorsButton.Size = new System.Drawing.Size(150, 23);
            this.configureCustomColorsButton.TabIndex = 3;
            this.configureCustomColorsButton.Text = "Configure Custom Colors";
            this.configureCustomColorsButton.UseVisualStyleBackColor = true;
            this.configureCustomColorsButton.Click += new System.EventHandler(this.configureCustomColorsButton_Click);
            // 
            // useCustomColorsRadioButton
            // 
            this.useCustomColorsRadioButton.AutoSize = true;
            this.useCustomColorsRadioButton.Location = new System.Drawing.Point(130, 19);
            this.useCustomColorsRadioButton.Name = "useCustomColorsRadioButton";
            this.useCustomColorsRadioButton.Size = new System.Drawing.Size(158, 17);
            this.useCustomColorsRadioButton.TabIndex = 2;
            this.useCustomColorsRadioButton.TabStop = true;
            this.useCustomColorsRadioButton.Text = "Use custom colors and rules";
            this.useCustomColorsRadioButton.UseVisualStyleBackColor = true;
            this.useCustomColorsRadioButton.CheckedChanged += new System.EventHandler(this.useCustomColorsRadioButton_CheckedChanged);
            // 
            // noColoringRadioButton
            // 
            this.noColoringRadioButton.AutoSize = true;
            this.noColoringRadioButton.Checked = true;
            this.noColoringRadioButton.Location = new System.Drawing.Point(7, 19);
            this.noColoringRadioButton.Name = "noColoringRadioButton";
            this.noColoringRadioButton.Size = new System.Drawing.Size(99, 17);
            this.noColoringRadioButton.TabIndex = 0;
            this.noColoringRadioButton.TabStop = true;
            this.noColoringRadioButton.Text = "No row coloring";
            this.noColoringRadioButton.UseVisualStyleBackColor = true;
            this.noColoringRadioButton.CheckedChanged += new System.EventHandler(this.noColoringRadioButton_CheckedChanged);
            // 
            // autoFitCheckBox
            // 
            this.autoFitCheckBox.AutoSize = true;
            this.autoFitCheckBox.Checked = true;
            this.autoFitCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoFitCheckBox.Location = new System.Drawing.Point(297, 19);
            this.autoFitCheckBox.Name = "autoFitCheckBox";
            this.autoFitCheckBox.Size = new System.Drawing.Size(123, 17);
            this.autoFitCheckBox.TabIndex = 2;
            this.autoFitCheckBox.Text = "Auto-fit each column";
            this.autoFitCheckBox.UseVisualStyleBackColor = true;
            // 
            // maintainOutlineIndentCheckBox
            // 
            this.maintainOutlineIndentCheckBox.AutoSize = true;
            this.maintainOutlineIndentCheckBox.Checked = true;
            this.maintainOutlineIndentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.maintainOutlineIndentCheckBox.Location = new System.Drawing.Point(136, 19);
            this.maintainOutlineIndentCheckBox.Name = "maintainOutlineIndentCheckBox";
            this.maintainOutlineIndentCheckBox.Size = new System.Drawing.Size(155, 17);
            this.maintainOutlineIndentCheckBox.TabIndex = 1;
            this.maintainOutlineIndentCheckBox.Text = "Maintain outline indentation";
            this.toolTip1.SetToolTip(this.maintainOutlineIndentCheckBox, "If checked, task name column will be indented based on task\r\noutline level as in " +
        "Project.");
            this.maintainOutlineIndentCheckBox.UseVisualStyleBackColor = true;
            // 
            // optionsTabControl
            // 
            this.optionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsTabControl.Controls.Add(this.taskColumnsTabPage);
            this.optionsTabControl.Controls.Add(this.resourceColumnsTabPage);
            this.optionsTabControl.Controls.Add(this.taskTimephasedTabPage);
            this.optionsTabControl.Controls.Add(this.resourceTimephasedTabPage);
            this.optionsTabControl.Controls.Add(this.changeHistoryColumnsTabPage);
            this.optionsTabControl.Location = new System.Drawing.Point(6, 97);
            this.optionsTabControl.Name = "optionsTabControl";
            this.optionsTabControl.SelectedIndex = 0;
            this.optionsTabControl.Size = new System.Drawing.Size(633, 328);
            this.optionsTabControl.TabIndex = 4;
            // 
            // taskColumnsTabPage
            // 
            this.taskColumnsTabPage.Controls.Add(this.exportViewerTaskColumnsCheckBox);
            this.taskColumnsTabPage.Controls.Add(this.selectTaskColumnsLabel);
            this.taskColumnsTabPage.Controls.Add(this.taskColumnCheckedListBox);
            this.taskColumnsTabPage.Controls.Add(this.exportAllTaskColumnsCheckBox);
            this.taskColumnsTabPage.Location = new System.Drawing.Point(4, 22);
            this.taskColumnsTabPage.Name = "taskColumnsTabPage";
            this.taskColumnsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.taskColumnsTabPage.Size = new System.Drawing.Size(625, 302);
            this.taskColumnsTabPage.TabIndex = 0;
            this.taskColumnsTabPage.Text = "Task Options";
            this.taskColumnsTabPage.UseVisualStyleBackColor = true;
            // 
            // exportViewerTaskColumnsCheckBox
            // 
            this.exportViewerTaskColumnsCheckBox.AutoSize = true;
            this.exportViewerTaskColumnsCheckBox.Location = new System.Drawing.Point(324, 6);
            this.exportViewerTaskColumnsCheckBox.Name = "exportViewerTaskColumnsCheckBox";
            this.exportViewerTaskColumnsCheckBox.Size = new System.Drawing.Size(205, 17);
            this.exportViewerTaskColumnsCheckBox.TabIndex = 2;
            this.exportViewerTaskColumnsCheckBox.Text = "or export current viewer task columns.";
            this.exportViewerTaskColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportViewerTaskColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportViewerTaskColumnsCheckBox_CheckedChanged);
            // 
            // selectTaskColumnsLabel
            // 
            this.selectTaskColumnsLabel.AutoSize = true;
            this.selectTaskColumnsLabel.Enabled = false;
            this.selectTaskColumnsLabel.Location = new System.Drawing.Point(6, 7);
            this.selectTaskColumnsLabel.Name = "selectTaskColumnsLabel";
            this.selectTaskColumnsLabel.Size = new System.Drawing.Size(152, 13);
            this.selectTaskColumnsLabel.TabIndex = 0;
            this.selectTaskColumnsLabel.Text = "Select columns for task export,";
            // 
            // taskColumnCheckedListBox
            // 
            this.taskColumnCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskColumnCheckedListBox.CheckOnClick = true;
            this.taskColumnCheckedListBox.ColumnWidth = 155;
            this.taskColumnCheckedListBox.Enabled = false;
            this.taskColumnCheckedListBox.FormattingEnabled = true;
            this.taskColumnCheckedListBox.IntegralHeight = false;
            this.taskColumnCheckedListBox.Location = new System.Drawing.Point(3, 29);
            this.taskColumnCheckedListBox.MultiColumn = true;
            this.taskColumnCheckedListBox.Name = "taskColumnCheckedListBox";
            this.taskColumnCheckedListBox.Size = new System.Drawing.Size(619, 270);
            this.taskColumnCheckedListBox.TabIndex = 3;
            this.taskColumnCheckedListBox.ThreeDCheckBoxes = true;
            // 
            // exportAllTaskColumnsCheckBox
            // 
            this.exportAllTaskColumnsCheckBox.AutoSize = true;
            this.exportAllTaskColumnsCheckBox.Enabled = false;
            this.exportAllTaskColumnsCheckBox.Location = new System.Drawing.Point(176, 6);
            this.exportAllTaskColumnsCheckBox.Name = "exportAllTaskColumnsCheckBox";
            this.exportAllTaskColumnsCheckBox.Size = new System.Drawing.Size(133, 17);
            this.exportAllTaskColumnsCheckBox.TabIndex = 1;
            this.exportAllTaskColumnsCheckBox.Text = "export all task columns";
            this.toolTip1.SetToolTip(this.exportAllTaskColumnsCheckBox, "Export all the columns available in LiveProject.");
            this.exportAllTaskColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportAllTaskColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportAllTaskColumnsCheckBox_CheckedChanged_1);
            // 
            // resourceColumnsTabPage
            // 
            this.resourceColumnsTabPage.Controls.Add(this.exportViewerResourceColumnsCheckBox);
            this.resourceColumnsTabPage.Controls.Add(this.selectResourceColumnsLabel);
            this.resourceColumnsTabPage.Controls.Add(this.resourceColumnsCheckedListBox);
            this.resourceColumnsTabPage.Controls.Add(this.exportAllResourceColumnsCheckBox);
            this.resourceColumnsTabPage.Location = new System.Drawing.Point(4, 22);
            this.resourceColumnsTabPage.Name = "resourceColumnsTabPage";
            this.resourceColumnsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.resourceColumnsTabPage.Size = new System.Drawing.Size(625, 302);
            this.resourceColumnsTabPage.TabIndex = 1;
            this.resourceColumnsTabPage.Text = "Resource Options";
            this.resourceColumnsTabPage.UseVisualStyleBackColor = true;
            // 
            // exportViewerResourceColumnsCheckBox
            // 
            this.exportViewerResourceColumnsCheckBox.AutoSize = true;
            this.exportViewerResourceColumnsCheckBox.Location = new System.Drawing.Point(363, 6);
            this.exportViewerResourceColumnsCheckBox.Name = "exportViewerResourceColumnsCheckBox";
            this.exportViewerResourceColumnsCheckBox.Size = new System.Drawing.Size(226, 17);
            this.exportViewerResourceColumnsCheckBox.TabIndex = 1;
            this.exportViewerResourceColumnsCheckBox.Text = "or export current viewer resource columns.";
            this.exportViewerResourceColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportViewerResourceColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportViewerResourceColumnsCheckBox_CheckedChanged);
            // 
            // selectResourceColumnsLabel
            // 
            this.selectResourceColumnsLabel.AutoSize = true;
            this.selectResourceColumnsLabel.Enabled = false;
            this.selectResourceColumnsLabel.Location = new System.Drawing.Point(6, 7);
            this.selectResourceColumnsLabel.Name = "selectResourceColumnsLabel";
            this.selectResourceColumnsLabel.Size = new System.Drawing.Size(178, 13);
            this.selectResourceColumnsLabel.TabIndex = 24;
            this.selectResourceColumnsLabel.Text = "Select columns for resources export,\r\n";
            // 
            // resourceColumnsCheckedListBox
            // 
            this.resourceColumnsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceColumnsCheckedListBox.CheckOnClick = true;
            this.resourceColumnsCheckedListBox.ColumnWidth = 155;
            this.resourceColumnsCheckedListBox.Enabled = false;
            this.resourceColumnsCheckedListBox.FormattingEnabled = true;
            this.resourceColumnsCheckedListBox.IntegralHeight = false;
            this.resourceColumnsCheckedListBox.Location = new System.Drawing.Point(3, 26);
            this.resourceColumnsCheckedListBox.MultiColumn = true;
            this.resourceColumnsCheckedListBox.Name = "resourceColumnsCheckedListBox";
            this.resourceColumnsCheckedListBox.Size = new System.Drawing.Size(619, 273);
            this.resourceColumnsCheckedListBox.TabIndex = 2;
            this.resourceColumnsCheckedListBox.ThreeDCheckBoxes = true;
            // 
            // exportAllResourceColumnsCheckBox
            // 
            this.exportAllResourceColumnsCheckBox.AutoSize = true;
            this.exportAllResourceColumnsCheckBox.Enabled = false;
            this.exportAllResourceColumnsCheckBox.Location = new System.Drawing.Point(200, 6);
            this.exportAllResourceColumnsCheckBox.Name = "exportAllResourceColumnsCheckBox";
            this.exportAllResourceColumnsCheckBox.Size = new System.Drawing.Size(154, 17);
            this.exportAllResourceColumnsCheckBox.TabIndex = 0;
            this.exportAllResourceColumnsCheckBox.Text = "export all resource columns";
            this.toolTip1.SetToolTip(this.exportAllResourceColumnsCheckBox, "Export all the columns available in LiveProject.");
            this.exportAllResourceColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportAllResourceColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportAllResourceColumnsCheckBox_CheckedChanged);
            // 
            // taskTimephasedTabPage
            // 
            this.taskTimephasedTabPage.Controls.Add(this.tpTasksIncludeGroupBox);
            this.taskTimephasedTabPage.Controls.Add(this.taskTimephasedFieldsTabControl);
            this.taskTimephasedTabPage.Controls.Add(this.timephasedTaskTimelineGroupBox);
            this.taskTimephasedTabPage.Location = new System.Drawing.Point(4, 22);
            this.taskTimephasedTabPage.Name = "taskTimephasedTabPage";
            this.taskTimephasedTabPage.Size = new System.Drawing.Size(625, 302);
            this.taskTimephasedTabPage.TabIndex = 3;
            this.taskTimephasedTabPage.Text = "Task Timephased Options";
            this.taskTimephasedTabPage.UseVisualStyleBackColor = true;
            // 
            // tpTasksIncludeGroupBox
            // 
            this.tpTasksIncludeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpTasksIncludeGroupBox.Controls.Add(this.exportTimephasedSummaryTasksCheckBox);
            this.tpTasksIncludeGroupBox.Controls.Add(this.exportTimephasedTasksCheckBox);
            this.tpTasksIncludeGroupBox.Controls.Add(this.exportTimephasedTaskAssignmentsCheckBox);
            this.tpTasksIncludeGroupBox.Enabled = false;
            this.tpTasksIncludeGroupBox.Location = new System.Drawing.Point(3, 136);
            this.tpTasksIncludeGroupBox.Name = "tpTasksIncludeGroupBox";
            this.tpTasksIncludeGroupBox.Size = new System.Drawing.Size(619, 47);
            this.tpTasksIncludeGroupBox.TabIndex = 1;
            this.tpTasksIncludeGroupBox.TabStop = false;
            this.tpTasksIncludeGroupBox.Text = "Include timephased data from";
            // 
            // exportTimephasedSummaryTasksCheckBox
            // 
            this.exportTimephasedSummaryTasksCheckBox.AutoSize = true;
            this.exportTimephasedSummaryTasksCheckBox.Location = new System.Drawing.Point(6, 19);
            this.exportTimephasedSummaryTasksCheckBox.Name = "exportTimephasedSummaryTasksCheckBox";
            this.exportTimephasedSummaryTasksCheckBox.Size = new System.Drawing.Size(97, 17);
            this.exportTimephasedSummaryTasksCheckBox.TabIndex = 0;
            this.exportTimephasedSummaryTasksCheckBox.Text = "Summary tasks";
            this.exportTimephasedSummaryTasksCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportTimephasedTasksCheckBox
            // 
            this.exportTimephasedTasksCheckBox.AutoSize = true;
            this.exportTimephasedTasksCheckBox.Location = new System.Drawing.Point(109, 19);
            this.exportTimephasedTasksCheckBox.Name = "exportTimephasedTasksCheckBox";
            this.exportTimephasedTasksCheckBox.Size = new System.Drawing.Size(55, 17);
            this.exportTimephasedTasksCheckBox.TabIndex = 1;
            this.exportTimephasedTasksCheckBox.Text = "Tasks";
            this.exportTimephasedTasksCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportTimephasedTaskAssignmentsCheckBox
            // 
            this.exportTimephasedTaskAssignmentsCheckBox.AutoSize = true;
            this.exportTimephasedTaskAssignmentsCheckBox.Location = new System.Drawing.Point(170, 19);
            this.exportTimephasedTaskAssignmentsCheckBox.Name = "exportTimephasedTaskAssignmentsCheckBox";
            this.exportTimephasedTaskAssignmentsCheckBox.Size = new System.Drawing.Size(85, 17);
            this.exportTimephasedTaskAssignmentsCheckBox.TabIndex = 2;
            this.exportTimephasedTaskAssignmentsCheckBox.Text = "Assignments";
            this.exportTimephasedTaskAssignmentsCheckBox.UseVisualStyleBackColor = true;
            // 
            // taskTimephasedFieldsTabControl
            // 
            this.taskTimephasedFieldsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskTimephasedFieldsTabControl.Controls.Add(this.tabPage1);
            this.taskTimephasedFieldsTabControl.Controls.Add(this.tabPage2);
            this.taskTimephasedFieldsTabControl.Enabled = false;
            this.taskTimephasedFieldsTabControl.Location = new System.Drawing.Point(3, 189);
            this.taskTimephasedFieldsTabControl.Name = "taskTimephasedFieldsTabControl";
            this.taskTimephasedFieldsTabControl.SelectedIndex = 0;
            this.taskTimephasedFieldsTabControl.Size = new System.Drawing.Size(619, 110);
            this.taskTimephasedFieldsTabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.exportViewerTaskUsageColumnsCheckBox);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.timephasedTaskColumnsCheckedListBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(611, 84);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Task Fields";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // exportViewerTaskUsageColumnsCheckBox
            // 
            this.exportViewerTaskUsageColumnsCheckBox.AutoSize = true;
            this.exportViewerTaskUsageColumnsCheckBox.Location = new System.Drawing.Point(236, 6);
            this.exportViewerTaskUsageColumnsCheckBox.Name = "exportViewerTaskUsageColumnsCheckBox";
            this.exportViewerTaskUsageColumnsCheckBox.Size = new System.Drawing.Size(237, 17);
            this.exportViewerTaskUsageColumnsCheckBox.TabIndex = 5;
            this.exportViewerTaskUsageColumnsCheckBox.Text = "or export current viewer task usage columns.";
            this.exportViewerTaskUsageColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportViewerTaskUsageColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportViewerTaskUsageColumnsCheckBox_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Enabled = false;
            this.label16.Location = new System.Drawing.Point(11, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(209, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "Select columns for task timephased export,";
            // 
            // timephasedTaskColumnsCheckedListBox
            // 
            this.timephasedTaskColumnsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timephasedTaskColumnsCheckedListBox.CheckOnClick = true;
            this.timephasedTaskColumnsCheckedListBox.ColumnWidth = 155;
            this.timephasedTaskColumnsCheckedListBox.FormattingEnabled = true;
            this.timephasedTaskColumnsCheckedListBox.IntegralHeight = false;
            this.timephasedTaskColumnsCheckedListBox.Location = new System.Drawing.Point(3, 29);
            this.timephasedTaskColumnsCheckedListBox.MultiColumn = true;
            this.timephasedTaskColumnsCheckedListBox.Name = "timephasedTaskColumnsCheckedListBox";
            this.timephasedTaskColumnsCheckedListBox.Size = new System.Drawing.Size(605, 52);
            this.timephasedTaskColumnsCheckedListBox.TabIndex = 0;
            this.timephasedTaskColumnsCheckedListBox.ThreeDCheckBoxes = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.timephasedTaskFieldsCheckedListBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(611, 84);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Timephased Fields";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // timephasedTaskFieldsCheckedListBox
            // 
            this.timephasedTaskFieldsCheckedListBox.CheckOnClick = true;
            this.timephasedTaskFieldsCheckedListBox.ColumnWidth = 155;
            this.timephasedTaskFieldsCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timephasedTaskFieldsCheckedListBox.FormattingEnabled = true;
            this.timephasedTaskFieldsCheckedListBox.IntegralHeight = false;
            this.timephasedTaskFieldsCheckedListBox.Location = new System.Drawing.Point(3, 3);
            this.timephasedTaskFieldsCheckedListBox.MultiColumn = true;
            this.timephasedTaskFieldsCheckedListBox.Name = "timephasedTaskFieldsCheckedListBox";
            this.timephasedTaskFieldsCheckedListBox.Size = new System.Drawing.Size(605, 78);
            this.timephasedTaskFieldsCheckedListBox.TabIndex = 0;
            this.timephasedTaskFieldsCheckedListBox.ThreeDCheckBoxes = true;
            // 
            // timephasedTaskTimelineGroupBox
            // 
            this.timephasedTaskTimelineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timephasedTaskTimelineGroupBox.Controls.Add(this.taskTPTimeScaleTierFormattingControl);
            this.timephasedTaskTimelineGroupBox.Controls.Add(this.taskTPEntireProjectRadioButton);
            this.timephasedTaskTimelineGroupBox.Controls.Add(this.taskTPToDateTimePicker);
            this.timephasedTaskTimelineGroupBox.Controls.Add(this.taskTPSelectedTimescaleRadioButton);
            this.timephasedTaskTimelineGroupBox.Controls.Add(this.label9);
            this.timephasedTaskTimelineGroupBox.Controls.Add(this.taskTPFromDateTimePicker);
            this.timephasedTaskTimelineGroupBox.Controls.Add(this.label8);
            this.timephasedTaskTimelineGroupBox.Enabled = false;
            this.timephasedTaskTimelineGroupBox.Location = new System.Drawing.Point(3, 3);
            this.timephasedTaskTimelineGroupBox.Name = "timephasedTaskTimelineGroupBox";
            this.timephasedTaskTimelineGroupBox.Size = new System.Drawing.Size(619, 127);
            this.timephasedTaskTimelineGroupBox.TabIndex = 0;
            this.timephasedTaskTimelineGroupBox.TabStop = false;
            this.timephasedTaskTimelineGroupBox.Text = "Timeline";
            // 
            // taskTPTimeScaleTierFormattingControl
            // 
            this.taskTPTimeScaleTierFormattingControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;
            this.taskTPTimeScaleTierFormattingControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskTPTimeScaleTierFormattingControl.Count = 1;
            this.taskTPTimeScaleTierFormattingControl.Format2Use = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
            formatInfo1.UserString = "Qtr 1, 2002";
            this.taskTPTimeScaleTierFormattingControl.Formatting = formatInfo1;
            this.taskTPTimeScaleTierFormattingControl.Header = "Timeline Interval";
            this.taskTPTimeScaleTierFormattingControl.Location = new System.Drawing.Point(6, 71);
            this.taskTPTimeScaleTierFormattingControl.Name = "taskTPTimeScaleTierFormattingControl";
            this.taskTPTimeScaleTierFormattingControl.SimplifiedMode = true;
            this.taskTPTimeScaleTierFormattingControl.Size = new System.Drawing.Size(607, 50);
            this.taskTPTimeScaleTierFormattingControl.TabIndex = 4;
            this.taskTPTimeScaleTierFormattingControl.TickLines = false;
            this.taskTPTimeScaleTierFormattingControl.Units = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
            // 
            // taskTPEntireProjectRadioButton
            // 
            this.taskTPEntireProjectRadioButton.AutoSize = true;
            this.taskTPEntireProjectRadioButton.Checked = true;
            this.taskTPEntireProjectRadioButton.Location = new System.Drawing.Point(6, 19);
            this.taskTPEntireProjectRadioButton.Name = "taskTPEntireProjectRadioButton";
            this.taskTPEntireProjectRadioButton.Size = new System.Drawing.Size(88, 17);
            this.taskTPEntireProjectRadioButton.TabIndex = 0;
            this.taskTPEntireProjectRadioButton.TabStop = true;
            this.taskTPEntireProjectRadioButton.Text = "Entire Project";
            this.taskTPEntireProjectRadioButton.UseVisualStyleBackColor = true;
            this.taskTPEntireProjectRadioButton.CheckedChanged += new System.EventHandler(this.entireProjectRadioButton_CheckedChanged);
            // 
            // taskTPToDateTimePicker
            // 
            this.taskTPToDateTimePicker.Enabled = false;
            this.taskTPToDateTimePicker.Location = new System.Drawing.Point(286, 45);
            this.taskTPToDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.taskTPToDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.taskTPToDateTimePicker.Name = "taskTPToDateTimePicker";
            this.taskTPToDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.taskTPToDateTimePicker.TabIndex = 3;
            // 
            // taskTPSelectedTimescaleRadioButton
            // 
            this.taskTPSelectedTimescaleRadioButton.AutoSize = true;
            this.taskTPSelectedTimescaleRadioButton.Location = new System.Drawing.Point(128, 19);
            this.taskTPSelectedTimescaleRadioButton.Name = "taskTPSelectedTimescaleRadioButton";
            this.taskTPSelectedTimescaleRadioButton.Size = new System.Drawing.Size(152, 17);
            this.taskTPSelectedTimescaleRadioButton.TabIndex = 1;
            this.taskTPSelectedTimescaleRadioButton.Text = "Date range selected below";
            this.taskTPSelectedTimescaleRadioButton.UseVisualStyleBackColor = true;
            this.taskTPSelectedTimescaleRadioButton.CheckedChanged += new System.EventHandler(this.selectedTimescaleRadioButton_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(254, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 13);
            this.label9.TabIndex = 24;
            this.label9.Text = "To: ";
            // 
            // taskTPFromDateTimePicker
            // 
            this.taskTPFromDateTimePicker.Enabled = false;
            this.taskTPFromDateTimePicker.Location = new System.Drawing.Point(48, 45);
            this.taskTPFromDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.taskTPFromDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.taskTPFromDateTimePicker.Name = "taskTPFromDateTimePicker";
            this.taskTPFromDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.taskTPFromDateTimePicker.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 23;
            this.label8.Text = "From: ";
            // 
            // resourceTimephasedTabPage
            // 
            this.resourceTimephasedTabPage.Controls.Add(this.tpResourcesIncludeGroupBox);
            this.resourceTimephasedTabPage.Controls.Add(this.resourceTimephasedFieldsTabControl);
            this.resourceTimephasedTabPage.Controls.Add(this.timephasedResourceTimelineGroupBox);
            this.resourceTimephasedTabPage.Location = new System.Drawing.Point(4, 22);
            this.resourceTimephasedTabPage.Name = "resourceTimephasedTabPage";
            this.resourceTimephasedTabPage.Size = new System.Drawing.Size(625, 302);
            this.resourceTimephasedTabPage.TabIndex = 4;
            this.resourceTimephasedTabPage.Text = "Resource Timephased Options";
            this.resourceTimephasedTabPage.UseVisualStyleBackColor = true;
            // 
            // tpResourcesIncludeGroupBox
            // 
            this.tpResourcesIncludeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpResourcesIncludeGroupBox.Controls.Add(this.exportTimephasedResourcesCheckBox);
            this.tpResourcesIncludeGroupBox.Controls.Add(this.exportTimephasedResourceAssignmentsCheckBox);
            this.tpResourcesIncludeGroupBox.Enabled = false;
            this.tpResourcesIncludeGroupBox.Location = new System.Drawing.Point(3, 136);
            this.tpResourcesIncludeGroupBox.Name = "tpResourcesIncludeGroupBox";
            this.tpResourcesIncludeGroupBox.Size = new System.Drawing.Size(619, 47);
            this.tpResourcesIncludeGroupBox.TabIndex = 1;
            this.tpResourcesIncludeGroupBox.TabStop = false;
            this.tpResourcesIncludeGroupBox.Text = "Include timephased data from";
            // 
            // exportTimephasedResourcesCheckBox
            // 
            this.exportTimephasedResourcesCheckBox.AutoSize = true;
            this.exportTimephasedResourcesCheckBox.Location = new System.Drawing.Point(6, 19);
            this.exportTimephasedResourcesCheckBox.Name = "exportTimephasedResourcesCheckBox";
            this.exportTimephasedResourcesCheckBox.Size = new System.Drawing.Size(77, 17);
            this.exportTimephasedResourcesCheckBox.TabIndex = 0;
            this.exportTimephasedResourcesCheckBox.Text = "Resources";
            this.exportTimephasedResourcesCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportTimephasedResourceAssignmentsCheckBox
            // 
            this.exportTimephasedResourceAssignmentsCheckBox.AutoSize = true;
            this.exportTimephasedResourceAssignmentsCheckBox.Location = new System.Drawing.Point(92, 19);
            this.exportTimephasedResourceAssignmentsCheckBox.Name = "exportTimephasedResourceAssignmentsCheckBox";
            this.exportTimephasedResourceAssignmentsCheckBox.Size = new System.Drawing.Size(85, 17);
            this.exportTimephasedResourceAssignmentsCheckBox.TabIndex = 1;
            this.exportTimephasedResourceAssignmentsCheckBox.Text = "Assignments";
            this.exportTimephasedResourceAssignmentsCheckBox.UseVisualStyleBackColor = true;
            // 
            // resourceTimephasedFieldsTabControl
            // 
            this.resourceTimephasedFieldsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceTimephasedFieldsTabControl.Controls.Add(this.tabPage3);
            this.resourceTimephasedFieldsTabControl.Controls.Add(this.tabPage4);
            this.resourceTimephasedFieldsTabControl.Enabled = false;
            this.resourceTimephasedFieldsTabControl.Location = new System.Drawing.Point(3, 189);
            this.resourceTimephasedFieldsTabControl.Name = "resourceTimephasedFieldsTabControl";
            this.resourceTimephasedFieldsTabControl.SelectedIndex = 0;
            this.resourceTimephasedFieldsTabControl.Size = new System.Drawing.Size(619, 110);
            this.resourceTimephasedFieldsTabControl.TabIndex = 2;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.exportViewerResourceUsageColumnsCheckBox);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.timephasedResourceColumnsCheckedListBox);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(611, 84);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Resource Fields";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // exportViewerResourceUsageColumnsCheckBox
            // 
            this.exportViewerResourceUsageColumnsCheckBox.AutoSize = true;
            this.exportViewerResourceUsageColumnsCheckBox.Location = new System.Drawing.Point(262, 6);
            this.exportViewerResourceUsageColumnsCheckBox.Name = "exportViewerResourceUsageColumnsCheckBox";
            this.exportViewerResourceUsageColumnsCheckBox.Size = new System.Drawing.Size(258, 17);
            this.exportViewerResourceUsageColumnsCheckBox.TabIndex = 7;
            this.exportViewerResourceUsageColumnsCheckBox.Text = "or export current viewer resource usage columns.";
            this.exportViewerResourceUsageColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportViewerResourceUsageColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportViewerResourceUsageColumnsCheckBox_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Enabled = false;
            this.label17.Location = new System.Drawing.Point(10, 7);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(230, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "Select columns for resource timephased export,";
            // 
            // timephasedResourceColumnsCheckedListBox
            // 
            this.timephasedResourceColumnsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timephasedResourceColumnsCheckedListBox.CheckOnClick = true;
            this.timephasedResourceColumnsCheckedListBox.ColumnWidth = 155;
            this.timephasedResourceColumnsCheckedListBox.FormattingEnabled = true;
            this.timephasedResourceColumnsCheckedListBox.IntegralHeight = false;
            this.timephasedResourceColumnsCheckedListBox.Location = new System.Drawing.Point(3, 27);
            this.timephasedResourceColumnsCheckedListBox.MultiColumn = true;
            this.timephasedResourceColumnsCheckedListBox.Name = "timephasedResourceColumnsCheckedListBox";
            this.timephasedResourceColumnsCheckedListBox.Size = new System.Drawing.Size(605, 54);
            this.timephasedResourceColumnsCheckedListBox.TabIndex = 2;
            this.timephasedResourceColumnsCheckedListBox.ThreeDCheckBoxes = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.timephasedResourceFieldsCheckedListBox);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(611, 84);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "Timephased Fields";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // timephasedResourceFieldsCheckedListBox
            // 
            this.timephasedResourceFieldsCheckedListBox.CheckOnClick = true;
            this.timephasedResourceFieldsCheckedListBox.ColumnWidth = 155;
            this.timephasedResourceFieldsCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timephasedResourceFieldsCheckedListBox.FormattingEnabled = true;
            this.timephasedResourceFieldsCheckedListBox.IntegralHeight = false;
            this.timephasedResourceFieldsCheckedListBox.Location = new System.Drawing.Point(3, 3);
            this.timephasedResourceFieldsCheckedListBox.MultiColumn = true;
            this.timephasedResourceFieldsCheckedListBox.Name = "timephasedResourceFieldsCheckedListBox";
            this.timephasedResourceFieldsCheckedListBox.Size = new System.Drawing.Size(605, 78);
            this.timephasedResourceFieldsCheckedListBox.TabIndex = 2;
            this.timephasedResourceFieldsCheckedListBox.ThreeDCheckBoxes = true;
            // 
            // timephasedResourceTimelineGroupBox
            // 
            this.timephasedResourceTimelineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timephasedResourceTimelineGroupBox.Controls.Add(this.resourceTPTimeScaleTierFormattingControl);
            this.timephasedResourceTimelineGroupBox.Controls.Add(this.resourceTPEntireProjectRadioButton);
            this.timephasedResourceTimelineGroupBox.Controls.Add(this.resourceTPToDateTimePicker);
            this.timephasedResourceTimelineGroupBox.Controls.Add(this.resourceTPSelectedTimescaleRadioButton);
            this.timephasedResourceTimelineGroupBox.Controls.Add(this.label14);
            this.timephasedResourceTimelineGroupBox.Controls.Add(this.resourceTPFromDateTimePicker);
            this.timephasedResourceTimelineGroupBox.Controls.Add(this.label15);
            this.timephasedResourceTimelineGroupBox.Enabled = false;
            this.timephasedResourceTimelineGroupBox.Location = new System.Drawing.Point(3, 3);
            this.timephasedResourceTimelineGroupBox.Name = "timephasedResourceTimelineGroupBox";
            this.timephasedResourceTimelineGroupBox.Size = new System.Drawing.Size(619, 127);
            this.timephasedResourceTimelineGroupBox.TabIndex = 0;
            this.timephasedResourceTimelineGroupBox.TabStop = false;
            this.timephasedResourceTimelineGroupBox.Text = "Timeline";
            // 
            // resourceTPTimeScaleTierFormattingControl
            // 
            this.resourceTPTimeScaleTierFormattingControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;
            this.resourceTPTimeScaleTierFormattingControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceTPTimeScaleTierFormattingControl.Count = 1;
            this.resourceTPTimeScaleTierFormattingControl.Format2Use = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
            this.resourceTPTimeScaleTierFormattingControl.Formatting = formatInfo1;
            this.resourceTPTimeScaleTierFormattingControl.Header = "Timeline Interval";
            this.resourceTPTimeScaleTierFormattingControl.Location = new System.Drawing.Point(6, 71);
            this.resourceTPTimeScaleTierFormattingControl.Name = "resourceTPTimeScaleTierFormattingControl";
            this.resourceTPTimeScaleTierFormattingControl.SimplifiedMode = true;
            this.resourceTPTimeScaleTierFormattingControl.Size = new System.Drawing.Size(607, 50);
            this.resourceTPTimeScaleTierFormattingControl.TabIndex = 4;
            this.resourceTPTimeScaleTierFormattingControl.TickLines = false;
            this.resourceTPTimeScaleTierFormattingControl.Units = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
            // 
            // resourceTPEntireProjectRadioButton
            // 
            this.resourceTPEntireProjectRadioButton.AutoSize = true;
            this.resourceTPEntireProjectRadioButton.Checked = true;
            this.resourceTPEntireProjectRadioButton.Location = new System.Drawing.Point(6, 19);
            this.resourceTPEntireProjectRadioButton.Name = "resourceTPEntireProjectRadioButton";
            this.resourceTPEntireProjectRadioButton.Size = new System.Drawing.Size(88, 17);
            this.resourceTPEntireProjectRadioButton.TabIndex = 0;
            this.resourceTPEntireProjectRadioButton.TabStop = true;
            this.resourceTPEntireProjectRadioButton.Text = "Entire Project";
            this.resourceTPEntireProjectRadioButton.UseVisualStyleBackColor = true;
            this.resourceTPEntireProjectRadioButton.CheckedChanged += new System.EventHandler(this.resourceTPEntireProjectRadioButton_CheckedChanged);
            // 
            // resourceTPToDateTimePicker
            // 
            this.resourceTPToDateTimePicker.Enabled = false;
            this.resourceTPToDateTimePicker.Location = new System.Drawing.Point(286, 45);
            this.resourceTPToDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.resourceTPToDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.resourceTPToDateTimePicker.Name = "resourceTPToDateTimePicker";
            this.resourceTPToDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.resourceTPToDateTimePicker.TabIndex = 3;
            // 
            // resourceTPSelectedTimescaleRadioButton
            // 
            this.resourceTPSelectedTimescaleRadioButton.AutoSize = true;
            this.resourceTPSelectedTimescaleRadioButton.Location = new System.Drawing.Point(128, 19);
            this.resourceTPSelectedTimescaleRadioButton.Name = "resourceTPSelectedTimescaleRadioButton";
            this.resourceTPSelectedTimescaleRadioButton.Size = new System.Drawing.Size(152, 17);
            this.resourceTPSelectedTimescaleRadioButton.TabIndex = 1;
            this.resourceTPSelectedTimescaleRadioButton.Text = "Date range selected below";
            this.resourceTPSelectedTimescaleRadioButton.UseVisualStyleBackColor = true;
            this.resourceTPSelectedTimescaleRadioButton.CheckedChanged += new System.EventHandler(this.resourceTPSelectedTimescaleRadioButton_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(254, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(26, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "To: ";
            // 
            // resourceTPFromDateTimePicker
            // 
            this.resourceTPFromDateTimePicker.Enabled = false;
            this.resourceTPFromDateTimePicker.Location = new System.Drawing.Point(48, 45);
            this.resourceTPFromDateTimePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.resourceTPFromDateTimePicker.MinDate = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.resourceTPFromDateTimePicker.Name = "resourceTPFromDateTimePicker";
            this.resourceTPFromDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.resourceTPFromDateTimePicker.TabIndex = 2;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(36, 13);
            this.label15.TabIndex = 23;
            this.label15.Text = "From: ";
            // 
            // changeHistoryColumnsTabPage
            // 
            this.changeHistoryColumnsTabPage.Controls.Add(this.exportViewerChangeHistoryColumnsCheckBox);
            this.changeHistoryColumnsTabPage.Controls.Add(this.includePendingSuggestionsCheckBox);
            this.changeHistoryColumnsTabPage.Controls.Add(this.includeChangeInfoCheckBox);
            this.changeHistoryColumnsTabPage.Controls.Add(this.onlyChangedTasksCheckBox);
            this.changeHistoryColumnsTabPage.Controls.Add(this.selectChangeHistoryColumnsLabel);
            this.changeHistoryColumnsTabPage.Controls.Add(this.excludeParentTasksCheckBox);
            this.changeHistoryColumnsTabPage.Controls.Add(this.changeHistoryColumnsCheckedListBox);
            this.changeHistoryColumnsTabPage.Controls.Add(this.oneChangePerLineRadioButton);
            this.changeHistoryColumnsTabPage.Controls.Add(this.exportAllChangeHistoryColumnsCheckBox);
            this.changeHistoryColumnsTabPage.Controls.Add(this.groupChangesRadioButton);
            this.changeHistoryColumnsTabPage.Controls.Add(this.exportAllChangedColumnsCheckBox);
            this.changeHistoryColumnsTabPage.Location = new System.Drawing.Point(4, 22);
            this.changeHistoryColumnsTabPage.Name = "changeHistoryColumnsTabPage";
            this.changeHistoryColumnsTabPage.Size = new System.Drawing.Size(625, 302);
            this.changeHistoryColumnsTabPage.TabIndex = 2;
            this.changeHistoryColumnsTabPage.Text = "Change History Options";
            this.changeHistoryColumnsTabPage.UseVisualStyleBackColor = true;
            // 
            // exportViewerChangeHistoryColumnsCheckBox
            // 
            this.exportViewerChangeHistoryColumnsCheckBox.AutoSize = true;
            this.exportViewerChangeHistoryColumnsCheckBox.Location = new System.Drawing.Point(344, 6);
            this.exportViewerChangeHistoryColumnsCheckBox.Name = "exportViewerChangeHistoryColumnsCheckBox";
            this.exportViewerChangeHistoryColumnsCheckBox.Size = new System.Drawing.Size(205, 17);
            this.exportViewerChangeHistoryColumnsCheckBox.TabIndex = 1;
            this.exportViewerChangeHistoryColumnsCheckBox.Text = "or export current viewer task columns.";
            this.exportViewerChangeHistoryColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportViewerChangeHistoryColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportViewerChangeHistoryColumnsCheckBox_CheckedChanged);
            // 
            // includePendingSuggestionsCheckBox
            // 
            this.includePendingSuggestionsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.includePendingSuggestionsCheckBox.AutoSize = true;
            this.includePendingSuggestionsCheckBox.Enabled = false;
            this.includePendingSuggestionsCheckBox.Location = new System.Drawing.Point(4, 271);
            this.includePendingSuggestionsCheckBox.Name = "includePendingSuggestionsCheckBox";
            this.includePendingSuggestionsCheckBox.Size = new System.Drawing.Size(165, 17);
            this.includePendingSuggestionsCheckBox.TabIndex = 8;
            this.includePendingSuggestionsCheckBox.Text = "Include \'pending\' suggestions";
            this.toolTip1.SetToolTip(this.includePendingSuggestionsCheckBox, "Check this to also include suggestions that are still pending. Normally only accep" +
        "ted suggestions are included.");
            this.includePendingSuggestionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // includeChangeInfoCheckBox
            // 
            this.includeChangeInfoCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.includeChangeInfoCheckBox.AutoSize = true;
            this.includeChangeInfoCheckBox.Checked = true;
            this.includeChangeInfoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.includeChangeInfoCheckBox.Enabled = false;
            this.includeChangeInfoCheckBox.Location = new System.Drawing.Point(175, 271);
            this.includeChangeInfoCheckBox.Name = "includeChangeInfoCheckBox";
            this.includeChangeInfoCheckBox.Size = new System.Drawing.Size(319, 17);
            this.includeChangeInfoCheckBox.TabIndex = 9;
            this.includeChangeInfoCheckBox.Text = "Include \'change\' information (sender, approver, date/time, etc)";
            this.toolTip1.SetToolTip(this.includeChangeInfoCheckBox, "Include the change information E.g. sender, approver, date/time.\r\nThese will be i" +
        "n additional columns.");
            this.includeChangeInfoCheckBox.UseVisualStyleBackColor = true;
            // 
            // onlyChangedTasksCheckBox
            // 
            this.onlyChangedTasksCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.onlyChangedTasksCheckBox.AutoSize = true;
            this.onlyChangedTasksCheckBox.Enabled = false;
            this.onlyChangedTasksCheckBox.Location = new System.Drawing.Point(301, 248);
            this.onlyChangedTasksCheckBox.Name = "onlyChangedTasksCheckBox";
            this.onlyChangedTasksCheckBox.Size = new System.Drawing.Size(124, 17);
            this.onlyChangedTasksCheckBox.TabIndex = 7;
            this.onlyChangedTasksCheckBox.Text = "Only \'changed\' tasks";
            this.toolTip1.SetToolTip(this.onlyChangedTasksCheckBox, "Only include tasks with changes on them.");
            this.onlyChangedTasksCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectChangeHistoryColumnsLabel
            // 
            this.selectChangeHistoryColumnsLabel.AutoSize = true;
            this.selectChangeHistoryColumnsLabel.Enabled = false;
            this.selectChangeHistoryColumnsLabel.Location = new System.Drawing.Point(6, 7);
            this.selectChangeHistoryColumnsLabel.Name = "selectChangeHistoryColumnsLabel";
            this.selectChangeHistoryColumnsLabel.Size = new System.Drawing.Size(201, 13);
            this.selectChangeHistoryColumnsLabel.TabIndex = 24;
            this.selectChangeHistoryColumnsLabel.Text = "Select columns for change history export,";
            // 
            // excludeParentTasksCheckBox
            // 
            this.excludeParentTasksCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.excludeParentTasksCheckBox.AutoSize = true;
            this.excludeParentTasksCheckBox.Enabled = false;
            this.excludeParentTasksCheckBox.Location = new System.Drawing.Point(170, 248);
            this.excludeParentTasksCheckBox.Name = "excludeParentTasksCheckBox";
            this.excludeParentTasksCheckBox.Size = new System.Drawing.Size(125, 17);
            this.excludeParentTasksCheckBox.TabIndex = 6;
            this.excludeParentTasksCheckBox.Text = "Exclude parent tasks";
            this.toolTip1.SetToolTip(this.excludeParentTasksCheckBox, "Exclude any parent tasks as these are usually not modifed\r\nby directly but are ins" +
        "tead summary tasks.");
            this.excludeParentTasksCheckBox.UseVisualStyleBackColor = true;
            // 
            // changeHistoryColumnsCheckedListBox
            // 
            this.changeHistoryColumnsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.changeHistoryColumnsCheckedListBox.CheckOnClick = true;
            this.changeHistoryColumnsCheckedListBox.ColumnWidth = 155;
            this.changeHistoryColumnsCheckedListBox.Enabled = false;
            this.changeHistoryColumnsCheckedListBox.FormattingEnabled = true;
            this.changeHistoryColumnsCheckedListBox.IntegralHeight = false;
            this.changeHistoryColumnsCheckedListBox.Location = new System.Drawing.Point(3, 26);
            this.changeHistoryColumnsCheckedListBox.MultiColumn = true;
            this.changeHistoryColumnsCheckedListBox.Name = "changeHistoryColumnsCheckedListBox";
            this.changeHistoryColumnsCheckedListBox.Size = new System.Drawing.Size(619, 191);
            this.changeHistoryColumnsCheckedListBox.TabIndex = 2;
            this.changeHistoryColumnsCheckedListBox.ThreeDCheckBoxes = true;
            // 
            // oneChangePerLineRadioButton
            // 
            this.oneChangePerLineRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.oneChangePerLineRadioButton.AutoSize = true;
            this.oneChangePerLineRadioButton.Enabled = false;
            this.oneChangePerLineRadioButton.Location = new System.Drawing.Point(108, 223);
            this.oneChangePerLineRadioButton.Name = "oneChangePerLineRadioButton";
            this.oneChangePerLineRadioButton.Size = new System.Drawing.Size(121, 17);
            this.oneChangePerLineRadioButton.TabIndex = 4;
            this.oneChangePerLineRadioButton.Text = "One change per line";
            this.toolTip1.SetToolTip(this.oneChangePerLineRadioButton, "One row will be included for each change done.");
            this.oneChangePerLineRadioButton.UseVisualStyleBackColor = true;
            // 
            // exportAllChangeHistoryColumnsCheckBox
            // 
            this.exportAllChangeHistoryColumnsCheckBox.AutoSize = true;
            this.exportAllChangeHistoryColumnsCheckBox.Enabled = false;
            this.exportAllChangeHistoryColumnsCheckBox.Location = new System.Drawing.Point(222, 6);
            this.exportAllChangeHistoryColumnsCheckBox.Name = "exportAllChangeHistoryColumnsCheckBox";
            this.exportAllChangeHistoryColumnsCheckBox.Size = new System.Drawing.Size(110, 17);
            this.exportAllChangeHistoryColumnsCheckBox.TabIndex = 0;
            this.exportAllChangeHistoryColumnsCheckBox.Text = "export all columns";
            this.toolTip1.SetToolTip(this.exportAllChangeHistoryColumnsCheckBox, "Export all the columns available in LiveProject.");
            this.exportAllChangeHistoryColumnsCheckBox.UseVisualStyleBackColor = true;
            this.exportAllChangeHistoryColumnsCheckBox.CheckedChanged += new System.EventHandler(this.exportAllChangeHistoryColumnsCheckBox_CheckedChanged);
            // 
            // groupChangesRadioButton
            // 
            this.groupChangesRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupChangesRadioButton.AutoSize = true;
            this.groupChangesRadioButton.Checked = true;
            this.groupChangesRadioButton.Enabled = false;
            this.groupChangesRadioButton.Location = new System.Drawing.Point(4, 223);
            this.groupChangesRadioButton.Name = "groupChangesRadioButton";
            this.groupChangesRadioButton.Size = new System.Drawing.Size(98, 17);
            this.groupChangesRadioButton.TabIndex = 3;
            this.groupChangesRadioButton.TabStop = true;
            this.groupChangesRadioButton.Text = "Group changes";
            this.toolTip1.SetToolTip(this.groupChangesRadioButton, "Changes will be grouped based on the time sent. E.g. only one\r\nrow will be includ" +
        "ed for the changes that were sent at a given time.");
            this.groupChangesRadioButton.UseVisualStyleBackColor = true;
            // 
            // exportAllChangedColumnsCheckBox
            // 
            this.exportAllChangedColumnsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportAllChangedColumnsCheckBox.AutoSize = true;
            this.exportAllChangedColumnsCheckBox.Checked = true;
            this.exportAllChangedColumnsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exportAllChangedColumnsCheckBox.Enabled = false;
            this.exportAllChangedColumnsCheckBox.Location = new System.Drawing.Point(4, 248);
            this.exportAllChangedColumnsCheckBox.Name = "exportAllChangedColumnsCheckBox";
            this.exportAllChangedColumnsCheckBox.Size = new System.Drawing.Size(160, 17);
            this.exportAllChangedColumnsCheckBox.TabIndex = 5;
            this.exportAllChangedColumnsCheckBox.Text = "Export all \'changed\' columns";
            this.toolTip1.SetToolTip(this.exportAllChangedColumnsCheckBox, "Export all columns that have changes on them. These are\r\nin addition to any other" +
        " columns selected above.");
            this.exportAllChangedColumnsCheckBox.UseVisualStyleBackColor = true;
            // 
            // IncludeHeaderCheckbox
            // 
            this.IncludeHeaderCheckbox.AutoSize = true;
            this.IncludeHeaderCheckbox.Checked = true;
            this.IncludeHeaderCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeHeaderCheckbox.Location = new System.Drawing.Point(13, 19);
            this.IncludeHeaderCheckbox.Name = "IncludeHeaderCheckbox";
            this.IncludeHeaderCheckbox.Size = new System.Drawing.Size(117, 17);
            this.IncludeHeaderCheckbox.TabIndex = 0;
            this.IncludeHeaderCheckbox.Text = "Include header row";
            this.toolTip1.SetToolTip(this.IncludeHeaderCheckbox, "If checked, then the first row will be a header row with the\r\ncolumn names.");
            this.IncludeHeaderCheckbox.UseVisualStyleBackColor = true;
            // 
            // exportGroupBox
            // 
            this.exportGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.exportGroupBox.Controls.Add(this.ResourceTimephasedRangeNameTextBox);
            this.exportGroupBox.Controls.Add(this.ResourceTimephasedSheetNameTextBox);
            this.exportGroupBox.Controls.Add(this.exportResourceTPDataCheckBox);
            this.exportGroupBox.Controls.Add(this.label12);
            this.exportGroupBox.Controls.Add(this.label13);
            this.exportGroupBox.Controls.Add(this.label10);
            this.exportGroupBox.Controls.Add(this.TaskTimephasedRangeNameTextBox);
            this.exportGroupBox.Controls.Add(this.label11);
            this.exportGroupBox.Controls.Add(this.TaskTimephasedSheetNameTextBox);
            this.exportGroupBox.Controls.Add(this.exportTaskTimephasedDataCheckBox);
            this.exportGroupBox.Controls.Add(this.label5);
            this.exportGroupBox.Controls.Add(this.label6);
            this.exportGroupBox.Controls.Add(this.label7);
            this.exportGroupBox.Controls.Add(this.TaskHistoryRangeNameTextBox);
            this.exportGroupBox.Controls.Add(this.ResourceRangeNameTextBox);
            this.exportGroupBox.Controls.Add(this.TaskRangeNameTextBox);
            this.exportGroupBox.Controls.Add(this.label4);
            this.exportGroupBox.Controls.Add(this.label3);
            this.exportGroupBox.Controls.Add(this.label2);
            this.exportGroupBox.Controls.Add(this.TaskHistorySheetNameTextbox);
            this.exportGroupBox.Controls.Add(this.ResourceSheetNameTextbox);
            this.exportGroupBox.Controls.Add(this.TaskSheetTextBox);
            this.exportGroupBox.Controls.Add(this.label1);
            this.exportGroupBox.Controls.Add(this.browseExcelButton);
            this.exportGroupBox.Controls.Add(this.exportExcelTextBox);
            this.exportGroupBox.Controls.Add(this.exportChangeHistoryCheckBox);
            this.exportGroupBox.Controls.Add(this.exportResourcesCheckBox);
            this.exportGroupBox.Controls.Add(this.exportTasksCheckBox);
            this.exportGroupBox.Location = new System.Drawing.Point(12, 12);
            this.exportGroupBox.Name = "exportGroupBox";
            this.exportGroupBox.Size = new System.Drawing.Size(645, 193);
            this.exportGroupBox.TabIndex = 0;
            this.exportGroupBox.TabStop = false;
            this.exportGroupBox.Text = "Excel Export";
            // 
            // ResourceTimephasedRangeNameTextBox
            // 
            this.ResourceTimephasedRangeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ResourceTimephasedRangeNameTextBox.Enabled = false;
            this.ResourceTimephasedRangeNameTextBox.Location = new System.Drawing.Point(436, 97);
            this.ResourceTimephasedRangeNameTextBox.Name = "ResourceTimephasedRangeNameTextBox";
            this.ResourceTimephasedRangeNameTextBox.Size = new System.Drawing.Size(203, 20);
            this.ResourceTimephasedRangeNameTextBox.TabIndex = 11;
            this.toolTip1.SetToolTip(this.ResourceTimephasedRangeNameTextBox, "Exported data will be assigned a name in excel (Useful to maintain pivot tables f" +
        "or instance)");
            // 
            // ResourceTimephasedSheetNameTextBox
            // 
            this.ResourceTimephasedSheetNameTextBox.Enabled = false;
            this.ResourceTimephasedSheetNameTextBox.Location = new System.Drawing.Point(268, 97);
            this.ResourceTimephasedSheetNameTextBox.Name = "ResourceTimephasedSheetNameTextBox";
            this.ResourceTimephasedSheetNameTextBox.Size = new System.Drawing.Size(85, 20);
            this.ResourceTimephasedSheetNameTextBox.TabIndex = 10;
            this.toolTip1.SetToolTip(this.ResourceTimephasedSheetNameTextBox, "Excel sheet name for Task History data. Note that existing content will be delete" +
        "d.");
            // 
            // exportResourceTPDataCheckBox
            // 
            this.exportResourceTPDataCheckBox.AutoSize = true;
            this.exportResourceTPDataCheckBox.Location = new System.Drawing.Point(6, 99);
            this.exportResourceTPDataCheckBox.Name = "exportResourceTPDataCheckBox";
            this.exportResourceTPDataCheckBox.Size = new System.Drawing.Size(181, 17);
            this.exportResourceTPDataCheckBox.TabIndex = 9;
            this.exportResourceTPDataCheckBox.Text = "Export resource timephased data";
            this.toolTip1.SetToolTip(this.exportResourceTPDataCheckBox, "Export Project resource timephased data.");
            this.exportResourceTPDataCheckBox.UseVisualStyleBackColor = true;
            this.exportResourceTPDataCheckBox.CheckedChanged += new System.EventHandler(this.exportResourceTPDataCheckBox_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(359, 100);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "Range name:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(195, 100);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "Sheet name:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(359, 126);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Range name:";
            // 
            // TaskTimephasedRangeNameTextBox
            // 
            this.TaskTimephasedRangeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TaskTimephasedRangeNameTextBox.Enabled = false;
            this.TaskTimephasedRangeNameTextBox.Location = new System.Drawing.Point(436, 71);
            this.TaskTimephasedRangeNameTextBox.Name = "TaskTimephasedRangeNameTextBox";
            this.TaskTimephasedRangeNameTextBox.Size = new System.Drawing.Size(203, 20);
            this.TaskTimephasedRangeNameTextBox.TabIndex = 8;
            this.toolTip1.SetToolTip(this.TaskTimephasedRangeNameTextBox, "Exported data will be assigned a name in excel (Useful to maintain pivot tables f" +
        "or instance)");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(195, 126);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 13);
            this.label11.TabIndex = 23;
            this.label11.Text = "Sheet name:";
            // 
            // TaskTimephasedSheetNameTextBox
            // 
            this.TaskTimephasedSheetNameTextBox.Enabled = false;
            this.TaskTimephasedSheetNameTextBox.Location = new System.Drawing.Point(268, 71);
            this.TaskTimephasedSheetNameTextBox.Name = "TaskTimephasedSheetNameTextBox";
            this.TaskTimephasedSheetNameTextBox.Size = new System.Drawing.Size(85, 20);
            this.TaskTimephasedSheetNameTextBox.TabIndex = 7;
            this.toolTip1.SetToolTip(this.TaskTimephasedSheetNameTextBox, "Excel sheet name for Task History data. Note that existing content will be delete" +
        "d.");
            // 
            // exportTaskTimephasedDataCheckBox
            // 
            this.exportTaskTimephasedDataCheckBox.AutoSize = true;
            this.exportTaskTimephasedDataCheckBox.Location = new System.Drawing.Point(6, 73);
            this.exportTaskTimephasedDataCheckBox.Name = "exportTaskTimephasedDataCheckBox";
            this.exportTaskTimephasedDataCheckBox.Size = new System.Drawing.Size(160, 17);
            this.exportTaskTimephasedDataCheckBox.TabIndex = 6;
            this.exportTaskTimephasedDataCheckBox.Text = "Export task timephased data";
            this.toolTip1.SetToolTip(this.exportTaskTimephasedDataCheckBox, "Export Project task timephased data.");
            this.exportTaskTimephasedDataCheckBox.UseVisualStyleBackColor = true;
            this.exportTaskTimephasedDataCheckBox.CheckedChanged += new System.EventHandler(this.exportTimephasedDataCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(359, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Range name:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(359, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Range name:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(359, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Range name:";
            // 
            // TaskHistoryRangeNameTextBox
            // 
            this.TaskHistoryRangeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TaskHistoryRangeNameTextBox.Enabled = false;
            this.TaskHistoryRangeNameTextBox.Location = new System.Drawing.Point(436, 123);
            this.TaskHistoryRangeNameTextBox.Name = "TaskHistoryRangeNameTextBox";
            this.TaskHistoryRangeNameTextBox.Size = new System.Drawing.Size(203, 20);
            this.TaskHistoryRangeNameTextBox.TabIndex = 14;
            this.toolTip1.SetToolTip(this.TaskHistoryRangeNameTextBox, "Exported data will be assigned a name in excel (Useful to maintain pivot tables f" +
        "or instance)");
            // 
            // ResourceRangeNameTextBox
            // 
            this.ResourceRangeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ResourceRangeNameTextBox.Enabled = false;
            this.ResourceRangeNameTextBox.Location = new System.Drawing.Point(436, 45);
            this.ResourceRangeNameTextBox.Name = "ResourceRangeNameTextBox";
            this.ResourceRangeNameTextBox.Size = new System.Drawing.Size(203, 20);
            this.ResourceRangeNameTextBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.ResourceRangeNameTextBox, "Exported data will be assigned a name in excel (Useful to maintain pivot tables f" +
        "or instance)");
            // 
            // TaskRangeNameTextBox
            // 
            this.TaskRangeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TaskRangeNameTextBox.Enabled = false;
            this.TaskRangeNameTextBox.Location = new System.Drawing.Point(436, 19);
            this.TaskRangeNameTextBox.Name = "TaskRangeNameTextBox";
            this.TaskRangeNameTextBox.Size = new System.Drawing.Size(203, 20);
            this.TaskRangeNameTextBox.TabIndex = 2;
            this.TaskRangeNameTextBox.Text = "TaskRange";
            this.toolTip1.SetToolTip(this.TaskRangeNameTextBox, "Exported data will be assigned a name in excel (Useful to maintain pivot tables f" +
        "or instance)");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(195, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Sheet name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(195, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Sheet name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(195, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Sheet name:";
            // 
            // TaskHistorySheetNameTextbox
            // 
            this.TaskHistorySheetNameTextbox.Enabled = false;
            this.TaskHistorySheetNameTextbox.Location = new System.Drawing.Point(268, 123);
            this.TaskHistorySheetNameTextbox.Name = "TaskHistorySheetNameTextbox";
            this.TaskHistorySheetNameTextbox.Size = new System.Drawing.Size(85, 20);
            this.TaskHistorySheetNameTextbox.TabIndex = 13;
            this.toolTip1.SetToolTip(this.TaskHistorySheetNameTextbox, "Excel sheet name for Task History data. Note that existing content will be delete" +
        "d.");
            // 
            // ResourceSheetNameTextbox
            // 
            this.ResourceSheetNameTextbox.Enabled = false;
            this.ResourceSheetNameTextbox.Location = new System.Drawing.Point(268, 45);
            this.ResourceSheetNameTextbox.Name = "ResourceSheetNameTextbox";
            this.ResourceSheetNameTextbox.Size = new System.Drawing.Size(85, 20);
            this.ResourceSheetNameTextbox.TabIndex = 4;
            this.toolTip1.SetToolTip(this.ResourceSheetNameTextbox, "Excel sheet name for Resource data. Note that existing content will be deleted.");
            // 
            // TaskSheetTextBox
            // 
            this.TaskSheetTextBox.Enabled = false;
            this.TaskSheetTextBox.Location = new System.Drawing.Point(268, 19);
            this.TaskSheetTextBox.Name = "TaskSheetTextBox";
            this.TaskSheetTextBox.Size = new System.Drawing.Size(85, 20);
            this.TaskSheetTextBox.TabIndex = 1;
            this.TaskSheetTextBox.Text = "TaskData";
            this.toolTip1.SetToolTip(this.TaskSheetTextBox, "Excel sheet name for Task data. Note that existing content will be deleted.");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Excel file:";
            // 
            // browseExcelButton
            // 
            this.browseExcelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseExcelButton.Enabled = false;
            this.browseExcelButton.Location = new System.Drawing.Point(564, 164);
            this.browseExcelButton.Name = "browseExcelButton";
            this.browseExcelButton.Size = new System.Drawing.Size(75, 23);
            this.browseExcelButton.TabIndex = 16;
            this.browseExcelButton.Text = "Browse...";
            this.toolTip1.SetToolTip(this.browseExcelButton, "Browse for Excel file");
            this.browseExcelButton.UseVisualStyleBackColor = true;
            this.browseExcelButton.Click += new System.EventHandler(this.browseExcelButton_Click);
            // 
            // exportExcelTextBox
            // 
            this.exportExcelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exportExcelTextBox.Enabled = false;
            this.exportExcelTextBox.Location = new System.Drawing.Point(61, 166);
            this.exportExcelTextBox.Name = "exportExcelTextBox";
            this.exportExcelTextBox.Size = new System.Drawing.Size(497, 20);
            this.exportExcelTextBox.TabIndex = 15;
            this.toolTip1.SetToolTip(this.exportExcelTextBox, "Excel fil to export data to. Each export group will be placed in separate sheets" +
        " inside this file.");
            // 
            // exportChangeHistoryCheckBox
            // 
            this.exportChangeHistoryCheckBox.AutoSize = true;
            this.exportChangeHistoryCheckBox.Location = new System.Drawing.Point(6, 125);
            this.exportChangeHistoryCheckBox.Name = "exportChangeHistoryCheckBox";
            this.exportChangeHistoryCheckBox.Size = new System.Drawing.Size(128, 17);
            this.exportChangeHistoryCheckBox.TabIndex = 12;
            this.exportChangeHistoryCheckBox.Text = "Export change history";
            this.toolTip1.SetToolTip(this.exportChangeHistoryCheckBox, "Export Project task data with the change history.");
            this.exportChangeHistoryCheckBox.UseVisualStyleBackColor = true;
            this.exportChangeHistoryCheckBox.CheckedChanged += new System.EventHandler(this.exportChangeHistoryRadioButton_CheckedChanged);
            // 
            // exportResourcesCheckBox
            // 
            this.exportResourcesCheckBox.AutoSize = true;
            this.exportResourcesCheckBox.Location = new System.Drawing.Point(6, 47);
            this.exportResourcesCheckBox.Name = "exportResourcesCheckBox";
            this.exportResourcesCheckBox.Size = new System.Drawing.Size(105, 17);
            this.exportResourcesCheckBox.TabIndex = 3;
            this.exportResourcesCheckBox.Text = "Export resources";
            this.toolTip1.SetToolTip(this.exportResourcesCheckBox, "Export Project resource data.");
            this.exportResourcesCheckBox.UseVisualStyleBackColor = true;
            this.exportResourcesCheckBox.CheckedChanged += new System.EventHandler(this.exportResourcesRadioButton_CheckedChanged);
            // 
            // exportTasksCheckBox
            // 
            this.exportTasksCheckBox.AutoSize = true;
            this.exportTasksCheckBox.Location = new System.Drawing.Point(6, 21);
            this.exportTasksCheckBox.Name = "exportTasksCheckBox";
            this.exportTasksCheckBox.Size = new System.Drawing.Size(84, 17);
            this.exportTasksCheckBox.TabIndex = 0;
            this.exportTasksCheckBox.Text = "Export tasks";
            this.toolTip1.SetToolTip(this.exportTasksCheckBox, "Export Project task data");
            this.exportTasksCheckBox.UseVisualStyleBackColor = true;
            this.exportTasksCheckBox.CheckedChanged += new System.EventHandler(this.exportTasksRadioButton_CheckedChanged);
            // 
            // getTemplatesButton
            // 
            this.getTemplatesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.getTemplatesButton.Location = new System.Drawing.Point(12, 648);
            this.getTemplatesButton.Name = "getTemplatesButton";
            this.getTemplatesButton.Size = new System.Drawing.Size(96, 23);
            this.getTemplatesButton.TabIndex = 7;
            this.getTemplatesButton.Text = "Get Templates";
            this.toolTip1.SetToolTip(this.getTemplatesButton, "Get templates defined by LiveProject. This will allow you to\r\nselect the location" +
        " to save the templates to which you can then\r\nuse when exporting your Project d" +
        "ata into Excel.");
            this.getTemplatesButton.UseVisualStyleBackColor = true;
            this.getTemplatesButton.Click += new System.EventHandler(this.getTemplatesButton_Click);
            // 
            // moreTemplatesLinkLabel
            // 
            this.moreTemplatesLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.moreTemplatesLinkLabel.AutoSize = true;
            this.moreTemplatesLinkLabel.Location = new System.Drawing.Point(114, 653);
            this.moreTemplatesLinkLabel.Name = "moreTemplatesLinkLabel";
            this.moreTemplatesLinkLabel.Size = new System.Drawing.Size(98, 13);
            this.moreTemplatesLinkLabel.TabIndex = 8;
            this.moreTemplatesLinkLabel.TabStop = true;
            this.moreTemplatesLinkLabel.Text = "Get more templates";
            this.toolTip1.SetToolTip(this.moreTemplatesLinkLabel, "Get more templates from the MelnoTia Forums. This will launch\r\nthe browser to http:" +
        "//forum.melnotia.example/index.php?showforum=11");
            this.moreTemplatesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.moreTemplatesLinkLabel_LinkClicked);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Choose the folder to which LiveProject will save the templates to.";
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.Personal;
            // 
            // windowStateManager1
            // 
            this.windowStateManager1.StoreMinimizedState = false;
            // 
            // Export2Excel
            // 
            this.ClientSize = new System.Drawing.Size(669, 683);
            this.Controls.Add(this.moreTemplatesLinkLabel);
            this.Controls.Add(this.getTemplatesButton);
            this.Controls.Add(this.exportOptionsGroupBox);
            this.Controls.Add(this.ExportButton);
            this.Controls.Add(this.exportGroupBox);
            this.Controls.Add(this.doneButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(670, 690);
            this.Name = "Export2Excel";
            this.Text = "Export to Excel Spreadheet";
            this.Load += new System.EventHandler(this.Export2Excel_Load);
            this.exportOptionsGroupBox.ResumeLayout(false);
            this.exportOptionsGroupBox.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.optionsTabControl.ResumeLayout(false);
            this.taskColumnsTabPage.ResumeLayout(false);
            this.taskColumnsTabPage.PerformLayout();
            this.resourceColumnsTabPage.ResumeLayout(false);
            this.resourceColumnsTabPage.PerformLayout();
            this.taskTimephasedTabPage.ResumeLayout(false);
            this.tpTasksIncludeGroupBox.ResumeLayout(false);
            this.tpTasksIncludeGroupBox.PerformLayout();
            this.taskTimephasedFieldsTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.timephasedTaskTimelineGroupBox.ResumeLayout(false);
            this.timephasedTaskTimelineGroupBox.PerformLayout();
            this.resourceTimephasedTabPage.ResumeLayout(false);
            this.tpResourcesIncludeGroupBox.ResumeLayout(false);
            this.tpResourcesIncludeGroupBox.PerformLayout();
            this.resourceTimephasedFieldsTabControl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.timephasedResourceTimelineGroupBox.ResumeLayout(false);
            this.timephasedResourceTimelineGroupBox.PerformLayout();
            this.changeHistoryColumnsTabPage.ResumeLayout(false);
            this.changeHistoryColumnsTabPage.PerformLayout();
            this.exportGroupBox.ResumeLayout(false);
            this.exportGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blankRowsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
