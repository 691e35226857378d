/*
 * Hosts one monitor over a list of project data managers and drives its task, resource, usage,
 * calendar, customer and dashboard views. The constructor only builds controls and hooks grid
 * events through CommonInitialization. Initialize, run later by the owning container, fills in
 * default column lists, registers the control as the data source of the Gantt, calendar and usage
 * controls, and subscribes to filter, group, alarm, license and server-refresh events, calling
 * base.Initialize last. Most project-wide answers (default project, manager rights, secure-file
 * state) are worked out by scanning DMPs on each read. GetTaskMap caches a task lookup per
 * project.
 */
#region Using directives
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using ExplorerControlLibrary;
using System.Collections;
using System.Text.RegularExpressions;


using System.ComponentModel;


using System.Windows.Forms.VisualStyles;
using System.Drawing;
using MelnoTia.Windows.PInvokes;
using ExceptionHandler;

#endregion

namespace DashBoard
{
   /// <summary>
    /// Users see and interact with shared Microsoft Project plans here
    /// </summary>
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {
        #region Properties
        /// <summary>
        /// Returns true if a filter is active for this monitor
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public bool IsFilterActive(ref string description)
        {
            // The result starts false and turns true as soon as any single setting differs from
            // showing everything, while each such setting also adds a paragraph to the text.
            bool isActive = false;
            StringBuilder descriptionBuilder = new StringBuilder(string.Empty);

            
            // The resource filter counts only when it is both switched on and holds at least one
            // resource. An enabled but empty list adds nothing.
            if (FilterOnResources && ResourcesFilter.Count > 0)
            {
                if (ResourcesFilter.Count == 1)
                {
                    descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Showing tasks for resource " + ResourcesFilter[0] + ".");
                }
                else
                {
                    descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Showing tasks for multiple resources.");
                }
                isActive = true;
            }
            // A null or empty pattern is treated as no task-name filter even when FilterOnTaskName
            // is set.
            if (FilterOnTaskName && TaskNameFilter != null && TaskNameFilter != string.Empty)
            {
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Only show tasks whose names match this regular expression:");
                descriptionBuilder.Append(Environment.NewLine + TaskNameFilter);
                isActive = true;
            }

            // The two overallocation switches are checked separately, so hiding both kinds adds
            // two paragraphs.
            if (!ShowOverallocatedResources)
            {
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Not showing overallocated resources.");
                isActive = true;
            }
            
            if (!ShowNotOverallocatedResources)
            {
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Not showing resources that are not overallocated.");
                isActive = true;
            }

            if (ShowOnlyMilestones)
            {
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Only show milestone tasks.");
                isActive = true;
            }

            // Builds one sentence from every hidden task state, with noShow deciding whether a
            // comma is needed first. For example, hiding completed and future tasks gives "Not
            // showing completed, future tasks.".
            if (!ShowCompletedTasks || !ShowLateTasks || !ShowFutureTasks || !ShowInProgressTasks)
            {
                isActive = true;
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Not showing ");
                bool noShow = false;
                if (!ShowCompletedTasks)
                {
                    noShow = true;
                    descriptionBuilder.Append("completed");
                }
                if (!ShowLateTasks)
                {
                    if (noShow)
                    {
                        descriptionBuilder.Append(", ");
                    }
                    noShow = true;
                    descriptionBuilder.Append("late");
                }
                if (!ShowFutureTasks)
                {
                    if (noShow)
                    {
                        descriptionBuilder.Append(", ");
                    }
                    noShow = true;
                    descriptionBuilder.Append("future");
                }
                if (!ShowInProgressTasks)
                {
                    if (noShow)
                    {
                        descriptionBuilder.Append(", ");
                    }
                    // noShow is not set here because "in progress" is always the last word in the
                    // list.
                    descriptionBuilder.Append("in progress");
                }
                descriptionBuilder.Append(" tasks.");
            }
            // Works like the block above, but lists the related task kinds that are added rather
            // than those that are hidden. With child and sibling set it reads "Showing child,
            // sibling tasks.".
            if (IncludeChildTasks || IncludeParentTasks || IncludeSiblingTasks)
            {
                isActive = true;
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Showing ");
                bool shown = false;
                if (IncludeChildTasks)
                {
                    shown = true;
                    descriptionBuilder.Append("child");
                }
                if (IncludeParentTasks)
                {
                    if (shown)
                    {
                        descriptionBuilder.Append(", ");
                    }
                    shown = true;
                    descriptionBuilder.Append("parent");
                }
                if (IncludeSiblingTasks)
                {
                    if (shown)
                    {
                        descriptionBuilder.Append(", ");
                    }
                    descriptionBuilder.Append("sibling");
                }
                descriptionBuilder.Append(" tasks.");
            }
            if (!KeepProjectOutline)
            {
                isActive = true;
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Project outline structure not shown.");
            }

            if (PrependParentTaskName)
            {
                isActive = true;
                descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Parent task name prepended to task name.");
            }

            // Sorting marks the filter as active even when no text can be produced. Without a
            // loaded default project, or when the column name does not translate to a display
            // name, the description simply leaves the sort sentence out.
            if (SortByColumn)
            {
                isActive = true;
                if (DefaultDMP != null)
                {
                    DGVColumnsHelper.ColumnHelper col = DGVColumnsHelper.TranslateColumnToDisplay(DefaultDMP.GetCustomTaskColumnHeader, SortColumn);
                    if (col != null)
                    {
                        descriptionBuilder.Append(Environment.NewLine + Environment.NewLine + "Default sorting by column '" + col.ColDisplayName);
                        if (SortDirection == ListSortDirection.Ascending)
                        {
                            descriptionBuilder.Append("' in ascending order.");
                        }
                        else
                        {
                            descriptionBuilder.Append("' in descending order.");
                        }
                    }
                }                
            }
            // The description always starts with the filter's name, and each active setting
            // follows as its own blank-line-separated paragraph. It is assigned on every call,
            // even when the result is false.
            description = "Filter: " + ProjFilter.FilterName + descriptionBuilder.ToString();
            return isActive;
        }

        /// <summary>
        /// Returns true if the currently selected group by option is not the default value ("No Grouping")
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public bool IsGroupActive(ref string description)
        {
            // The result is set to true on every call, and the description is just the selected
            // group's name.
            bool isActive = true;
            description = "Group: " + ProjGroup.Name;
            return isActive;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Caches, per project, a lookup from each task's unique ID to its task object. Callers get
        /// the same dictionary instance each time.
        /// </summary>
        private Dictionary<DataManagerProject, Dictionary<int, DMPTask>> projectTaskMap = new Dictionary<DataManagerProject, Dictionary<int, DMPTask> >();
        protected Dictionary<int, DMPTask> GetTaskMap(DataManagerProject DMP)
        {
            // On a cache hit the stored map is returned as it is, without rescanning tasks. Any
            // tasks added after the first call for that project are not reflected.
            if (projectTaskMap.ContainsKey(DMP))
            {
                return projectTaskMap[DMP];
            }
            Dictionary<int, DMPTask> myTaskMap = new Dictionary<int, DMPTask>();
            try
            {
                foreach (DMPTask T in tasks)
                {
                    if (T.DMP == DMP)
                    {
                        // If two tasks of one project share a unique ID, the first one found in
                        // the tasks list is the one kept.
                        if (!myTaskMap.ContainsKey(T.GetUniqueID()))
                        {
                            myTaskMap.Add(T.GetUniqueID(), T);
                        }
                    }
                }
                // The map is cached only after the whole scan succeeds. If an exception is thrown,
                // the partial map is logged and returned but not stored, so the next call scans
                // again.
                projectTaskMap.Add(DMP, myTaskMap);                
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            return myTaskMap;
        }
        #endregion
        #region Data

        private bool InitialRefresh = true;
        private List<DMPTask> currentTasks = new List<DMPTask>();
        private List<DMPTask> projectTasks = new List<DMPTask>();
        private ContextMenuStrip myMenu = new ContextMenuStrip();
        private ToolTip toolStripTooltip = new ToolTip();
        protected Bitmap CDBitmap = Properties.Resources.CurrentDateTop;
        private ToolStripButton selectProjectsToolStripButton = new ToolStripButton();
        private ToolStripSeparator separator = new ToolStripSeparator();
        private ToolStripSeparator separator2 = new ToolStripSeparator();
        private ToolStripSeparator separator3 = new ToolStripSeparator();
        private ToolStripSeparator selectProjectsSeparator = new ToolStripSeparator();
        private ToolStripLabel taskCountLabel = new ToolStripLabel();
        private ToolStripLabel transactionCountLabel = new ToolStripLabel();
        private ToolStripSplitButton ganttViewsButton = new ToolStripSplitButton();
        private ToolStripSeparator ganttViewsSeparator = new ToolStripSeparator();
        private ToolStripSplitButton tasksButton = new ToolStripSplitButton();
        private ToolStripMenuItem tasksCurrentViewMenuItem = new ToolStripMenuItem();
        private ToolStripMenuItem tasksDefaultViewMenuItem = new ToolStripMenuItem();
        private ToolStripSplitButton resourcesButton = new ToolStripSplitButton();
        private ToolStripMenuItem resourcesCurrentViewMenuItem = new ToolStripMenuItem();
        private ToolStripMenuItem resourcesDefaultViewMenuItem = new ToolStripMenuItem();
        private ToolStripSplitButton filtersButton = new ToolStripSplitButton();
        private ToolStripSplitButton alarmsButton = new ToolStripSplitButton();
        private ToolStripButton autoFilterButton = new ToolStripButton();
        private ToolStripButton secureFileButton = new ToolStripButton();
        private ToolStripSplitButton groupsButton = new ToolStripSplitButton();
        protected int storedHeight = -1;
        protected int storedWidth = -1;
        
        private int taskTableID = -2;//-1 = use defauls, -2 = not specified, otherwise, both will be loaded from Project Options
        private int resourceTableID = -2;//-1 = use defauls, -2 = not specified, otherwise, both will be loaded from Project Options
        private List<ToolStripMenuItem> currentGanttViews = new List<ToolStripMenuItem>();
        private List<ToolStripMenuItem> currentTaskTables = new List<ToolStripMenuItem>();
        private List<ToolStripMenuItem> currentResourceTables = new List<ToolStripMenuItem>();

        private int currentChangedTaskIndex = -1;
        private int currentChangedResourceIndex = -1;
        private ProjectTransactionHelper TransactionSettings = new ProjectTransactionHelper();
        

        private List<LPSTransaction> myCurrentTransactions = new List<LPSTransaction>();
        #region Default Column Accessors
        private List<string> CurrentColumns = new List<string>();
        private List<string> PreviousColumns = new List<string>();

        private List<string> CurrentResourceColumns = new List<string>();
        private List<string> PreviousResourceColumns = new List<string>();

        private List<string> CurrentTaskUsageColumns = new List<string>();
        private List<string> PreviousTaskUsageColumns = new List<string>();

        private List<string> CurrentResourceUsageColumns = new List<string>();
        private List<string> PreviousResourceUsageColumns = new List<string>();

        private List<string> CurrentCustomerColumns = new List<string>();
        private List<string> PreviousCustomerColumns = new List<string>();        
        #endregion

        private bool reloadTransactionsOnInitialRefresh = true;
        #region Default Gantt Accessors
        /// <summary>
        /// Default Gantt display settings: links drawn end-to-top, splits shown, bars rounded to
        /// whole days, and a one-month zoom with week and day headers beneath it.
        /// </summary>
        private GanttInterfaceHelperClass.LinkStyle UserLinkStyle = GanttInterfaceHelperClass.LinkStyle.END_TOP;
        private bool UserShowTaskSplits = true;
        private bool UserRoundBarsToWholeDays = true;
        private int UserZoomUnits = 1;
        private GanttInterfaceHelperClass.ZOOMUNIT UserZoom = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
        private GanttInterfaceHelperClass.ZOOMSELECTION UserZoomSelection = GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM;
        private int UserTopCalendarHeaderUnitCount = 1;
        private bool UserTopCalendarHeaderTickLines = true;
        private GanttInterfaceHelperClass.ZOOMUNIT UserMiddleCalendarHeaderUnits = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
        private int UserMiddleCalendarHeaderUnitCount = 1;
        private bool UserMiddleCalendarHeaderTickLines = true;
        private GanttInterfaceHelperClass.ZOOMUNIT UserBottomCalendarHeaderUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
        private int UserBottomCalendarHeaderUnitCount = 1;
        private bool UserBottomCalendarHeaderTickLines = true;
        #endregion

        //members to handle the giving gantt a task height and the size of row heading
        private int[] rowHeights = new int[4];
        private int[] rowOffsets = new int[4];
        private bool[] topTextUsed = new bool[4];
        private bool[] bottomTextUsed = new bool[4];
        /// <summary>
        /// Starts as the shared default filter, and IsFilterActive reads its FilterName on every
        /// call. Initialize subscribes to changes on whichever instance is held at that time.
        /// </summary>
        protected ProjectFilter ProjFilter = ProjectOrganizer.GetDefaultProjectFilter();
        private string filterDescription = filterNotActiveStr;
        private List<ProjectTaskAlarmInstance> Alarms = new List<ProjectTaskAlarmInstance>();
        protected GroupBy ProjGroup = ProjectOrganizer.GetDefaultProjectTaskGroup();

        #region extra group bys
        /// <summary>
        /// For each project group the locally selected group
        /// </summary>
        private GroupBy GanttGroup = ProjectOrganizer.GetDefaultProjectTaskGroup();
        /// <summary>
        /// For each project group the locally selected group
        /// </summary>
        private GroupBy TaskUsageGroup = ProjectOrganizer.GetDefaultProjectTaskGroup();
        /// <summary>
        /// For each project group the locally selected group
        /// </summary>
        private GroupBy ResourceGroup = ProjectOrganizer.GetDefaultProjectResourceGroup();
        /// <summary>
        /// For each project group the locally selected group
        /// </summary>
        private GroupBy ResourceUsageGroup = ProjectOrganizer.GetDefaultProjectResourceGroup();
        #endregion

        private string groupDescription = groupNotActiveStr;
        /// <summary>
        /// Both detail lists start empty. Initialize gives each one the single entry "TaskWork" if
        /// nothing has been put in them by then.
        /// </summary>
        private List<String> TaskUsageDetails = new List<string>();
        private List<String> ResourceUsageDetails = new List<string>();
                
        #endregion        
        #region Constructor
        public MonitorControlProject2() 
        {
            CommonInitialization();
        }

        /// <summary>
        /// DMPs is set before CommonInitialization, so the projects are already present while the
        /// controls are being built.
        /// </summary>
        public MonitorControlProject2(List<DataManagerProject> newDMPs)
        {         
            DMPs = newDMPs;
            CommonInitialization();
        }
        #endregion Constructor

        #region CommonInitialization
        /// <summary>
        /// Creates the designer controls first, since every line after it dereferences members such
        /// as printDoc and QDV.
        /// </summary>
        private void CommonInitialization()
        {
            InitializeComponent();
            // The default print page of all the views' print dialogs, which share printDoc:
            // landscape, half-inch margins (in hundredths of an inch).
            printDoc.DefaultPageSettings.Landscape = true;
            printDoc.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            InitializeGanttInvokers();
            // Records the size right after the designer layout is applied, before any later
            // sizing.
            InitialSize = this.Size;
            //Register events
            QDV.VisibleRowsChangedEvent += new QuickDataGridViewControl.VisibleRowsChangedEventHandler(QDV_VisibleRowsChangedEvent);
            // Grid events are hooked here in the constructor path, while the selection-changed
            // handlers are only attached later, in Initialize.
            QDV.TransactionsAddedEvent += new QuickDataGridViewProjectBaseControl.TransactionsAddedEventHandler(QDV_TransactionsAddedEvent);
            QDV.MultitaskTransactionSendingStarted += new EventHandler(QDV_MultitaskTransactionSendingStarted);
            QDV.MultitaskTransactionSendingCompleted += new EventHandler(QDV_MultitaskTransactionSendingCompleted);
            QDV.SortedByColumn += new EventHandler(QDV_SortedByColumn);
            // Every new monitor starts on the task Gantt view with the project tree hidden. The
            // overview panel follows the user setting.
            View = ProjectViews.TASK_GANTT_VIEW;
            ToggleProjectTree(false);
            ToggleStatusMonitor(Properties.Settings.Default.ShowProjectStatusBarByDefault);
        }
        #endregion CommonInitialization

        #region Initialize
        /// <summary>
        /// Sever data is accessible at this time
        /// </summary>
        public override void Initialize(MonitorContainer owner)
        {
            //Add Help
            helpProvider1.SetHelpKeyword(this, "ProjectMonitor.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            
            toolTipPlus1.Owner = this;
            toolTipPlus1.Components = components;
            // When user-defined columns are the default, only the "not specified" value -2 is
            // turned into -1. A table ID that was already loaded stays as it is.
            if (Properties.Settings.Default.DefaultToUserDefinedColumns)
            {//Need to override even a saved setting
                if (taskTableID == -2)
                {
                    taskTableID = -1;//Force the Default Grid settings
                }
                if (resourceTableID == -2)
                {
                    resourceTableID = -1;//Force the Default Grid settings
                }
            }
            // The basic viewer has no dashboard. The license-change handler removes or re-adds
            // this page when the setting changes later.
            if (Properties.Settings.Default.BasicViewer)
            {
                tabControl1.TabPages.Remove(dashboardTabPage);
            }
            
            toolTipPlus1.Register(showTreeLabel, "Click here to show the Project Tree panel.");
            toolTipPlus1.Register(hideTreeLabel, "Click here to hide the Project Tree panel.");
            toolTipPlus1.Register(hideStatusLabel, "Click here to hide the Project Overview panel.");
            toolTipPlus1.Register(showStatusLabel, "Click here to show the Project Overview panel.");
            
            toolTipPlus1.Register(collapseProjectTreeButton, "Click here to hide the Project Tree panel.");
            toolTipPlus1.Register(showProjectTreeButton, "Click here to show the Project Tree panel.");
            toolTipPlus1.Register(showStatusMonitorButton, "Click here to show the Project Overview panel.");
            toolTipPlus1.Register(collapseStatusMonitorButton, "Click here to hide the Project Overview panel.");
            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Treats the colour of the bitmap's top-left pixel as transparent, so the current-date
            // marker is drawn without its background.
            CDBitmap.MakeTransparent(CDBitmap.GetPixel(0, 0));
            this.MouseLeave += new EventHandler(ProjectMonitorControl_MouseLeave);
            SBC.Click += new EventHandler(OnClick);
            #region Default Columns
            // Each grid's column list is filled from its default set only when nothing has been
            // loaded into it yet, so saved columns are kept.
            if (CurrentColumns.Count == 0)
            {
                CurrentColumns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS);
            }

            // The ID column is forced to the front. For example, a saved list of Name and Start
            // becomes TaskID, Name, Start.
            if (!CurrentColumns.Contains("TaskID"))
            {
                CurrentColumns.Insert(0, "TaskID");
            }

            // Previous gets its own copy of the list rather than the same instance, so later edits
            // to the current columns do not also change it.
            if (PreviousColumns.Count == 0)
            {
                PreviousColumns = new List<string>(CurrentColumns);
            }

            // Transactions are turned on before Initialize so the grid is set up with them
            // enabled. The same order is used for CustomerQDV.
            QDV.AllowTransactions = true;
            QDV.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, CurrentColumns);
            QDV.SelectionChanged += new EventHandler(QDV_SelectionChanged);

            // The resource, task-usage, resource-usage and customer grids below follow the same
            // three steps: fill if empty, force the ID column first, snapshot into Previous.
            if (CurrentResourceColumns.Count == 0)
            {
                CurrentResourceColumns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS);
            }

            if (!CurrentResourceColumns.Contains("ResourceID"))
            {
                CurrentResourceColumns.Insert(0, "ResourceID");
            }

            if (PreviousResourceColumns.Count == 0)
            {
                PreviousResourceColumns = new List<string>(CurrentResourceColumns);
            }

            QDVResource.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS, CurrentResourceColumns);
            QDVResource.SelectionChanged += new EventHandler(QDVResource_SelectionChanged);

            if (CurrentTaskUsageColumns.Count == 0)
            {
                CurrentTaskUsageColumns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TASK_USAGE_COLUMNS);
            }

