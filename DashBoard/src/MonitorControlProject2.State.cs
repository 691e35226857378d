/*
 * Holds the viewer's per-instance state and the logic around it: the view on show, the chosen
 * Gantt view and the user's display overrides, the panel toggles, the loading and display of
 * suggestions (transactions), and the saving of the whole setup. The chosen Gantt view is kept
 * only as a name and is looked up in the default project each time it is read. Suggestions come
 * either from the cached server data after an options change or from an asynchronous server
 * refresh. Both completion handlers move back to the UI thread before SetTransactions applies the
 * suggestions per project and DisplayTransactions updates the count label. StoreMonitor writes one
 * flat ArrayList record in a fixed order, so any change to that order must be matched by the code
 * that reads it.
 */
namespace DashBoard
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DashBoard.CustomGantt;

    /// <summary>
    /// The viewer's state: the views and selections, the user's Gantt settings, the panels, the
    /// suggestions (transactions) shown from the server, and StoreMonitor, which writes what
    /// RestoreMonitor reads.
    /// </summary>
    partial class MonitorControlProject2
    {
        /// <summary>
        /// ProjectViews values are what View returns and what StoreMonitor writes under its view
        /// tag, so the record holds an enum value rather than a tab.
        /// </summary>
        public enum ProjectViews { TASK_GANTT_VIEW, RESOURCE_VIEW, CALENDAR_VIEW, TASK_USAGE_VIEW, RESOURCE_USAGE_VIEW, DASHBOARD_VIEW, CUSTOMER_VIEW };
        public enum ExportActions { All, Selected, Unselected };
        public enum ConfigurePage { COLUMNS, COLUMNS_RESOURCES, COLUMNS_TASK_USAGE, COLUMNS_RESOURCE_USAGE, COLUMNS_CUSTOMER, TRANSACTIONS };

        #region Captions
        private const string filterNotActiveStr = "Filters";
        private const string groupNotActiveStr = "Groups";
        private const string allTasksQuickFilter = "All Tasks";
        private const string completedTasksQuickFilter = "Completed Tasks";
        private const string incompleteTasksQuickFilter = "Incomplete Tasks";
        private const string lateTasksQuickFilter = "Late Tasks";
        private const string criticalTasksQuickFilter = "Critical Tasks";
        private const string allResourcesQuickFilter = "All Resources";
        private const string overallocatedResourcesQuickFilter = "Overallocated Resources";
        private const string completedResourcesQuickFilter = "Completed Resources";
        private const string incompleteResourcesQuickFilter = "Incomplete Resources";

        private string OriginalMailMenuText;
        private string OriginalEditTaskMenuText;
        private string OriginalDeleteTaskMenuText;
        private string OriginalMoveTaskMenuText;
        private string OriginalClearCompletedChangesTaskMenuText;
        private string OriginalCancelPendingChangesTaskMenuText;
        private string OriginalCancelPendingTaskMenuText;
        private string OriginalUndeleteTaskMenuText;
        private string OriginalClearAlarmHighlightsTaskMenuText;
        #endregion

        #region Selection and view state
        /// <summary>
        /// The current single and multiple selections. tasks may be null, and DisplayTransactions
        /// treats a null list as empty. resources starts as an empty list, and DisplayTransactions
        /// relies on it not being null.
        /// </summary>
        private DMPTask task;
        private List<DMPTask> tasks;
        private DMPResource resource;
        private List<DMPResource> resources = new List<DMPResource>();
        private DMPAssignment assignment;
        private ResourceUsageRowItem resourceUsageRowItem;
        private DMPTask overviewTask;
        private bool fakeOverviewTaskInUse = false;
        /// <summary>
        /// Written to the record under its own tag by StoreMonitor.
        /// </summary>
        private int taskUniqueID = 0;
        /// <summary>
        /// The project the current menu command is for.
        /// </summary>
        private DataManagerProject DMP;
        private QuickDataGridViewProjectBaseControl QDVPB;
        private DataGridViewCell currentCell;
        private DataGridViewColumnHeaderCell currentColumnHeaderCell;
        private bool ShowProjectSummaryTask = false;
        private bool autoFilterEnable = false;
        private List<CustomColorRule> customerColors;
        private int refreshingInProgress = 0;
        private bool numberOfTasksLimited = false;
        private bool numberOfTasksLimitedNoteShown = false;
        private List<bool> tryToEnterAdministratorMode;

        /// <summary>
        /// Each quick filter stays null until it is set. StoreValue then leaves it out of the
        /// record entirely rather than writing a null.
        /// </summary>
        private string tasksQuickFilter;
        private string resourcesQuickFilter;
        private string calendarQuickFilter;
        private string taskUsageQuickFilter;
        private string resourceUsageQuickFilter;

        private bool filterInitialized = false;
        private ProjectFilter oldFilter;
        private ProjectFilter newFilter;
        private GroupBy oldGroup;
        private GroupBy newGroup;

        private string emailAddress;
        private string emailSubject;

        private ProjectStatusDetailsPopupForm PSDF;
        private ArrayList PopupLocations;

        private RequestTrialLicenseDialog requestTrialDialog;
        private bool requestTrialDialogShowing = false;
        private object RequestTrialLock = new object();

        private ProjectPrinterSetupDialog printDialog;
        private ProjectCalendarPrinterSetupDialog printCalendarDialog;
        private ProjectUsagePrinterSetupDialog printUsageDialog;
        private ProjectPrinter projectPrinter;
        private ProjectUsagePrinter projectUsagePrinter;
        private ProjectCalendarPrinter projectCalendarPrinter;
        private bool printing = false;

        /// <summary>
        /// Backing value for View. The getter returns it only when the selected tab is none of the
        /// seven known pages, for example when no tab is selected.
        /// </summary>
        private ProjectViews view = ProjectViews.TASK_GANTT_VIEW;

        /// <summary>
        /// The view on show. Setting it shows that view's tab when the tab is there.
        /// </summary>
        private ProjectViews View
        {
            get
            {
                // The selected tab wins over the stored value. After setting a view whose page has
                // been removed from tabControl1, the getter still reports the tab on show.
                TabPage page = tabControl1.SelectedTab;
                if (page == tasksTabPage) return ProjectViews.TASK_GANTT_VIEW;
                if (page == resourcesTabPage) return ProjectViews.RESOURCE_VIEW;
                if (page == calendarTabPage) return ProjectViews.CALENDAR_VIEW;
                if (page == taskUsageTabPage) return ProjectViews.TASK_USAGE_VIEW;
                if (page == resourceUsageTabPage) return ProjectViews.RESOURCE_USAGE_VIEW;
                if (page == dashboardTabPage) return ProjectViews.DASHBOARD_VIEW;
                if (page == customerTabPage) return ProjectViews.CUSTOMER_VIEW;
                return view;
            }
            set
            {
                // The value is stored even when its page is missing, so it serves as the fallback
                // the getter returns.
                view = value;
                TabPage page = GetTabPage(value);
                // Pages not in TabPages are not selected. This check also covers the null that
                // GetTabPage returns for a value outside the enum.
                if (page != null && tabControl1.TabPages.Contains(page))
                    tabControl1.SelectedTab = page;
            }
        }

        private TabPage GetTabPage(ProjectViews projectView)
        {
            switch (projectView)
            {
                case ProjectViews.TASK_GANTT_VIEW: return tasksTabPage;
                case ProjectViews.RESOURCE_VIEW: return resourcesTabPage;
                case ProjectViews.CALENDAR_VIEW: return calendarTabPage;
                case ProjectViews.TASK_USAGE_VIEW: return taskUsageTabPage;
                case ProjectViews.RESOURCE_USAGE_VIEW: return resourceUsageTabPage;
                case ProjectViews.DASHBOARD_VIEW: return dashboardTabPage;
                case ProjectViews.CUSTOMER_VIEW: return customerTabPage;
            }
            // Reached only for a value cast to ProjectViews that lies outside its named members.
            return null;
        }
        #endregion

        #region Gantt views and user settings
        /// <summary>
        /// Instance field initializers cannot use instance members, so the factory is static. Each
        /// control gets its own user defined view object, whose bar styles StoreMonitor writes.
        /// </summary>
        private DMPGanttView UserDefinedGanttView = CreateUserDefinedGanttView();

        private static DMPGanttView CreateUserDefinedGanttView()
        {
            DMPGanttView view = new DMPGanttView();
            view.Name = "User Defined";
            view.UserDefined = true;
            return view;
        }

        /// <summary>
        /// The Gantt view chosen by name from the first project's views, or the user defined
        /// view when that project has no view of that name.
        /// </summary>
        private DMPGanttView GanttView
        {
            get
            {
                // DefaultDMP is read once into a local, so the null checks and the lookup all see
                // the same project.
                DataManagerProject defaultDMP = DefaultDMP;
                if (defaultDMP != null && defaultDMP.GanttData != null)
                {
                    // userSelectedGanttView is a name, and the lookup is redone on every read. A
                    // project loaded or changed later therefore yields its own view of that name.
                    DMPGanttView found = defaultDMP.GanttData.FindMatchingGantt(userSelectedGanttView);
                    // A project view flagged UserDefined is not returned. This control's own
                    // UserDefinedGanttView stands in for it, so the user settings always apply to
                    // one object.
                    if (found != null && !found.UserDefined)
                        return found;
                }
                // Covers a missing default project, missing Gantt data, and a name with no match.
                return UserDefinedGanttView;
            }
            set
            {
                // Only the name is kept, and null resets the choice to the user defined view's
                // name. Example: setting a view named Tracking makes later reads look up Tracking
                // in the default project.
                userSelectedGanttView = value != null ? value.Name : UserDefinedGanttView.Name;
            }
        }

        /// <summary>
        /// A project's own view of the name chosen, or null.
        /// </summary>
        private DMPGanttView GetGanttView(DataManagerProject dmp)
        {
            if (dmp == null || dmp.GanttData == null)
                return null;
            // GanttView.Name is either the default project's matching view or the user defined
            // name. This call asks dmp for a view of that same name, and it can be null when dmp
            // has none.
            return dmp.GanttData.FindMatchingGantt(GanttView.Name);
        }

        /// <summary>
        /// The table fonts the chosen Gantt view sets for a task's row.
        /// </summary>
        private List<DMPFontStyle> GetFontStyle(int fontTaskUniqueID)
        {
            // Resolved through GanttView on each call, so the fonts follow the current choice and
            // fall back to the user defined view.
            return GanttView.GetFontStyle(fontTaskUniqueID);
        }

        /// <summary>
        /// Each user setting pairs a value with a Set flag. StoreMonitor writes a value only when
        /// its flag is true, so a setting the user never changed is left out of the record rather
        /// than stored as its default.
        /// </summary>
        private DateTime UserVisibleStartDate = DateTime.MinValue;
        private bool UserVisibleStartDateSet = false;
        private DateTime UserVisibleEndDate = DateTime.MinValue;
        private bool UserVisibleEndDateSet = false;
        private bool UserAlwaysRollUp = false;
        private bool UserAlwaysRollUpSet = false;
        private bool UserHideRollupBarsWhenSummaryExpanded = false;
        private bool UserHideRollupBarsWhenSummaryExpandedSet = false;
        private bool UserLinkStyleSet = false;
        private bool UserShowTaskSplitsSet = false;
        private bool UserRoundBarsToWholeDaysSet = false;
        private bool UserZoomSet = false;
        private bool UserZoomUnitsSet = false;
        private bool UserZoomSelectionSet = false;
        private GanttInterfaceHelperClass.ZOOMUNIT UserTopCalendarHeaderUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
        private bool UserTopCalendarHeaderUnitsSet = false;
        private bool UserTopCalendarHeaderUnitCountSet = false;
        private bool UserTopCalendarHeaderTickLinesSet = false;
        private GanttInterfaceHelperClass.Alignments UserTopCalendarHeaderAlignment = GanttInterfaceHelperClass.Alignments.Center;
        private bool UserTopCalendarHeaderAlignmentSet = false;
        private GanttDateTimeFormatter.FormatInfo UserTopCalendarHeaderFormatting;
        private bool UserTopCalendarHeaderFormattingSet = false;
        private bool UserMiddleCalendarHeaderUnitsSet = false;
        private bool UserMiddleCalendarHeaderUnitCountSet = false;
        private bool UserMiddleCalendarHeaderTickLinesSet = false;
        private GanttInterfaceHelperClass.Alignments UserMiddleCalendarHeaderAlignment = GanttInterfaceHelperClass.Alignments.Center;
        private bool UserMiddleCalendarHeaderAlignmentSet = false;
        private GanttDateTimeFormatter.FormatInfo UserMiddleCalendarHeaderFormatting;
        private bool UserMiddleCalendarHeaderFormattingSet = false;
        private bool UserBottomCalendarHeaderUnitsSet = false;
        private bool UserBottomCalendarHeaderUnitCountSet = false;
        private bool UserBottomCalendarHeaderTickLinesSet = false;
        private GanttInterfaceHelperClass.Alignments UserBottomCalendarHeaderAlignment = GanttInterfaceHelperClass.Alignments.Center;
        private bool UserBottomCalendarHeaderAlignmentSet = false;
        private GanttDateTimeFormatter.FormatInfo UserBottomCalendarHeaderFormatting;
        private bool UserBottomCalendarHeaderFormattingSet = false;

        /// <summary>
        /// Raise the Gantt events nothing else raises: data ready (aoi) and show dialog (aom).
        /// </summary>
        private GanttControl.DataReadyEventHandler aoi;
        private GanttControl.DataVisibleTasksChangedEventHandler aoj;
        private GanttControl.DataTransactionsAddedEventHandler aok;
        private GanttControl.DrawLocationEventHandler aol;
        private GanttControl.DialogEventHandler aom;

        private void InitializeGanttInvokers()
        {
            aoi = delegate
            {
                // The event is checked for subscribers first, so raising it when there are none
                // does not throw.
                if (GanttDataReadyEvent != null)
                    GanttDataReadyEvent();
            };
            // The dialog number is passed through unchanged to GantShowDialogEvent.
            aom = delegate(int dialog)
            {
                if (GantShowDialogEvent != null)
                    GantShowDialogEvent(dialog);
            };
        }

        /// <summary>
        /// The timescales a drop-down offers, then its settings entry (no Tag).
        /// </summary>
        private void AddTimescaleItems(ToolStripDropDownButton button)
        {
            // units and names are matched by index, so both arrays must keep the same length and
            // order, from coarsest to finest.
            GanttInterfaceHelperClass.ZOOMUNIT[] units = { GanttInterfaceHelperClass.ZOOMUNIT.YEAR, GanttInterfaceHelperClass.ZOOMUNIT.QUARTER,
                GanttInterfaceHelperClass.ZOOMUNIT.MONTH, GanttInterfaceHelperClass.ZOOMUNIT.WEEK, GanttInterfaceHelperClass.ZOOMUNIT.DAY };
            string[] names = { "Years", "Quarters", "Months", "Weeks", "Days" };
            for (int i = 0; i < units.Length; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(names[i]);
                // The Tag carries the zoom unit, so a click handler can read the unit straight
                // from the item instead of parsing its text.
                item.Tag = units[i];
                button.DropDownItems.Add(item);
            }
            button.DropDownItems.Add(new ToolStripSeparator());
            button.DropDownItems.Add(new ToolStripMenuItem("Timescale..."));
        }
        #endregion

        #region Panels
        /// <summary>
        /// Shows or hides the project tree; its show button appears while it is hidden.
        /// </summary>
        private void ToggleProjectTree(bool show)
        {
            // Panel1Collapsed is the inverse of show, and the label and button are visible exactly
            // when the panel is collapsed, so all three stay in step.
            treeSplitContainer.Panel1Collapsed = !show;
            showTreeLabel.Visible = !show;
            showProjectTreeButton.Visible = !show;
        }

        /// <summary>
        /// Shows or hides the Project Overview panel; its show button appears while it is hidden.
        /// </summary>
        private void ToggleStatusMonitor(bool show)
        {
            monitorSplitContainer.Panel1Collapsed = !show;
            showStatusLabel.Visible = !show;
            showStatusMonitorButton.Visible = !show;
        }

        private void treeToggle_Click(object sender, EventArgs e)
        {
            // Passing the collapsed state flips it: a collapsed tree (true) is shown, and an open
            // one (false) is hidden.
            ToggleProjectTree(treeSplitContainer.Panel1Collapsed);
        }

        private void statusToggle_Click(object sender, EventArgs e)
        {
            // The same flip as treeToggle_Click, applied to the status monitor panel.
            ToggleStatusMonitor(monitorSplitContainer.Panel1Collapsed);
        }
        #endregion

        #region Suggestions (transactions)
        /// <summary>
        /// Guards RegisterForTransactionEvents so each project's handler is added once. Subscribing
        /// twice would make one send trigger two fetches.
        /// </summary>
        private bool registeredForTransactions = false;
        /// <summary>
        /// Set when the suggestion options changed, so the suggestions at hand are shown again at
        /// once instead of being fetched from the server.
        /// </summary>
        private bool ForceTransactions = false;

        private ProjectTransactionHelper.SHOWTRANSACTIONS ShowTransactions
        {
            get { return TransactionSettings.ShowTransactions; }
        }

        private void RegisterForTransactionEvents()
        {
            // When DMPs is null the flag stays false, so a later call can still register. Projects
            // added to DMPs after a successful call are not subscribed by this method.
            if (registeredForTransactions || DMPs == null)
                return;
            foreach (DataManagerProject dmp in DMPs)
            {
                dmp.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
            }
            registeredForTransactions = true;
        }

        /// <summary>
        /// Server projects ask the server for the suggestions; the answer arrives through
        /// OnServerDataRefreshCompletedEvent. Local projects have none.
        /// </summary>
        private void GetTransactionsNow()
        {
            // The forced path needs the cache. When the cache is null the flag stays set, and the
            // server or local path below runs instead.
            if (ForceTransactions && UserAccountServer.Cache != null)
            {
                // Cleared before use, so only the first fetch after an options change reuses the
                // cached suggestions.
                ForceTransactions = false;
                SetTransactions(UserAccountServer.Cache.GetAllTransactions(), true);
                return;
            }
            // A server viewer with no data manager falls through to DisplayTransactions, which
            // then counts the suggestions already applied.
            if (IsServerResource && UserAccountServer.CurrentDataManager != null)
                UserAccountServer.CurrentDataManager.RefreshAsync(this, ServerDataCache.ServerDataType.TRANSACTION, true, null);
            else
                DisplayTransactions(false);
        }

        /// <summary>
        /// Applies the suggestions for this viewer's server projects to their tasks and resources.
        /// </summary>
        private void SetTransactions(List<LPSTransaction> transactions, bool redraw)
        {
            // Cleared first so myCurrentTransactions holds only what this call applied. A null
            // list or null DMPs leaves it empty and still updates the label below.
            myCurrentTransactions.Clear();
            if (transactions != null && DMPs != null)
            {
                foreach (DataManagerProject dmp in DMPs)
                {
                    // Local, invalid and unloaded projects keep whatever suggestions they had,
                    // since ResetTransactions runs only for the projects processed here.
                    if (!dmp.IsServerResource() || !dmp.IsValid || !dmp.IsDataLoaded)
                        continue;
                    // The server ID is cast to uint to match each transaction's resource_id, so
                    // every project takes only the suggestions for its own resource.
                    uint resourceID = (uint)dmp.GetServerResourceID();
                    List<LPSTransaction> projectTransactions = transactions.FindAll(delegate(LPSTransaction T) { return T.transaction_data.resource_id == resourceID; });
                    // Reset comes before processing so suggestions from an earlier call do not
                    // pile up on the tasks.
                    dmp.ResetTransactions();
                    dmp.ProcessTransactions(projectTransactions, TransactionSettings);
                    // Task processing and resource processing both get the same filtered list and
                    // the current TransactionSettings.
                    dmp.ProcessResourceTransactions(projectTransactions, TransactionSettings);
                    myCurrentTransactions.AddRange(projectTransactions);
                }
            }
            // The label is refreshed on every call, while the tables repaint only when redraw is
            // true.
            DisplayTransactions(false);
            if (redraw)
            {
                QDV.Invalidate();
                QDVResource.Invalidate();
                CustomerQDV.Invalidate();
                QDV_TransactionsAddedEvent();
            }
        }

        /// <summary>
        /// Shows how many tasks and resources have pending suggestions; with showNext the next of
        /// them is selected in the task or resource table.
        /// </summary>
        private void DisplayTransactions(bool showNext)
        {
            if (!IsServerResource)
            {
                transactionCountLabel.Text = "Local file";
                return;
            }
            // Null entries in tasks count as nothing, and HasPendingChanges(false) decides which
            // items count.
            List<DMPTask> changedTasks = tasks == null ? new List<DMPTask>() : tasks.FindAll(delegate(DMPTask T) { return T != null && T.HasPendingChanges(false); });
            List<DMPResource> changedResources = resources.FindAll(delegate(DMPResource R) { return R.HasPendingChanges(false); });
            int count = changedTasks.Count + changedResources.Count;
            // Example: one change gives "1 pending suggestion", and none gives "0 pending
            // suggestions".
            transactionCountLabel.Text = count == 1 ? "1 pending suggestion" : count + " pending suggestions";
            // Without showNext, or with nothing pending, only the label changes.
            if (!showNext || count == 0)
                return;
            // Resources are stepped only in the resource view. Anywhere else, and in the resource
            // view when no resources have changed, the tasks are stepped.
            if (View == ProjectViews.RESOURCE_VIEW && changedResources.Count > 0)
            {
                // The index advances and wraps: with 3 changed resources and index 2, (2 + 1) % 3
                // gives 0, the first again. The list is rebuilt on each call, so the index refers
                // to the list as it is now.
                currentChangedResourceIndex = (currentChangedResourceIndex + 1) % changedResources.Count;
                QDVResource.SelectedResource = changedResources[currentChangedResourceIndex];
            }
            else if (changedTasks.Count > 0)
            {
                // Switches to the task view first so the selected task is on screen.
                View = ProjectViews.TASK_GANTT_VIEW;
                currentChangedTaskIndex = (currentChangedTaskIndex + 1) % changedTasks.Count;
                QDV.SelectedTask = changedTasks[currentChangedTaskIndex];
            }
        }

        private void transactionCountLabel_Click(object sender, EventArgs e)
        {
            // Each click moves the selection to the next pending item.
            DisplayTransactions(true);
        }

        private void TransactionOptionsChanged(object sender, EventArgs e)
        {
            // sender must be a TransactionOptionsControl, or the cast throws. Nothing is fetched
            // here; the flag makes the next GetTransactionsNow reuse the cache.
            TransactionSettings = ((TransactionOptionsControl)sender).Settings;
            ForceTransactions = true;
        }

        private void DMP_TransactionsSentEvent(DataManagerProject sender, LPSReturnStatus R)
        {
            // The event may arrive off the UI thread. BeginInvoke queues this same handler on the
            // UI thread and returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent), sender, R);
                return;
            }
            // The control may be disposed by the time the queued call runs, so the fetch is
            // skipped in that case.
            if (!IsDisposed)
                GetTransactionsNow();
        }

        private void OnServerDataRefreshCompletedEvent(DataManagerServerData sender, LPSReturnStatus result, ServerDataCache.ServerDataType types)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent), sender, result, types);
                return;
            }
            // types is a flag set. Only refreshes that include TRANSACTION are acted on, and the
            // cache must exist to read from.
            if (IsDisposed || (types & ServerDataCache.ServerDataType.TRANSACTION) == 0 || UserAccountServer.Cache == null)
                return;
            SetTransactions(UserAccountServer.Cache.GetAllTransactions(), true);
        }

        private void QDV_MultitaskTransactionSendingStarted(object sender, EventArgs e)
        {
            // Shows a wait cursor for the whole multitask send. The completion handler restores
            // the cursor and refetches so the sent suggestions appear.
            Cursor = Cursors.WaitCursor;
        }

        private void QDV_MultitaskTransactionSendingCompleted(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            GetTransactionsNow();
        }
        #endregion

        #region Maintain monitor
        /// <summary>
        /// Writes the record RestoreMonitor reads: the type name, the base record, the three table
        /// configurations, then tagged values ending with 1000. Units come before formats, since
        /// a format is read against the units held at that moment.
        /// </summary>
        public override void StoreMonitor(ArrayList AL)
        {
            // The type name comes first and the base record second, so the reader can check the
            // type before reading further.
            AL.Add(GetType().ToString());
            base.StoreMonitor(AL);
            // The three table configurations sit at fixed positions with no tag, so their order
            // here must match the reader's.
            QDV.StoreTableConfiguration(AL);
            QDVResource.StoreTableConfiguration(AL);
            CustomerQDV.StoreTableConfiguration(AL);

            // From here on, each value is written as a tag followed by its value. Filters and
            // groups are stored by UniqueID, not as objects.
            AL.Add(64); AL.Add(ProjFilter.UniqueID);
            AL.Add(79); AL.Add(GanttGroup.UniqueID);
            AL.Add(80); AL.Add(TaskUsageGroup.UniqueID);
            AL.Add(81); AL.Add(ResourceGroup.UniqueID);
            AL.Add(85); AL.Add(ResourceUsageGroup.UniqueID);
            // The alarm count comes before the IDs so the reader knows how many follow.
            AL.Add(65); AL.Add(Alarms.Count);
            foreach (ProjectTaskAlarmInstance instance in Alarms)
                AL.Add(instance.Alarm.UniqueID);

            // StoreColumns writes the tag, the count, then the names. Example: tag 2 with Name and
            // Start writes 2, 2, Name, Start.
            StoreColumns(AL, 2, CurrentColumns);
            StoreColumns(AL, 29, CurrentResourceColumns);
            StoreColumns(AL, 75, CurrentTaskUsageColumns);
            StoreColumns(AL, 86, CurrentResourceUsageColumns);
            StoreColumns(AL, 94, CurrentCustomerColumns);
            StoreColumns(AL, 31, PreviousColumns);
            StoreColumns(AL, 32, PreviousResourceColumns);
            StoreColumns(AL, 76, PreviousTaskUsageColumns);
            StoreColumns(AL, 87, PreviousResourceUsageColumns);
            StoreColumns(AL, 95, PreviousCustomerColumns);
            StoreColumns(AL, 77, TaskUsageDetails);
            StoreColumns(AL, 88, ResourceUsageDetails);

            if (DMPs != null)
            {
                foreach (DataManagerProject dmp in DMPs)
                {
                    // Written once per project under the same tag, so the values are matched to
                    // projects by their order in DMPs.
                    AL.Add(71); AL.Add(dmp.IsSecureFileAdministrator);
                }
            }
            AL.Add(3); AL.Add(Height);
            AL.Add(4); AL.Add(Width);
            AL.Add(8); AL.Add(taskUniqueID);

            AL.Add(5); AL.Add(TransactionSettings.ShowTransactions);
            AL.Add(6); AL.Add(TransactionSettings.ShowErrorChanges);
            AL.Add(7); AL.Add(TransactionSettings.ShowOrphanChanges);
            AL.Add(66); AL.Add(TransactionSettings.ShowSuggestedValue);
            AL.Add(13); AL.Add(TransactionSettings.ShowAcceptedChanges);
            AL.Add(14); AL.Add(TransactionSettings.MaxShowAcceptedChangeAge);
            AL.Add(15); AL.Add(TransactionSettings.ShowRejectedChanges);
            AL.Add(16); AL.Add(TransactionSettings.MaxShowRejectedChangeAge);
            AL.Add(17); AL.Add(TransactionSettings.ShowChangedChanges);
            AL.Add(18); AL.Add(TransactionSettings.MaxShowChangedChangeAge);

            // The Gantt splitter is saved as a percentage of the width so it scales with the size:
            // distance 300 in width 1200 gives 25.0. A width of 0 is skipped because the division
            // would give a non-finite value.
            if (ganttSplitContainer.Width > 0)
            {
                AL.Add(58); AL.Add(ganttSplitContainer.SplitterDistance * 100.0 / ganttSplitContainer.Width);
            }
            // The other splitters are stored as pixel distances.
            AL.Add(9); AL.Add(treeSplitContainer.SplitterDistance);
            AL.Add(10); AL.Add(monitorSplitContainer.SplitterDistance);
            AL.Add(11); AL.Add(monitorSplitContainer.Panel1Collapsed);
            AL.Add(12); AL.Add(treeSplitContainer.Panel1Collapsed);
            // View is read through its getter, so the tab on show is what gets stored.
            AL.Add(30); AL.Add(View);
            AL.Add(67); AL.Add(taskTableID);
            AL.Add(68); AL.Add(resourceTableID);
            AL.Add(69); AL.Add(autoFilterEnable);
            AL.Add(78); AL.Add(ShowProjectSummaryTask);
            // Quick filters that are null are left out.
            StoreValue(AL, 90, tasksQuickFilter);
            StoreValue(AL, 91, taskUsageQuickFilter);
            StoreValue(AL, 89, resourceUsageQuickFilter);
            StoreValue(AL, 92, calendarQuickFilter);
            StoreValue(AL, 93, resourcesQuickFilter);

            // Only settings marked Set are written. A date that was never set is absent from the
            // record, not stored as DateTime.MinValue.
            if (UserVisibleStartDateSet) { AL.Add(34); AL.Add(UserVisibleStartDate); }
            if (UserVisibleEndDateSet) { AL.Add(35); AL.Add(UserVisibleEndDate); }
            if (UserAlwaysRollUpSet) { AL.Add(40); AL.Add(UserAlwaysRollUp); }
            if (UserHideRollupBarsWhenSummaryExpandedSet) { AL.Add(39); AL.Add(UserHideRollupBarsWhenSummaryExpanded); }
            if (UserLinkStyleSet) { AL.Add(36); AL.Add(UserLinkStyle); }
            if (UserRoundBarsToWholeDaysSet) { AL.Add(38); AL.Add(UserRoundBarsToWholeDays); }
            if (UserShowTaskSplitsSet) { AL.Add(37); AL.Add(UserShowTaskSplits); }
            if (UserZoomSet) { AL.Add(41); AL.Add(UserZoom); }
            if (UserZoomUnitsSet) { AL.Add(42); AL.Add(UserZoomUnits); }
            if (UserZoomSelectionSet) { AL.Add(62); AL.Add(UserZoomSelection); }

            // Within each header group the units come before the format. The format is stored as
            // its UserString, and only when it is not null.
            if (UserTopCalendarHeaderUnitsSet) { AL.Add(43); AL.Add(UserTopCalendarHeaderUnits); }
            if (UserTopCalendarHeaderUnitCountSet) { AL.Add(44); AL.Add(UserTopCalendarHeaderUnitCount); }
            if (UserTopCalendarHeaderTickLinesSet) { AL.Add(45); AL.Add(UserTopCalendarHeaderTickLines); }
            if (UserTopCalendarHeaderAlignmentSet) { AL.Add(46); AL.Add(UserTopCalendarHeaderAlignment); }
            if (UserTopCalendarHeaderFormattingSet && UserTopCalendarHeaderFormatting != null) { AL.Add(47); AL.Add(UserTopCalendarHeaderFormatting.UserString); }
            if (UserMiddleCalendarHeaderUnitsSet) { AL.Add(48); AL.Add(UserMiddleCalendarHeaderUnits); }
            if (UserMiddleCalendarHeaderUnitCountSet) { AL.Add(49); AL.Add(UserMiddleCalendarHeaderUnitCount); }
            if (UserMiddleCalendarHeaderTickLinesSet) { AL.Add(50); AL.Add(UserMiddleCalendarHeaderTickLines); }
            if (UserMiddleCalendarHeaderAlignmentSet) { AL.Add(51); AL.Add(UserMiddleCalendarHeaderAlignment); }
            if (UserMiddleCalendarHeaderFormattingSet && UserMiddleCalendarHeaderFormatting != null) { AL.Add(52); AL.Add(UserMiddleCalendarHeaderFormatting.UserString); }
            if (UserBottomCalendarHeaderUnitsSet) { AL.Add(53); AL.Add(UserBottomCalendarHeaderUnits); }
            if (UserBottomCalendarHeaderUnitCountSet) { AL.Add(54); AL.Add(UserBottomCalendarHeaderUnitCount); }
            if (UserBottomCalendarHeaderTickLinesSet) { AL.Add(55); AL.Add(UserBottomCalendarHeaderTickLines); }
            if (UserBottomCalendarHeaderAlignmentSet) { AL.Add(56); AL.Add(UserBottomCalendarHeaderAlignment); }
            if (UserBottomCalendarHeaderFormattingSet && UserBottomCalendarHeaderFormatting != null) { AL.Add(57); AL.Add(UserBottomCalendarHeaderFormatting.UserString); }

            // Each of these controls writes its own data, of its own length, after the tag, so the
            // tag tells the reader whose data follows.
            AL.Add(72); calendarControl1.StoreCalendar(AL);
            AL.Add(73); projectDashboard1.Store(AL);
            AL.Add(74); taskUsageControl1.Store(AL);
            AL.Add(84); resourceUsageControl1.Store(AL);
            // Every bar style of the user defined view gets its own tag, so any number of styles
            // can follow.
            foreach (GanttBarStyleItem barStyle in UserDefinedGanttView.BarStyles)
            {
                AL.Add(82);
                barStyle.Store(AL);
            }
            // The chosen view is stored by name, which GanttView looks up again after loading.
            AL.Add(96); AL.Add(userSelectedGanttView);
            // Must stay the last value written.
            AL.Add(1000);
        }

        /// <summary>
        /// columns must not be null, or Count throws. An empty list writes the tag and a count of
        /// 0.
        /// </summary>
        private static void StoreColumns(ArrayList AL, int tag, List<string> columns)
        {
            AL.Add(tag);
            AL.Add(columns.Count);
            foreach (string column in columns)
                AL.Add(column);
        }

        /// <summary>
        /// A null value writes nothing, not even the tag, so the reader sees the setting as absent.
        /// </summary>
        private static void StoreValue(ArrayList AL, int tag, string value)
        {
            if (value != null)
            {
                AL.Add(tag);
                AL.Add(value);
            }
        }
        #endregion
    }
}
