/*
 * Part of the MonitorControlProject2 form: it supplies the project data and row filters that the
 * calendar, task usage and resource usage controls pull through the source interfaces, and it
 * handles the toolbar and menu events for those views. When a page is activated, a license check
 * decides whether the view's controls are enabled or an upgrade prompt panel is shown instead. The
 * view's content is refreshed only while its loaded flag is still false. The usage views share the
 * TaskUsageDetails and ResourceUsageDetails string lists with their controls. Menu clicks change
 * these lists and then call OnDataIsReady so the control redraws from GetDetails. Goto, zoom and
 * search buttons are gated by FeatureController, and Search routes the shared search command to
 * the handler for the current View.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FileTransferLibrary;
using ExplorerControlLibrary;

using System.Timers;
using System.Security.Cryptography;

using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;
using DashBoard.Controls.Dashboards;
using DashBoard.Controls;
using LiveProjectClassLibrary;
using DashBoard.Forms;

namespace DashBoard
{
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt,
        ICalendarSource,
        ITaskUsageSource,
        IResourceUsageSource,
        IBaseUsageSource
    {
        #region CALENDAR_VIEW

        /// <summary>
        /// Builds a new list on each call by appending every calendar from each project that is
        /// both valid and loaded. Projects failing either check add nothing. A calendar shared by
        /// two projects would appear twice, because AddRange does not remove duplicates.
        /// </summary>
        public List<DMPCalendar> GetCalendars()
        {
            List<DMPCalendar> modelCalendars = new List<DMPCalendar>();
            // With no project list, the caller gets an empty list rather than null.
            if (DMPs != null)
            {
                foreach (DataManagerProject dmp in DMPs)
                {
                    // Projects still loading are skipped, so calling again after loading finishes
                    // can return more calendars.
                    if (dmp.IsValid && dmp.IsDataLoaded)
                    {
                        modelCalendars.AddRange(dmp.GetAllProjectCalendars());
                    }
                }
            }
            return modelCalendars;
        }
        #endregion

        #region VIEW_NAVIGATION

        /// <summary>
        /// Runs after a drag ends and is paired with the Moving handler below. If the final
        /// position is past 570, SplitterDistance is set back to 570, so the left pane never stays
        /// wider than that. For example, a drop at 600 leaves the splitter at 570.
        /// </summary>
        private void resourceDetailsSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (e.SplitX > 570)
            {
                this.resourceDetailsSplitContainer.SplitterDistance = 570;
            }
        }

        /// <summary>
        /// Runs during the drag. Lowering e.SplitX moves the splitter's drag position, so the user
        /// sees the 570 limit while dragging and not only after release.
        /// </summary>
        private void resourceDetailsSplitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            if (e.SplitX > 570)
            {
                e.SplitX = 570;
            }
        }

        /// <summary>
        /// Same 570 limit as the resource details pair, applied to the task details splitter once
        /// the move has finished.
        /// </summary>
        private void taskDetailsSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (e.SplitX > 570)
            {
                this.taskDetailsSplitContainer.SplitterDistance = 570;
            }
        }

        /// <summary>
        /// Clamps the drag position of the task details splitter to 570 while it is being dragged.
        /// </summary>
        private void taskDetailsSplitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            if (e.SplitX > 570)
            {
                e.SplitX = 570;
            }
        }
        #endregion

        #region DASHBOARD
        /// <summary>
        /// Called on this to handle IMyTabControlPage interface events.
        /// </summary>
        private void DashboardPageActivated()
        {
            // The license is checked on every activation, not once, so a change in license state
            // shows up the next time the page is opened. A non-premium user gets the prompt panel
            // reloaded and the dashboard control disabled.
            if (LicenseController.IsPremium())
            {
                dashboardUpgradePromptPanel.Visible = false;
                projectDashboard1.Enabled = true;
            }
            else
            {
                dashboardUpgradePromptPanel.Visible = true;
                dashboardUpgradePromptPanel.Reload();
                projectDashboard1.Enabled = false;
            }

            // The refresh runs only while dashboardViewLoaded is false, and it runs whatever the
            // license result was, even when the dashboard control was just disabled.
            if (!dashboardViewLoaded)
            {
                refreshDashboardView();
            }
        }

        /// <summary>
        /// Registers the current project with the portfolio singleton when both exist, then shows
        /// the portfolio.
        /// </summary>
        private void AddToProjectPorfolio()
        {
            ProjectPortfolioDashboard portfolioDashboard = ProjectPortfolioDashboard.Instance;
            if (portfolioDashboard != null && DMP != null)
            {
                portfolioDashboard.AddSource(DMP);
            }
            // Runs even when nothing was added, so the portfolio opens whenever this method is
            // called.
            DashboardOrganiserForm.Instance.ShowProjectPortfolio();
        }
        
        /// <summary>
        /// The dialog is disposed by the using block. The confirmation appears only when the dialog
        /// closes with OK; any other result shows nothing.
        /// </summary>
        private void requestUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SendUpdateRequestDialog dlg = new SendUpdateRequestDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    MessageBoxPlus.Show(this, "Update request sent successfully.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region TASK_USAGE_VIEW
        /// <summary>
        /// Called on this to handle IMyTabControlPage interface events.
        /// </summary>
        private void TaskUsagePageActivated()
        {
            // Same gate as the dashboard page, but the toolbar is also disabled here, so its goto,
            // zoom and search buttons cannot be used without the license.
            if (LicenseController.IsPremium())
            {
                taskUsageToolStrip.Enabled = true;
                taskUsageUpgradePromptPanel.Visible = false;
                taskUsageControl1.Enabled = true;
            }
            else
            {
                taskUsageToolStrip.Enabled = false;
                taskUsageUpgradePromptPanel.Visible = true;
                taskUsageUpgradePromptPanel.Reload();
                taskUsageControl1.Enabled = false;
            }

            // Loads the task usage view lazily, on the first activation while taskUsageViewLoaded
            // is false.
            if (!taskUsageViewLoaded)
            {
                refreshTaskUsageView();
            }
        }

        /// <summary>
        /// Sets each check mark from TaskUsageDetails. The string keys here must match the ones the
        /// click handlers add and remove, or a menu item would show the wrong state.
        /// </summary>
        private void UpdateTaskUsageDetailsMenus()
        {
            this.taskUsageWorkToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskWork");
            this.taskUsageActualWorkToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskActualWork");
            this.taskUsageCumulativeWorkToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskCumulativeWork");
            this.taskUsageCostToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskCost");
            this.taskUsageActualCostToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskActualCost");
        }

        /// <summary>
        /// Adding a key that is already present does nothing and causes no redraw. Otherwise the
        /// key is appended and OnDataIsReady tells the control to rebuild from GetDetails.
        /// </summary>
        private void AddTaskUsageDetail(string detail)
        {
            if(!TaskUsageDetails.Contains(detail))
            {
                TaskUsageDetails.Add(detail);
                this.taskUsageControl1.OnDataIsReady();
            }
        }

        /// <summary>
        /// Count &gt; 1 keeps at least one detail in the list. If the user unchecks the only
        /// remaining detail, the list and view stay as they were, and the check mark is corrected
        /// the next time the drop-down opens and UpdateTaskUsageDetailsMenus runs.
        /// </summary>
        private void RemoveTaskUsageDetail(string detail)
        {
            if (TaskUsageDetails.Count > 1 && TaskUsageDetails.Contains(detail))
            {
                TaskUsageDetails.Remove(detail);
                taskUsageControl1.OnDataIsReady();
            }
        }

        #region TASK_USAGE_TOOLSTRIP
        private void taskUsageDetailsToolStripDropDownButton_DropDownOpening(object sender, EventArgs e)
        {
            // Check marks are synced before the items are moved, so the drop-down opens showing
            // the current contents of TaskUsageDetails.
            UpdateTaskUsageDetailsMenus();
            // Taken off the settings menu first: Mono keeps a moved item drawn by its old strip.
            foreach (ToolStripItem item in new ToolStripItem[] { taskUsageWorkToolStripMenuItem, taskUsageActualWorkToolStripMenuItem, taskUsageCumulativeWorkToolStripMenuItem, taskUsageCostToolStripMenuItem, taskUsageActualCostToolStripMenuItem })
                this.taskUsageSettingsToolStripMenuItem.DropDownItems.Remove(item);
            // Add order sets the display order of the drop-down: work, actual work, cumulative
            // work, cost, actual cost.
            this.taskUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.taskUsageWorkToolStripMenuItem);
            this.taskUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.taskUsageActualWorkToolStripMenuItem);
            this.taskUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.taskUsageCumulativeWorkToolStripMenuItem);
            this.taskUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.taskUsageCostToolStripMenuItem);
            this.taskUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.taskUsageActualCostToolStripMenuItem);
        }

        /// <summary>
        /// Moves the five items back so the settings submenu offers them again. Clear empties the
        /// whole drop-down, so this drop-down must hold nothing but these items.
        /// </summary>
        private void taskUsageDetailsToolStripDropDownButton_DropDownClosed(object sender, EventArgs e)
        {
            // Taken off the drop-down first, for the same reason.
            this.taskUsageDetailsToolStripDropDownButton.DropDownItems.Clear();
            // Items go back into the settings menu in the same order they had in the drop-down.
            this.taskUsageSettingsToolStripMenuItem.DropDownItems.Add(this.taskUsageWorkToolStripMenuItem);
            this.taskUsageSettingsToolStripMenuItem.DropDownItems.Add(this.taskUsageActualWorkToolStripMenuItem);
            this.taskUsageSettingsToolStripMenuItem.DropDownItems.Add(this.taskUsageCumulativeWorkToolStripMenuItem);
            this.taskUsageSettingsToolStripMenuItem.DropDownItems.Add(this.taskUsageCostToolStripMenuItem);
            this.taskUsageSettingsToolStripMenuItem.DropDownItems.Add(this.taskUsageActualCostToolStripMenuItem);
        }

        /// <summary>
        /// Opens the usage control's timescale dialog; the control handles the dialog itself.
        /// </summary>
        private void taskUsageTimescaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.taskUsageControl1.ShowTaskUsageDialog(BaseUsageControl.IBaseUsageDialog.TIMESCALE);
        }

        /// <summary>
        /// Opens the same dialog entry point as the timescale item, with the ZOOM choice.
        /// </summary>
        private void taskUsageZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.taskUsageControl1.ShowTaskUsageDialog(BaseUsageControl.IBaseUsageDialog.ZOOM);
        }

        /// <summary>
        /// The handler reads Checked after the click has run. Checked means the user wants the
        /// detail shown, so it is added; unchecked means it is removed, subject to the one-detail
        /// minimum.
        /// </summary>
        private void taskUsageWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "TaskWork";
            if (this.taskUsageWorkToolStripMenuItem.Checked)
            {
                AddTaskUsageDetail(detail);
            }
            else
            {
                RemoveTaskUsageDetail(detail);
            }
        }

        /// <summary>
        /// Same add or remove pattern as above, for the actual work detail.
        /// </summary>
        private void taskUsageActualWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "TaskActualWork";
            if (this.taskUsageActualWorkToolStripMenuItem.Checked)
            {
                AddTaskUsageDetail(detail);
            }
            else
            {
                RemoveTaskUsageDetail(detail);
            }
        }

        /// <summary>
        /// Same pattern for cumulative work.
        /// </summary>
        private void taskUsageCumulativeWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "TaskCumulativeWork";
            if (this.taskUsageCumulativeWorkToolStripMenuItem.Checked)
            {
                AddTaskUsageDetail(detail);
            }
            else
            {
                RemoveTaskUsageDetail(detail);
            }
        }

        /// <summary>
        /// Same pattern for cost.
        /// </summary>
        private void taskUsageCostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "TaskCost";
            if (this.taskUsageCostToolStripMenuItem.Checked)
            {
                AddTaskUsageDetail(detail);
            }
            else
            {
                RemoveTaskUsageDetail(detail);
            }
        }

        /// <summary>
        /// Same pattern for actual cost.
        /// </summary>
        private void taskUsageActualCostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "TaskActualCost";
            if (this.taskUsageActualCostToolStripMenuItem.Checked)
            {
                AddTaskUsageDetail(detail);
            }
            else
            {
                RemoveTaskUsageDetail(detail);
            }
        }
        #endregion

        #region ITaskUsageSource
        /// <summary>
        /// Gives the usage controls the same project list the form holds. After SelectProjects
        /// assigns a new list, later reads return the new one.
        /// </summary>
        List<DataManagerProject> IBaseUsageSource.DMPs
        {
            get { return DMPs; }
        }

        /// <summary>
        /// The interface call goes to TaskUsageShowTask, which adds the task usage quick filter on
        /// top of ShowTask.
        /// </summary>
        bool ITaskUsageSource.ShowTask(DMPTask task)
        {
            return TaskUsageShowTask(task);
        }

        /// <summary>
        /// For a normal task, the quick filter adds one condition that is always ANDed with the
        /// general ShowTask filter. With the completed filter, a task at 100 percent goes on to
        /// ShowTask, while one at 99 percent is hidden. Any filter value that matches none of the
        /// named filters is passed to IsAssignedTo.
        /// </summary>
        private bool TaskUsageShowTask(DMPTask task)
        {
            if (!task.IsGroupHeader)
            {
                if (this.taskUsageQuickFilter == null || this.taskUsageQuickFilter == allTasksQuickFilter)
                {
                    return ShowTask(task);
                }
                else if (this.taskUsageQuickFilter == completedTasksQuickFilter)
                {
                    return task.TaskPercentComplete == 100 && ShowTask(task);
                }
                else if (this.taskUsageQuickFilter == incompleteTasksQuickFilter)
                {
                    return task.TaskPercentComplete < 100 && ShowTask(task);
                }
                else if (this.taskUsageQuickFilter == lateTasksQuickFilter)
                {
                    return task.TaskStatus.StatusType == DMPTaskStatus.STATUSTYPES.LATE && ShowTask(task);
                }
                else if (this.taskUsageQuickFilter == criticalTasksQuickFilter)
                {
                    return task.TaskCritical && ShowTask(task);
                }
                return task.IsAssignedTo(this.taskUsageQuickFilter) && ShowTask(task);
            }
            // A group header is shown when at least one grouped DMPTask passes, checked
            // recursively through nested groups. Items that are not DMPTask are ignored, and an
            // empty group is hidden.
            return task.GroupedItems.Exists(obj => ((obj is DMPTask) && TaskUsageShowTask((DMPTask)obj)));
        }

        /// <summary>
        /// Runs ValidateTaskColumns over CurrentTaskUsageColumns before returning it, so the
        /// control receives the list after validation.
        /// </summary>
        List<string> ITaskUsageSource.GetVisibleColumns()
        {
            ValidateTaskColumns(null, CurrentTaskUsageColumns);
            return CurrentTaskUsageColumns;
        }

        /// <summary>
        /// Returns TaskUsageDetails itself, the list that AddTaskUsageDetail and
        /// RemoveTaskUsageDetail change. After OnDataIsReady, the control sees the current
        /// selection.
        /// </summary>
        List<string> ITaskUsageSource.GetDetails()
        {
            return TaskUsageDetails;
        }
        #endregion 
        #endregion


        #region RESOUCE_USAGE_VIEW

        /// <summary>
        /// Same license gate and lazy refresh as the task usage page, applied to the resource usage
        /// toolbar, prompt panel and control.
        /// </summary>
        private void ResourceUsagePageActivated()
        {
            if (LicenseController.IsPremium())
            {
                resourceUsageToolStrip.Enabled = true;
                resourceUsageUpgradePromptPanel.Visible = false;
                resourceUsageControl1.Enabled = true;
            }
            else
            {
                resourceUsageToolStrip.Enabled = false;
                resourceUsageUpgradePromptPanel.Visible = true;
                resourceUsageUpgradePromptPanel.Reload();
                resourceUsageControl1.Enabled = false;
            }

            // Refreshes only while resourceUsageViewLoaded is false.
            if (!resourceUsageViewLoaded)
            {
                refreshResourceUsageView();
            }
        }

        /// <summary>
        /// The resource view reuses the task keys for work and cost and adds two keys of its own.
        /// This gives seven items in all, each of which must match its click handler's string.
        /// </summary>
        private void UpdateResourceUsageDetailsMenus()
        {
            this.resourceUsageWorkToolStripMenuItem.Checked = ResourceUsageDetails.Contains("TaskWork");
            this.resourceUsageActualWorkToolStripMenuItem.Checked = ResourceUsageDetails.Contains("TaskActualWork");
            this.resourceUsageCumulativeWorkToolStripMenuItem.Checked = ResourceUsageDetails.Contains("TaskCumulativeWork");
            this.resourceUsageCostToolStripMenuItem.Checked = ResourceUsageDetails.Contains("TaskCost");
            this.resourceUsageActualCostToolStripMenuItem.Checked = ResourceUsageDetails.Contains("TaskActualCost");
            this.resourceUsageOverallocationToolStripMenuItem.Checked = ResourceUsageDetails.Contains("ResourceOverallocation");
            this.resourceUsageRemainingAvailabilityToolStripMenuItem.Checked = ResourceUsageDetails.Contains("ResourceRemainingAvailability");
        }

        /// <summary>
        /// Duplicates are ignored. A new key is appended and the resource usage control is told to
        /// rebuild.
        /// </summary>
        private void AddResourceUsageDetail(string detail)
        {
            if (!ResourceUsageDetails.Contains(detail))
            {
                ResourceUsageDetails.Add(detail);
                this.resourceUsageControl1.OnDataIsReady();
            }
        }

        /// <summary>
        /// As in the task view, the last remaining detail cannot be removed, and its check mark is
        /// corrected from the list when the drop-down next opens.
        /// </summary>
        private void RemoveResourceUsageDetail(string detail)
        {
            if (ResourceUsageDetails.Count > 1 && ResourceUsageDetails.Contains(detail))
            {
                ResourceUsageDetails.Remove(detail);
                resourceUsageControl1.OnDataIsReady();
            }
        }

        #region RESOURCE_USAGE_TOOLSTRIP
        private void resourceUsageDetailsToolStripDropDownButton_DropDownOpening(object sender, EventArgs e)
        {
            // Syncs the seven check marks, then moves the items from the settings submenu into the
            // drop-down.
            UpdateResourceUsageDetailsMenus();
            foreach (ToolStripItem item in new ToolStripItem[] { resourceUsageWorkToolStripMenuItem, resourceUsageActualWorkToolStripMenuItem, resourceUsageCumulativeWorkToolStripMenuItem, resourceUsageCostToolStripMenuItem, resourceUsageActualCostToolStripMenuItem, resourceUsageOverallocationToolStripMenuItem, resourceUsageRemainingAvailabilityToolStripMenuItem })
                this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Remove(item);
            // Add order sets the displayed order, with the two resource-only details at the end.
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.resourceUsageWorkToolStripMenuItem);
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.resourceUsageActualWorkToolStripMenuItem);
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.resourceUsageCumulativeWorkToolStripMenuItem);
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.resourceUsageCostToolStripMenuItem);
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.resourceUsageActualCostToolStripMenuItem);
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.resourceUsageOverallocationToolStripMenuItem);
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Add(this.resourceUsageRemainingAvailabilityToolStripMenuItem);
        }
       
        private void resourceUsageDetailsToolStripDropDownButton_DropDownClosed(object sender, EventArgs e)
        {
            // Clear removes everything in the drop-down before the seven items go back to the
            // settings submenu in the same order.
            this.resourceUsageDetailsToolStripDropDownButton.DropDownItems.Clear();
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Add(this.resourceUsageWorkToolStripMenuItem);
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Add(this.resourceUsageActualWorkToolStripMenuItem);
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Add(this.resourceUsageCumulativeWorkToolStripMenuItem);
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Add(this.resourceUsageCostToolStripMenuItem);
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Add(this.resourceUsageActualCostToolStripMenuItem);
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Add(this.resourceUsageOverallocationToolStripMenuItem);
            this.resourceUsageSettingsToolStripMenuItem.DropDownItems.Add(this.resourceUsageRemainingAvailabilityToolStripMenuItem);
        }

        private void resourceUsageTimescaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The resource usage control uses the same ShowTaskUsageDialog entry point and enum as
            // the task usage control.
            this.resourceUsageControl1.ShowTaskUsageDialog(BaseUsageControl.IBaseUsageDialog.TIMESCALE);
        }

        private void resourceUsageZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the zoom choice of the same dialog.
            this.resourceUsageControl1.ShowTaskUsageDialog(BaseUsageControl.IBaseUsageDialog.ZOOM);
        }

        /// <summary>
        /// Checked is read after the click: checked adds the detail and unchecked removes it,
        /// keeping at least one.
        /// </summary>
        private void resourceUsageWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "TaskWork";
            if (this.resourceUsageWorkToolStripMenuItem.Checked)
            {
                AddResourceUsageDetail(detail);
            }
            else
            {
                RemoveResourceUsageDetail(detail);
            }
        }

        /// <summary>
        /// Same pattern for actual work in the resource view.
        /// </summary>
        private void resourceUsageActualWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "TaskActualWork";
            if (this.resourceUsageActualWorkToolStripMenuItem.Checked)
            {
                AddResourceUsageDetail(detail);
            }
            else
            {
                RemoveResourceUsageDetail(detail);
            }
        }
        /// <summary>
        /// switch to task cumulative work
        /// </summary>
        private void resourceUsageCumulativeWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The key matches the one checked in UpdateResourceUsageDetailsMenus.
            string detail = "TaskCumulativeWork";
            if (this.resourceUsageCumulativeWorkToolStripMenuItem.Checked)
            {
                AddResourceUsageDetail(detail);
            }
            else
            {
                RemoveResourceUsageDetail(detail);
            }
        }

        /// <summary>
        /// switch to task cost
        /// </summary>
        private void resourceUsageCostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same add or remove pattern for cost.
            string detail = "TaskCost";
            if (this.resourceUsageCostToolStripMenuItem.Checked)
            {
                AddResourceUsageDetail(detail);
            }
            else
            {
                RemoveResourceUsageDetail(detail);
            }
        }

        /// <summary>
        /// switch to task actual cost
        /// </summary>
        private void resourceUsageActualCostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same add or remove pattern for actual cost.
            string detail = "TaskActualCost";
            if (this.resourceUsageActualCostToolStripMenuItem.Checked)
            {
                AddResourceUsageDetail(detail);
            }
            else
            {
                RemoveResourceUsageDetail(detail);
            }
        }

        /// <summary>
        /// Resource-only detail, handled the same way as the task keys.
        /// </summary>
        private void resourceUsageOverallocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "ResourceOverallocation";
            if (this.resourceUsageOverallocationToolStripMenuItem.Checked)
            {
                AddResourceUsageDetail(detail);
            }
            else
            {
                RemoveResourceUsageDetail(detail);
            }
        }

        /// <summary>
        /// Resource-only detail for remaining availability, with the same one-detail minimum on
        /// removal.
        /// </summary>
        private void resourceUsageRemainingAvailabilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string detail = "ResourceRemainingAvailability";
            if (this.resourceUsageRemainingAvailabilityToolStripMenuItem.Checked)
            {
                AddResourceUsageDetail(detail);
            }
            else
            {
                RemoveResourceUsageDetail(detail);
            }
        }


        #endregion

        #region IResourceUsageSource
        /// <summary>
        /// Whether the row is shown depends on the resource filter and, for an assignment row, also
        /// on the ShowTask result for its task.
        /// </summary>
        bool IResourceUsageSource.ShowResource(ResourceUsageRowItem rowItem)
        {
            // The resource filter is checked first. An assignment row also needs its task to pass
            // ShowTask. That is the general task filter, not TaskUsageShowTask, so the task usage
            // quick filter has no effect here.
            if (ResourceUsageShowResource(rowItem.Resource.DMPR))
            {
                if (rowItem.Assignment != null)
                {
                    return this.ShowTask(rowItem.Assignment.Task);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// For a normal resource, the quick filter adds one condition that is ANDed with the
        /// general ShowResource filter. Completed means remaining work of exactly zero minutes, and
        /// incomplete means more than zero, so a resource with negative remaining work passes
        /// neither. Any other filter value is compared with the resource name.
        /// </summary>
        private bool ResourceUsageShowResource(DMPResource resource)
        {
            if (!resource.IsGroupHeader)
            {
                if (this.resourceUsageQuickFilter == null || this.resourceUsageQuickFilter == allResourcesQuickFilter)
                {
                    return ShowResource(resource);
                }
                if (this.resourceUsageQuickFilter == overallocatedResourcesQuickFilter)
                {
                    return resource.ResourceOverAllocated && ShowResource(resource);
                }
                else if (this.resourceUsageQuickFilter == completedResourcesQuickFilter)
                {
                    return resource.ResourceRemainingWork.TotalMinutes == 0 && ShowResource(resource);
                }
                else if (this.resourceUsageQuickFilter == incompleteResourcesQuickFilter)
                {
                    return resource.ResourceRemainingWork.TotalMinutes > 0 && ShowResource(resource);
                }
                return resource.ResourceName == this.resourceUsageQuickFilter && ShowResource(resource);
            }
            // A group header is shown when any grouped DMPResource passes, checked recursively. An
            // empty group, or one without resources, is hidden.
            return resource.GroupedItems.Exists(obj => (obj is DMPResource) && ResourceUsageShowResource((DMPResource)obj));
        }

        /// <summary>
        /// Validates CurrentResourceUsageColumns with ValidateResourceColumns before handing the
        /// list to the control.
        /// </summary>
        List<string> IResourceUsageSource.GetVisibleColumns()
        {
            ValidateResourceColumns(null, CurrentResourceUsageColumns);
            return CurrentResourceUsageColumns;
        }

        /// <summary>
        /// Returns the list that the resource detail add and remove methods change.
        /// </summary>
        List<string> IResourceUsageSource.GetDetails()
        {
            return ResourceUsageDetails;
        }
        #endregion
        #endregion

        #region GANTT_CHART_VIEW
        #region GANTT_CHART_TOOLSTRIP

        private void selectProjectsToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbar button and any other caller share SelectProjects.
            SelectProjects();
        }

        /// <summary>
        /// Select and open/close projects
        /// </summary>
        private void SelectProjects()
        {
            // The dialog is prefilled with the current projects: server projects are wrapped by
            // their server resource and the rest by file name. MinimumProjectsRequired stops the
            // user from confirming an empty selection. On cancel nothing changes and the event
            // handlers stay attached.
            using (ProjectSelectionDialog psd = new ProjectSelectionDialog())
            {
                psd.Description = "Select projects to show in this viewer:";
                psd.MinimumProjectsRequired = 1;
                List<ProjectSelectionDialog.ProjectWrapper> wrappedprojs = new List<ProjectSelectionDialog.ProjectWrapper>();
                if (DMPs != null)
                {
                    foreach (DataManagerProject projView in DMPs)
                    {
                        ProjectSelectionDialog.ProjectWrapper wrappedproj = null;
                        if (projView.IsServerResource())
                        {
                            wrappedproj = new ProjectSelectionDialog.ProjectWrapper(projView.GetServerResource());
                        }
                        else
                        {
                            wrappedproj = new ProjectSelectionDialog.ProjectWrapper(projView.FileName);
                        }
                        wrappedprojs.Add(wrappedproj);
                    }
                }
                psd.SelectedProjects = wrappedprojs;

                // Handlers are detached from the old projects before DMPs is replaced. Once the
                // list is swapped, those objects are no longer reachable from here and could not
                // be detached later.
                if (psd.ShowDialog(this) == DialogResult.OK)
                {
                    // unregister the DMP Tx events.
                    if (DMPs != null)
                    {
                        foreach (DataManagerProject projView in DMPs)
                        {
                            projView.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                        }
                    }

                    wrappedprojs = psd.SelectedProjects;
                    List<DataManagerProject> newDMPs = new List<DataManagerProject>();
                    DataManagerProject newdmp = null;
                    // Every selected entry goes through DataManagerProject.Creator, including
                    // projects that were already open, so the new list holds new objects. A path
                    // is used first, otherwise the server resource's file name.
                    foreach (ProjectSelectionDialog.ProjectWrapper wrps in wrappedprojs)
                    {
                        if (wrps.path != null)
                        {
                            newdmp = DataManagerProject.Creator(wrps.path, UserAccountServer.CurrentUser);
                        }
                        else if (wrps.resource != null)
                        {
                            newdmp = DataManagerProject.Creator(wrps.resource.Filename, UserAccountServer.CurrentUser);
                        }
                        newDMPs.Add(newdmp);
                    }
                    DMPs = newDMPs;

                    // The old handlers were just removed, so the flag is cleared before
                    // DMB_InitializeAsync starts loading the new list.
                    this.registeredForTransactions = false;
                    this.DMB_InitializeAsync();
                }
            }
        }


        /// <summary>
        /// Each goto, zoom and search handler below returns silently when the premium feature is
        /// not allowed, with no message to the user.
        /// </summary>
        private void ganttGotoToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // The Gantt chart jumps to the task selected in the task view, while the usage
            // controls' GotoTask takes no argument.
            ganttControl1.GotoTask(QDV.SelectedTask);
        }

        private void taskUsageGotoToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // The task usage control decides by itself which task to scroll to.
            this.taskUsageControl1.GotoTask();
        }

        private void resourceUsageGotoToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Same as the task usage goto, on the resource usage control.
            this.resourceUsageControl1.GotoTask();
        }

        private void resourceUsageGotoOverallocatedToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // GotoOverallocatedTask returns false when it finds nothing to jump to, and the user
            // is told no overallocated resource was found.
            if (!this.resourceUsageControl1.GotoOverallocatedTask())
            {
                MessageBoxPlus.Show(this, "No overallocated resources found.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void calendarGotoToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // For the calendar, goto opens the control's dialog so the user can pick where to go.
            this.calendarControl1.ShowCalendarDialog(CalendarControl.ICalendarDialog.GOTO);
        }

        private void ganttGotoCurrentDateToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // DateTime.Now is the local clock time, so the view scrolls to the user's current
            // local date.
            ganttControl1.GotoDate(DateTime.Now);
        }

        private void taskUsageGotoCurrentDateToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Same jump to now, on the task usage timeline.
            this.taskUsageControl1.GotoDate(DateTime.Now);
        }

        private void resourceUsageGotoCurrentDateToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Same jump to now, on the resource usage timeline.
            this.resourceUsageControl1.GotoDate(DateTime.Now);
        }

        private void calendarGotoCurrentDateToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Same jump to now, on the calendar.
            this.calendarControl1.GotoDate(DateTime.Now);
        }

        private void ganttZoomInToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zoom steps are handled by the Gantt control; this handler only gates and forwards.
            ganttControl1.ZoomIn();
        }

        private void ganttZoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zooms the Gantt chart out by one step.
            ganttControl1.ZoomOut();
        }

        private void taskUsageZoomInToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zooms the task usage control in.
            this.taskUsageControl1.ZoomIn();
        }

        private void taskUsageZoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zooms the task usage control out.
            this.taskUsageControl1.ZoomOut();
        }

        private void resourceUsageZoomInToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zooms the resource usage control in.
            this.resourceUsageControl1.ZoomIn();
        }

        private void resourceUsageZoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zooms the resource usage control out.
            this.resourceUsageControl1.ZoomOut();
        }

        private void calendarZoomInToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zooms the calendar in.
            this.calendarControl1.ZoomIn();
        }

        private void calendarZoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Zooms the calendar out.
            this.calendarControl1.ZoomOut();
        }

        private void ganttSearchToolStripTextBox_SearchEvent(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // An empty box skips the search altogether. Otherwise a false result from QDV.Search
            // shows a message that repeats the search text.
            if (!this.ganttSearchToolStripTextBox.Empty && !QDV.Search(this.ganttSearchToolStripTextBox.Text))
            {
                MessageBoxPlus.Show(this, "'" + this.ganttSearchToolStripTextBox.Text + "' not found in the task view.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void resourceSearchToolStripTextBox_SearchEvent(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Same flow as the task search, run against QDVResource for the resource view.
            if (!this.resourceSearchToolStripTextBox.Empty && !QDVResource.Search(this.resourceSearchToolStripTextBox.Text))
            {
                MessageBoxPlus.Show(this, "'" + this.resourceSearchToolStripTextBox.Text + "' not found in the resource view.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void taskUsageSearchToolStripTextBox_SearchEvent(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Searches the task usage view's QDVTU, with the same empty check and not-found
            // message.
            if (!this.taskUsageSearchToolStripTextBox.Empty && !QDVTU.Search(this.taskUsageSearchToolStripTextBox.Text))
            {
                MessageBoxPlus.Show(this, "'" + this.taskUsageSearchToolStripTextBox.Text + "' not found in the task usage view.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void resourceUsageSearchToolStripTextBox_SearchEvent(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }
            // Searches the resource usage view's QDVRU, with the same empty check and not-found
            // message.
            if (!this.resourceUsageSearchToolStripTextBox.Empty && !QDVRU.Search(this.resourceUsageSearchToolStripTextBox.Text))
            {
                MessageBoxPlus.Show(this, "'" + this.resourceUsageSearchToolStripTextBox.Text + "' not found in the resource usage view.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #endregion

        #region SEARCH
        /// <summary>
        /// Routes the shared search command to the search handler of the current View, passing this
        /// and EventArgs.Empty. The feature gate inside those handlers therefore also applies here.
        /// </summary>
        public override void Search()
        {
            switch (View)
            {
                // Views not listed below do nothing.
                default:
                    return;
                case ProjectViews.TASK_GANTT_VIEW:
                    this.ganttSearchToolStripTextBox_SearchEvent(this, EventArgs.Empty);
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    this.resourceSearchToolStripTextBox_SearchEvent(this, EventArgs.Empty);
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    this.taskUsageSearchToolStripTextBox_SearchEvent(this, EventArgs.Empty);
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    this.resourceUsageSearchToolStripTextBox_SearchEvent(this, EventArgs.Empty);
                    break;
                // The calendar and dashboard views have no search box, so the command is ignored
                // for them.
                case ProjectViews.CALENDAR_VIEW:
                    break;
                case ProjectViews.DASHBOARD_VIEW:
                    break;
            }
        }
        #endregion
    }
}