            if (!CurrentTaskUsageColumns.Contains("TaskID"))
            {
                CurrentTaskUsageColumns.Insert(0, "TaskID");
            }

            if (PreviousTaskUsageColumns.Count == 0)
            {
                PreviousTaskUsageColumns = new List<string>(CurrentTaskUsageColumns);
            }
            // An empty detail list would give the usage view no rows to show, so the work figure
            // is added as the minimum.
            if (TaskUsageDetails.Count == 0)
            {
                TaskUsageDetails.Add("TaskWork");
            }

            if (CurrentResourceUsageColumns.Count == 0)
            {
                CurrentResourceUsageColumns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_USAGE_COLUMNS);
            }

            if (!CurrentResourceUsageColumns.Contains("ResourceID"))
            {
                CurrentResourceUsageColumns.Insert(0, "ResourceID");
            }

            if (PreviousResourceUsageColumns.Count == 0)
            {
                PreviousResourceUsageColumns = new List<string>(CurrentResourceUsageColumns);
            }

            if (ResourceUsageDetails.Count == 0)
            {
                ResourceUsageDetails.Add("TaskWork");
            }

            if (CurrentCustomerColumns.Count == 0)
            {
                CurrentCustomerColumns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_CUSTOMER_COLUMNS);
            }

            if (!CurrentCustomerColumns.Contains("TaskID"))
            {
                CurrentCustomerColumns.Insert(0, "TaskID");
            }

            if (PreviousCustomerColumns.Count == 0)
            {
                PreviousCustomerColumns = new List<string>(CurrentCustomerColumns);
            }

            CustomerQDV.AllowTransactions = true;
            CustomerQDV.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_CUSTOMER_COLUMNS, CurrentCustomerColumns);
            // The customer grid is fully initialized even when its page is removed. When the page
            // is kept, its tab takes its title from the settings.
            if (!Properties.Settings.Default.CustomerViewEnabled)
            {
                tabControl1.TabPages.Remove(customerTabPage);
            }
            else
            {
                customerTabPage.Text = Properties.Settings.Default.CustomerViewName;
            }
            #endregion

            // Stores the current text of each context-menu item in the Original members before any
            // other step changes them.
            OriginalMailMenuText = mailManagerToolStripMenuItem.Text;
            OriginalEditTaskMenuText = editToolStripMenuItem.Text;
            OriginalDeleteTaskMenuText = deleteTaskToolStripMenuItem.Text;
            OriginalMoveTaskMenuText = moveToolStripMenuItem.Text;
            OriginalClearCompletedChangesTaskMenuText = clearCompletedSuggestionsToolStripMenuItem.Text;
            OriginalCancelPendingChangesTaskMenuText = cancelPendingSuggestionsToolStripMenuItem.Text;
            OriginalCancelPendingTaskMenuText = cancelPendingTaskToolStripMenuItem.Text;
            OriginalUndeleteTaskMenuText = undeleteTaskToolStripMenuItem.Text;
            OriginalClearAlarmHighlightsTaskMenuText = clearAlarmHighlightsForTaskToolStripMenuItem.Text;
            
            projectDashboard1.OwnerMonitor = this;
            ProjectMonitorInvalid();//Invalidate the monitor.  Called here to make sure PopulateProjectInfo is called
            // The tree panel starts disabled and is left for other code to enable.
            monitorSplitContainer.Panel1.Enabled = false;

            //Make sure the Gantt interface knows to populate from us
            ganttControl1.SetIGanttSource(this);
            // From this point on, the Gantt, calendar and both usage controls ask this monitor for
            // their data through the interfaces it implements.
            calendarControl1.SetICalendarSource(this);
            taskUsageControl1.SetITaskUsageSource(this);
            resourceUsageControl1.SetIResourceUsageSource(this);
            // ProjectFiltersChangedEvent and ProjectGroupsChangedEvent are static and fire for
            // changes to any filter or group. The other two subscriptions are tied only to the
            // ProjFilter and ProjGroup instances held right now.
            ProjectFilter.ProjectFiltersChangedEvent += new ProjectFilter.ProjectFiltersChangedEventHandler(ProjectFiltersChanged);
            ProjFilter.ProjectFilterChangedEvent += new ProjectFilter.ProjectFilterChangedEventHandler(ProjectFilterChanged);
            GroupBy.ProjectGroupsChangedEvent += new GroupBy.ProjectGroupsChangedEventHandler(ProjectGroupsChanged);
            ProjGroup.ProjectGroupChangedEvent += new GroupBy.ProjectGroupChangedEventHandler(ProjectGroupChanged);
            UpdateGroupBasedOnView();

            ProjectTaskAlarm.ProjectAlarmsChangedEvent += new ProjectTaskAlarm.ProjectAlarmsChangedEventHandler(ProjectAlarmsChanged);
            // Server refreshes are subscribed to only when a user account and a data manager exist
            // at initialization. A monitor created without them never receives these events from
            // this subscription.
            if (UserAccountServer.CurrentAccount != null && UserAccountServer.CurrentDataManager != null)
            {
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent += new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent);
            }
            LicenseController.LicenseStatusChangedEvent += new EventHandler(LicenseController_LicenseStatusChangedEvent);
            // The base class is initialized only after all of this monitor's own setup is
            // finished.
            base.Initialize(owner);            
        }
        #endregion Initialize

        /// <summary>
        /// The setting alone is not enough: collaboration also needs a default project that is a
        /// server resource. With no projects the result is false.
        /// </summary>
        private bool ShowCollaboration
        {
            get
            {
                bool showCollaboration = Properties.Settings.Default.ShowCollaboration;
                if (showCollaboration)
                {
                    DataManagerProject defaultDMP = DefaultDMP;
                    return defaultDMP != null && defaultDMP.IsServerResource();
                }
                return showCollaboration;
            }
        }

        /// <summary>
        /// Picks the first project that is both loaded and valid, falling back to the first in the
        /// list. The result is null only when DMPs is null or empty.
        /// </summary>
        private DataManagerProject DefaultDMP
        {
            get
            {
                DataManagerProject dmp = null;
                if (DMPs != null && DMPs.Count > 0)
                {
                    foreach (DataManagerProject dmpi in DMPs)
                    {
                        if (dmpi.IsDataLoaded && dmpi.IsValid)
                        {
                            dmp = dmpi;
                            break;
                        }
                    }
                    if (dmp == null)
                    {//Nothing was valid, so we'll use the first one. Shouldn't happen...but its a safe-guard against exceptions.
                        dmp = DMPs[0];
                    }
                }
                return dmp;
            }
        }

        /// <summary>
        /// This and the three properties below are shortcuts to the grids inside the task-usage and
        /// resource-usage controls.
        /// </summary>
        private QuickDataGridViewTaskUsageControl QDVTU
        {
            get
            {
                return taskUsageControl1.QDVTU;
            }
        }

        private TaskUsageSheetDataGridViewControl QDVTUS
        {
            get
            {
                return taskUsageControl1.TUSDGV;
            }
        }

        private QuickDataGridViewResourceUsageControl QDVRU
        {
            get
            {
                return resourceUsageControl1.QDVRU;
            }
        }

        private ResourceUsageSheetDataGridViewControl QDVRUS
        {
            get
            {
                return resourceUsageControl1.RUSDGV;
            }
        }

        /// <summary>
        /// Reading gives false on a non-premium license whatever was stored. Writing stores the
        /// value and sends it to all five grids without any license check.
        /// </summary>
        public bool AutoFilterEnable
        {
            get
            {
                if (!LicenseController.IsPremium())
                {
                    return false;
                }
                return autoFilterEnable;
            }
            set
            {
                autoFilterEnable = value;
                QDV.AutoFilterEnable = autoFilterEnable;
                QDVResource.AutoFilterEnable = autoFilterEnable;
                QDVTU.AutoFilterEnable = autoFilterEnable;
                QDVRU.AutoFilterEnable = autoFilterEnable;
                CustomerQDV.AutoFilterEnable = autoFilterEnable;
            }
        }

        /// <summary>
        /// True when at least one project is a server resource on which the user is a manager. A
        /// manager of a local-only project does not count.
        /// </summary>
        private bool IsManager
        {
            get
            {
                if (DMPs != null)
                {
                    foreach (DataManagerProject dmp in DMPs)
                    {
                        if (dmp.IsServerResource() && dmp.IsManager())
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True only if every project is a secure file. With no projects, or a null list, it is
        /// true.
        /// </summary>
        private bool IsSecureFile
        {
            get
            {
                if (DMPs != null)
                {
                    foreach (DataManagerProject dmp in DMPs)
                    {
                        if (!dmp.IsSecureFile)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Projects that are not secure files are skipped. For example, one plain project plus one
        /// secure file that the user administers gives true, while any secure file the user does
        /// not administer gives false.
        /// </summary>
        private bool IsSecureFileAdministrator
        {
            get
            {
                if (DMPs != null)
                {
                    foreach (DataManagerProject dmp in DMPs)
                    {
                        if (dmp.IsSecureFile && !dmp.IsSecureFileAdministrator)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Unlike IsSecureFile, one secure project is enough here, and a null or empty list gives
        /// false.
        /// </summary>
        private bool ContainsSecureFile
        {
            get
            {
                if (DMPs != null)
                {
                    foreach (DataManagerProject dmp in DMPs)
                    {
                        if (dmp.IsSecureFile)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when any project is a server resource. A null or empty list gives false.
        /// </summary>
        private bool IsServerResource
        {
            get
            {
                if (DMPs != null)
                {
                    foreach (DataManagerProject dmp in DMPs)
                    {
                        if (dmp.IsServerResource())
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Brings the dashboard tab back when the license no longer means the basic viewer, then
        /// redraws the license-dependent buttons and tabs.
        /// </summary>
        private void LicenseController_LicenseStatusChangedEvent(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.BasicViewer)
            {
                tabControl1.TabPages.Remove(dashboardTabPage);
            }
            else if (!tabControl1.TabPages.Contains(dashboardTabPage))
            {
                // Inserting at index 0 puts the dashboard back as the first tab.
                tabControl1.TabPages.Insert(0, dashboardTabPage);
            }
            UpdateAlarmsButton();
            UpdateSecureFileButton();
            UpdateFilterButton();
            selectProjectsToolStripButton.Visible = !Properties.Settings.Default.BasicViewer;
            selectProjectsSeparator.Visible = !Properties.Settings.Default.BasicViewer;
            // Re-runs the activation of the current page for the calendar, dashboard and usage
            // views, so they redraw under the new license. The task, resource and customer views
            // are not re-activated here.
            if (View == ProjectViews.CALENDAR_VIEW)
            {
                CalendarPageActivated();
            }
            else if (View == ProjectViews.DASHBOARD_VIEW)
            {
                DashboardPageActivated();
            }
            else if (View == ProjectViews.TASK_USAGE_VIEW)
            {
                TaskUsagePageActivated();
            }
            else if (View == ProjectViews.RESOURCE_USAGE_VIEW)
            {
                ResourceUsagePageActivated();
            }            
        }

        private bool taskViewLoaded = true;
        private bool resourceViewLoaded = true;
        private bool calendarViewLoaded = true;
        private bool taskUsageViewLoaded = true;
        private bool resourceUsageViewLoaded = true;
        private bool dashboardViewLoaded = true;
        private bool customerViewLoaded = true;
        private string userSelectedGanttView = "Gantt Chart";//The user may have a View mode whose name is not on the Gantt or Task Usage Bars available (e.g., they saved some other view and reopened it).  So, we'll keep track of the user's last selection.

        /// <summary>
        /// Sorting a grid column rebuilds the title label, passing true to GetProjectTitle.
        /// </summary>
        private void QDV_SortedByColumn(object sender, EventArgs e)
        {
            projectTitleLabel.Text = GetProjectTitle(true);
        }

        /// <summary>
        /// Leaving the monitor only asks an open status popup to close, rather than closing it
        /// directly.
        /// </summary>
        void ProjectMonitorControl_MouseLeave(object sender, EventArgs e)
        {
            if (PSDF != null)
            {
                PSDF.SuggestClose();
            }
        }

        /// <summary>
        /// Assumes the click arrives with MouseEventArgs, because the X, Y and button values are
        /// read from that type. Only left clicks on the status bar while the monitor is valid open
        /// a popup.
        /// </summary>
        void OnClick(object sender, EventArgs e)
        {
            int x = ((MouseEventArgs)e).X;
            int y = ((MouseEventArgs)e).Y;
            MouseButtons button = ((MouseEventArgs)e).Button;

            if (button == MouseButtons.Left)
            {
                if (!IsMonitorValid)
                    return;

                // Any popup already open is closed before a new one is created, so at most one is
                // open at a time.
                if (PSDF != null)
                {
                    PSDF.Close();
                }
                if (sender == SBC)
                {
                    PSDF = new ProjectStatusDetailsPopupForm();
                    PSDF.textBox1.Text = "Project: " + this.ProjectBasics.ProjectTitle + Environment.NewLine;
                    if (sender == SBC)
                    {
                        // Lists, one per line after the project title, the text tags of every
                        // status-bar zone under the clicked point.
                        System.Collections.ArrayList list = SBC.GetZoneTags(x, y);
                        foreach (string str in list)
                        {
                            PSDF.textBox1.Text = PSDF.textBox1.Text + str + Environment.NewLine;
                        }
                    }

                    // Places the popup 2 pixels below and to the right of the cursor, then pulls
                    // it back inside the screen's working area.
                    Point mousePoint = new Point(Cursor.Position.X + 2, Cursor.Position.Y + 2);
                    Screen IsOnScreen = Screen.FromPoint(mousePoint);

                    // A negative value is how far the popup would spill over that edge. For
                    // example, with the working area's right edge at 1920, the cursor at 1800 (so
                    // X is 1802) and a width of 300, the value is -182, which moves X to 1620.
                    int right_Edge = (IsOnScreen.WorkingArea.Right - (mousePoint.X + PSDF.Width));
                    int button_Edge = (IsOnScreen.WorkingArea.Bottom - (mousePoint.Y + PSDF.Height));

                    if (right_Edge < 0)
                        mousePoint.X = mousePoint.X + right_Edge;
                    if (button_Edge < 0)
                        mousePoint.Y = mousePoint.Y + button_Edge;

                    PSDF.SetDesktopLocation(mousePoint.X, mousePoint.Y);
                    
                    PSDF.Show();
                }
            }
        }
    }
}
