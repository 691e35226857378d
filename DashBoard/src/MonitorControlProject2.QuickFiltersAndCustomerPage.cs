/*
 * Fills the quick-filter drop-downs of five views with fixed filter entries followed by one entry
 * per distinct resource name, then records the text of a picked entry as that view's filter string
 * and asks the view to redraw. Each Update method clears its drop-down and rebuilds it from
 * this.resources. It then restores the button caption from the stored filter string, so a chosen
 * filter stays visible across rebuilds. Filter picks and timescale changes go through the premium
 * feature check. The customer view section loads its view on activation and saves its color rules
 * to application settings, and Dispose removes event subscriptions before releasing toolbar items
 * and child views.
 */
namespace DashBoard
{
    using System.Windows.Forms;
    
    partial class MonitorControlProject2
    {        
        #region Quick Filters

        /// <summary>
        /// Rebuilds the task view's quick-filter menu from this.resources. It can run any number of
        /// times, because each call rebuilds the fixed entries and the resource entries from
        /// scratch.
        /// </summary>
        private void UpdateTasksQuickFilter()
        {
            // The collection is cleared first so that a rebuild does not stack a second copy of
            // every entry under the old ones.
            CommonFunctions.ClearToolStripItemCollection(tasksQuickFilterToolStripDropDownButton.DropDownItems);

            // Asks for the resources ordered by ResourceName ascending. The duplicate check below
            // compares each resource only with the one before it, so it drops a repeated name only
            // when equal names sit next to each other in this list.
            System.Collections.Generic.List<DMPResource> resources = DataManagerProject.GetSortedResources(this.resources, "ResourceName", System.ComponentModel.ListSortDirection.Ascending);

            // Add with a string creates a new item carrying that text. The same filter strings can
            // therefore appear in several drop-downs without sharing item instances, and the click
            // handlers read only the item's Text.
            tasksQuickFilterToolStripDropDownButton.DropDownItems.Add(allTasksQuickFilter);
            tasksQuickFilterToolStripDropDownButton.DropDownItems.Add(completedTasksQuickFilter);
            tasksQuickFilterToolStripDropDownButton.DropDownItems.Add(incompleteTasksQuickFilter);
            tasksQuickFilterToolStripDropDownButton.DropDownItems.Add(lateTasksQuickFilter);
            tasksQuickFilterToolStripDropDownButton.DropDownItems.Add(criticalTasksQuickFilter);

            // Resource items are gathered here and added in one AddRange call. The capacity is
            // resources.Count, an upper bound, since each resource adds at most one item.
            System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> items = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>(resources.Count);

            string lastResourceName = null;

            foreach (DMPResource resource in resources)
            {
                // A resource is skipped when its name equals the previous one: names A, A, B give
                // two items, A and B. A resource with a null name leaves lastResourceName null, so
                // the resource after it always gets an item.
                if ((lastResourceName == null) || (lastResourceName != resource.ResourceName))
                {
                    ToolStripItem item = new ToolStripMenuItem(resource.ResourceName);
                    // The Tag holds the first resource of each name. The click handlers in this
                    // file store only the item's Text, so resources that share a name act as one
                    // filter.
                    item.Tag = resource;
                    items.Add(item);
                    lastResourceName = resource.ResourceName;
                }
            }
            tasksQuickFilterToolStripDropDownButton.DropDownItems.AddRange(items.ToArray());
            // Puts the last chosen filter back on the button after a rebuild. While
            // tasksQuickFilter is null, the button keeps whatever caption it already had.
            if (this.tasksQuickFilter != null)
            {
                tasksQuickFilterToolStripDropDownButton.Text = this.tasksQuickFilter;
            }
        }

