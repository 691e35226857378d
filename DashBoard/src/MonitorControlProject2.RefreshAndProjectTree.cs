/*
 * Rebuilds the project monitor from its loaded project managers (DMPs) and redraws whichever view
 * is active. refresh is the entry point: it checks validity and licensing, caps the task count for
 * free viewers, rebuilds the project outline tree, then calls RefreshMonitors. RefreshMonitors
 * filters the tasks under the selected tree node into the tasks list and reloads the current
 * view's grid. The refreshingInProgress counter is shared state: selecting a tree node calls
 * UpdateCurrentTasks, which re-runs RefreshMonitors only when no refresh is already under way, so
 * rebuilding the tree inside refresh does not recurse. ShowTask, TasksShowTask and
 * ResourcesShowResource are the row predicates the grids call for each task or resource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections;
using ObraRo;
using System.Drawing;
using DashBoard.Properties;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    // Added IGantt to implement setOverviewTask to be called from the GanttEditor grid control.
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {
        public override void refresh()
        {
            // Cleared on every pass, so the flag only stays true when the limit check below
            // truncates the default project on this refresh.
            numberOfTasksLimited = false;
            //On check validity if valid tasks will not be null let's do a null check
            if (DMPs == null || !IsMonitorValid)
            {
                // Both early exits happen before FreezePainting and refreshingInProgress are
                // touched, so neither needs undoing here.
                SetMonitorInvalid();
                return;
            }

            //If not allowed, process as if it were not valid
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PROJECT_FEATURE, false))
            {
                SetMonitorNotSupported();
                return;
            }

            FreezePainting = true;
            // Raised before LoadProjectTree so that selecting a tree node (which raises
            // AfterSelect and then UpdateCurrentTasks) skips its own RefreshMonitors call.
            // RefreshMonitors is called once, explicitly, further down.
            refreshingInProgress++;

            //The cache must be valid, or IsMonitorValid will have failed.  No need to null check its .Cache property

            //Add viewer license checks
            if (!LicenseController.IsBasicViewer() && !LicenseController.IsPremium() && !DashBoard.Properties.Settings.Default.PremiumFeatureGrandfatherFlag
                && DashBoard.Properties.Settings.Default.LimitNumberOfTasksForFree && DefaultDMP != null)
            {
                // LimitTasks reports whether the default project had to be cut down. The cap only
                // applies when the user has neither viewer license, no grandfather flag is set,
                // and the limiting setting is on.
                bool limited = DefaultDMP.LimitTasks();
                if (limited)
                {
                    DashBoard.Properties.Settings.Default.TasksLimited = true;
                    numberOfTasksLimited = true;
                    // The note is shown once per run of limited refreshes.
                    // numberOfTasksLimitedNoteShown is only reset in the else branch, when the
                    // license condition above no longer holds.
                    if (!numberOfTasksLimitedNoteShown)
                    {
                        numberOfTasksLimitedNoteShown = true;
                        numberOfTasksLimitedNoteShown = true;
                        string message = "LiveProject Free Viewer only supports viewing project files with up to " +
                            DashBoard.Properties.Settings.Default.FreeProjectViewerTaskLimit.ToString() + " tasks." +
                            Environment.NewLine + Environment.NewLine +
                            "Upgrade to LiveProject Premium Viewer for unlimited access to your project files.";
                        // The Retry option is offered only if no trial dialog is already open and
                        // the trial has not been used. Otherwise the plain OK box below is shown
                        // with the same message.
                        if (!requestTrialDialogShowing && !Settings.Default.PremiumViewerTrialUsed)
                        {
                            message += Environment.NewLine + Environment.NewLine + "Or click 'Retry' to start a 7-day Premium Viewer trial.";
                            if (MessageBoxPlus.Show
                            (this, 
                                message, 
                                "LiveProject - '" + GetDMPTitle(DefaultDMP) + "' limited", 
                                MessageBoxButtons.RetryCancel, 
                                MessageBoxIcon.Asterisk) == DialogResult.Retry)
                            {
                                ShowRequestTrialDialog();
                            }
                        }
                        else
                        {
                            MessageBoxPlus.Show(this, 
                                message,
                                "LiveProject - '" + GetDMPTitle(DefaultDMP) + "' limited", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            else
            {
                // Clearing this lets the limit note appear again if a later refresh falls back
                // under the free-viewer rules.
                numberOfTasksLimitedNoteShown = false;
            }
            if (tryToEnterAdministratorMode != null)
            {
                // tryToEnterAdministratorMode holds one flag per entry in DMPs, and the loop stops
                // at the shorter of the two lists. A flag is cleared only once that project's data
                // is loaded, so a project still loading is retried on a later refresh.
                for (int i = 0; i < DMPs.Count && i < tryToEnterAdministratorMode.Count; i++)
                {
                    DataManagerProject dmp = DMPs[i];
                    if (tryToEnterAdministratorMode[i] && dmp.IsDataLoaded)
                    {
                        EnterAdministratorMode(DMPs[i], false);
                        tryToEnterAdministratorMode[i] = false;

                    }
                }
            }
            // It will be now we show status monitor
            SetMonitorValid();

            // Rebuilds the outline tree and reselects the node for taskUniqueID. This must come
            // before RefreshMonitors, because GetTasks collects tasks from the selected node.
            LoadProjectTree();

            // Rebuilds the combined resource list before the toolbar buttons and quick-filter
            // menus are updated.
            GetResources();
            UpdateFilterButton();
            UpdateGroupButton();
            UpdateAutoFiltersButton();
            UpdateSecureFileButton();

            UpdateGanttViews();
            UpdateTaskAndResourceTables();
            UpdateTasksQuickFilter();
            UpdateTaskUsageQuickFilter();
            UpdateResourceUsageQuickFilter();
            UpdateCalendarQuickFilter();
            UpdateResourcesQuickFilter();

            // Update the monitors
            RefreshMonitors();

            // Balanced here rather than at the end, so the early return below also leaves the
            // counter at its starting value.
            refreshingInProgress--;

            //If we have no tasks, abort the update
            if (tasks == null)
            {
                FreezePainting = false;
                return;
            }

            RegisterForTransactionEvents();
            UpdateLabels();
            // On the first refresh, transactions are fetched only when
            // reloadTransactionsOnInitialRefresh asks for it. Every later refresh always fetches
            // them.
            if (!InitialRefresh || reloadTransactionsOnInitialRefresh) // we may have already gotten transactions
            {
                GetTransactionsNow();
            }
            InitialRefresh = false;
            FreezePainting = false;
        }

        

        // synchronized RequestTrialLock && requestTrialDialogShowing
        private void ShowRequestTrialDialog()
        {
            // The lock guards requestTrialDialog and requestTrialDialogShowing together.
            // FormClosed takes the same lock to clear them.
            lock (RequestTrialLock)
            {
                try
                {
                    // Only one trial dialog exists at a time; a second request just raises the
                    // existing one.
                    if (requestTrialDialog != null) // dialog is already showing
                    {
                        requestTrialDialog.BringToFront();
                        return;
                    }

                    requestTrialDialogShowing = true;

                    requestTrialDialog = new RequestTrialLicenseDialog();
                    // The close handler disposes the dialog and resets both fields, which allows a
                    // later request to open a new dialog.
                    requestTrialDialog.FormClosed += new FormClosedEventHandler(this.requestTrialDialog_FormClosed);
                    requestTrialDialog.Source = "projectviewer_100tasklimit";
                    requestTrialDialog.Show(this);
                    requestTrialDialog.BringToFront();
                }
                catch (Exception ee)
                {
                    // Any failure while creating or showing the dialog is logged rather than
                    // rethrown, so it does not break the refresh that triggered it.
                    Logging.Log(ee);
                }
            }
        }

        private void requestTrialDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (RequestTrialLock)
            {
                try
                {
                    // A failed Dispose is only logged. The fields below are reset either way, so a
                    // broken dialog cannot block later requests.
                    this.requestTrialDialog.Dispose();
                }
                catch (Exception ee)
                {
                    Logging.Log(ee);
                }
                this.requestTrialDialog = null;
                requestTrialDialogShowing = false;
            }
        }

        private void RefreshMonitors()
        {
            // If projects exist but none has loaded data yet, the method returns before suspending
            // layout, so there is nothing to undo. A null or empty DMPs list is not stopped here
            // and falls through.
            if (DMPs != null && DMPs.Count > 0)
            {
                bool dataIsLoaded = false;
                foreach (DataManagerProject dmp in DMPs)
                {
                    if (dmp.IsDataLoaded)
                    {
                        dataIsLoaded = true;
                        break;
                    }
                }

                if (!dataIsLoaded)
                {
                    return;
                }
            }

            SuspendLayout();
            // Raised before GetTasks so that its call to UpdateCurrentTasks does not call
            // RefreshMonitors again recursively.
            refreshingInProgress++;

            if (OwnerMonitorContainer != null)
            {
                OwnerMonitorContainer.Text = GetProjectTitle(true);
            }
            projectTitleLabel.Text = GetProjectTitle(true);

            GetTasks();
            // Each exit path undoes both the counter increment and SuspendLayout.
            if (tasks == null)
            {
                refreshingInProgress--;
                ResumeLayout();
                return;
            }

            // go get the transactions
            if (UserAccountServer.Cache != null)
            {
                SetTransactions(UserAccountServer.Cache.GetAllTransactions(), false);
            }

            // All view flags are cleared, so only the view refreshed in the switch below ends up
            // marked as loaded with the new data.
            dashboardViewLoaded = false;
            taskViewLoaded = false;
            resourceViewLoaded = false;
            calendarViewLoaded = false;
            taskUsageViewLoaded = false;
            resourceUsageViewLoaded = false;
            customerViewLoaded = false;

            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    refreshTaskView();
                    break;

                case ProjectViews.RESOURCE_VIEW:
                    refreshResourcesMonitor();
                    break;

                case ProjectViews.CALENDAR_VIEW:
                    refreshCalendarView();
                    break;

                case ProjectViews.TASK_USAGE_VIEW:
                    refreshTaskUsageView();
                    break;

                case ProjectViews.RESOURCE_USAGE_VIEW:
                    refreshResourceUsageView();
                    break;

                case ProjectViews.DASHBOARD_VIEW:
                    refreshDashboardView();
                    break;

                case ProjectViews.CUSTOMER_VIEW:
                    refreshCustomerView();
                    break;
            }

            refreshingInProgress--;
            ResumeLayout();
        }

        /// <summary>
        /// The details grid is reloaded before the status bar is recomputed.
        /// </summary>
        private void refreshTaskView()
        {
            taskViewLoaded = true;
            refreshDetailsMonitor();
            refreshStatusMonitor();
            VisibleRowsChanged(); // this will call the AOI manager when the grid is done scrolling horizontally
            aoi.Invoke();
        }

        private void refreshCustomerView()
        {
            customerViewLoaded = true;
            // The color rules are read from settings only the first time this view is loaded;
            // later refreshes reuse the cached list.
            if (customerColors == null)
            {
                customerColors = new List<CustomColorRule>();
                ArrayList appsettings = DashBoard.Properties.Settings.Default.CustomerTabCustomColors;
                if (appsettings != null)
                {
                    // The loop has no increment step. Restore reads one rule's entries starting at
                    // index i and returns the index just after them, and that return value is what
                    // moves the loop forward.
                    for (int i = 0; i < appsettings.Count; )
                    {
                        CustomColorRule rule = new CustomColorRule();
                        i = rule.Restore(appsettings, i);
                        customerColors.Add(rule);
                    }
                }
            }

            // The same sort fallback recurs in every grid view below. When column sorting is off,
            // an empty column name with ascending order is passed.
            ValidateTaskColumns(CustomerQDV, CurrentCustomerColumns);
            if (SortByColumn)
            {
                CustomerQDV.DefaultSort(SortColumn, SortDirection);
            }
            else
            {
                CustomerQDV.DefaultSort(string.Empty, ListSortDirection.Ascending);
            }

            // transfer the settings
            CustomerQDV.ShowProjectSummaryTask = ShowProjectSummaryTask;
            CustomerQDV.KeepProjectOutline = KeepProjectOutline;
            CustomerQDV.PrependParentTaskName = PrependParentTaskName;
            CustomerQDV.ShowParentTree = IncludeParentTasks;
            CustomerQDV.CustomColors = customerColors;
            CustomerQDV.InheritDefaultColors = DashBoard.Properties.Settings.Default.CustomerTabInheritDefaultColors;

            // ShowTask is passed as the row filter here, so this view applies the status, name and
            // resource filters but not the task quick filter used by the Gantt grid.
            CustomerQDV.LoadProject(DMPs, ShowTask, GetFontStyle);
            CustomerQDV.Refresh();
        }

        private void refreshResourceView()
        {
            resourceViewLoaded = true;
            refreshResourcesMonitor();
        }

        private void refreshTaskUsageView()
        {
            // Applies the shared sort and outline settings to the task usage grid, then signals
            // the usage control that its data can be rebuilt.
            taskUsageViewLoaded = true;

            if (SortByColumn)
            {
                QDVTU.DefaultSort(SortColumn, SortDirection);
            }
            else
            {
                QDVTU.DefaultSort(string.Empty, ListSortDirection.Ascending);
            }

            // transfer the settings
            QDVTU.ShowProjectSummaryTask = ShowProjectSummaryTask;
            QDVTU.KeepProjectOutline = KeepProjectOutline;
            QDVTU.PrependParentTaskName = PrependParentTaskName;
            QDVTU.ShowParentTree = IncludeParentTasks;
            QDVTU.Group = TaskUsageGroup;
            taskUsageControl1.OnDataIsReady();
        }

        private void refreshResourceUsageView()
        {
            // Mirrors refreshTaskUsageView for the resource usage grid, with ResourceUsageGroup as
            // the grouping.
            resourceUsageViewLoaded = true;

            if (SortByColumn)
            {
                QDVRU.DefaultSort(SortColumn, SortDirection);
            }
            else
            {
                QDVRU.DefaultSort(string.Empty, ListSortDirection.Ascending);
            }

            // transfer the settings
            QDVRU.ShowProjectSummaryTask = ShowProjectSummaryTask;
            QDVRU.KeepProjectOutline = KeepProjectOutline;
            QDVRU.PrependParentTaskName = PrependParentTaskName;
            QDVRU.ShowParentTree = IncludeParentTasks;
            QDVRU.Group = ResourceUsageGroup;
            resourceUsageControl1.OnDataIsReady();
        }

        private void refreshCalendarView()
        {
            calendarViewLoaded = true;
            calendarControl1.OnCalendarDataIsReady();
        }

        private void refreshDashboardView()
        {
            // In basic viewer mode the dashboard is never loaded, and dashboardViewLoaded stays
            // false.
            if (Settings.Default.BasicViewer)
            {
                return;
            }

            dashboardViewLoaded = true;
            // passing in lazy creator causes a deadlock, hence the extra step
            List<DashBoard.Controls.Dashboards.IProjectDashboardSource> DMPs = new List<DashBoard.Controls.Dashboards.IProjectDashboardSource>();
            // The array cast relies on C# array covariance. It succeeds when the runtime element
            // type of the array implements IProjectDashboardSource. The local list shadows the
            // DMPs field, so this.DMPs is used for the source.
            DMPs.AddRange((DashBoard.Controls.Dashboards.IProjectDashboardSource[])this.DMPs.ToArray());
            projectDashboard1.Reload(DMPs);
        }

        private void GetTasks()
        {

            // When currentTasks is null, tasks keeps its previous value. RefreshMonitors then sees
            // a non-null list from an earlier pass, or null on the first one.
            if (currentTasks == null)
            {
                return;
            }

            // Rebuilds currentTasks from the selected tree node. It does not re-enter
            // RefreshMonitors, because the caller has already raised refreshingInProgress.
            UpdateCurrentTasks();

            // remove tasks from current tasks
            currentTasks.RemoveAll(delegate(DMPTask t)
            {
                // Because && binds tighter than ||, each condition is a show toggle paired with
                // its own task test. A task is dropped if any switched-off category applies, and
                // with ShowOnlyMilestones every non-milestone is dropped too.
                if (ShowOnlyMilestones && !t.TaskMilestone || !ShowCompletedTasks && t.TaskState == DMPTask.TaskStates.TASK_COMPLETE ||
                    !ShowLateTasks && t.TaskState == DMPTask.TaskStates.TASK_LATE ||
                    !ShowFutureTasks && t.IsFutureTask ||
                    !ShowInProgressTasks && t.IsInProgressTask)
                    return true;
                return false;
            });

            // filter tasks
            if (FilterOnResources && ResourcesFilter.Count > 0)
            {
                // A task is kept if it is assigned to at least one resource in the filter. The
                // inner loop stops at the first match, so a task is never added twice.
                tasks = new List<DMPTask>();
                for (int i = 0; i < currentTasks.Count; i++)
                {
                    DMPTask task = currentTasks[i];
                    foreach (string R in ResourcesFilter)
                    {
                        if (task.IsAssignedTo(R))
                        {
                            tasks.Add(task);
                            break;
                        }
                    }
                }
            }
            else
            {
                tasks = new List<DMPTask>(currentTasks);
            }

            projectTaskMap.Clear();

            if (FilterOnTaskName && TaskNameFilter != null && TaskNameFilter != string.Empty)
            {
                // An invalid pattern throws ArgumentException from the Regex constructor before
                // RemoveAll runs, so the list is left unfiltered by name.
                if (RegexTaskNameFilter)
                {
                    try
                    {
                        Regex regex = new Regex(TaskNameFilter);
                        tasks.RemoveAll(delegate(DMPTask t)
                        {
                            return !regex.IsMatch(t.TaskName);
                        });
                    }
                    catch (ArgumentException)
                    {
                        // syntax error in the regular expression
                    }
                }
                else
                {
                    // Substring match after lower-casing both sides. For example, the filter "des"
                    // keeps "Design Review" and drops "Build".
                    string filter = TaskNameFilter.ToLower();
                    tasks.RemoveAll(delegate(DMPTask t)
                    {
                        return !t.TaskName.ToLower().Contains(filter);
                    });
                }
            }

            if (IncludeChildTasks || IncludeSiblingTasks)
            {
                // selectedTasks is a snapshot taken before any additions, so siblings are found
                // only for tasks that passed the filters. Children are matched against the growing
                // tasks list, so descendants are pulled in as well.
                List<DMPTask> selectedTasks = new List<DMPTask>(tasks);
                for (int i = 0; i < currentTasks.Count; i++)
                {
                    DMPTask task = currentTasks[i];
                    if (!tasks.Contains(task))
                    {
                        if (IncludeSiblingTasks && selectedTasks.Exists(delegate(DMPTask t)
                            {
                                return IncludeSiblingTasks && task.TaskParentUniqueID == t.TaskParentUniqueID;
                            }
                            ))
                        {
                            tasks.Add(task);
                        }
                        else if (IncludeChildTasks && tasks.Exists(delegate(DMPTask t)
                            {
                                // currentTasks is in depth-first tree order, so a parent is always
                                // checked before its children. For example, if task 5 was
                                // selected, its child B is added, and then B's child C is added in
                                // turn because B is now in tasks.
                                return task.TaskParentUniqueID == t.TaskUniqueID;
                            }
                            ))
                        {
                            tasks.Add(task);
                        }
                    }
                }
            }
        }

        private void GetResources()
        {
            // Concatenates the resources of every valid, loaded project without removing
            // duplicates. The list is rebuilt from scratch on each call.
            resources = new List<DMPResource>();
            if (DMPs != null)
            {
                foreach (DataManagerProject dmp in DMPs)
                {
                    if (dmp.IsValid && dmp.IsDataLoaded)
                        resources.AddRange(dmp.Resources);
                }
            }
        }

        public bool ShowTask(DMPTask X)
        {
            if (X == null)
            {
                return false;
            }
            // Group header rows always pass this check. TasksShowTask decides their visibility
            // from their grouped tasks instead.
            if (X.IsGroupHeader)
            {
                return true;
            }
            if ((!ShowCompletedTasks && X.TaskState == DMPTask.TaskStates.TASK_COMPLETE) ||
                (!ShowLateTasks && X.TaskState == DMPTask.TaskStates.TASK_LATE) ||
                    (!ShowFutureTasks && X.IsFutureTask) ||
                    (!ShowInProgressTasks && X.IsInProgressTask))
            {
                return false;
            }
            // Added so that they don't show up if they are disabled
            if (X.isNew && ShowTransactions == ProjectTransactionHelper.SHOWTRANSACTIONS.NONE)
            {
                return false;
            }
            // New tasks from transactions are not in the tasks list built by GetTasks, so the
            // name, resource and overview-subtree filters are applied to them directly here.
            if (X.isNew)
            {
                if (FilterOnTaskName && TaskNameFilter != null && TaskNameFilter != string.Empty)
                {
                    try
                    {
                        // Here the name filter is always compiled as a regular expression. An
                        // invalid pattern lets the task through.
                        Regex X1 = new Regex(TaskNameFilter);
                        if (!X1.IsMatch(X.TaskName))
                        {
                            return false;
                        }
                    }
                    catch (ArgumentException)
                    {
                        // syntax error in the regular expression
                    }
                }

                if (FilterOnResources && ResourcesFilter.Count > 0)
                {
                    if (!ResourcesFilter.Exists(delegate(string R)
                    {
                        return X.IsAssignedTo(R);
                    }))
                    {
                        return false;
                    }
                }

                // A new task is shown only if it lies below the selected overview task in the same
                // project. The check walks up the parent chain with GetTask until a lookup returns
                // null.
                if (overviewTask != null && overviewTask.DMP != null)
                {
                    DataManagerProject dmp = X.DMP;
                    if (dmp == overviewTask.DMP)
                    {
                        DMPTask parent = dmp.GetTask(X.TaskParentUniqueID);
                        while (parent != null)
                        {
                            if (parent.TaskUniqueID == overviewTask.TaskUniqueID)
                            {
                                return true;
                            }
                            parent = dmp.GetTask(parent.TaskParentUniqueID);
                        }
                    }
                    return false;
                }
                return true;
            }

            // Existing tasks are shown exactly when GetTasks kept them, so all filtering for them
            // has already happened. Contains is a linear search over tasks.
            return tasks.Contains(X);
        }

        private bool TasksShowTask(DMPTask task)
        {
            if (task.IsGroupHeader)
            {
                // A group header is shown if any task grouped under it passes, checked recursively
                // through nested groups.
                return task.GroupedItems.Exists(delegate(DMBase obj) { return obj is DMPTask && TasksShowTask((DMPTask)obj); });
            }

            // The named quick filters are checked first. Any other value is treated as an assignee
            // and passed to IsAssignedTo. Every branch also requires ShowTask to pass.
            if (tasksQuickFilter == null || tasksQuickFilter == allTasksQuickFilter)
            {
                return ShowTask(task);
            }
            else
                if (tasksQuickFilter == completedTasksQuickFilter)
                {
                    // Completed means exactly 100 percent complete, and incomplete means below
                    // 100, so the two filters split all tasks between them.
                    return task.TaskPercentComplete == 100 && ShowTask(task);
                }
                else
                    if (tasksQuickFilter == incompleteTasksQuickFilter)
                    {
                        return task.TaskPercentComplete < 100 && ShowTask(task);
                    }
                    else
                        if (tasksQuickFilter == lateTasksQuickFilter)
                        {
                            return task.TaskStatus.StatusType == DMPTaskStatus.STATUSTYPES.LATE && ShowTask(task);
                        }
                        else
                            if (tasksQuickFilter == criticalTasksQuickFilter)
                            {
                                return task.TaskCritical && ShowTask(task);
                            }
                            else
                            {
                                return task.IsAssignedTo(tasksQuickFilter) && ShowTask(task);
                            }
        }

        private void refreshDetailsMonitor()
        {
            // Columns are validated before sorting and loading, so the sort column and row height
            // apply to the final column set.
            ValidateTaskColumns(QDV, CurrentColumns);
            // Make sure both columns and this are using the same height
            QDV.SetRowHeight(GetTaskHeight());

            if (SortByColumn)
            {
                QDV.DefaultSort(SortColumn, SortDirection);
            }
            else
            {
                QDV.DefaultSort(string.Empty, ListSortDirection.Ascending);
            }

            QDV.Group = GanttGroup;
            // transfer the settings
            QDV.ShowProjectSummaryTask = ShowProjectSummaryTask;
            QDV.KeepProjectOutline = KeepProjectOutline;
            QDV.PrependParentTaskName = PrependParentTaskName;
            QDV.ShowParentTree = IncludeParentTasks;
            // The overview task is handed over along with the outline settings before LoadProject
            // runs. TasksShowTask is the per-row predicate, so quick filters apply in this grid.
            QDV.OverviewTask = overviewTask;
            QDV.LoadProject(DMPs, TasksShowTask, GetFontStyle);
            QDV.Refresh();
        }

        // This checks wheter or not the current selected filters are supposed to be displaying this resource on the gantt
        private bool ShowResource(DMPResource resource)
        {
            // The resource filter needs an exact name match here, unlike task filtering, which
            // checks assignment.
            if (FilterOnResources && ResourcesFilter.Count > 0)
            {
                if (!ResourcesFilter.Exists(delegate(string R)
                {
                    return resource.ResourceName == R;
                }))
                {
                    return false;
                }
            }
            // The two allocation toggles are independent. If both are off, no resource is shown.
            return (ShowOverallocatedResources && resource.ResourceOverAllocated) ||
                (ShowNotOverallocatedResources && !resource.ResourceOverAllocated);
        }

        private bool ResourcesShowResource(DMPResource resource)
        {
            // A group header is shown if any resource grouped under it passes, checked
            // recursively.
            if (resource.IsGroupHeader)
            {
                return resource.GroupedItems.Exists(delegate(DMBase obj) { return obj is DMPResource && ResourcesShowResource((DMPResource)obj); });
            }

            if (resourcesQuickFilter == null || resourcesQuickFilter == allResourcesQuickFilter)
            {
                return ShowResource(resource);
            }
            else
                if (resourcesQuickFilter == overallocatedResourcesQuickFilter)
                {
                    return resource.ResourceOverAllocated && ShowResource(resource);
                }
                else
                    if (resourcesQuickFilter == completedResourcesQuickFilter)
                    {
                        // Completed means zero remaining work minutes and incomplete means more
                        // than zero, so together they cover every resource.
                        return resource.ResourceRemainingWork.TotalMinutes == 0 && ShowResource(resource);
                    }
                    else
                        if (resourcesQuickFilter == incompleteResourcesQuickFilter)
                        {
                            return resource.ResourceRemainingWork.TotalMinutes > 0 && ShowResource(resource);
                        }
                        else
                        {
                            // Any other quick filter value is compared to the resource name.
                            return resource.ResourceName == resourcesQuickFilter && ShowResource(resource);
                        }
        }

        private void refreshResourcesMonitor()
        {
            ValidateResourceColumns(QDVResource, CurrentResourceColumns);

            QDVResource.Group = ResourceGroup;
            QDVResource.LoadProject(DMPs, ResourcesShowResource);
            QDVResource.Refresh();
        }

        private void refreshStatusMonitor()
        {
            // With no projects, or no loaded default project, the status bar and title are left
            // unchanged.
            if (DMPs == null || DMPs.Count == 0)
            {
                return;
            }
            //currently DMPs will never be null and neither will cache so lets call the first one that is not null
            DataManagerProject defaultDMP = DefaultDMP;
            // no valid tasks
            if (defaultDMP == null || !defaultDMP.IsValid || !defaultDMP.IsDataLoaded)
            {
                return;
            }
            // then there is more than one project loaded

            if (DMPs != null && DMPs.Count > 1)
            {
                // With several projects loaded, the figures come from the overview task's project
                // when it has one, and otherwise from the default project. In both cases they are
                // computed over the filtered tasks.
                if (overviewTask != null && overviewTask.DMP != null)
                {
                    ProjectBasics = overviewTask.DMP.CalculateTaskBasics(Settings.Default.CalculateLengthUsingCurrentDate, tasks);
                }
                else
                {
                    // then there is not Overview Task
                    ProjectBasics = defaultDMP.CalculateTaskBasics(Settings.Default.CalculateLengthUsingCurrentDate, tasks);
                }
            }
            // Otherwise just let the project overview show.
            else
                if (overviewTask != null && !fakeOverviewTaskInUse)
                {
                    if (!FilterOnResources || ResourcesFilter.Count == 0)
                    {
                        ProjectBasics = defaultDMP.CalculateTaskBasics(Settings.Default.CalculateLengthUsingCurrentDate, overviewTask.TaskUniqueID);
                    }
                    else
                    {
                        ProjectBasics = defaultDMP.CalculateTaskBasics(Settings.Default.CalculateLengthUsingCurrentDate, tasks);
                    }
                }
                else
                    if (!fakeOverviewTaskInUse)
                    {
                        ProjectBasics = defaultDMP.CalculateProjectBasics(Settings.Default.CalculateLengthUsingCurrentDate);
                    }
                    else
                    {
                        ProjectBasics = defaultDMP.CalculateTaskBasics(Settings.Default.CalculateLengthUsingCurrentDate, tasks);
                    }

            PopupLocations = new ArrayList();
            SBC.ClearZonesAndMarkers();
            // MinValue on either date means there is no timeline to draw. The else branch then
            // hides the bar and shows the label.
            if (ProjectBasics.StartDate != DateTime.MinValue && ProjectBasics.FinishDate != DateTime.MinValue)
            {
                monitorSplitContainer.Panel1.Enabled = true;
                noStatusDataLabel.Visible = false;
                TimeLine.Visible = true;
                SBC.Visible = true;
                percentLineIndicatorControl.Visible = true;
                TimeLine.SetDates(ProjectBasics.StartDate, ProjectBasics.FinishDate, DateTime.Now);
                List<float> list = new List<float>();
                float width = 0;
                string blurb;
                // Calculate the % complete if we have data to do so.
                if (ProjectBasics.ProjectCompletedPercent > 0)
                {
                    list.Add(ProjectBasics.ProjectCompletedPercent);
                    blurb = string.Format("Completed {0:F2}%", ProjectBasics.ProjectCompletedPercent);
                    SBC.AddZone(new Zone(0, ProjectBasics.ProjectCompletedPercent, Color.Green, blurb));
                    width = ProjectBasics.ProjectCompletedPercent;
                }
                // Now calculate the % time remaining.
                if (ProjectBasics.TimeRemainingPercent > 0)
                {
                    list.Add(ProjectBasics.TimeRemainingPercent);
                    SBC.AddZone(new Zone(width, ProjectBasics.TimeRemainingPercent, Color.Yellow, string.Format("Remaining time {0:F2}%", ProjectBasics.TimeRemainingPercent)));
                    width += ProjectBasics.TimeRemainingPercent;
                }
                percentLineIndicatorControl.Percentages = list;

                List<DMPTask> milestones = new List<DMPTask>();
                // Milestones are gathered from every project, even when ProjectBasics was computed
                // for only one.
                foreach (DataManagerProject dmp in DMPs)
                {
                    milestones.AddRange(dmp.GetMilestoneTasks());
                }

                // The length check prevents a division by zero. The position is the milestone's
                // finish date as a percentage of the project length. For example, a finish 25 days
                // into a 100-day project gives 25. Milestones outside the start-to-finish range
                // get positions below 0 or above 100.
                if (ProjectBasics.ProjectLength.Ticks > 0)
                {
                    foreach (DMPTask milestone in milestones)
                    {
                        // Using .Date places the marker at midnight of the finish day, ignoring
                        // the time of day.
                        DateTime date = milestone.TaskFinish.Date;
                        float position = (float)(100 * (((float)date.Ticks - ProjectBasics.StartDate.Ticks) / ProjectBasics.ProjectLength.Ticks));
                        SBC.AddMarkerZone(new Zone(position, 4, Color.Black, string.Format("Milestone: {0}", milestone.TaskName), 1));

                    }
                }

                percentLineIndicatorControl.Refresh();
                TimeLine.Refresh();
                SBC.Refresh();
            }
            else
            {
                noStatusDataLabel.Text = "No overview data available";
                monitorSplitContainer.Panel1.Enabled = false;
                noStatusDataLabel.Visible = true;
                TimeLine.Visible = false;
                SBC.Visible = false;
                percentLineIndicatorControl.Visible = false;
            }
            // The titles are refreshed after the status bar whether or not timeline data was
            // available.
            if (OwnerMonitorContainer != null)
            {
                OwnerMonitorContainer.Text = GetProjectTitle(true);
            }
            projectTitleLabel.Text = GetProjectTitle(true);
        }

        private void QDV_SelectionChanged(object sender, EventArgs e)
        {

        }

        private void QDVResource_SelectionChanged(object sender, EventArgs e)
        {

        }

        private void monitorSplitContainer_Panel1_Resize(object sender, EventArgs e)
        {
            // Keeps the no-data label centered whenever the panel resizes.
            CommonFunctions.CenterControl(monitorSplitContainer.Panel1, noStatusDataLabel);
        }

        protected override void LoadingStarted(DataManagerBase DM)
        {
            base.LoadingStarted(DM);
            // The label keeps this text until the bar is shown or the no-data text replaces it.
            noStatusDataLabel.Text = "Loading data...";
        }

        protected override void DownloadStarted(DataManagerBase DM)
        {
            base.DownloadStarted(DM);
            noStatusDataLabel.Text = "Downloading data...";
        }

        protected override string DownloadDescriptor(DataManagerBase DM)
        {
            // Project managers get a message naming the monitor. Any other manager type falls back
            // to the base descriptor.
            if (DM is DataManagerProject)
            {
                DataManagerProject dmp = (DataManagerProject)DM;
                //Downloading Project file from ...
                string strMessage = "Downloading Project file from:" + Environment.NewLine + dmp.MonitorName;
                return strMessage;
            }

            return base.DownloadDescriptor(DM);
        }

        protected override string LoadDescriptor(DataManagerBase DM)
        {
            // Same pattern as DownloadDescriptor, for the loading phase.
            if (DM is DataManagerProject)
            {
                DataManagerProject dmp = (DataManagerProject)DM;

                //Loading Project data for ...
                string strMessage = "Loading Project data for:" + Environment.NewLine + dmp.MonitorName;
                return strMessage;
            }

            return base.LoadDescriptor(DM);
        }

        private void projectTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reselecting the current overview task does nothing. A different node replaces
            // overviewTask and rebuilds currentTasks from that node's subtree.
            if ((DMPTask)e.Node.Tag != overviewTask)
            {
                overviewTask = (DMPTask)e.Node.Tag;
                UpdateCurrentTasks(e.Node);
            }
        }

        private void UpdateCurrentTasks()
        {
            UpdateCurrentTasks(projectTree.SelectedNode);
        }

        private void UpdateCurrentTasks(TreeNode node)
        {
            // taskUniqueID is remembered so LoadProjectTree can reselect the same node after
            // rebuilding the tree. A missing overview task is recorded as 0.
            if (overviewTask != null)
            {
                taskUniqueID = overviewTask.TaskUniqueID;
            }
            else
            {
                taskUniqueID = 0;
            }

            currentTasks.Clear();
            // The overview task itself heads the list when its ID is nonzero, or when the project
            // summary task is meant to be shown.
            if (taskUniqueID != 0 || ShowProjectSummaryTask)
            {
                currentTasks.Add(overviewTask);
            }
            GetChildTasksFromNode(node);
            // Only the outermost call refreshes. Nested calls from refresh or RefreshMonitors
            // leave that to their caller.
            if (refreshingInProgress == 0) // no need to invoke this from nested calls
            {
                RefreshMonitors();
            }
        }

        private void GetChildTasksFromNode(TreeNode node)
        {
            // Adds all descendants of node in depth-first pre-order, without the node itself. This
            // order lets GetTasks add children after their parents.
            if (node == null)
            {
                return;
            }
            DMPTask task;
            foreach (TreeNode childNode in node.Nodes)
            {
                task = (DMPTask)childNode.Tag;
                currentTasks.Add(task);
                GetChildTasksFromNode(childNode);
            }
        }

        private void LoadProjectTree()
        {
            projectTree.BeginUpdate();
            projectTree.SuspendLayout();
            projectTree.Nodes.Clear();

            Cursor.Current = Cursors.WaitCursor;

            // With more than one project, a synthetic "Multi-project view" root holds every
            // project's tree. Its task has no DMP set, and fakeOverviewTaskInUse is raised.
            TreeNode parent = null;
            // Check for multiple projects and add a root node if needed.
            if (DMPs.Count > 1)
            {
                DMPTask task = new DMPTask();
                task.TaskName = "Multi-project view";
                fakeOverviewTaskInUse = true;
                parent = new TreeNode(task.TaskName);
                parent.Tag = task;
                projectTree.Nodes.Add(parent);
            }

            foreach (DataManagerProject dmp in DMPs)
            {
                if (dmp.IsValid)
                {
                    // projectTasks is the shared input list that parseProjectData walks by index,
                    // so it is reloaded for each project before parsing.
                    projectTasks.Clear();
                    projectTasks.AddRange(dmp.Tasks);
                    // Task 0 is treated as the project's own overview task. When it is absent, a
                    // synthetic node titled with the project title, or the file name as fallback,
                    // takes its place and the project's tasks are parsed under it.
                    if (dmp.GetTask(0) == null)
                    {
                        // If Overview Task is missing, create a new one.

                        DMPTask task = new DMPTask();
                        task.DMP = dmp;
                        task.TaskName = (dmp.GetProject() != null && !string.IsNullOrEmpty(dmp.GetProject().ProjectTitle))
                            ? dmp.GetProject().ProjectTitle : IOServices.GetFileNameWithoutExtension(dmp.FileName);
                        fakeOverviewTaskInUse = true;
                        TreeNode tn = new TreeNode(task.TaskName);
                        tn.Tag = task;
                        if (parent == null)
                        {
                            projectTree.Nodes.Add(tn);
                        }
                        else
                        {
                            parent.Nodes.Add(tn);
                        }
                        parseProjectData(tn, tn, 0, 0);
                    }
                    else
                    {
                        // fakeOverviewTaskInUse is overwritten for each project, so after the loop
                        // it reflects the last valid project, or stays true if the multi-project
                        // root was added.
                        fakeOverviewTaskInUse = false;
                        // Passing null as the current node lets the project's own level-0 task
                        // become its top node, under the multi-project root or at the top of the
                        // tree.
                        parseProjectData(parent, null, 0, 0);
                    }
                }
            }
            projectTree.ExpandAll();
            TreeNode treeNode = null;
            foreach (TreeNode tn in projectTree.Nodes)
            {
                treeNode = GetNodeByID(tn, taskUniqueID);
                if (treeNode != null)
                {
                    break;
                }
            }

            // If the remembered task is no longer in the tree, the first root is selected. Setting
            // SelectedNode raises AfterSelect, which updates overviewTask and currentTasks.
            if (treeNode == null && projectTree.Nodes.Count > 0)
            {
                treeNode = projectTree.Nodes[0];
            }
            projectTree.SelectedNode = treeNode;
            Cursor.Current = Cursors.Default;
            projectTree.ResumeLayout();
            projectTree.EndUpdate();
        }

        /// <summary>
        /// Depth-first search that returns the first node whose task has the given unique ID, or
        /// null if none does. Nodes with a null Tag are skipped but still searched below.
        /// </summary>
        private TreeNode GetNodeByID(TreeNode node, int taskUniqueID)
        {
            TreeNode resultNode = null;
            DMPTask task = (DMPTask)node.Tag;
            if (task != null && task.TaskUniqueID == taskUniqueID)
            {
                return node;
            }
            foreach (TreeNode tn in node.Nodes)
            {
                resultNode = GetNodeByID(tn, taskUniqueID);
                if (resultNode != null)
                {
                    break;
                }
            }
            return resultNode;
        }

        /// <summary>
        /// To be called by LoadProjectTree() only.
        /// </summary>
        private int parseProjectData(TreeNode parent, TreeNode current, int currentLevel, int currentIndex)
        {
            // node tracks the last task added at currentLevel, which is where deeper tasks get
            // attached.
            TreeNode node = current;
            // projectTasks must be in outline order. Each call consumes tasks at its own level and
            // returns the index of the last task it consumed, so the caller's loop continues after
            // it. For example, levels 0,1,2,1,0 give task 1 under task 0, task 2 under task 1,
            // task 3 under task 0, and task 4 at the root.
            for (int i = currentIndex; i < projectTasks.Count; i++)
            {
                DMPTask task = projectTasks[i];
                string t = task.TaskName;
                TreeNode tn = new TreeNode(t);
                tn.Tag = task;
                // If the task is empty or belongs to the same group
                // we add in to the parent group, otherwise we parse it one level deeper
                if (task.IsEmpty || task.TaskOutlineLevel == currentLevel)
                {
                    if (parent != null)
                    {
                        parent.Nodes.Add(tn);
                    }
                    else
                    {
                        projectTree.Nodes.Add(tn);
                    }
                    node = tn;
                }
                else
                    if (task.TaskOutlineLevel > currentLevel)
                    {
                        if (node != null)
                        {
                            node.Nodes.Add(tn);
                        }
                        else
                            if (parent == null)
                            {
                                projectTree.Nodes.Add(tn);
                            }
                        // Recursion parses the deeper run with tn as the last node and returns the
                        // index of its last task. The loop's i++ then moves on to the next
                        // unparsed task.
                        i = parseProjectData(node, tn, task.TaskOutlineLevel, i + 1);
                    }
                    else
                    {
                        // A shallower task ends this level. Returning i - 1 makes the caller's
                        // loop examine that same task again at its own level.
                        return i - 1;
                    }
            }
            // Reaching the end of the list returns Count, so every enclosing loop stops as well.
            return projectTasks.Count;
        }

        /// <summary>
        /// This does more here than just pass it up, please don't overwrite this method anywhere
        /// unless someone can figure out how to make sure that the last toolstrip is the Myproject
        /// if that is what you are doing.
        /// </summary>
        protected override ContextMenuStrip MyMenus
        {
            get
            {
                // Every read of the property merges contextMenuStrip1, and then the base class
                // menus when there are any, into myMenu before returning it.
                ToolStripManager.Merge(contextMenuStrip1, myMenu);
                if (base.MyMenus != null)
                {
                    ToolStripManager.Merge(base.MyMenus, myMenu);
                }
                return myMenu;
            }
        }
    }
}
