namespace DashBoard
{
    using DashBoard.Controls;
    using DashBoard.CustomGantt;

    partial class MonitorControlProject2
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTipPlus1 = new DashBoard.ToolTipPlus();
            this.printDoc = new System.Drawing.Printing.PrintDocument();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.monitorSplitContainer = new System.Windows.Forms.SplitContainer();
            this.hideStatusLabel = new System.Windows.Forms.Label();
            this.collapseStatusMonitorButton = new System.Windows.Forms.Button();
            this.SBC = new DashBoard.StatusBarControl();
            this.percentLineIndicatorControl = new DashBoard.PercentLineIndicatorControl();
            this.TimeLine = new DashBoard.TimeLine();
            this.noStatusDataLabel = new System.Windows.Forms.Label();
            this.titlePanel = new System.Windows.Forms.Panel();
            this.projectTitleLabel = new System.Windows.Forms.Label();
            this.showTreeLabel = new System.Windows.Forms.Label();
            this.showProjectTreeButton = new System.Windows.Forms.Button();
            this.showStatusLabel = new System.Windows.Forms.Label();
            this.showStatusMonitorButton = new System.Windows.Forms.Button();
            this.treeSplitContainer = new System.Windows.Forms.SplitContainer();
            this.treeHeaderPanel = new System.Windows.Forms.Panel();
            this.hideTreeLabel = new System.Windows.Forms.Label();
            this.collapseProjectTreeButton = new System.Windows.Forms.Button();
            this.projectTree = new System.Windows.Forms.TreeView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.dashboardTabPage = new System.Windows.Forms.TabPage();
            this.tasksTabPage = new System.Windows.Forms.TabPage();
            this.resourcesTabPage = new System.Windows.Forms.TabPage();
            this.calendarTabPage = new System.Windows.Forms.TabPage();
            this.taskUsageTabPage = new System.Windows.Forms.TabPage();
            this.resourceUsageTabPage = new System.Windows.Forms.TabPage();
            this.customerTabPage = new System.Windows.Forms.TabPage();
            this.dashboardUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.projectDashboard1 = new DashBoard.Controls.Dashboards.ProjectDashboard();
            this.ganttToolStrip = new System.Windows.Forms.ToolStrip();
            this.ganttSplitContainer = new System.Windows.Forms.SplitContainer();
            this.QDV = new DashBoard.QuickDataGridViewProjectControl();
            this.ganttControl1 = new GanttControl();
            this.resourcesToolStrip = new System.Windows.Forms.ToolStrip();
            this.resourceDetailsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.QDVResource = new DashBoard.QuickDataGridViewProjectResourceControl();
            this.calendarToolStrip = new System.Windows.Forms.ToolStrip();
            this.calendarUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.calendarControl1 = new global::DashBoard.CalendarControl();
            this.taskUsageToolStrip = new System.Windows.Forms.ToolStrip();
            this.taskUsageUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.taskDetailsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.taskUsageControl1 = new DashBoard.Controls.TaskUsageControl();
            this.resourceUsageToolStrip = new System.Windows.Forms.ToolStrip();
            this.resourceUsageUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.resourceUsageControl1 = new DashBoard.Controls.ResourceUsageControl();
            this.customerToolStrip = new System.Windows.Forms.ToolStrip();
            this.CustomerQDV = new DashBoard.QuickDataGridViewProjectControl();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewResourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undeleteTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suggestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCompletedSuggestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCompletedSuggestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllCompletedSuggestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelSuggestionsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cancelPendingSuggestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelPendingSuggestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelPendingTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageSuggestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAlarmHighlightsForTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearHighlightsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.insertColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveColumnLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveColumnRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.editFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.editGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAlarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAlarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ganttSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitToWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarTimeScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarTextStylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarBarStylestoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageActualWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageCumulativeWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageActualCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageTimescaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageActualWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageCumulativeWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageActualCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageOverallocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageRemainingAvailabilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageTimescaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceUsageZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUnselectedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelAllToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVUnselectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CSVAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PowerPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSelectedToPowerPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PowerPointUnselectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PowerPointAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailUnselectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowLegendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notevaultToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.requestUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.openWithMSProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToPortfolioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.securityToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.secureFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secureProjectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterAdminPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitAdministratorModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tasksQuickFilterToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.ganttSearchToolStripTextBox = new DashBoard.Controls.SearchToolStripTextBox();
            this.ganttToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ganttGotoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ganttGotoCurrentDateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ganttZoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ganttZoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ganttTimescaleToolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.resourcesQuickFilterToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.resourceSearchToolStripTextBox = new DashBoard.Controls.SearchToolStripTextBox();
            this.calendarQuickFilterToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.calendarToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.calendarGotoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.calendarGotoCurrentDateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.calendarZoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.calendarZoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.taskUsageQuickFilterToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.taskUsageSearchToolStripTextBox = new DashBoard.Controls.SearchToolStripTextBox();
            this.taskUsageToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.taskUsageGotoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.taskUsageGotoCurrentDateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.taskUsageZoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.taskUsageZoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.taskUsageTimescaleToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.taskUsageDetailsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.resourceUsageQuickFilterToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.resourceUsageSearchToolStripTextBox = new DashBoard.Controls.SearchToolStripTextBox();
            this.resourceUsageToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.resourceUsageGotoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resourceUsageGotoOverallocatedToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resourceUsageGotoCurrentDateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resourceUsageZoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resourceUsageZoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resourceUsageTimescaleToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.resourceUsageDetailsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.customerTabExportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.customerColorsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1.SuspendLayout();
            this.monitorSplitContainer.Panel1.SuspendLayout();
            this.monitorSplitContainer.Panel2.SuspendLayout();
            this.monitorSplitContainer.SuspendLayout();
            this.titlePanel.SuspendLayout();
            this.treeSplitContainer.Panel1.SuspendLayout();
            this.treeSplitContainer.Panel2.SuspendLayout();
            this.treeSplitContainer.SuspendLayout();
            this.treeHeaderPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.dashboardTabPage.SuspendLayout();
            this.tasksTabPage.SuspendLayout();
            this.resourcesTabPage.SuspendLayout();
            this.calendarTabPage.SuspendLayout();
            this.taskUsageTabPage.SuspendLayout();
            this.resourceUsageTabPage.SuspendLayout();
            this.customerTabPage.SuspendLayout();
            this.ganttToolStrip.SuspendLayout();
            this.ganttSplitContainer.Panel1.SuspendLayout();
            this.ganttSplitContainer.Panel2.SuspendLayout();
            this.ganttSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QDV)).BeginInit();
            this.resourcesToolStrip.SuspendLayout();
            this.resourceDetailsSplitContainer.Panel1.SuspendLayout();
            this.resourceDetailsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QDVResource)).BeginInit();
            this.calendarToolStrip.SuspendLayout();
            this.taskUsageToolStrip.SuspendLayout();
            this.taskDetailsSplitContainer.Panel1.SuspendLayout();
            this.taskDetailsSplitContainer.SuspendLayout();
            this.resourceUsageToolStrip.SuspendLayout();
            this.customerToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerQDV)).BeginInit();
            this.SuspendLayout();
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // printDoc
            // 
            this.printDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDoc_BeginPrint);
            this.printDoc.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDoc_EndPrint);
            this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit '#taskname#'...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.EditTask);
            // 
            // addNewTaskToolStripMenuItem
            // 
            this.addNewTaskToolStripMenuItem.Name = "addNewTaskToolStripMenuItem";
            this.addNewTaskToolStripMenuItem.Text = "Add New Task...";
            this.addNewTaskToolStripMenuItem.Click += new System.EventHandler(this.addNewTaskToolStripMenuItem_Click);
            // 
            // addNewResourceToolStripMenuItem
            // 
            this.addNewResourceToolStripMenuItem.Name = "addNewResourceToolStripMenuItem";
            this.addNewResourceToolStripMenuItem.Text = "Add New Resource...";
            this.addNewResourceToolStripMenuItem.Click += new System.EventHandler(this.addNewResourceToolStripMenuItem_Click);
            // 
            // editTasksToolStripMenuItem
            // 
            this.editTasksToolStripMenuItem.Name = "editTasksToolStripMenuItem";
            this.editTasksToolStripMenuItem.Text = "Edit Selected Tasks...";
            this.editTasksToolStripMenuItem.Click += new System.EventHandler(this.editTasksToolStripMenuItem_Click);
            // 
            // deleteTaskToolStripMenuItem
            // 
            this.deleteTaskToolStripMenuItem.Name = "deleteTaskToolStripMenuItem";
            this.deleteTaskToolStripMenuItem.Text = "Delete '#taskname#'";
            this.deleteTaskToolStripMenuItem.Click += new System.EventHandler(this.deleteTaskToolStripMenuItem_Click);
            // 
            // undeleteTaskToolStripMenuItem
            // 
            this.undeleteTaskToolStripMenuItem.Name = "undeleteTaskToolStripMenuItem";
            this.undeleteTaskToolStripMenuItem.Text = "Undelete '#taskname#'";
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            this.moveToolStripMenuItem.Text = "Move '#taskname#'...";
            this.moveToolStripMenuItem.Click += new System.EventHandler(this.moveToolStripMenuItem_Click);
            // 
            // taskHistoryToolStripMenuItem
            // 
            this.taskHistoryToolStripMenuItem.Name = "taskHistoryToolStripMenuItem";
            this.taskHistoryToolStripMenuItem.Text = "Task History...";
            this.taskHistoryToolStripMenuItem.Click += new System.EventHandler(this.taskHistoryToolStripMenuItem_Click);
            // 
            // suggestionsToolStripMenuItem
            // 
            this.suggestionsToolStripMenuItem.Name = "suggestionsToolStripMenuItem";
            this.suggestionsToolStripMenuItem.Text = "Suggestions";
            // 
            // clearCompletedSuggestionToolStripMenuItem
            // 
            this.clearCompletedSuggestionToolStripMenuItem.Name = "clearCompletedSuggestionToolStripMenuItem";
            this.clearCompletedSuggestionToolStripMenuItem.Text = "Clear Completed Suggestion";
            this.clearCompletedSuggestionToolStripMenuItem.Click += new System.EventHandler(this.clearCompletedSuggestionToolStripMenuItem_Click);
            // 
            // clearCompletedSuggestionsToolStripMenuItem
            // 
            this.clearCompletedSuggestionsToolStripMenuItem.Name = "clearCompletedSuggestionsToolStripMenuItem";
            this.clearCompletedSuggestionsToolStripMenuItem.Text = "Clear Completed Suggestions for '#taskname#'";
            this.clearCompletedSuggestionsToolStripMenuItem.Click += new System.EventHandler(this.clearCompletedSuggestionsToolStripMenuItem_Click);
            // 
            // clearAllCompletedSuggestionsToolStripMenuItem
            // 
            this.clearAllCompletedSuggestionsToolStripMenuItem.Name = "clearAllCompletedSuggestionsToolStripMenuItem";
            this.clearAllCompletedSuggestionsToolStripMenuItem.Text = "Clear All Completed Suggestions";
            this.clearAllCompletedSuggestionsToolStripMenuItem.Click += new System.EventHandler(this.clearAllCompletedSuggestionsToolStripMenuItem_Click);
            // 
            // cancelSuggestionsToolStripSeparator
            // 
            this.cancelSuggestionsToolStripSeparator.Name = "cancelSuggestionsToolStripSeparator";
            // 
            // cancelPendingSuggestionToolStripMenuItem
            // 
            this.cancelPendingSuggestionToolStripMenuItem.Name = "cancelPendingSuggestionToolStripMenuItem";
            this.cancelPendingSuggestionToolStripMenuItem.Text = "Cancel Pending Suggestion";
            // 
            // cancelPendingSuggestionsToolStripMenuItem
            // 
            this.cancelPendingSuggestionsToolStripMenuItem.Name = "cancelPendingSuggestionsToolStripMenuItem";
            this.cancelPendingSuggestionsToolStripMenuItem.Text = "Cancel Pending Suggestions for '#taskname#'";
            // 
            // cancelPendingTaskToolStripMenuItem
            // 
            this.cancelPendingTaskToolStripMenuItem.Name = "cancelPendingTaskToolStripMenuItem";
            this.cancelPendingTaskToolStripMenuItem.Text = "Cancel New '#taskname#'";
            // 
            // manageSuggestionsToolStripMenuItem
            // 
            this.manageSuggestionsToolStripMenuItem.Name = "manageSuggestionsToolStripMenuItem";
            this.manageSuggestionsToolStripMenuItem.Text = "Manage Suggestions...";
            this.manageSuggestionsToolStripMenuItem.Click += new System.EventHandler(this.manageChangesToolStripMenuItem_Click);
            this.suggestionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearCompletedSuggestionToolStripMenuItem,
            this.clearCompletedSuggestionsToolStripMenuItem,
            this.clearAllCompletedSuggestionsToolStripMenuItem,
            this.cancelSuggestionsToolStripSeparator,
            this.cancelPendingSuggestionToolStripMenuItem,
            this.cancelPendingSuggestionsToolStripMenuItem,
            this.cancelPendingTaskToolStripMenuItem,
            this.manageSuggestionsToolStripMenuItem});
            // 
            // clearAlarmHighlightsForTaskToolStripMenuItem
            // 
            this.clearAlarmHighlightsForTaskToolStripMenuItem.Name = "clearAlarmHighlightsForTaskToolStripMenuItem";
            this.clearAlarmHighlightsForTaskToolStripMenuItem.Text = "Clear Alarm Highlights for '#taskname#'";
            this.clearAlarmHighlightsForTaskToolStripMenuItem.Click += new System.EventHandler(this.clearAlarmHighlightsForTaskToolStripMenuItem_Click);
            // 
            // clearHighlightsToolStripMenuItem
            // 
            this.clearHighlightsToolStripMenuItem.Name = "clearHighlightsToolStripMenuItem";
            this.clearHighlightsToolStripMenuItem.Text = "Clear All Alarm Highlights";
            this.clearHighlightsToolStripMenuItem.Click += new System.EventHandler(this.clearHighlightsToolStripMenuItem_Click);
            // 
            // headerToolStripSeparator
            // 
            this.headerToolStripSeparator.Name = "headerToolStripSeparator";
            // 
            // insertColumnToolStripMenuItem
            // 
            this.insertColumnToolStripMenuItem.Name = "insertColumnToolStripMenuItem";
            this.insertColumnToolStripMenuItem.Text = "Insert Column...";
            this.insertColumnToolStripMenuItem.Click += new System.EventHandler(this.insertColumnToolStripMenuItem_Click);
            // 
            // removeColumnToolStripMenuItem
            // 
            this.removeColumnToolStripMenuItem.Name = "removeColumnToolStripMenuItem";
            this.removeColumnToolStripMenuItem.Text = "Remove Column";
            this.removeColumnToolStripMenuItem.Click += new System.EventHandler(this.removeColumnToolStripMenuItem_Click);
            // 
            // moveColumnLeftToolStripMenuItem
            // 
            this.moveColumnLeftToolStripMenuItem.Name = "moveColumnLeftToolStripMenuItem";
            this.moveColumnLeftToolStripMenuItem.Text = "Move Column Left";
            this.moveColumnLeftToolStripMenuItem.Click += new System.EventHandler(this.moveColumnLeftToolStripMenuItem_Click);
            // 
            // moveColumnRightToolStripMenuItem
            // 
            this.moveColumnRightToolStripMenuItem.Name = "moveColumnRightToolStripMenuItem";
            this.moveColumnRightToolStripMenuItem.Text = "Move Column Right";
            this.moveColumnRightToolStripMenuItem.Click += new System.EventHandler(this.moveColumnRightToolStripMenuItem_Click);
            // 
            // columnsToolStripSeparator
            // 
            this.columnsToolStripSeparator.Name = "columnsToolStripSeparator";
            // 
            // saveColumnsToolStripMenuItem
            // 
            this.saveColumnsToolStripMenuItem.Name = "saveColumnsToolStripMenuItem";
            this.saveColumnsToolStripMenuItem.Text = "Save Columns as Default";
            this.saveColumnsToolStripMenuItem.Click += new System.EventHandler(this.saveColumnsToolStripMenuItem_Click);
            // 
            // resetSortToolStripMenuItem
            // 
            this.resetSortToolStripMenuItem.Name = "resetSortToolStripMenuItem";
            this.resetSortToolStripMenuItem.Text = "Reset Sort";
            this.resetSortToolStripMenuItem.Click += new System.EventHandler(this.resetSortToolStripMenuItem_Click);
            // 
            // filtersToolStripMenuItem
            // 
            this.filtersToolStripMenuItem.Name = "filtersToolStripMenuItem";
            this.filtersToolStripMenuItem.Text = "Filters";
            // 
            // filterToolStripComboBox
            // 
            this.filterToolStripComboBox.Name = "filterToolStripComboBox";
            this.filterToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterToolStripComboBox.Size = new System.Drawing.Size(180, 23);
            this.filterToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.filterToolStripComboBox_SelectedIndexChanged);
            // 
            // editFilterToolStripMenuItem
            // 
            this.editFilterToolStripMenuItem.Name = "editFilterToolStripMenuItem";
            this.editFilterToolStripMenuItem.Text = "Edit Filter";
            this.editFilterToolStripMenuItem.Click += new System.EventHandler(this.editFilterToolStripMenuItem_Click);
            // 
            // editFiltersToolStripMenuItem
            // 
            this.editFiltersToolStripMenuItem.Name = "editFiltersToolStripMenuItem";
            this.editFiltersToolStripMenuItem.Text = "Edit Filters...";
            this.editFiltersToolStripMenuItem.Click += new System.EventHandler(this.editFiltersToolStripMenuItem_Click);
            this.filtersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterToolStripComboBox,
            this.editFilterToolStripMenuItem,
            this.editFiltersToolStripMenuItem});
            // 
            // resetFilterToolStripMenuItem
            // 
            this.resetFilterToolStripMenuItem.Name = "resetFilterToolStripMenuItem";
            this.resetFilterToolStripMenuItem.Text = "Reset Filter";
            this.resetFilterToolStripMenuItem.Click += new System.EventHandler(this.resetFilterToolStripMenuItem_Click);
            // 
            // groupsToolStripMenuItem
            // 
            this.groupsToolStripMenuItem.Name = "groupsToolStripMenuItem";
            this.groupsToolStripMenuItem.Text = "Groups";
            // 
            // groupToolStripComboBox
            // 
            this.groupToolStripComboBox.Name = "groupToolStripComboBox";
            this.groupToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupToolStripComboBox.Size = new System.Drawing.Size(180, 23);
            this.groupToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.groupToolStripComboBox_SelectedIndexChanged);
            // 
            // editGroupToolStripMenuItem
            // 
            this.editGroupToolStripMenuItem.Name = "editGroupToolStripMenuItem";
            this.editGroupToolStripMenuItem.Text = "Edit Group";
            this.editGroupToolStripMenuItem.Click += new System.EventHandler(this.editGroupToolStripMenuItem_Click);
            // 
            // editGroupsToolStripMenuItem
            // 
            this.editGroupsToolStripMenuItem.Name = "editGroupsToolStripMenuItem";
            this.editGroupsToolStripMenuItem.Text = "Edit Groups...";
            this.editGroupsToolStripMenuItem.Click += new System.EventHandler(this.editGroupsToolStripMenuItem_Click);
            this.groupsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupToolStripComboBox,
            this.editGroupToolStripMenuItem,
            this.editGroupsToolStripMenuItem});
            // 
            // alarmsToolStripMenuItem
            // 
            this.alarmsToolStripMenuItem.Name = "alarmsToolStripMenuItem";
            this.alarmsToolStripMenuItem.Text = "Alarms";
            // 
            // selectAlarmsToolStripMenuItem
            // 
            this.selectAlarmsToolStripMenuItem.Name = "selectAlarmsToolStripMenuItem";
            this.selectAlarmsToolStripMenuItem.Text = "Select Alarms";
            this.selectAlarmsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.selectAlarmsToolStripMenuItem_DropDownOpening);
            this.selectAlarmsToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.selectAlarmsToolStripMenuItem_DropDownItemClicked);
            // 
            // editAlarmsToolStripMenuItem
            // 
            this.editAlarmsToolStripMenuItem.Name = "editAlarmsToolStripMenuItem";
            this.editAlarmsToolStripMenuItem.Text = "Edit Alarms...";
            this.editAlarmsToolStripMenuItem.Click += new System.EventHandler(this.editAlarmsToolStripMenuItem_Click);
            this.alarmsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAlarmsToolStripMenuItem,
            this.editAlarmsToolStripMenuItem});
            // 
            // ganttSettingsToolStripMenuItem
            // 
            this.ganttSettingsToolStripMenuItem.Name = "ganttSettingsToolStripMenuItem";
            this.ganttSettingsToolStripMenuItem.Text = "Gantt Settings";
            // 
            // timeScaleToolStripMenuItem
            // 
            this.timeScaleToolStripMenuItem.Name = "timeScaleToolStripMenuItem";
            this.timeScaleToolStripMenuItem.Text = "Timescale...";
            this.timeScaleToolStripMenuItem.Click += new System.EventHandler(this.timeScaleToolStripMenuItem_Click);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Text = "Zoom...";
            this.zoomToolStripMenuItem.Click += new System.EventHandler(this.zoomToolStripMenuItem_Click);
            // 
            // layoutToolStripMenuItem
            // 
            this.layoutToolStripMenuItem.Name = "layoutToolStripMenuItem";
            this.layoutToolStripMenuItem.Text = "Layout...";
            this.layoutToolStripMenuItem.Click += new System.EventHandler(this.layoutToolStripMenuItem_Click);
            // 
            // barStylesToolStripMenuItem
            // 
            this.barStylesToolStripMenuItem.Name = "barStylesToolStripMenuItem";
            this.barStylesToolStripMenuItem.Text = "Bar Styles...";
            this.barStylesToolStripMenuItem.Click += new System.EventHandler(this.barStylesToolStripMenuItem_Click);
            this.ganttSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timeScaleToolStripMenuItem,
            this.zoomToolStripMenuItem,
            this.layoutToolStripMenuItem,
            this.barStylesToolStripMenuItem});
            // 
            // calendarSettingsToolStripMenuItem
            // 
            this.calendarSettingsToolStripMenuItem.Name = "calendarSettingsToolStripMenuItem";
            this.calendarSettingsToolStripMenuItem.Text = "Calendar Settings";
            // 
            // fitToWindowToolStripMenuItem
            // 
            this.fitToWindowToolStripMenuItem.Name = "fitToWindowToolStripMenuItem";
            this.fitToWindowToolStripMenuItem.Text = "Fit to Window";
            this.fitToWindowToolStripMenuItem.CheckOnClick = true;
            this.fitToWindowToolStripMenuItem.Click += new System.EventHandler(this.fitToWindowToolStripMenuItem_Click);
            // 
            // taskListToolStripMenuItem
            // 
            this.taskListToolStripMenuItem.Name = "taskListToolStripMenuItem";
            this.taskListToolStripMenuItem.Text = "Task List...";
            this.taskListToolStripMenuItem.Click += new System.EventHandler(this.taskListToolStripMenuItem_Click);
            // 
            // gotoToolStripMenuItem
            // 
            this.gotoToolStripMenuItem.Name = "gotoToolStripMenuItem";
            this.gotoToolStripMenuItem.Text = "Go To...";
            this.gotoToolStripMenuItem.Click += new System.EventHandler(this.gotoToolStripMenuItem_Click);
            // 
            // calendarTimeScaleToolStripMenuItem
            // 
            this.calendarTimeScaleToolStripMenuItem.Name = "calendarTimeScaleToolStripMenuItem";
            this.calendarTimeScaleToolStripMenuItem.Text = "Timescale...";
            this.calendarTimeScaleToolStripMenuItem.Click += new System.EventHandler(this.calendarTimeScaleToolStripMenuItem_Click);
            // 
            // calendarTextStylesToolStripMenuItem
            // 
            this.calendarTextStylesToolStripMenuItem.Name = "calendarTextStylesToolStripMenuItem";
            this.calendarTextStylesToolStripMenuItem.Text = "Text Styles...";
            this.calendarTextStylesToolStripMenuItem.Click += new System.EventHandler(this.calendarTextStylesToolStripMenuItem_Click);
            // 
            // calendarBarStylestoolStripMenuItem
            // 
            this.calendarBarStylestoolStripMenuItem.Name = "calendarBarStylestoolStripMenuItem";
            this.calendarBarStylestoolStripMenuItem.Text = "Bar Styles...";
            this.calendarBarStylestoolStripMenuItem.Click += new System.EventHandler(this.calendarBarStylestoolStripMenuItem_Click);
            // 
            // calendarZoomToolStripMenuItem
            // 
            this.calendarZoomToolStripMenuItem.Name = "calendarZoomToolStripMenuItem";
            this.calendarZoomToolStripMenuItem.Text = "Zoom...";
            this.calendarZoomToolStripMenuItem.Click += new System.EventHandler(this.calendarZoomToolStripMenuItem_Click);
            this.calendarSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fitToWindowToolStripMenuItem,
            this.taskListToolStripMenuItem,
            this.gotoToolStripMenuItem,
            this.calendarTimeScaleToolStripMenuItem,
            this.calendarTextStylesToolStripMenuItem,
            this.calendarBarStylestoolStripMenuItem,
            this.calendarZoomToolStripMenuItem});
            // 
            // taskUsageSettingsToolStripMenuItem
            // 
            this.taskUsageSettingsToolStripMenuItem.Name = "taskUsageSettingsToolStripMenuItem";
            this.taskUsageSettingsToolStripMenuItem.Text = "Task Usage Settings";
            // 
            // taskUsageWorkToolStripMenuItem
            // 
            this.taskUsageWorkToolStripMenuItem.Name = "taskUsageWorkToolStripMenuItem";
            this.taskUsageWorkToolStripMenuItem.Text = "Work";
            this.taskUsageWorkToolStripMenuItem.CheckOnClick = true;
            this.taskUsageWorkToolStripMenuItem.Click += new System.EventHandler(this.taskUsageWorkToolStripMenuItem_Click);
            // 
            // taskUsageActualWorkToolStripMenuItem
            // 
            this.taskUsageActualWorkToolStripMenuItem.Name = "taskUsageActualWorkToolStripMenuItem";
            this.taskUsageActualWorkToolStripMenuItem.Text = "Actual Work";
            this.taskUsageActualWorkToolStripMenuItem.CheckOnClick = true;
            this.taskUsageActualWorkToolStripMenuItem.Click += new System.EventHandler(this.taskUsageActualWorkToolStripMenuItem_Click);
            // 
            // taskUsageCumulativeWorkToolStripMenuItem
            // 
            this.taskUsageCumulativeWorkToolStripMenuItem.Name = "taskUsageCumulativeWorkToolStripMenuItem";
            this.taskUsageCumulativeWorkToolStripMenuItem.Text = "Cumulative Work";
            this.taskUsageCumulativeWorkToolStripMenuItem.CheckOnClick = true;
            this.taskUsageCumulativeWorkToolStripMenuItem.Click += new System.EventHandler(this.taskUsageCumulativeWorkToolStripMenuItem_Click);
            // 
            // taskUsageCostToolStripMenuItem
            // 
            this.taskUsageCostToolStripMenuItem.Name = "taskUsageCostToolStripMenuItem";
            this.taskUsageCostToolStripMenuItem.Text = "Cost";
            this.taskUsageCostToolStripMenuItem.CheckOnClick = true;
            this.taskUsageCostToolStripMenuItem.Click += new System.EventHandler(this.taskUsageCostToolStripMenuItem_Click);
            // 
            // taskUsageActualCostToolStripMenuItem
            // 
            this.taskUsageActualCostToolStripMenuItem.Name = "taskUsageActualCostToolStripMenuItem";
            this.taskUsageActualCostToolStripMenuItem.Text = "Actual Cost";
            this.taskUsageActualCostToolStripMenuItem.CheckOnClick = true;
            this.taskUsageActualCostToolStripMenuItem.Click += new System.EventHandler(this.taskUsageActualCostToolStripMenuItem_Click);
            // 
            // taskUsageTimescaleToolStripMenuItem
            // 
            this.taskUsageTimescaleToolStripMenuItem.Name = "taskUsageTimescaleToolStripMenuItem";
            this.taskUsageTimescaleToolStripMenuItem.Text = "Timescale...";
            this.taskUsageTimescaleToolStripMenuItem.Click += new System.EventHandler(this.taskUsageTimescaleToolStripMenuItem_Click);
            // 
            // taskUsageZoomToolStripMenuItem
            // 
            this.taskUsageZoomToolStripMenuItem.Name = "taskUsageZoomToolStripMenuItem";
            this.taskUsageZoomToolStripMenuItem.Text = "Zoom...";
            this.taskUsageZoomToolStripMenuItem.Click += new System.EventHandler(this.taskUsageZoomToolStripMenuItem_Click);
            this.taskUsageSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.taskUsageTimescaleToolStripMenuItem,
            this.taskUsageZoomToolStripMenuItem,
            this.taskUsageWorkToolStripMenuItem,
            this.taskUsageActualWorkToolStripMenuItem,
            this.taskUsageCumulativeWorkToolStripMenuItem,
            this.taskUsageCostToolStripMenuItem,
            this.taskUsageActualCostToolStripMenuItem});
            // 
            // resourceUsageSettingsToolStripMenuItem
            // 
            this.resourceUsageSettingsToolStripMenuItem.Name = "resourceUsageSettingsToolStripMenuItem";
            this.resourceUsageSettingsToolStripMenuItem.Text = "Resource Usage Settings";
            // 
            // resourceUsageWorkToolStripMenuItem
            // 
            this.resourceUsageWorkToolStripMenuItem.Name = "resourceUsageWorkToolStripMenuItem";
            this.resourceUsageWorkToolStripMenuItem.Text = "Work";
            this.resourceUsageWorkToolStripMenuItem.CheckOnClick = true;
            this.resourceUsageWorkToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageWorkToolStripMenuItem_Click);
            // 
            // resourceUsageActualWorkToolStripMenuItem
            // 
            this.resourceUsageActualWorkToolStripMenuItem.Name = "resourceUsageActualWorkToolStripMenuItem";
            this.resourceUsageActualWorkToolStripMenuItem.Text = "Actual Work";
            this.resourceUsageActualWorkToolStripMenuItem.CheckOnClick = true;
            this.resourceUsageActualWorkToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageActualWorkToolStripMenuItem_Click);
            // 
            // resourceUsageCumulativeWorkToolStripMenuItem
            // 
            this.resourceUsageCumulativeWorkToolStripMenuItem.Name = "resourceUsageCumulativeWorkToolStripMenuItem";
            this.resourceUsageCumulativeWorkToolStripMenuItem.Text = "Cumulative Work";
            this.resourceUsageCumulativeWorkToolStripMenuItem.CheckOnClick = true;
            this.resourceUsageCumulativeWorkToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageCumulativeWorkToolStripMenuItem_Click);
            // 
            // resourceUsageCostToolStripMenuItem
            // 
            this.resourceUsageCostToolStripMenuItem.Name = "resourceUsageCostToolStripMenuItem";
            this.resourceUsageCostToolStripMenuItem.Text = "Cost";
            this.resourceUsageCostToolStripMenuItem.CheckOnClick = true;
            this.resourceUsageCostToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageCostToolStripMenuItem_Click);
            // 
            // resourceUsageActualCostToolStripMenuItem
            // 
            this.resourceUsageActualCostToolStripMenuItem.Name = "resourceUsageActualCostToolStripMenuItem";
            this.resourceUsageActualCostToolStripMenuItem.Text = "Actual Cost";
            this.resourceUsageActualCostToolStripMenuItem.CheckOnClick = true;
            this.resourceUsageActualCostToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageActualCostToolStripMenuItem_Click);
            // 
            // resourceUsageOverallocationToolStripMenuItem
            // 
            this.resourceUsageOverallocationToolStripMenuItem.Name = "resourceUsageOverallocationToolStripMenuItem";
            this.resourceUsageOverallocationToolStripMenuItem.Text = "Overallocation";
            this.resourceUsageOverallocationToolStripMenuItem.CheckOnClick = true;
            this.resourceUsageOverallocationToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageOverallocationToolStripMenuItem_Click);
            // 
            // resourceUsageRemainingAvailabilityToolStripMenuItem
            // 
            this.resourceUsageRemainingAvailabilityToolStripMenuItem.Name = "resourceUsageRemainingAvailabilityToolStripMenuItem";
            this.resourceUsageRemainingAvailabilityToolStripMenuItem.Text = "Remaining Availability";
            this.resourceUsageRemainingAvailabilityToolStripMenuItem.CheckOnClick = true;
            this.resourceUsageRemainingAvailabilityToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageRemainingAvailabilityToolStripMenuItem_Click);
            // 
            // resourceUsageTimescaleToolStripMenuItem
            // 
            this.resourceUsageTimescaleToolStripMenuItem.Name = "resourceUsageTimescaleToolStripMenuItem";
            this.resourceUsageTimescaleToolStripMenuItem.Text = "Timescale...";
            this.resourceUsageTimescaleToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageTimescaleToolStripMenuItem_Click);
            // 
            // resourceUsageZoomToolStripMenuItem
            // 
            this.resourceUsageZoomToolStripMenuItem.Name = "resourceUsageZoomToolStripMenuItem";
            this.resourceUsageZoomToolStripMenuItem.Text = "Zoom...";
            this.resourceUsageZoomToolStripMenuItem.Click += new System.EventHandler(this.resourceUsageZoomToolStripMenuItem_Click);
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resourceUsageTimescaleToolStripMenuItem,
            this.resourceUsageZoomToolStripMenuItem,
            this.resourceUsageWorkToolStripMenuItem,
            this.resourceUsageActualWorkToolStripMenuItem,
            this.resourceUsageCumulativeWorkToolStripMenuItem,
            this.resourceUsageCostToolStripMenuItem,
            this.resourceUsageActualCostToolStripMenuItem,
            this.resourceUsageOverallocationToolStripMenuItem,
            this.resourceUsageRemainingAvailabilityToolStripMenuItem});
            // 
            // exportToolStripSeparator
            // 
            this.exportToolStripSeparator.Name = "exportToolStripSeparator";
            // 
            // ExportToolStripMenuItem
            // 
            this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
            this.ExportToolStripMenuItem.Text = "Export";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Text = "Excel";
            // 
            // excelSelectedToolStripMenuItem
            // 
            this.excelSelectedToolStripMenuItem.Name = "excelSelectedToolStripMenuItem";
            this.excelSelectedToolStripMenuItem.Text = "Selected";
            this.excelSelectedToolStripMenuItem.Click += new System.EventHandler(this.excelSelectedToolStripMenuItem_Click);
            // 
            // excelUnselectedToolStripMenuItem1
            // 
            this.excelUnselectedToolStripMenuItem1.Name = "excelUnselectedToolStripMenuItem1";
            this.excelUnselectedToolStripMenuItem1.Text = "Unselected";
            this.excelUnselectedToolStripMenuItem1.Click += new System.EventHandler(this.excelUnselectedToolStripMenuItem1_Click);
            // 
            // excelAllToolStripMenuItem2
            // 
            this.excelAllToolStripMenuItem2.Name = "excelAllToolStripMenuItem2";
            this.excelAllToolStripMenuItem2.Text = "All";
            this.excelAllToolStripMenuItem2.Click += new System.EventHandler(this.excelAllToolStripMenuItem2_Click);
            this.excelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelSelectedToolStripMenuItem,
            this.excelUnselectedToolStripMenuItem1,
            this.excelAllToolStripMenuItem2});
            // 
            // CSVToolStripMenuItem
            // 
            this.CSVToolStripMenuItem.Name = "CSVToolStripMenuItem";
            this.CSVToolStripMenuItem.Text = "CSV";
            // 
            // CSVSelectedToolStripMenuItem
            // 
            this.CSVSelectedToolStripMenuItem.Name = "CSVSelectedToolStripMenuItem";
            this.CSVSelectedToolStripMenuItem.Text = "Selected";
            this.CSVSelectedToolStripMenuItem.Click += new System.EventHandler(this.CSVSelectedToolStripMenuItem_Click);
            // 
            // CSVUnselectedToolStripMenuItem
            // 
            this.CSVUnselectedToolStripMenuItem.Name = "CSVUnselectedToolStripMenuItem";
            this.CSVUnselectedToolStripMenuItem.Text = "Unselected";
            this.CSVUnselectedToolStripMenuItem.Click += new System.EventHandler(this.CSVUnselectedToolStripMenuItem_Click);
            // 
            // CSVAllToolStripMenuItem
            // 
            this.CSVAllToolStripMenuItem.Name = "CSVAllToolStripMenuItem";
            this.CSVAllToolStripMenuItem.Text = "All";
            this.CSVAllToolStripMenuItem.Click += new System.EventHandler(this.CSVAllToolStripMenuItem_Click);
            this.CSVToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CSVSelectedToolStripMenuItem,
            this.CSVUnselectedToolStripMenuItem,
            this.CSVAllToolStripMenuItem});
            // 
            // PowerPointToolStripMenuItem
            // 
            this.PowerPointToolStripMenuItem.Name = "PowerPointToolStripMenuItem";
            this.PowerPointToolStripMenuItem.Text = "PowerPoint";
            // 
            // exportSelectedToPowerPointToolStripMenuItem
            // 
            this.exportSelectedToPowerPointToolStripMenuItem.Name = "exportSelectedToPowerPointToolStripMenuItem";
            this.exportSelectedToPowerPointToolStripMenuItem.Text = "Selected";
            this.exportSelectedToPowerPointToolStripMenuItem.Click += new System.EventHandler(this.exportSelectedToPowerPointToolStripMenuItem_Click);
            // 
            // PowerPointUnselectedToolStripMenuItem
            // 
            this.PowerPointUnselectedToolStripMenuItem.Name = "PowerPointUnselectedToolStripMenuItem";
            this.PowerPointUnselectedToolStripMenuItem.Text = "Unselected";
            this.PowerPointUnselectedToolStripMenuItem.Click += new System.EventHandler(this.PowerPointUnselectedToolStripMenuItem_Click);
            // 
            // PowerPointAllToolStripMenuItem
            // 
            this.PowerPointAllToolStripMenuItem.Name = "PowerPointAllToolStripMenuItem";
            this.PowerPointAllToolStripMenuItem.Text = "All";
            this.PowerPointAllToolStripMenuItem.Click += new System.EventHandler(this.PowerPointAllToolStripMenuItem_Click);
            this.PowerPointToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportSelectedToPowerPointToolStripMenuItem,
            this.PowerPointUnselectedToolStripMenuItem,
            this.PowerPointAllToolStripMenuItem});
            this.ExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem,
            this.CSVToolStripMenuItem,
            this.PowerPointToolStripMenuItem});
            // 
            // mailToolStripMenuItem
            // 
            this.mailToolStripMenuItem.Name = "mailToolStripMenuItem";
            this.mailToolStripMenuItem.Text = "Mail Resources";
            // 
            // mailSelectedToolStripMenuItem
            // 
            this.mailSelectedToolStripMenuItem.Name = "mailSelectedToolStripMenuItem";
            this.mailSelectedToolStripMenuItem.Text = "Selected";
            this.mailSelectedToolStripMenuItem.Click += new System.EventHandler(this.MailToResource);
            // 
            // mailUnselectedToolStripMenuItem
            // 
            this.mailUnselectedToolStripMenuItem.Name = "mailUnselectedToolStripMenuItem";
            this.mailUnselectedToolStripMenuItem.Text = "Unselected";
            this.mailUnselectedToolStripMenuItem.Click += new System.EventHandler(this.mailUnselectedToolStripMenuItem_Click);
            // 
            // mailAllToolStripMenuItem
            // 
            this.mailAllToolStripMenuItem.Name = "mailAllToolStripMenuItem";
            this.mailAllToolStripMenuItem.Text = "All";
            this.mailAllToolStripMenuItem.Click += new System.EventHandler(this.mailAllToolStripMenuItem_Click);
            this.mailToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mailSelectedToolStripMenuItem,
            this.mailUnselectedToolStripMenuItem,
            this.mailAllToolStripMenuItem});
            // 
            // mailManagerToolStripMenuItem
            // 
            this.mailManagerToolStripMenuItem.Name = "mailManagerToolStripMenuItem";
            this.mailManagerToolStripMenuItem.Text = "Mail Manager (#manager#)...";
            this.mailManagerToolStripMenuItem.Click += new System.EventHandler(this.mailManagerToolStripMenuItem_Click);
            // 
            // ShowLegendToolStripMenuItem
            // 
            this.ShowLegendToolStripMenuItem.Name = "ShowLegendToolStripMenuItem";
            this.ShowLegendToolStripMenuItem.Text = "Legend...";
            this.ShowLegendToolStripMenuItem.Click += new System.EventHandler(this.ShowLegendToolStripMenuItem1_Click);
            // 
            // notevaultToolStripSeparator
            // 
            this.notevaultToolStripSeparator.Name = "notevaultToolStripSeparator";
            // 
            // requestUpdateToolStripMenuItem
            // 
            this.requestUpdateToolStripMenuItem.Name = "requestUpdateToolStripMenuItem";
            this.requestUpdateToolStripMenuItem.Text = "Request Update...";
            this.requestUpdateToolStripMenuItem.Click += new System.EventHandler(this.requestUpdateToolStripMenuItem_Click);
            // 
            // projectToolStripSeparator
            // 
            this.projectToolStripSeparator.Name = "projectToolStripSeparator";
            // 
            // openWithMSProjectToolStripMenuItem
            // 
            this.openWithMSProjectToolStripMenuItem.Name = "openWithMSProjectToolStripMenuItem";
            this.openWithMSProjectToolStripMenuItem.Text = "Open with MS Project";
            this.openWithMSProjectToolStripMenuItem.Click += new System.EventHandler(this.openWithMSProjectToolStripMenuItem_Click);
            // 
            // projectDetailsToolStripMenuItem
            // 
            this.projectDetailsToolStripMenuItem.Name = "projectDetailsToolStripMenuItem";
            this.projectDetailsToolStripMenuItem.Text = "Project Details...";
            this.projectDetailsToolStripMenuItem.Click += new System.EventHandler(this.projectDetailsToolStripMenuItem_Click);
            // 
            // addToPortfolioToolStripMenuItem
            // 
            this.addToPortfolioToolStripMenuItem.Name = "addToPortfolioToolStripMenuItem";
            this.addToPortfolioToolStripMenuItem.Text = "Add to Project Portfolio";
            this.addToPortfolioToolStripMenuItem.Click += new System.EventHandler(this.addToPortfolioToolStripMenuItem_Click);
            // 
            // securityToolStripSeparator
            // 
            this.securityToolStripSeparator.Name = "securityToolStripSeparator";
            // 
            // secureFileToolStripMenuItem
            // 
            this.secureFileToolStripMenuItem.Name = "secureFileToolStripMenuItem";
            this.secureFileToolStripMenuItem.Text = "Secure Project...";
            this.secureFileToolStripMenuItem.Click += new System.EventHandler(this.secureFileToolStripMenuItem_Click);
            // 
            // secureProjectSettingsToolStripMenuItem
            // 
            this.secureProjectSettingsToolStripMenuItem.Name = "secureProjectSettingsToolStripMenuItem";
            this.secureProjectSettingsToolStripMenuItem.Text = "Secure Project Settings...";
            this.secureProjectSettingsToolStripMenuItem.Click += new System.EventHandler(this.secureProjectSettingsToolStripMenuItem_Click);
            // 
            // enterAdminPasswordToolStripMenuItem
            // 
            this.enterAdminPasswordToolStripMenuItem.Name = "enterAdminPasswordToolStripMenuItem";
            this.enterAdminPasswordToolStripMenuItem.Text = "Enter Administrator Mode...";
            this.enterAdminPasswordToolStripMenuItem.Click += new System.EventHandler(this.enterAdminPasswordToolStripMenuItem_Click);
            // 
            // exitAdministratorModeToolStripMenuItem
            // 
            this.exitAdministratorModeToolStripMenuItem.Name = "exitAdministratorModeToolStripMenuItem";
            this.exitAdministratorModeToolStripMenuItem.Text = "Exit Administrator Mode";
            this.exitAdministratorModeToolStripMenuItem.Click += new System.EventHandler(this.exitAdministratorModeToolStripMenuItem_Click);
            // 
            // configureToolStripSeparator
            // 
            this.configureToolStripSeparator.Name = "configureToolStripSeparator";
            this.configureToolStripSeparator.Click += new System.EventHandler(this.configureToolStripSeparator_Click);
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.Text = "Configure Viewer...";
            this.configureToolStripMenuItem.Click += new System.EventHandler(this.configureToolStripMenuItem_Click);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.addNewTaskToolStripMenuItem,
            this.addNewResourceToolStripMenuItem,
            this.editTasksToolStripMenuItem,
            this.deleteTaskToolStripMenuItem,
            this.undeleteTaskToolStripMenuItem,
            this.moveToolStripMenuItem,
            this.taskHistoryToolStripMenuItem,
            this.suggestionsToolStripMenuItem,
            this.clearAlarmHighlightsForTaskToolStripMenuItem,
            this.clearHighlightsToolStripMenuItem,
            this.headerToolStripSeparator,
            this.insertColumnToolStripMenuItem,
            this.removeColumnToolStripMenuItem,
            this.moveColumnLeftToolStripMenuItem,
            this.moveColumnRightToolStripMenuItem,
            this.columnsToolStripSeparator,
            this.saveColumnsToolStripMenuItem,
            this.resetSortToolStripMenuItem,
            this.filtersToolStripMenuItem,
            this.resetFilterToolStripMenuItem,
            this.groupsToolStripMenuItem,
            this.alarmsToolStripMenuItem,
            this.ganttSettingsToolStripMenuItem,
            this.calendarSettingsToolStripMenuItem,
            this.taskUsageSettingsToolStripMenuItem,
            this.resourceUsageSettingsToolStripMenuItem,
            this.exportToolStripSeparator,
            this.ExportToolStripMenuItem,
            this.mailToolStripMenuItem,
            this.mailManagerToolStripMenuItem,
            this.ShowLegendToolStripMenuItem,
            this.notevaultToolStripSeparator,
            this.requestUpdateToolStripMenuItem,
            this.projectToolStripSeparator,
            this.openWithMSProjectToolStripMenuItem,
            this.projectDetailsToolStripMenuItem,
            this.addToPortfolioToolStripMenuItem,
            this.securityToolStripSeparator,
            this.secureFileToolStripMenuItem,
            this.secureProjectSettingsToolStripMenuItem,
            this.enterAdminPasswordToolStripMenuItem,
            this.exitAdministratorModeToolStripMenuItem,
            this.configureToolStripSeparator,
            this.configureToolStripMenuItem});
            // 
            // tasksQuickFilterToolStripDropDownButton
            // 
            this.tasksQuickFilterToolStripDropDownButton.Name = "tasksQuickFilterToolStripDropDownButton";
            this.tasksQuickFilterToolStripDropDownButton.Text = "Quick Filter";
            this.tasksQuickFilterToolStripDropDownButton.ToolTipText = "Show only some of the items";
            this.tasksQuickFilterToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tasksQuickFilterToolStripDropDwnButton_DropDownItemClicked);
            // 
            // ganttSearchToolStripTextBox
            // 
            this.ganttSearchToolStripTextBox.Name = "ganttSearchToolStripTextBox";
            this.ganttSearchToolStripTextBox.Size = new System.Drawing.Size(120, 25);
            this.ganttSearchToolStripTextBox.SearchEvent += new System.EventHandler(this.ganttSearchToolStripTextBox_SearchEvent);
            // 
            // ganttToolStripSeparator
            // 
            this.ganttToolStripSeparator.Name = "ganttToolStripSeparator";
            // 
            // ganttGotoToolStripButton
            // 
            this.ganttGotoToolStripButton.Name = "ganttGotoToolStripButton";
            this.ganttGotoToolStripButton.Text = "Go to selected task";
            this.ganttGotoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ganttGotoToolStripButton.Image = global::DashBoard.Properties.Resources.GotoTask;
            this.ganttGotoToolStripButton.Click += new System.EventHandler(this.ganttGotoToolStripButton_Click);
            // 
            // ganttGotoCurrentDateToolStripButton
            // 
            this.ganttGotoCurrentDateToolStripButton.Name = "ganttGotoCurrentDateToolStripButton";
            this.ganttGotoCurrentDateToolStripButton.Text = "Go to today";
            this.ganttGotoCurrentDateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ganttGotoCurrentDateToolStripButton.Image = global::DashBoard.Properties.Resources.GotoDate;
            this.ganttGotoCurrentDateToolStripButton.Click += new System.EventHandler(this.ganttGotoCurrentDateToolStripButton_Click);
            // 
            // ganttZoomInToolStripButton
            // 
            this.ganttZoomInToolStripButton.Name = "ganttZoomInToolStripButton";
            this.ganttZoomInToolStripButton.Text = "Zoom in";
            this.ganttZoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ganttZoomInToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomIn;
            this.ganttZoomInToolStripButton.Click += new System.EventHandler(this.ganttZoomInToolStripButton_Click);
            // 
            // ganttZoomOutToolStripButton
            // 
            this.ganttZoomOutToolStripButton.Name = "ganttZoomOutToolStripButton";
            this.ganttZoomOutToolStripButton.Text = "Zoom out";
            this.ganttZoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ganttZoomOutToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomOut;
            this.ganttZoomOutToolStripButton.Click += new System.EventHandler(this.ganttZoomOutToolStripButton_Click);
            // 
            // ganttTimescaleToolStripDropDownButton1
            // 
            this.ganttTimescaleToolStripDropDownButton1.Name = "ganttTimescaleToolStripDropDownButton1";
            this.ganttTimescaleToolStripDropDownButton1.Text = "Timescale";
            this.ganttTimescaleToolStripDropDownButton1.ToolTipText = "Choose the timescale";
            this.ganttTimescaleToolStripDropDownButton1.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ganttTimescaleToolStripDropDownButton1_DropDownItemClicked);
            this.ganttToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tasksQuickFilterToolStripDropDownButton,
            this.ganttSearchToolStripTextBox,
            this.ganttToolStripSeparator,
            this.ganttGotoToolStripButton,
            this.ganttGotoCurrentDateToolStripButton,
            this.ganttZoomInToolStripButton,
            this.ganttZoomOutToolStripButton,
            this.ganttTimescaleToolStripDropDownButton1});
            // 
            // resourcesQuickFilterToolStripDropDownButton
            // 
            this.resourcesQuickFilterToolStripDropDownButton.Name = "resourcesQuickFilterToolStripDropDownButton";
            this.resourcesQuickFilterToolStripDropDownButton.Text = "Quick Filter";
            this.resourcesQuickFilterToolStripDropDownButton.ToolTipText = "Show only some of the items";
            this.resourcesQuickFilterToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.resourcesQuickFilterToolStripDropDownButton_DropDownItemClicked);
            // 
            // resourceSearchToolStripTextBox
            // 
            this.resourceSearchToolStripTextBox.Name = "resourceSearchToolStripTextBox";
            this.resourceSearchToolStripTextBox.Size = new System.Drawing.Size(120, 25);
            this.resourceSearchToolStripTextBox.SearchEvent += new System.EventHandler(this.resourceSearchToolStripTextBox_SearchEvent);
            this.resourcesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resourcesQuickFilterToolStripDropDownButton,
            this.resourceSearchToolStripTextBox});
            // 
            // calendarQuickFilterToolStripDropDownButton
            // 
            this.calendarQuickFilterToolStripDropDownButton.Name = "calendarQuickFilterToolStripDropDownButton";
            this.calendarQuickFilterToolStripDropDownButton.Text = "Quick Filter";
            this.calendarQuickFilterToolStripDropDownButton.ToolTipText = "Show only some of the items";
            this.calendarQuickFilterToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.calendarQuickFilterToolStripDropDownButton_DropDownItemClicked);
            // 
            // calendarToolStripSeparator
            // 
            this.calendarToolStripSeparator.Name = "calendarToolStripSeparator";
            // 
            // calendarGotoToolStripButton
            // 
            this.calendarGotoToolStripButton.Name = "calendarGotoToolStripButton";
            this.calendarGotoToolStripButton.Text = "Go to...";
            this.calendarGotoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.calendarGotoToolStripButton.Image = global::DashBoard.Properties.Resources.GotoTask;
            this.calendarGotoToolStripButton.Click += new System.EventHandler(this.calendarGotoToolStripButton_Click);
            // 
            // calendarGotoCurrentDateToolStripButton
            // 
            this.calendarGotoCurrentDateToolStripButton.Name = "calendarGotoCurrentDateToolStripButton";
            this.calendarGotoCurrentDateToolStripButton.Text = "Go to today";
            this.calendarGotoCurrentDateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.calendarGotoCurrentDateToolStripButton.Image = global::DashBoard.Properties.Resources.GotoDate;
            this.calendarGotoCurrentDateToolStripButton.Click += new System.EventHandler(this.calendarGotoCurrentDateToolStripButton_Click);
            // 
            // calendarZoomInToolStripButton
            // 
            this.calendarZoomInToolStripButton.Name = "calendarZoomInToolStripButton";
            this.calendarZoomInToolStripButton.Text = "Zoom in";
            this.calendarZoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.calendarZoomInToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomIn;
            this.calendarZoomInToolStripButton.Click += new System.EventHandler(this.calendarZoomInToolStripButton_Click);
            // 
            // calendarZoomOutToolStripButton
            // 
            this.calendarZoomOutToolStripButton.Name = "calendarZoomOutToolStripButton";
            this.calendarZoomOutToolStripButton.Text = "Zoom out";
            this.calendarZoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.calendarZoomOutToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomOut;
            this.calendarZoomOutToolStripButton.Click += new System.EventHandler(this.calendarZoomOutToolStripButton_Click);
            this.calendarToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calendarQuickFilterToolStripDropDownButton,
            this.calendarToolStripSeparator,
            this.calendarGotoToolStripButton,
            this.calendarGotoCurrentDateToolStripButton,
            this.calendarZoomInToolStripButton,
            this.calendarZoomOutToolStripButton});
            // 
            // taskUsageQuickFilterToolStripDropDownButton
            // 
            this.taskUsageQuickFilterToolStripDropDownButton.Name = "taskUsageQuickFilterToolStripDropDownButton";
            this.taskUsageQuickFilterToolStripDropDownButton.Text = "Quick Filter";
            this.taskUsageQuickFilterToolStripDropDownButton.ToolTipText = "Show only some of the items";
            this.taskUsageQuickFilterToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.taskUsageQuickFilterToolStripDropDownButton_DropDownItemClicked);
            // 
            // taskUsageSearchToolStripTextBox
            // 
            this.taskUsageSearchToolStripTextBox.Name = "taskUsageSearchToolStripTextBox";
            this.taskUsageSearchToolStripTextBox.Size = new System.Drawing.Size(120, 25);
            this.taskUsageSearchToolStripTextBox.SearchEvent += new System.EventHandler(this.taskUsageSearchToolStripTextBox_SearchEvent);
            // 
            // taskUsageToolStripSeparator
            // 
            this.taskUsageToolStripSeparator.Name = "taskUsageToolStripSeparator";
            // 
            // taskUsageGotoToolStripButton
            // 
            this.taskUsageGotoToolStripButton.Name = "taskUsageGotoToolStripButton";
            this.taskUsageGotoToolStripButton.Text = "Go to selected task";
            this.taskUsageGotoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.taskUsageGotoToolStripButton.Image = global::DashBoard.Properties.Resources.GotoTask;
            this.taskUsageGotoToolStripButton.Click += new System.EventHandler(this.taskUsageGotoToolStripButton_Click);
            // 
            // taskUsageGotoCurrentDateToolStripButton
            // 
            this.taskUsageGotoCurrentDateToolStripButton.Name = "taskUsageGotoCurrentDateToolStripButton";
            this.taskUsageGotoCurrentDateToolStripButton.Text = "Go to today";
            this.taskUsageGotoCurrentDateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.taskUsageGotoCurrentDateToolStripButton.Image = global::DashBoard.Properties.Resources.GotoDate;
            this.taskUsageGotoCurrentDateToolStripButton.Click += new System.EventHandler(this.taskUsageGotoCurrentDateToolStripButton_Click);
            // 
            // taskUsageZoomInToolStripButton
            // 
            this.taskUsageZoomInToolStripButton.Name = "taskUsageZoomInToolStripButton";
            this.taskUsageZoomInToolStripButton.Text = "Zoom in";
            this.taskUsageZoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.taskUsageZoomInToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomIn;
            this.taskUsageZoomInToolStripButton.Click += new System.EventHandler(this.taskUsageZoomInToolStripButton_Click);
            // 
            // taskUsageZoomOutToolStripButton
            // 
            this.taskUsageZoomOutToolStripButton.Name = "taskUsageZoomOutToolStripButton";
            this.taskUsageZoomOutToolStripButton.Text = "Zoom out";
            this.taskUsageZoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.taskUsageZoomOutToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomOut;
            this.taskUsageZoomOutToolStripButton.Click += new System.EventHandler(this.taskUsageZoomOutToolStripButton_Click);
            // 
            // taskUsageTimescaleToolStripDropDownButton
            // 
            this.taskUsageTimescaleToolStripDropDownButton.Name = "taskUsageTimescaleToolStripDropDownButton";
            this.taskUsageTimescaleToolStripDropDownButton.Text = "Timescale";
            this.taskUsageTimescaleToolStripDropDownButton.ToolTipText = "Choose the timescale";
            this.taskUsageTimescaleToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.taskUsageTimescaleToolStripDropDownButton_DropDownItemClicked);
            // 
            // taskUsageDetailsToolStripDropDownButton
            // 
            this.taskUsageDetailsToolStripDropDownButton.Name = "taskUsageDetailsToolStripDropDownButton";
            this.taskUsageDetailsToolStripDropDownButton.Text = "Details";
            this.taskUsageDetailsToolStripDropDownButton.ToolTipText = "Choose the details to show";
            this.taskUsageDetailsToolStripDropDownButton.DropDownOpening += new System.EventHandler(this.taskUsageDetailsToolStripDropDownButton_DropDownOpening);
            this.taskUsageDetailsToolStripDropDownButton.DropDownClosed += new System.EventHandler(this.taskUsageDetailsToolStripDropDownButton_DropDownClosed);
            this.taskUsageToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.taskUsageQuickFilterToolStripDropDownButton,
            this.taskUsageSearchToolStripTextBox,
            this.taskUsageToolStripSeparator,
            this.taskUsageGotoToolStripButton,
            this.taskUsageGotoCurrentDateToolStripButton,
            this.taskUsageZoomInToolStripButton,
            this.taskUsageZoomOutToolStripButton,
            this.taskUsageTimescaleToolStripDropDownButton,
            this.taskUsageDetailsToolStripDropDownButton});
            // 
            // resourceUsageQuickFilterToolStripDropDownButton
            // 
            this.resourceUsageQuickFilterToolStripDropDownButton.Name = "resourceUsageQuickFilterToolStripDropDownButton";
            this.resourceUsageQuickFilterToolStripDropDownButton.Text = "Quick Filter";
            this.resourceUsageQuickFilterToolStripDropDownButton.ToolTipText = "Show only some of the items";
            this.resourceUsageQuickFilterToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.resourceUsageQuickFilterToolStripDropDownButton_DropDownItemClicked);
            // 
            // resourceUsageSearchToolStripTextBox
            // 
            this.resourceUsageSearchToolStripTextBox.Name = "resourceUsageSearchToolStripTextBox";
            this.resourceUsageSearchToolStripTextBox.Size = new System.Drawing.Size(120, 25);
            this.resourceUsageSearchToolStripTextBox.SearchEvent += new System.EventHandler(this.resourceUsageSearchToolStripTextBox_SearchEvent);
            // 
            // resourceUsageToolStripSeparator
            // 
            this.resourceUsageToolStripSeparator.Name = "resourceUsageToolStripSeparator";
            // 
            // resourceUsageGotoToolStripButton
            // 
            this.resourceUsageGotoToolStripButton.Name = "resourceUsageGotoToolStripButton";
            this.resourceUsageGotoToolStripButton.Text = "Go to selected task";
            this.resourceUsageGotoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resourceUsageGotoToolStripButton.Image = global::DashBoard.Properties.Resources.GotoTask;
            this.resourceUsageGotoToolStripButton.Click += new System.EventHandler(this.resourceUsageGotoToolStripButton_Click);
            // 
            // resourceUsageGotoOverallocatedToolStripButton
            // 
            this.resourceUsageGotoOverallocatedToolStripButton.Name = "resourceUsageGotoOverallocatedToolStripButton";
            this.resourceUsageGotoOverallocatedToolStripButton.Text = "Go to next overallocation";
            this.resourceUsageGotoOverallocatedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resourceUsageGotoOverallocatedToolStripButton.Image = global::DashBoard.Properties.Resources.GotoOverallocation;
            this.resourceUsageGotoOverallocatedToolStripButton.Click += new System.EventHandler(this.resourceUsageGotoOverallocatedToolStripButton_Click);
            // 
            // resourceUsageGotoCurrentDateToolStripButton
            // 
            this.resourceUsageGotoCurrentDateToolStripButton.Name = "resourceUsageGotoCurrentDateToolStripButton";
            this.resourceUsageGotoCurrentDateToolStripButton.Text = "Go to today";
            this.resourceUsageGotoCurrentDateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resourceUsageGotoCurrentDateToolStripButton.Image = global::DashBoard.Properties.Resources.GotoDate;
            this.resourceUsageGotoCurrentDateToolStripButton.Click += new System.EventHandler(this.resourceUsageGotoCurrentDateToolStripButton_Click);
            // 
            // resourceUsageZoomInToolStripButton
            // 
            this.resourceUsageZoomInToolStripButton.Name = "resourceUsageZoomInToolStripButton";
            this.resourceUsageZoomInToolStripButton.Text = "Zoom in";
            this.resourceUsageZoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resourceUsageZoomInToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomIn;
            this.resourceUsageZoomInToolStripButton.Click += new System.EventHandler(this.resourceUsageZoomInToolStripButton_Click);
            // 
            // resourceUsageZoomOutToolStripButton
            // 
            this.resourceUsageZoomOutToolStripButton.Name = "resourceUsageZoomOutToolStripButton";
            this.resourceUsageZoomOutToolStripButton.Text = "Zoom out";
            this.resourceUsageZoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resourceUsageZoomOutToolStripButton.Image = global::DashBoard.Properties.Resources.ZoomOut;
            this.resourceUsageZoomOutToolStripButton.Click += new System.EventHandler(this.resourceUsageZoomOutToolStripButton_Click);
            // 
            // resourceUsageTimescaleToolStripDropDownButton
            // 
            this.resourceUsageTimescaleToolStripDropDownButton.Name = "resourceUsageTimescaleToolStripDropDownButton";
            this.resourceUsageTimescaleToolStripDropDownButton.Text = "Timescale";
            this.resourceUsageTimescaleToolStripDropDownButton.ToolTipText = "Choose the timescale";
            this.resourceUsageTimescaleToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.resourceUsageTimescaleToolStripDropDownButton_DropDownItemClicked);
            // 
            // resourceUsageDetailsToolStripDropDownButton
            // 
            this.resourceUsageDetailsToolStripDropDownButton.Name = "resourceUsageDetailsToolStripDropDownButton";
            this.resourceUsageDetailsToolStripDropDownButton.Text = "Details";
            this.resourceUsageDetailsToolStripDropDownButton.ToolTipText = "Choose the details to show";
            this.resourceUsageDetailsToolStripDropDownButton.DropDownOpening += new System.EventHandler(this.resourceUsageDetailsToolStripDropDownButton_DropDownOpening);
            this.resourceUsageDetailsToolStripDropDownButton.DropDownClosed += new System.EventHandler(this.resourceUsageDetailsToolStripDropDownButton_DropDownClosed);
            this.resourceUsageToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resourceUsageQuickFilterToolStripDropDownButton,
            this.resourceUsageSearchToolStripTextBox,
            this.resourceUsageToolStripSeparator,
            this.resourceUsageGotoToolStripButton,
            this.resourceUsageGotoOverallocatedToolStripButton,
            this.resourceUsageGotoCurrentDateToolStripButton,
            this.resourceUsageZoomInToolStripButton,
            this.resourceUsageZoomOutToolStripButton,
            this.resourceUsageTimescaleToolStripDropDownButton,
            this.resourceUsageDetailsToolStripDropDownButton});
            // 
            // customerTabExportToolStripButton
            // 
            this.customerTabExportToolStripButton.Name = "customerTabExportToolStripButton";
            this.customerTabExportToolStripButton.Text = "Export to Excel";
            this.customerTabExportToolStripButton.Click += new System.EventHandler(this.customerTabExportToolStripButton_Click);
            // 
            // customerColorsToolStripButton
            // 
            this.customerColorsToolStripButton.Name = "customerColorsToolStripButton";
            this.customerColorsToolStripButton.Text = "Colors...";
            this.customerColorsToolStripButton.Click += new System.EventHandler(this.customerColorsToolStripButton_Click);
            this.customerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customerTabExportToolStripButton,
            this.customerColorsToolStripButton});
            // 
            // monitorSplitContainer
            // 
            this.monitorSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monitorSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.monitorSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.monitorSplitContainer.Name = "monitorSplitContainer";
            this.monitorSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.monitorSplitContainer.Size = new System.Drawing.Size(900, 600);
            this.monitorSplitContainer.SplitterDistance = 80;
            this.monitorSplitContainer.TabIndex = 0;
            this.monitorSplitContainer.Panel1.Controls.Add(this.noStatusDataLabel);
            this.monitorSplitContainer.Panel1.Controls.Add(this.hideStatusLabel);
            this.monitorSplitContainer.Panel1.Controls.Add(this.collapseStatusMonitorButton);
            this.monitorSplitContainer.Panel1.Controls.Add(this.SBC);
            this.monitorSplitContainer.Panel1.Controls.Add(this.percentLineIndicatorControl);
            this.monitorSplitContainer.Panel1.Controls.Add(this.TimeLine);
            this.monitorSplitContainer.Panel1.Resize += new System.EventHandler(this.monitorSplitContainer_Panel1_Resize);
            this.monitorSplitContainer.Panel2.Controls.Add(this.treeSplitContainer);
            this.monitorSplitContainer.Panel2.Controls.Add(this.titlePanel);
            // 
            // hideStatusLabel
            // 
            this.hideStatusLabel.AutoSize = true;
            this.hideStatusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hideStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.hideStatusLabel.Location = new System.Drawing.Point(4, 2);
            this.hideStatusLabel.Name = "hideStatusLabel";
            this.hideStatusLabel.TabIndex = 0;
            this.hideStatusLabel.Text = "Project Overview";
            this.hideStatusLabel.Click += new System.EventHandler(this.statusToggle_Click);
            // 
            // collapseStatusMonitorButton
            // 
            this.collapseStatusMonitorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.collapseStatusMonitorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.collapseStatusMonitorButton.Image = global::DashBoard.Properties.Resources.CollapsePanelHorizUp;
            this.collapseStatusMonitorButton.Location = new System.Drawing.Point(876, 1);
            this.collapseStatusMonitorButton.Name = "collapseStatusMonitorButton";
            this.collapseStatusMonitorButton.Size = new System.Drawing.Size(20, 16);
            this.collapseStatusMonitorButton.TabIndex = 1;
            this.collapseStatusMonitorButton.Click += new System.EventHandler(this.statusToggle_Click);
            // 
            // SBC
            // 
            this.SBC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SBC.Location = new System.Drawing.Point(4, 20);
            this.SBC.Name = "SBC";
            this.SBC.Range = 100F;
            this.SBC.Size = new System.Drawing.Size(892, 16);
            this.SBC.TabIndex = 2;
            // 
            // percentLineIndicatorControl
            // 
            this.percentLineIndicatorControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.percentLineIndicatorControl.Location = new System.Drawing.Point(4, 36);
            this.percentLineIndicatorControl.Name = "percentLineIndicatorControl";
            this.percentLineIndicatorControl.Size = new System.Drawing.Size(892, 18);
            this.percentLineIndicatorControl.TabIndex = 3;
            // 
            // TimeLine
            // 
            this.TimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLine.Location = new System.Drawing.Point(4, 54);
            this.TimeLine.Name = "TimeLine";
            this.TimeLine.Size = new System.Drawing.Size(892, 24);
            this.TimeLine.TabIndex = 4;
            // 
            // noStatusDataLabel
            // 
            this.noStatusDataLabel.AutoSize = true;
            this.noStatusDataLabel.Location = new System.Drawing.Point(380, 34);
            this.noStatusDataLabel.Name = "noStatusDataLabel";
            this.noStatusDataLabel.TabIndex = 5;
            this.noStatusDataLabel.Text = "No overview data available";
            // 
            // titlePanel
            // 
            this.titlePanel.Controls.Add(this.projectTitleLabel);
            this.titlePanel.Controls.Add(this.showProjectTreeButton);
            this.titlePanel.Controls.Add(this.showTreeLabel);
            this.titlePanel.Controls.Add(this.showStatusMonitorButton);
            this.titlePanel.Controls.Add(this.showStatusLabel);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(900, 20);
            this.titlePanel.TabIndex = 0;
            // 
            // projectTitleLabel
            // 
            this.projectTitleLabel.AutoEllipsis = true;
            this.projectTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.projectTitleLabel.Name = "projectTitleLabel";
            this.projectTitleLabel.TabIndex = 0;
            this.projectTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // showTreeLabel
            // 
            this.showTreeLabel.AutoSize = true;
            this.showTreeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.showTreeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.showTreeLabel.Name = "showTreeLabel";
            this.showTreeLabel.Padding = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.showTreeLabel.TabIndex = 1;
            this.showTreeLabel.Text = "Project Tree";
            this.showTreeLabel.Click += new System.EventHandler(this.treeToggle_Click);
            // 
            // showProjectTreeButton
            // 
            this.showProjectTreeButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.showProjectTreeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.showProjectTreeButton.Image = global::DashBoard.Properties.Resources.CollapsePanelVerticalRight;
            this.showProjectTreeButton.Name = "showProjectTreeButton";
            this.showProjectTreeButton.Size = new System.Drawing.Size(20, 20);
            this.showProjectTreeButton.TabIndex = 2;
            this.showProjectTreeButton.Click += new System.EventHandler(this.treeToggle_Click);
            // 
            // showStatusLabel
            // 
            this.showStatusLabel.AutoSize = true;
            this.showStatusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.showStatusLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.showStatusLabel.Name = "showStatusLabel";
            this.showStatusLabel.Padding = new System.Windows.Forms.Padding(6, 3, 0, 0);
            this.showStatusLabel.TabIndex = 3;
            this.showStatusLabel.Text = "Project Overview";
            this.showStatusLabel.Click += new System.EventHandler(this.statusToggle_Click);
            // 
            // showStatusMonitorButton
            // 
            this.showStatusMonitorButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.showStatusMonitorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.showStatusMonitorButton.Image = global::DashBoard.Properties.Resources.CollapsePanelHorizDown;
            this.showStatusMonitorButton.Name = "showStatusMonitorButton";
            this.showStatusMonitorButton.Size = new System.Drawing.Size(20, 20);
            this.showStatusMonitorButton.TabIndex = 4;
            this.showStatusMonitorButton.Click += new System.EventHandler(this.statusToggle_Click);
            // 
            // treeSplitContainer
            // 
            this.treeSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.treeSplitContainer.Name = "treeSplitContainer";
            this.treeSplitContainer.Size = new System.Drawing.Size(900, 496);
            this.treeSplitContainer.SplitterDistance = 200;
            this.treeSplitContainer.TabIndex = 1;
            this.treeSplitContainer.Panel1.Controls.Add(this.projectTree);
            this.treeSplitContainer.Panel1.Controls.Add(this.treeHeaderPanel);
            this.treeSplitContainer.Panel2.Controls.Add(this.tabControl1);
            // 
            // treeHeaderPanel
            // 
            this.treeHeaderPanel.Controls.Add(this.hideTreeLabel);
            this.treeHeaderPanel.Controls.Add(this.collapseProjectTreeButton);
            this.treeHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeHeaderPanel.Name = "treeHeaderPanel";
            this.treeHeaderPanel.Size = new System.Drawing.Size(200, 20);
            this.treeHeaderPanel.TabIndex = 0;
            // 
            // hideTreeLabel
            // 
            this.hideTreeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hideTreeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hideTreeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.hideTreeLabel.Name = "hideTreeLabel";
            this.hideTreeLabel.TabIndex = 0;
            this.hideTreeLabel.Text = "Project Tree";
            this.hideTreeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hideTreeLabel.Click += new System.EventHandler(this.treeToggle_Click);
            // 
            // collapseProjectTreeButton
            // 
            this.collapseProjectTreeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.collapseProjectTreeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.collapseProjectTreeButton.Image = global::DashBoard.Properties.Resources.CollapsePanelVerticalLeft;
            this.collapseProjectTreeButton.Name = "collapseProjectTreeButton";
            this.collapseProjectTreeButton.Size = new System.Drawing.Size(20, 20);
            this.collapseProjectTreeButton.TabIndex = 1;
            this.collapseProjectTreeButton.Click += new System.EventHandler(this.treeToggle_Click);
            // 
            // projectTree
            // 
            this.projectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTree.HideSelection = false;
            this.projectTree.Name = "projectTree";
            this.projectTree.TabIndex = 1;
            this.projectTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.projectTree_AfterSelect);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.dashboardTabPage);
            this.tabControl1.Controls.Add(this.tasksTabPage);
            this.tabControl1.Controls.Add(this.resourcesTabPage);
            this.tabControl1.Controls.Add(this.calendarTabPage);
            this.tabControl1.Controls.Add(this.taskUsageTabPage);
            this.tabControl1.Controls.Add(this.resourceUsageTabPage);
            this.tabControl1.Controls.Add(this.customerTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            this.tabControl1.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Deselected);
            // 
            // dashboardTabPage
            // 
            this.dashboardTabPage.Controls.Add(this.dashboardUpgradePromptPanel);
            this.dashboardTabPage.Controls.Add(this.projectDashboard1);
            this.dashboardTabPage.Name = "dashboardTabPage";
            this.dashboardTabPage.TabIndex = 0;
            this.dashboardTabPage.Text = "Dashboard";
            this.dashboardTabPage.UseVisualStyleBackColor = true;
            // 
            // dashboardUpgradePromptPanel
            // 
            this.dashboardUpgradePromptPanel.Feature = "dashboard";
            this.dashboardUpgradePromptPanel.Location = new System.Drawing.Point(20, 40);
            this.dashboardUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.PREMIUM;
            this.dashboardUpgradePromptPanel.Name = "dashboardUpgradePromptPanel";
            this.dashboardUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.dashboardUpgradePromptPanel.TabIndex = 1;
            this.dashboardUpgradePromptPanel.Visible = false;
            // 
            // projectDashboard1
            // 
            this.projectDashboard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectDashboard1.Name = "projectDashboard1";
            this.projectDashboard1.TabIndex = 0;
            // 
            // tasksTabPage
            // 
            this.tasksTabPage.Controls.Add(this.ganttSplitContainer);
            this.tasksTabPage.Controls.Add(this.ganttToolStrip);
            this.tasksTabPage.Name = "tasksTabPage";
            this.tasksTabPage.TabIndex = 1;
            this.tasksTabPage.Text = "Tasks";
            this.tasksTabPage.UseVisualStyleBackColor = true;
            // 
            // ganttToolStrip
            // 
            this.ganttToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ganttToolStrip.Name = "ganttToolStrip";
            this.ganttToolStrip.TabIndex = 0;
            // 
            // ganttSplitContainer
            // 
            this.ganttSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ganttSplitContainer.Name = "ganttSplitContainer";
            this.ganttSplitContainer.Size = new System.Drawing.Size(680, 420);
            this.ganttSplitContainer.SplitterDistance = 340;
            this.ganttSplitContainer.TabIndex = 1;
            this.ganttSplitContainer.Panel1.Controls.Add(this.QDV);
            this.ganttSplitContainer.Panel2.Controls.Add(this.ganttControl1);
            // 
            // QDV
            // 
            this.QDV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QDV.Name = "QDV";
            this.QDV.TabIndex = 0;
            this.QDV.VisibleRowsChangedEvent += new QuickDataGridViewControl.VisibleRowsChangedEventHandler(this.QDV_VisibleRowsChangedEvent_1);
            this.QDV.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnQDV_Scroll);
            this.QDV.Resize += new System.EventHandler(this.QDV_Resize);
            // 
            // ganttControl1
            // 
            this.ganttControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ganttControl1.Name = "ganttControl1";
            this.ganttControl1.TabIndex = 0;
            // 
            // resourcesTabPage
            // 
            this.resourcesTabPage.Controls.Add(this.resourceDetailsSplitContainer);
            this.resourcesTabPage.Controls.Add(this.resourcesToolStrip);
            this.resourcesTabPage.Name = "resourcesTabPage";
            this.resourcesTabPage.TabIndex = 2;
            this.resourcesTabPage.Text = "Resources";
            this.resourcesTabPage.UseVisualStyleBackColor = true;
            // 
            // resourcesToolStrip
            // 
            this.resourcesToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.resourcesToolStrip.Name = "resourcesToolStrip";
            this.resourcesToolStrip.TabIndex = 0;
            // 
            // resourceDetailsSplitContainer
            // 
            this.resourceDetailsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceDetailsSplitContainer.Name = "resourceDetailsSplitContainer";
            this.resourceDetailsSplitContainer.Panel2Collapsed = true;
            this.resourceDetailsSplitContainer.TabIndex = 1;
            this.resourceDetailsSplitContainer.Panel1.Controls.Add(this.QDVResource);
            this.resourceDetailsSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.resourceDetailsSplitContainer_SplitterMoved);
            this.resourceDetailsSplitContainer.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.resourceDetailsSplitContainer_SplitterMoving);
            // 
            // QDVResource
            // 
            this.QDVResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QDVResource.Name = "QDVResource";
            this.QDVResource.TabIndex = 0;
            // 
            // calendarTabPage
            // 
            this.calendarTabPage.Controls.Add(this.calendarUpgradePromptPanel);
            this.calendarTabPage.Controls.Add(this.calendarControl1);
            this.calendarTabPage.Controls.Add(this.calendarToolStrip);
            this.calendarTabPage.Name = "calendarTabPage";
            this.calendarTabPage.TabIndex = 3;
            this.calendarTabPage.Text = "Calendar";
            this.calendarTabPage.UseVisualStyleBackColor = true;
            // 
            // calendarToolStrip
            // 
            this.calendarToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.calendarToolStrip.Name = "calendarToolStrip";
            this.calendarToolStrip.TabIndex = 0;
            // 
            // calendarUpgradePromptPanel
            // 
            this.calendarUpgradePromptPanel.Feature = "calendar";
            this.calendarUpgradePromptPanel.Location = new System.Drawing.Point(20, 40);
            this.calendarUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.PREMIUM;
            this.calendarUpgradePromptPanel.Name = "calendarUpgradePromptPanel";
            this.calendarUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.calendarUpgradePromptPanel.TabIndex = 2;
            this.calendarUpgradePromptPanel.Visible = false;
            // 
            // calendarControl1
            // 
            this.calendarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarControl1.Name = "calendarControl1";
            this.calendarControl1.TabIndex = 1;
            // 
            // taskUsageTabPage
            // 
            this.taskUsageTabPage.Controls.Add(this.taskUsageUpgradePromptPanel);
            this.taskUsageTabPage.Controls.Add(this.taskDetailsSplitContainer);
            this.taskUsageTabPage.Controls.Add(this.taskUsageToolStrip);
            this.taskUsageTabPage.Name = "taskUsageTabPage";
            this.taskUsageTabPage.TabIndex = 4;
            this.taskUsageTabPage.Text = "Task Usage";
            this.taskUsageTabPage.UseVisualStyleBackColor = true;
            // 
            // taskUsageToolStrip
            // 
            this.taskUsageToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.taskUsageToolStrip.Name = "taskUsageToolStrip";
            this.taskUsageToolStrip.TabIndex = 0;
            // 
            // taskUsageUpgradePromptPanel
            // 
            this.taskUsageUpgradePromptPanel.Feature = "taskusage";
            this.taskUsageUpgradePromptPanel.Location = new System.Drawing.Point(20, 40);
            this.taskUsageUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.PREMIUM;
            this.taskUsageUpgradePromptPanel.Name = "taskUsageUpgradePromptPanel";
            this.taskUsageUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.taskUsageUpgradePromptPanel.TabIndex = 2;
            this.taskUsageUpgradePromptPanel.Visible = false;
            // 
            // taskDetailsSplitContainer
            // 
            this.taskDetailsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskDetailsSplitContainer.Name = "taskDetailsSplitContainer";
            this.taskDetailsSplitContainer.Panel2Collapsed = true;
            this.taskDetailsSplitContainer.TabIndex = 1;
            this.taskDetailsSplitContainer.Panel1.Controls.Add(this.taskUsageControl1);
            this.taskDetailsSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.taskDetailsSplitContainer_SplitterMoved);
            this.taskDetailsSplitContainer.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.taskDetailsSplitContainer_SplitterMoving);
            // 
            // taskUsageControl1
            // 
            this.taskUsageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskUsageControl1.Name = "taskUsageControl1";
            this.taskUsageControl1.TabIndex = 0;
            // 
            // resourceUsageTabPage
            // 
            this.resourceUsageTabPage.Controls.Add(this.resourceUsageUpgradePromptPanel);
            this.resourceUsageTabPage.Controls.Add(this.resourceUsageControl1);
            this.resourceUsageTabPage.Controls.Add(this.resourceUsageToolStrip);
            this.resourceUsageTabPage.Name = "resourceUsageTabPage";
            this.resourceUsageTabPage.TabIndex = 5;
            this.resourceUsageTabPage.Text = "Resource Usage";
            this.resourceUsageTabPage.UseVisualStyleBackColor = true;
            // 
            // resourceUsageToolStrip
            // 
            this.resourceUsageToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.resourceUsageToolStrip.Name = "resourceUsageToolStrip";
            this.resourceUsageToolStrip.TabIndex = 0;
            // 
            // resourceUsageUpgradePromptPanel
            // 
            this.resourceUsageUpgradePromptPanel.Feature = "resourceusage";
            this.resourceUsageUpgradePromptPanel.Location = new System.Drawing.Point(20, 40);
            this.resourceUsageUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.PREMIUM;
            this.resourceUsageUpgradePromptPanel.Name = "resourceUsageUpgradePromptPanel";
            this.resourceUsageUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.resourceUsageUpgradePromptPanel.TabIndex = 2;
            this.resourceUsageUpgradePromptPanel.Visible = false;
            // 
            // resourceUsageControl1
            // 
            this.resourceUsageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceUsageControl1.Name = "resourceUsageControl1";
            this.resourceUsageControl1.TabIndex = 1;
            // 
            // customerTabPage
            // 
            this.customerTabPage.Controls.Add(this.CustomerQDV);
            this.customerTabPage.Controls.Add(this.customerToolStrip);
            this.customerTabPage.Name = "customerTabPage";
            this.customerTabPage.TabIndex = 6;
            this.customerTabPage.Text = "Customer";
            this.customerTabPage.UseVisualStyleBackColor = true;
            // 
            // customerToolStrip
            // 
            this.customerToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.customerToolStrip.Name = "customerToolStrip";
            this.customerToolStrip.TabIndex = 0;
            // 
            // CustomerQDV
            // 
            this.CustomerQDV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerQDV.Name = "CustomerQDV";
            this.CustomerQDV.TabIndex = 1;
            // 
            // timescale drop-downs
            // 
            this.AddTimescaleItems(this.ganttTimescaleToolStripDropDownButton1);
            this.AddTimescaleItems(this.taskUsageTimescaleToolStripDropDownButton);
            this.AddTimescaleItems(this.resourceUsageTimescaleToolStripDropDownButton);
            // 
            // MonitorControlProject2
            // 
            this.Controls.Add(this.monitorSplitContainer);
            this.Name = "MonitorControlProject2";
            this.Size = new System.Drawing.Size(900, 600);
            this.contextMenuStrip1.ResumeLayout(false);
            this.monitorSplitContainer.Panel1.ResumeLayout(false);
            this.monitorSplitContainer.Panel1.PerformLayout();
            this.monitorSplitContainer.Panel2.ResumeLayout(false);
            this.monitorSplitContainer.ResumeLayout(false);
            this.titlePanel.ResumeLayout(false);
            this.titlePanel.PerformLayout();
            this.treeSplitContainer.Panel1.ResumeLayout(false);
            this.treeSplitContainer.Panel2.ResumeLayout(false);
            this.treeSplitContainer.ResumeLayout(false);
            this.treeHeaderPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.dashboardTabPage.ResumeLayout(false);
            this.ganttToolStrip.ResumeLayout(false);
            this.ganttToolStrip.PerformLayout();
            this.ganttSplitContainer.Panel1.ResumeLayout(false);
            this.ganttSplitContainer.Panel2.ResumeLayout(false);
            this.ganttSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QDV)).EndInit();
            this.tasksTabPage.ResumeLayout(false);
            this.tasksTabPage.PerformLayout();
            this.resourcesToolStrip.ResumeLayout(false);
            this.resourcesToolStrip.PerformLayout();
            this.resourceDetailsSplitContainer.Panel1.ResumeLayout(false);
            this.resourceDetailsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QDVResource)).EndInit();
            this.resourcesTabPage.ResumeLayout(false);
            this.resourcesTabPage.PerformLayout();
            this.calendarToolStrip.ResumeLayout(false);
            this.calendarToolStrip.PerformLayout();
            this.calendarTabPage.ResumeLayout(false);
            this.calendarTabPage.PerformLayout();
            this.taskUsageToolStrip.ResumeLayout(false);
            this.taskUsageToolStrip.PerformLayout();
            this.taskDetailsSplitContainer.Panel1.ResumeLayout(false);
            this.taskDetailsSplitContainer.ResumeLayout(false);
            this.taskUsageTabPage.ResumeLayout(false);
            this.taskUsageTabPage.PerformLayout();
            this.resourceUsageToolStrip.ResumeLayout(false);
            this.resourceUsageToolStrip.PerformLayout();
            this.resourceUsageTabPage.ResumeLayout(false);
            this.resourceUsageTabPage.PerformLayout();
            this.customerToolStrip.ResumeLayout(false);
            this.customerToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerQDV)).EndInit();
            this.customerTabPage.ResumeLayout(false);
            this.customerTabPage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DashBoard.ToolTipPlus toolTipPlus1;
        private System.Drawing.Printing.PrintDocument printDoc;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.SplitContainer monitorSplitContainer;
        private System.Windows.Forms.Label hideStatusLabel;
        private System.Windows.Forms.Button collapseStatusMonitorButton;
        private DashBoard.StatusBarControl SBC;
        private DashBoard.PercentLineIndicatorControl percentLineIndicatorControl;
        private DashBoard.TimeLine TimeLine;
        private System.Windows.Forms.Label noStatusDataLabel;
        private System.Windows.Forms.Panel titlePanel;
        private System.Windows.Forms.Label projectTitleLabel;
        private System.Windows.Forms.Label showTreeLabel;
        private System.Windows.Forms.Button showProjectTreeButton;
        private System.Windows.Forms.Label showStatusLabel;
        private System.Windows.Forms.Button showStatusMonitorButton;
        private System.Windows.Forms.SplitContainer treeSplitContainer;
        private System.Windows.Forms.Panel treeHeaderPanel;
        private System.Windows.Forms.Label hideTreeLabel;
        private System.Windows.Forms.Button collapseProjectTreeButton;
        private System.Windows.Forms.TreeView projectTree;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage dashboardTabPage;
        private System.Windows.Forms.TabPage tasksTabPage;
        private System.Windows.Forms.TabPage resourcesTabPage;
        private System.Windows.Forms.TabPage calendarTabPage;
        private System.Windows.Forms.TabPage taskUsageTabPage;
        private System.Windows.Forms.TabPage resourceUsageTabPage;
        private System.Windows.Forms.TabPage customerTabPage;
        private DashBoard.UpgradePromptPanel dashboardUpgradePromptPanel;
        private DashBoard.Controls.Dashboards.ProjectDashboard projectDashboard1;
        private System.Windows.Forms.ToolStrip ganttToolStrip;
        private System.Windows.Forms.SplitContainer ganttSplitContainer;
        private DashBoard.QuickDataGridViewProjectControl QDV;
        private GanttControl ganttControl1;
        private System.Windows.Forms.ToolStrip resourcesToolStrip;
        private System.Windows.Forms.SplitContainer resourceDetailsSplitContainer;
        private DashBoard.QuickDataGridViewProjectResourceControl QDVResource;
        private System.Windows.Forms.ToolStrip calendarToolStrip;
        private DashBoard.UpgradePromptPanel calendarUpgradePromptPanel;
        private global::DashBoard.CalendarControl calendarControl1;
        private System.Windows.Forms.ToolStrip taskUsageToolStrip;
        private DashBoard.UpgradePromptPanel taskUsageUpgradePromptPanel;
        private System.Windows.Forms.SplitContainer taskDetailsSplitContainer;
        private DashBoard.Controls.TaskUsageControl taskUsageControl1;
        private System.Windows.Forms.ToolStrip resourceUsageToolStrip;
        private DashBoard.UpgradePromptPanel resourceUsageUpgradePromptPanel;
        private DashBoard.Controls.ResourceUsageControl resourceUsageControl1;
        private System.Windows.Forms.ToolStrip customerToolStrip;
        private DashBoard.QuickDataGridViewProjectControl CustomerQDV;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewResourceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTasksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undeleteTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem suggestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCompletedSuggestionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCompletedSuggestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllCompletedSuggestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator cancelSuggestionsToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem cancelPendingSuggestionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelPendingSuggestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelPendingTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageSuggestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAlarmHighlightsForTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearHighlightsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator headerToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem insertColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveColumnLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveColumnRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator columnsToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveColumnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetSortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filtersToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox filterToolStripComboBox;
        private System.Windows.Forms.ToolStripMenuItem editFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox groupToolStripComboBox;
        private System.Windows.Forms.ToolStripMenuItem editGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAlarmsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editAlarmsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ganttSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeScaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem layoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem barStylesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fitToWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gotoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarTimeScaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarTextStylesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarBarStylestoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageActualWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageCumulativeWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageCostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageActualCostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageTimescaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskUsageZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageActualWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageCumulativeWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageCostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageActualCostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageOverallocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageRemainingAvailabilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageTimescaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourceUsageZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator exportToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem ExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelUnselectedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excelAllToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem CSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CSVSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CSVUnselectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CSVAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PowerPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportSelectedToPowerPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PowerPointUnselectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PowerPointAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mailSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mailUnselectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mailAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mailManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ShowLegendToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator notevaultToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem requestUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator projectToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem openWithMSProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToPortfolioToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator securityToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem secureFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem secureProjectSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enterAdminPasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitAdministratorModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator configureToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton tasksQuickFilterToolStripDropDownButton;
        private DashBoard.Controls.SearchToolStripTextBox ganttSearchToolStripTextBox;
        private System.Windows.Forms.ToolStripSeparator ganttToolStripSeparator;
        private System.Windows.Forms.ToolStripButton ganttGotoToolStripButton;
        private System.Windows.Forms.ToolStripButton ganttGotoCurrentDateToolStripButton;
        private System.Windows.Forms.ToolStripButton ganttZoomInToolStripButton;
        private System.Windows.Forms.ToolStripButton ganttZoomOutToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton ganttTimescaleToolStripDropDownButton1;
        private System.Windows.Forms.ToolStripDropDownButton resourcesQuickFilterToolStripDropDownButton;
        private DashBoard.Controls.SearchToolStripTextBox resourceSearchToolStripTextBox;
        private System.Windows.Forms.ToolStripDropDownButton calendarQuickFilterToolStripDropDownButton;
        private System.Windows.Forms.ToolStripSeparator calendarToolStripSeparator;
        private System.Windows.Forms.ToolStripButton calendarGotoToolStripButton;
        private System.Windows.Forms.ToolStripButton calendarGotoCurrentDateToolStripButton;
        private System.Windows.Forms.ToolStripButton calendarZoomInToolStripButton;
        private System.Windows.Forms.ToolStripButton calendarZoomOutToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton taskUsageQuickFilterToolStripDropDownButton;
        private DashBoard.Controls.SearchToolStripTextBox taskUsageSearchToolStripTextBox;
        private System.Windows.Forms.ToolStripSeparator taskUsageToolStripSeparator;
        private System.Windows.Forms.ToolStripButton taskUsageGotoToolStripButton;
        private System.Windows.Forms.ToolStripButton taskUsageGotoCurrentDateToolStripButton;
        private System.Windows.Forms.ToolStripButton taskUsageZoomInToolStripButton;
        private System.Windows.Forms.ToolStripButton taskUsageZoomOutToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton taskUsageTimescaleToolStripDropDownButton;
        private System.Windows.Forms.ToolStripDropDownButton taskUsageDetailsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripDropDownButton resourceUsageQuickFilterToolStripDropDownButton;
        private DashBoard.Controls.SearchToolStripTextBox resourceUsageSearchToolStripTextBox;
        private System.Windows.Forms.ToolStripSeparator resourceUsageToolStripSeparator;
        private System.Windows.Forms.ToolStripButton resourceUsageGotoToolStripButton;
        private System.Windows.Forms.ToolStripButton resourceUsageGotoOverallocatedToolStripButton;
        private System.Windows.Forms.ToolStripButton resourceUsageGotoCurrentDateToolStripButton;
        private System.Windows.Forms.ToolStripButton resourceUsageZoomInToolStripButton;
        private System.Windows.Forms.ToolStripButton resourceUsageZoomOutToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton resourceUsageTimescaleToolStripDropDownButton;
        private System.Windows.Forms.ToolStripDropDownButton resourceUsageDetailsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripButton customerTabExportToolStripButton;
        private System.Windows.Forms.ToolStripButton customerColorsToolStripButton;
    }
}