        /// <summary>
        /// Builds the same kind of menu for the task usage view, with the same five task filter
        /// entries, and restores its caption from taskUsageQuickFilter.
        /// </summary>
        private void UpdateTaskUsageQuickFilter()
        {
            CommonFunctions.ClearToolStripItemCollection(taskUsageQuickFilterToolStripDropDownButton.DropDownItems);

            System.Collections.Generic.List<DMPResource> resources = DataManagerProject.GetSortedResources(this.resources, "ResourceName", System.ComponentModel.ListSortDirection.Ascending);

            taskUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(allTasksQuickFilter);
            taskUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(completedTasksQuickFilter);
            taskUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(incompleteTasksQuickFilter);
            taskUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(lateTasksQuickFilter);
            taskUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(criticalTasksQuickFilter);

            System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> items = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>(resources.Count);

            string lastResourceName = null;

            foreach (DMPResource resource in resources)
            {
                if ((lastResourceName == null) || (lastResourceName != resource.ResourceName))
                {
                    ToolStripItem item = new ToolStripMenuItem(resource.ResourceName);
                    item.Tag = resource;
                    items.Add(item);
                    lastResourceName = resource.ResourceName;
                }
            }
            taskUsageQuickFilterToolStripDropDownButton.DropDownItems.AddRange(items.ToArray());
            if (this.taskUsageQuickFilter != null)
            {
                taskUsageQuickFilterToolStripDropDownButton.Text = this.taskUsageQuickFilter;
            }
        }

        /// <summary>
        /// Same construction for the resource usage view, but the fixed entries are the four
        /// resource filter strings (all, overallocated, completed, incomplete) instead of the task
        /// filters.
        /// </summary>
        private void UpdateResourceUsageQuickFilter()
        {
            CommonFunctions.ClearToolStripItemCollection(resourceUsageQuickFilterToolStripDropDownButton.DropDownItems);

            System.Collections.Generic.List<DMPResource> resources = DataManagerProject.GetSortedResources(this.resources, "ResourceName", System.ComponentModel.ListSortDirection.Ascending);

            resourceUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(allResourcesQuickFilter);
            resourceUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(overallocatedResourcesQuickFilter);
            resourceUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(completedResourcesQuickFilter);
            resourceUsageQuickFilterToolStripDropDownButton.DropDownItems.Add(incompleteResourcesQuickFilter);

            System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> items = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>(resources.Count);

            string lastResourceName = null;

            foreach (DMPResource resource in resources)
            {
                if ((lastResourceName == null) || (lastResourceName != resource.ResourceName))
                {
                    ToolStripItem item = new ToolStripMenuItem(resource.ResourceName);
                    item.Tag = resource;
                    items.Add(item);
                    lastResourceName = resource.ResourceName;
                }
            }
            resourceUsageQuickFilterToolStripDropDownButton.DropDownItems.AddRange(items.ToArray());
            if (this.resourceUsageQuickFilter != null)
            {
                resourceUsageQuickFilterToolStripDropDownButton.Text = this.resourceUsageQuickFilter;
            }
        }

        /// <summary>
        /// The calendar menu uses the task filter entries and the same adjacent-name duplicate
        /// check as the task menu, and it restores its caption from calendarQuickFilter.
        /// </summary>
        private void UpdateCalendarQuickFilter()
        {
            CommonFunctions.ClearToolStripItemCollection(calendarQuickFilterToolStripDropDownButton.DropDownItems);

            System.Collections.Generic.List<DMPResource> resources = DataManagerProject.GetSortedResources(this.resources, "ResourceName", System.ComponentModel.ListSortDirection.Ascending);
            calendarQuickFilterToolStripDropDownButton.DropDownItems.Add(allTasksQuickFilter);
            calendarQuickFilterToolStripDropDownButton.DropDownItems.Add(completedTasksQuickFilter);
            calendarQuickFilterToolStripDropDownButton.DropDownItems.Add(incompleteTasksQuickFilter);
            calendarQuickFilterToolStripDropDownButton.DropDownItems.Add(lateTasksQuickFilter);
            calendarQuickFilterToolStripDropDownButton.DropDownItems.Add(criticalTasksQuickFilter);

            System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> items = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>(resources.Count);

            string lastResourceName = null;

            foreach (DMPResource resource in resources)
            {
                if ((lastResourceName == null) || (lastResourceName != resource.ResourceName))
                {
                    ToolStripItem item = new ToolStripMenuItem(resource.ResourceName);
                    item.Tag = resource;
                    items.Add(item);
                    lastResourceName = resource.ResourceName;
                }
            }
            calendarQuickFilterToolStripDropDownButton.DropDownItems.AddRange(items.ToArray());
            if (this.calendarQuickFilter != null)
            {
                calendarQuickFilterToolStripDropDownButton.Text = this.calendarQuickFilter;
            }
        }

        /// <summary>
        /// The resources view menu uses the four resource filter strings, like the resource usage
        /// menu, and restores its caption from resourcesQuickFilter.
        /// </summary>
        private void UpdateResourcesQuickFilter()
        {
            CommonFunctions.ClearToolStripItemCollection(resourcesQuickFilterToolStripDropDownButton.DropDownItems);

            System.Collections.Generic.List<DMPResource> resources = DataManagerProject.GetSortedResources(this.resources, "ResourceName", System.ComponentModel.ListSortDirection.Ascending);

            resourcesQuickFilterToolStripDropDownButton.DropDownItems.Add(allResourcesQuickFilter);
            resourcesQuickFilterToolStripDropDownButton.DropDownItems.Add(overallocatedResourcesQuickFilter);
            resourcesQuickFilterToolStripDropDownButton.DropDownItems.Add(completedResourcesQuickFilter);
            resourcesQuickFilterToolStripDropDownButton.DropDownItems.Add(incompleteResourcesQuickFilter);

            System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> items = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>(resources.Count);

            string lastResourceName = null;

            foreach (DMPResource resource in resources)
            {
                if ((lastResourceName == null) || (lastResourceName != resource.ResourceName))
                {
                    ToolStripItem item = new ToolStripMenuItem(resource.ResourceName);
                    item.Tag = resource;
                    items.Add(item);
                    lastResourceName = resource.ResourceName;
                }
            }
            resourcesQuickFilterToolStripDropDownButton.DropDownItems.AddRange(items.ToArray());
            if (this.resourcesQuickFilter != null)
            {
                resourcesQuickFilterToolStripDropDownButton.Text = this.resourcesQuickFilter;
            }
        }

        /// <summary>
        /// Stores the clicked entry's text as the task view filter, shows it on the button and
        /// redraws. Without the premium feature, any click, even on a resource name, resets the
        /// filter to the all-tasks string, so only that entry has an effect.
        /// </summary>
        private void tasksQuickFilterToolStripDropDwnButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if(!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                tasksQuickFilter = allTasksQuickFilter;
            }
            else
            {
                // The stored text is either one of the fixed filter strings or a resource name
                // taken from the item caption.
                tasksQuickFilter = e.ClickedItem.Text;
            }
            tasksQuickFilterToolStripDropDownButton.Text = tasksQuickFilter;
            tasksQuickFilterToolStripDropDownButton.DropDown.Close();
            // The task view redraws through the form's own refresh method. The usage and calendar
            // handlers below notify only their own control instead.
            this.refresh();
        }

        /// <summary>
        /// Same selection flow for the task usage view, falling back to the all-tasks string
        /// without the premium feature. Only taskUsageControl1 is told to reload, through
        /// OnDataIsReady.
        /// </summary>
        private void taskUsageQuickFilterToolStripDropDownButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                taskUsageQuickFilter = allTasksQuickFilter;
            }
            else
            {
                taskUsageQuickFilter = e.ClickedItem.Text;
            }
            taskUsageQuickFilterToolStripDropDownButton.Text = taskUsageQuickFilter;
            taskUsageQuickFilterToolStripDropDownButton.DropDown.Close();
            taskUsageControl1.OnDataIsReady();
        }

        /// <summary>
        /// Same flow for the resource usage view. Without the premium feature, the filter falls
        /// back to the all-resources string rather than the all-tasks one.
        /// </summary>
        private void resourceUsageQuickFilterToolStripDropDownButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                resourceUsageQuickFilter = allResourcesQuickFilter;
            }
            else
            {
                resourceUsageQuickFilter = e.ClickedItem.Text;
            }
            resourceUsageQuickFilterToolStripDropDownButton.Text = resourceUsageQuickFilter;
            resourceUsageQuickFilterToolStripDropDownButton.DropDown.Close();
            resourceUsageControl1.OnDataIsReady();
        }

        /// <summary>
        /// Same flow for the calendar, with the all-tasks fallback. The calendar control is
        /// notified through OnCalendarDataIsReady.
        /// </summary>
        private void calendarQuickFilterToolStripDropDownButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                calendarQuickFilter = allTasksQuickFilter;
            }
            else
            {
                calendarQuickFilter = e.ClickedItem.Text;
            }
            calendarQuickFilterToolStripDropDownButton.Text = calendarQuickFilter;
            calendarQuickFilterToolStripDropDownButton.DropDown.Close();
            calendarControl1.OnCalendarDataIsReady();
        }

        /// <summary>
        /// Same flow for the resources view, with the all-resources fallback. Like the task view,
        /// it redraws through the form's refresh method.
        /// </summary>
        private void resourcesQuickFilterToolStripDropDownButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                resourcesQuickFilter = allResourcesQuickFilter;
            }
            else
            {
                resourcesQuickFilter = e.ClickedItem.Text;
            }
            resourcesQuickFilterToolStripDropDownButton.Text = resourcesQuickFilter;
            resourcesQuickFilterToolStripDropDownButton.DropDown.Close();
            this.refresh();
        }

        #endregion

        #region Customer View

        // This is generally called when the dashboard tab is activated.  Only after
        // the project is loaded.  So it will only actually run 1 time.
        private void CustomerPageActivated()
        {
            // Nothing in this method sets customerViewLoaded, so each activation calls
            // refreshCustomerView again for as long as that flag stays false.
            if (!customerViewLoaded)
            {
                refreshCustomerView();
            }
        }

        private void customerTabExportToolStripButton_Click(object sender, System.EventArgs e)
        {
            // The customer tab's export button always requests an Excel export with
            // ExportActions.All.
            Export2Manager(ExportDataManager.EXPORTTYPES.EXCEL, ExportActions.All);
        }

        private void customerColorsToolStripButton_Click(object sender, System.EventArgs e)
        {
            // The dialog works on this.customerColors. On OK, the inherit flag and the rules are
            // written to application settings and the view is redrawn. On any other result,
            // nothing is saved or redrawn. The using block disposes the dialog on both paths.
            using (CustomColorsDialog dialog = new CustomColorsDialog(this.customerColors))
            {
                // The dialog starts from the saved inherit-default-colors setting, not from any
                // value held on the form.
                dialog.InheritDefaultColors = DashBoard.Properties.Settings.Default.CustomerTabInheritDefaultColors;

                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    DashBoard.Properties.Settings.Default.CustomerTabInheritDefaultColors = dialog.InheritDefaultColors;

                    // The settings list can be null before rules have ever been stored, so it is
                    // created here to give Clear and Store a list to work on.
                    if (DashBoard.Properties.Settings.Default.CustomerTabCustomColors == null)
                    {
                        DashBoard.Properties.Settings.Default.CustomerTabCustomColors = new System.Collections.ArrayList();
                    }
                    // The list is cleared and then refilled from every rule. The saved list then
                    // matches this.customerColors as it stands after the dialog closes, and no
                    // rule removed in the dialog stays behind.
                    DashBoard.Properties.Settings.Default.CustomerTabCustomColors.Clear();

                    foreach (CustomColorRule rule in this.customerColors)
                    {
                        rule.Store(DashBoard.Properties.Settings.Default.CustomerTabCustomColors);
                    }

                    // The redraw applies the edited rules to the customer view right away.
                    this.refreshCustomerView();
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets the Gantt timescale from the clicked entry. Without the premium feature, the click
        /// is ignored and nothing changes.
        /// </summary>
        private void ganttTimescaleToolStripDropDownButton1_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // All views access for this option...
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // An entry with no Tag opens the Gantt dialog with argument 1 instead of setting a
            // scale. Any other entry must carry a ZOOMUNIT in its Tag, because the cast throws
            // InvalidCastException for a non-null value of another type.
            if (e.ClickedItem.Tag == null)
            {
                ganttControl1.ShowGanttDialog(1);
                return;
            }
            ganttControl1.SetTimescale((GanttInterfaceHelperClass.ZOOMUNIT)e.ClickedItem.Tag);
        }

        /// <summary>
        /// Same scheme for the task usage view: the premium check first, then the dialog for an
        /// untagged entry, then the cast of the Tag to ZOOMUNIT.
        /// </summary>
        private void taskUsageTimescaleToolStripDropDownButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // All views access for this option...
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            if (e.ClickedItem.Tag == null)
            {
                // An untagged entry opens the usage dialog on its TIMESCALE page rather than
                // applying a fixed scale.
                taskUsageControl1.ShowTaskUsageDialog(DashBoard.Controls.BaseUsageControl.IBaseUsageDialog.TIMESCALE);
                return;
            }
            taskUsageControl1.SetTimescale((GanttInterfaceHelperClass.ZOOMUNIT)e.ClickedItem.Tag);
        }

        /// <summary>
        /// Same scheme for the resource usage view, including the ZOOMUNIT cast of the Tag.
        /// </summary>
        private void resourceUsageTimescaleToolStripDropDownButton_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // All views access for this option...
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            if (e.ClickedItem.Tag == null)
            {
                // The resource usage control is opened through ShowTaskUsageDialog with the same
                // TIMESCALE argument that the task usage handler uses.
                resourceUsageControl1.ShowTaskUsageDialog(DashBoard.Controls.BaseUsageControl.IBaseUsageDialog.TIMESCALE);
                return;
            }
            resourceUsageControl1.SetTimescale((GanttInterfaceHelperClass.ZOOMUNIT)e.ClickedItem.Tag);
        }

        private void configureToolStripSeparator_Click(object sender, System.EventArgs e)
        {
            // This is just here to prevent the designer from deleting the event
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // These five fields are cleared on every call, whether or not disposing is true.
            aoi = null;
            aol = null;
            aok = null;
            aoj = null;
            aom = null;

            // Each project is unhooked before the list is cleared. After Clear there is nothing
            // left to walk, so a second Dispose call passes over this loop.
            if(DMPs != null)
            {
                foreach(DataManagerProject dmp in DMPs)
                {
                    // Removing a newly built delegate works because delegate removal matches by
                    // target and method, not by delegate instance.
                    dmp.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                }
                DMPs.Clear();
            }

            // Only the data manager that is current at dispose time is unhooked here.
            if (UserAccountServer.CurrentDataManager != null)
            {
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent);
            }

            // Filters/Groups/Alarms
            ProjectFilter.ProjectFiltersChangedEvent -= new ProjectFilter.ProjectFiltersChangedEventHandler(ProjectFiltersChanged);
            // The filter, group, alarm and license change events are static, so while subscribed
            // they hold a reference to this form. Removing the handlers lets the form be
            // collected. The per-instance subscriptions are removed only when their object is not
            // null.
            if (ProjFilter != null)
            {
                ProjFilter.ProjectFilterChangedEvent -= new ProjectFilter.ProjectFilterChangedEventHandler(ProjectFilterChanged);
            }
            GroupBy.ProjectGroupsChangedEvent -= new GroupBy.ProjectGroupsChangedEventHandler(ProjectGroupsChanged);
            if (ProjGroup != null)
            {
                ProjGroup.ProjectGroupChangedEvent -= new GroupBy.ProjectGroupChangedEventHandler(ProjectGroupChanged);
            }
            ProjectTaskAlarm.ProjectAlarmsChangedEvent -= new ProjectTaskAlarm.ProjectAlarmsChangedEventHandler(ProjectAlarmsChanged);
            if (Alarms != null)
            {
                // Each alarm instance carries two subscriptions: its alarm's change event and its
                // own trigger event. Both are removed before the list is cleared.
                foreach (ProjectTaskAlarmInstance instance in Alarms)
                {
                    instance.Alarm.ProjectAlarmChangedEvent -= new ProjectTaskAlarm.ProjectAlarmChangedEventHandler(this.ProjectAlarmChanged);
                    instance.AlarmTriggered -= new AlarmInstance<DMPTask>.AlarmTriggeredDeleg(alarm_AlarmTriggered);
                }
                Alarms.Clear();
            }

            // This is removed outside the disposing check, like the other event subscriptions, so
            // it also happens when disposing is false.
            LicenseController.LicenseStatusChangedEvent -= new System.EventHandler(LicenseController_LicenseStatusChangedEvent);

            // Toolbar items and child views are released only when disposing is true and
            // components is not null. Otherwise this whole block is skipped and only base.Dispose
            // runs.
            if (disposing && (components != null))
            {
                this.ContextMenu = null;

                if (toolTipPlus1 != null)
                {
                    toolTipPlus1.Dispose();
                    toolTipPlus1 = null;
                }

                // Each block below follows one pattern: remove the item's handlers, dispose it
                // through CommonFunctions.DisposeToolStrip, then null the field so a repeated
                // Dispose call skips it.
                if (taskCountLabel != null) 
                {
                    CommonFunctions.DisposeToolStrip(taskCountLabel);
                    taskCountLabel = null;
                }

                if (transactionCountLabel != null) 
                {
                    transactionCountLabel.Click -= new System.EventHandler(this.transactionCountLabel_Click);
                    CommonFunctions.DisposeToolStrip(transactionCountLabel);
                    transactionCountLabel = null;
                }

                if (selectProjectsToolStripButton != null)
                {
                    selectProjectsToolStripButton.Click -= new System.EventHandler(this.selectProjectsToolStripButton_Click);
                    CommonFunctions.DisposeToolStrip(selectProjectsToolStripButton);
                    selectProjectsToolStripButton = null;
                }

                if (ganttViewsButton != null)
                {
                    ganttViewsButton.Click -= new System.EventHandler(this.ganttViewsButton_Click);
                    CommonFunctions.DisposeToolStrip(ganttViewsButton);
                    ganttViewsButton = null;
                }

                if (tasksButton != null)
                {
                    tasksButton.Click -= new System.EventHandler(tasksButton_Click);
                    CommonFunctions.DisposeToolStrip(tasksButton);
                    tasksButton = null;
                }

                if (resourcesButton != null)
                {
                    resourcesButton.Click -= new System.EventHandler(resourcesButton_Click);
                    CommonFunctions.DisposeToolStrip(resourcesButton);
                    resourcesButton = null;
                }

                // The group and filter buttons have both a Click handler and a DropDownItemClicked
                // handler, and both are removed before disposal.
                if (groupsButton != null)
                {
                    groupsButton.Click -= new System.EventHandler(groupsButton_Click);
                    groupsButton.DropDownItemClicked -= new System.Windows.Forms.ToolStripItemClickedEventHandler(this.groupsButton_DropDownItemClicked);
                    CommonFunctions.DisposeToolStrip(groupsButton);
                    groupsButton = null;
                }

                if (filtersButton != null)
                {
                    filtersButton.Click -= new System.EventHandler(filtersButton_Click);
                    filtersButton.DropDownItemClicked -= new System.Windows.Forms.ToolStripItemClickedEventHandler(this.filtersButton_DropDownItemClicked);
                    CommonFunctions.DisposeToolStrip(filtersButton);
                    filtersButton = null;
                }

                if (autoFilterButton != null)
                {
                    autoFilterButton.Click -= new System.EventHandler(autoFilterButton_Click);
                    CommonFunctions.DisposeToolStrip(autoFilterButton);
                    autoFilterButton = null;
                }

                if (secureFileButton != null)
                {
                    secureFileButton.Click -= new System.EventHandler(secureFileButton_Click);
                    CommonFunctions.DisposeToolStrip(secureFileButton);
                    secureFileButton = null;
                }

                // The alarms button has three handlers, including the one for DropDownOpening, and
                // all three are removed before it is disposed.
                if (alarmsButton != null)
                {
                    alarmsButton.Click -= new System.EventHandler(alarmsButton_Click);
                    alarmsButton.DropDownItemClicked -= new System.Windows.Forms.ToolStripItemClickedEventHandler(this.alarmsButton_DropDownItemClicked);
                    alarmsButton.DropDownOpening -= new System.EventHandler(alarmsButton_DropDownOpening);
                    CommonFunctions.DisposeToolStrip(alarmsButton);
                    alarmsButton = null;
                }

                // The five view toolbars that host the quick-filter and timescale drop-downs are
                // disposed here as whole strips.
                if (ganttToolStrip != null)
                {
                    CommonFunctions.DisposeToolStrip(ganttToolStrip);
                    ganttToolStrip = null;
                }

                if (taskUsageToolStrip != null)
                {
                    CommonFunctions.DisposeToolStrip(taskUsageToolStrip);
                    taskUsageToolStrip = null;
                }

                if (resourceUsageToolStrip != null)
                {
                    CommonFunctions.DisposeToolStrip(resourceUsageToolStrip);
                    resourceUsageToolStrip = null;
                }

                if (calendarToolStrip != null)
                {
                    CommonFunctions.DisposeToolStrip(calendarToolStrip);
                    calendarToolStrip = null;
                }

                if (resourcesToolStrip != null)
                {
                    CommonFunctions.DisposeToolStrip(resourcesToolStrip);
                    resourcesToolStrip = null;
                }

                if (contextMenuStrip1 != null)
                {
                    CommonFunctions.DisposeToolStrip(contextMenuStrip1);
                    contextMenuStrip1 = null;
                }

                // The search text boxes are disposed directly with Dispose rather than through the
                // toolbar helper.
                if (ganttSearchToolStripTextBox != null)
                {
                    ganttSearchToolStripTextBox.Dispose();
                    ganttSearchToolStripTextBox = null;
                }

                if (taskUsageSearchToolStripTextBox != null)
                {
                    taskUsageSearchToolStripTextBox.Dispose();
                    taskUsageSearchToolStripTextBox = null;
                }

                if (resourceUsageSearchToolStripTextBox != null)
                {
                    resourceUsageSearchToolStripTextBox.Dispose();
                    resourceUsageSearchToolStripTextBox = null;
                }

                if (resourceSearchToolStripTextBox != null)
                {
                    resourceSearchToolStripTextBox.Dispose();
                    resourceSearchToolStripTextBox = null;
                }

                // The child views are disposed and their fields set to null. Any quick-filter or
                // timescale handler above that ran after this point would reach a null field.
                if (SBC != null)
                {
                    SBC.Dispose();
                    SBC = null;
                }

                if (projectDashboard1 != null)
                {
                    projectDashboard1.Dispose();
                    projectDashboard1 = null;
                }

                if (ganttControl1 != null)
                {
                    ganttControl1.Dispose();
                    ganttControl1 = null;
                }

                if (QDV != null)
                {
                    QDV.Dispose();
                    QDV = null;
                }

                if (taskUsageControl1 != null)
                {
                    taskUsageControl1.Dispose();
                    taskUsageControl1 = null;
                }

                if (resourceUsageControl1 != null)
                {
                    resourceUsageControl1.Dispose();
                    resourceUsageControl1 = null;
                }

                if (calendarControl1 != null)
                {
                    calendarControl1.Dispose();
                    calendarControl1 = null;
                }

                if (QDVResource != null)
                {
                    QDVResource.Dispose();
                    QDVResource = null;
                }

                if (CustomerQDV != null)
                {
                    CustomerQDV.Dispose();
                    CustomerQDV = null;
                }

                // Whatever the components container holds is disposed after the explicit
                // disposals. base.Dispose then runs on every path, whatever the value of
                // disposing.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
