/*
 * Handles a project monitor control's grouping, export and tab switching, all driven by the
 * current view. Grouping keeps one active GroupBy in ProjGroup and one stored group per view.
 * Every switch sets oldGroup before ProjGroup and then calls ProjectGroupChanged, which moves the
 * change-event handler from the old group to the new one, rebuilds the group combo box and writes
 * the group back to that view's field. Export walks the visible rows of the current view's grid
 * and collects tasks, resources and projects for an ExportDataManager. The tab handlers save the
 * selected task into the shared task field when a tab is left and restore it when a tab is
 * entered. The calendar source filters tasks through the calendar quick filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using MelnoTia.Windows.PInvokes;
using LumenWorks.Framework.IO.Csv;
using SharePointLibrary;
using MelnoTia.LiveProject;
using System.Globalization;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {
        /// <summary>
        /// Clears highlights on both the Gantt grid and the calendar; each target is null-checked
        /// on its own, so either control can be missing without stopping the other.
        /// </summary>
        private void clearHighlightsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (QDV != null)
                QDV.ClearTaskHighlights();
            if (calendarControl1 != null)
                calendarControl1.ClearTaskHighlights();
        }

        /// <summary>
        /// Clears highlights only for the task held in the shared task field, the one saved by
        /// tabControl1_Deselected; the calendar needs it passed as an ICalendarTask.
        /// </summary>
        private void clearAlarmHighlightsForTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (QDV != null)
                QDV.ClearTaskHighlights(task);
            if (calendarControl1 != null)
                calendarControl1.ClearTaskHighlights((ICalendarTask)task);
        }

        /// <summary>
        /// Reset to false each time the group combo box is rebuilt, so the next
        /// SelectedIndexChanged is treated as initialisation rather than as a user's choice; set to
        /// true once that first event has been handled.
        /// </summary>
        private bool groupInitialized = false;
        private void groupToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first change after a rebuild re-selects ProjGroup and resizes the drop-down
            // without switching groups; only later changes, with the flag true, reach the else
            // branch.
            if (!groupInitialized && ProjGroup != null)
            {
                groupToolStripComboBox.SelectedItem = ProjGroup;
                CommonFunctions.SetComboBoxDropDownSize(this, groupToolStripComboBox.ComboBox);
                groupInitialized = true;
            }
            else if (groupToolStripComboBox.SelectedItem != null && groupToolStripComboBox.SelectedItem != ProjGroup)
            {
                // Stores the choice in the newGroup field and closes the context menu; ProjGroup
                // itself is not changed here.
                newGroup = (GroupBy)groupToolStripComboBox.SelectedItem;
                CloseContextMenu();
            }
        }

        /// <summary>
        /// oldGroup must be set before ProjGroup is replaced, because ProjectGroupChanged uses
        /// oldGroup to detach the event handler from the group being dropped.
        /// </summary>
        private void ResetGroup()
        {
            oldGroup = ProjGroup;
            ProjGroup = GetDefaultProjectGroup();
            ProjectGroupChanged();
        }

        private void editGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditGroups();
        }

        /// <summary>
        /// Task-based views open task group setup and the two resource views open resource group
        /// setup; any other view does nothing. Calendar, dashboard and customer views still reach
        /// task setup, although IsGroupVisible lists no groups for them.
        /// </summary>
        private void EditGroups()
        {
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                case ProjectViews.CALENDAR_VIEW:
                case ProjectViews.DASHBOARD_VIEW:
                case ProjectViews.TASK_USAGE_VIEW:
                case ProjectViews.CUSTOMER_VIEW:
                    ProjectOrganizer.SetupTaskGroups();
                    break;
                case ProjectViews.RESOURCE_VIEW:
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    ProjectOrganizer.SetupResourceGroups();
                    break;
            }
        }

        private void EditGroup()
        {
            if (ProjGroup != null)
            {
                // This local newGroup hides the field of the same name that the combo box handler
                // sets. A null result or the same group leaves ProjGroup unchanged.
                GroupBy newGroup = ProjGroup.Edit(false);
                if (newGroup != null && newGroup != ProjGroup)
                {
                    oldGroup = ProjGroup;
                    ProjGroup = newGroup;
                    ProjectGroupChanged();
                }
                // Runs whether or not the group was switched, so the menus are rebuilt after every
                // edit, even when Edit returns null.
                ProjectGroupsChanged();
            }
        }

        /// <summary>
        /// Shows the group name cut to 25 characters by GetTruncatedString inside "Group [...]", or
        /// groupNotActiveStr when there is no group. IsGroupActive fills groupDescription by
        /// reference, and it is appended to the tooltip text.
        /// </summary>
        private void UpdateGroupButton()
        {
            if (ProjGroup != null)
                groupsButton.Text = "Group [" + CommonFunctions.GetTruncatedString(ProjGroup.Name, 25) + "]";
            else
                groupsButton.Text = groupNotActiveStr;
            IsGroupActive(ref groupDescription);
            string s = "Click here to configure the groups for this viewer or choose a " + System.Environment.NewLine +
                "Group to apply from the dropdown." + System.Environment.NewLine + System.Environment.NewLine + groupDescription;
            toolTipPlus1.Register(groupsButton, s);
        }

        /// <summary>
        /// Called last on every tab change. The four grouped views load their stored group and
        /// enable the button; every other view gets the default task group and a disabled button.
        /// The drop-down and combo box are then rebuilt without refreshing the viewer.
        /// </summary>
        private void UpdateGroupBasedOnView()
        {
            // Recorded so that ProjectGroupChanged can detach the handler from the group that was
            // active before the view switch.
            oldGroup = ProjGroup;
            ToolStripMenuItem mi;
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    ProjGroup = GanttGroup;
                    groupsButton.Enabled = true;
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    ProjGroup = TaskUsageGroup;
                    groupsButton.Enabled = true;
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    ProjGroup = ResourceUsageGroup;
                    groupsButton.Enabled = true;
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    ProjGroup = ResourceGroup;
                    groupsButton.Enabled = true;
                    break;
                default:
                    ProjGroup = ProjectOrganizer.GetDefaultProjectTaskGroup();
                    groupsButton.Enabled = false;
                    break;
            }
            // Cleared first so that switching views again and again does not pile up duplicate
            // menu items.
            CommonFunctions.ClearToolStripItemCollection(groupsButton.DropDownItems);
            foreach (GroupBy group in ProjectOrganizer.AllGroups)
            {
                if (IsGroupVisible(group))
                {
                    mi = new ToolStripMenuItem(group.Name);
                    // The Tag carries the GroupBy object itself, so a clicked menu item leads back
                    // to its group and not just to its name.
                    mi.Tag = group;
                    groupsButton.DropDownItems.Add(mi);
                }
            }
            // Passing false skips refresh(); the tab change that calls this already loads or
            // activates the view.
            ProjectGroupChanged(false);
            UpdateGroupButton();
        }

        /// <summary>
        /// Default overload: applies the group change and refreshes the viewer.
        /// </summary>
        private void ProjectGroupChanged()
        {
            ProjectGroupChanged(true);
        }

        /// <summary>
        /// The handler is moved only when oldGroup is set. oldGroup is cleared at once, so a second
        /// call does not detach again. On the new group, -= runs before += so the handler is never
        /// attached twice, for example when the old and new group are the same object. When
        /// oldGroup is null, no event wiring changes.
        /// </summary>
        private void ProjectGroupChanged(bool refreshViewer)
        {
            if (oldGroup != null)
            {
                oldGroup.ProjectGroupChangedEvent -= new GroupBy.ProjectGroupChangedEventHandler(ProjectGroupChanged);
                oldGroup = null;
                if (ProjGroup != null)
                {
                    ProjGroup.ProjectGroupChangedEvent -= new GroupBy.ProjectGroupChangedEventHandler(ProjectGroupChanged);
                    ProjGroup.ProjectGroupChangedEvent += new GroupBy.ProjectGroupChangedEventHandler(ProjectGroupChanged);
                }
            }
            if (groupToolStripComboBox.ComboBox != null)
            {
                // Cleared before the rebuild so that the SelectedIndexChanged raised by setting
                // SelectedItem below counts as initialisation and does not record a new user
                // choice.
                groupInitialized = false;
                CommonFunctions.ClearToolStrip(groupToolStripComboBox);
                foreach (GroupBy group in ProjectOrganizer.AllGroups)
                {
                    if (IsGroupVisible(group))
                    {
                        groupToolStripComboBox.Items.Add(group);
                    }
                }
                groupToolStripComboBox.SelectedItem = ProjGroup;
            }
            // Writes the active group back to the current view's field, so UpdateGroupBasedOnView
            // restores it when the user returns to this tab. Other views keep no group of their
            // own.
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    GanttGroup = ProjGroup;
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    TaskUsageGroup = ProjGroup;
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    ResourceUsageGroup = ProjGroup;
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    ResourceGroup = ProjGroup;
                    break;
            }
            if (refreshViewer)
                refresh();
        }

        /// <summary>
        /// Rebuilds both the drop-down menu and the combo box from AllGroups after groups are
        /// added, edited or removed.
        /// </summary>
        private void ProjectGroupsChanged()
        {
            CommonFunctions.ClearToolStripItemCollection(groupsButton.DropDownItems);
            ToolStripMenuItem mi;
            foreach (GroupBy group in ProjectOrganizer.AllGroups)
            {
                if (IsGroupVisible(group))
                {
                    mi = new ToolStripMenuItem(group.Name);
                    mi.Tag = group;
                    groupsButton.DropDownItems.Add(mi);
                }
            }
            if (groupToolStripComboBox.ComboBox != null)
            {
                groupInitialized = false;
                CommonFunctions.ClearToolStrip(groupToolStripComboBox);
                foreach (GroupBy group in ProjectOrganizer.AllGroups)
                {
                    if (IsGroupVisible(group))
                    {
                        groupToolStripComboBox.Items.Add(group);
                    }
                }
                // If the active group is no longer listed, for example because it was deleted or
                // does not match this view, the view falls back to its default group and
                // ProjectGroupChanged refreshes the viewer. This fallback runs only when the combo
                // box exists. In views where IsGroupVisible hides every group, the list is always
                // empty, so the default is applied and a refresh follows on each call.
                if (groupToolStripComboBox.Items.Contains(ProjGroup))
                    groupToolStripComboBox.SelectedItem = ProjGroup;
                else
                {
                    oldGroup = ProjGroup;
                    ProjGroup = GetDefaultProjectGroup();
                    groupToolStripComboBox.SelectedItem = ProjGroup;
                    ProjectGroupChanged();
                }
            }
            UpdateGroupButton();
        }

        /// <summary>
        /// RESOURCE_VIEW and RESOURCE_USAGE_VIEW get the resource default. Every other view
        /// gets the task default.
        /// </summary>
        private GroupBy GetDefaultProjectGroup()
        {
            if (View == ProjectViews.RESOURCE_VIEW || View == ProjectViews.RESOURCE_USAGE_VIEW)
                return ProjectOrganizer.GetDefaultProjectResourceGroup();
            else
                return ProjectOrganizer.GetDefaultProjectTaskGroup();
        }

        /// <summary>
        /// A group is listed only when its GroupByTask flag matches the view: true for the Gantt
        /// and task usage views, false for the resource and resource usage views. Every other view
        /// lists no groups.
        /// </summary>
        private bool IsGroupVisible(GroupBy group)
        {
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                case ProjectViews.TASK_USAGE_VIEW:
                    return group.GroupByTask;
                case ProjectViews.RESOURCE_VIEW:
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    return !group.GroupByTask;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds three new lists from the current view's grid; views outside the five handled here
        /// get empty lists. For each row, the ExportActions filter runs first, then hidden rows,
        /// null items and group headers are skipped. The row's item is added as a clone, its
        /// project is added once, and the related items reached through assignments are added once
        /// each, matched by unique ID. Example: row A selected, row B not, row C selected but
        /// hidden. Selected gives A, Unselected gives B, All gives A and B, and C never appears.
        /// </summary>
        private void BuildExportSources(MonitorControlProject2.ExportActions exportGroup,
            out List<IMailTemplateObject> TaskSourceForMail,
            out List<IMailTemplateObject> ResourceSourceForMail,
            out List<IMailTemplateObject> ProjectSourceForMail)
        {
            TaskSourceForMail = new List<IMailTemplateObject>();
            ResourceSourceForMail = new List<IMailTemplateObject>();
            ProjectSourceForMail = new List<IMailTemplateObject>();

            if (View == DashBoard.MonitorControlProject2.ProjectViews.TASK_GANTT_VIEW)
            {
                List<DataGridViewRow> selectedrows = QDV.GetSelectedRows();
                bool selected = false;
                for (int i = 0; i < QDV.Rows.Count; i++)
                {
                    // Membership is checked against the grid's selection list for each row; All
                    // matches neither skip condition, so every row passes this filter.
                    selected = selectedrows.Contains(QDV.Rows[i]);
                    if (exportGroup == DashBoard.MonitorControlProject2.ExportActions.Selected && !selected
                        || exportGroup == DashBoard.MonitorControlProject2.ExportActions.Unselected && selected)
                        continue;   // skip all not wanted rows all the time
                    if (QDV.Rows[i].Visible)
                    {
                        // Task views look up the item by the row's Index, while the resource
                        // branches below pass the loop counter i.
                        DMPTask task = QDV.GetTask(QDV.Rows[i].Index);
                        if (task == null)
                            continue;
                        // Group header rows stand for groups, not real tasks, so they are left out
                        // of the export.
                        if (task.IsGroupHeader || TaskSourceForMail.Contains(task))
                            continue;
                        // The list holds the object returned by Clone(), not the grid's own task
                        // instance.
                        TaskSourceForMail.Add((DMPTask)task.Clone());
                        // A project is added once, however many of its tasks are exported; here
                        // the Contains check uses the project object itself.
                        if (!ProjectSourceForMail.Contains(task.DMP.GetProject()))
                            ProjectSourceForMail.Add(task.DMP.GetProject());
                        List<DMPAssignment> assignements = task.TaskResourceAssignments;
                        foreach (DMPAssignment ass in assignements)
                        {
                            DMPResource res = ass.Resource;
                            // Resources are matched by ResourceUniqueID, so a resource assigned to
                            // three exported tasks is added once. The cast holds because this
                            // method only ever adds DMPResource clones to this list.
                            if (res != null && !ResourceSourceForMail.Exists(delegate(IMailTemplateObject R) { return res.ResourceUniqueID == ((DMPResource)R).ResourceUniqueID; }))
                            {
                                ResourceSourceForMail.Add((DMPResource)res.Clone());
                            }
                        }
                    }
                }
            }
            else if (View == DashBoard.MonitorControlProject2.ProjectViews.TASK_USAGE_VIEW)
            {
                // Same steps as the Gantt branch, applied to the task usage grid.
                List<DataGridViewRow> selectedrows = QDVTU.GetSelectedRows();
                bool selected = false;
                for (int i = 0; i < QDVTU.Rows.Count; i++)
                {
                    selected = selectedrows.Contains(QDVTU.Rows[i]);
                    if (exportGroup == DashBoard.MonitorControlProject2.ExportActions.Selected && !selected
                        || exportGroup == DashBoard.MonitorControlProject2.ExportActions.Unselected && selected)
                        continue;   // skip all not wanted rows all the time

                    if (QDVTU.Rows[i].Visible)
                    {
                        DMPTask task = QDVTU.GetTask(QDVTU.Rows[i].Index);
                        if (task == null)
                            continue;
                        if (task.IsGroupHeader || TaskSourceForMail.Contains(task))
                            continue;
                        TaskSourceForMail.Add((DMPTask)task.Clone());
                        if (!ProjectSourceForMail.Contains(task.DMP.GetProject()))
                            ProjectSourceForMail.Add(task.DMP.GetProject());
                        List<DMPAssignment> assignements = task.TaskResourceAssignments;
                        foreach (DMPAssignment ass in assignements)
                        {
                            DMPResource res = ass.Resource;
                            if (res != null && !ResourceSourceForMail.Exists(delegate(IMailTemplateObject R) { return res.ResourceUniqueID == ((DMPResource)R).ResourceUniqueID; }))
                            {
                                ResourceSourceForMail.Add((DMPResource)res.Clone());
                            }
                        }
                    }
                }
            }
            else if (View == DashBoard.MonitorControlProject2.ProjectViews.RESOURCE_VIEW)
            {
                // The resource branches work the other way round: resources come from the rows,
                // and tasks are gathered from each resource's assignments, matched by
                // TaskUniqueID.
                List<DataGridViewRow> selectedrows = QDVResource.GetSelectedRows();
                bool selected = false;
                for (int i = 0; i < QDVResource.Rows.Count; i++)
                {
                    selected = selectedrows.Contains(QDVResource.Rows[i]);
                    if (exportGroup == DashBoard.MonitorControlProject2.ExportActions.Selected && !selected
                        || exportGroup == DashBoard.MonitorControlProject2.ExportActions.Unselected && selected)
                        continue;   // skip all not wanted rows all the time

                    if (QDVResource.Rows[i].Visible)
                    {
                        // Passes the loop counter straight in as the row index.
                        DMPResource resource = QDVResource.GetResource(i);
                        if (resource == null)
                            continue;
                        if (resource.IsGroupHeader || ResourceSourceForMail.Contains(resource))
                            continue;
                        ResourceSourceForMail.Add((DMPResource)resource.Clone());
                        if (!ProjectSourceForMail.Contains(resource.DMP.GetProject()))
                            ProjectSourceForMail.Add(resource.DMP.GetProject());
                        List<DMPAssignment> assigns = resource.TaskResourceAssignments;
                        foreach (DMPAssignment ass in assigns)
                        {
                            DMPTask task = ass.Task;
                            // Tasks are matched by TaskUniqueID, so a task shared by several
                            // exported resources is added once; the cast holds because only
                            // DMPTask clones enter this list.
                            if (task != null && !TaskSourceForMail.Exists(delegate(IMailTemplateObject T) { return task.TaskUniqueID == ((DMPTask)T).TaskUniqueID; }))
                            {
                                TaskSourceForMail.Add((DMPTask)task.Clone());
                            }
                        }
                    }
                }
            }
            else if (View == DashBoard.MonitorControlProject2.ProjectViews.RESOURCE_USAGE_VIEW)
            {
                // Same steps as the resource branch, applied to the resource usage grid.
                List<DataGridViewRow> selectedrows = QDVRU.GetSelectedRows();
                bool selected = false;
                for (int i = 0; i < QDVRU.Rows.Count; i++)
                {
                    selected = selectedrows.Contains(QDVRU.Rows[i]);
                    if (exportGroup == DashBoard.MonitorControlProject2.ExportActions.Selected && !selected
                        || exportGroup == DashBoard.MonitorControlProject2.ExportActions.Unselected && selected)
                        continue;   // skip all not wanted rows all the time

                    if (QDVRU.Rows[i].Visible)
                    {
                        DMPResource resource = QDVRU.GetResource(i);
                        if (resource == null)
                            continue;
                        if (resource.IsGroupHeader || ResourceSourceForMail.Contains(resource))
                            continue;
                        ResourceSourceForMail.Add((DMPResource)resource.Clone());
                        if (!ProjectSourceForMail.Contains(resource.DMP.GetProject()))
                            ProjectSourceForMail.Add(resource.DMP.GetProject());
                        List<DMPAssignment> assigns = resource.TaskResourceAssignments;
                        foreach (DMPAssignment ass in assigns)
                        {
                            DMPTask task = ass.Task;
                            if (task != null && !TaskSourceForMail.Exists(delegate(IMailTemplateObject T) { return task.TaskUniqueID == ((DMPTask)T).TaskUniqueID; }))
                            {
                                TaskSourceForMail.Add((DMPTask)task.Clone());
                            }
                        }
                    }
                }
            }
            else if (View == DashBoard.MonitorControlProject2.ProjectViews.CUSTOMER_VIEW)
            {
                // Same steps as the Gantt branch, applied to the customer grid.
                List<DataGridViewRow> selectedrows = CustomerQDV.GetSelectedRows();
                bool selected = false;
                for (int i = 0; i < CustomerQDV.Rows.Count; i++)
                {
                    selected = selectedrows.Contains(CustomerQDV.Rows[i]);
                    if (exportGroup == DashBoard.MonitorControlProject2.ExportActions.Selected && !selected
                        || exportGroup == DashBoard.MonitorControlProject2.ExportActions.Unselected && selected)
                        continue;   // skip all not wanted rows all the time
                    if (CustomerQDV.Rows[i].Visible)
                    {
                        DMPTask task = CustomerQDV.GetTask(CustomerQDV.Rows[i].Index);
                        if (task == null)
                            continue;
                        if (task.IsGroupHeader || TaskSourceForMail.Contains(task))
                            continue;
                        TaskSourceForMail.Add((DMPTask)task.Clone());
                        if (!ProjectSourceForMail.Contains(task.DMP.GetProject()))
                            ProjectSourceForMail.Add(task.DMP.GetProject());
                        List<DMPAssignment> assignements = task.TaskResourceAssignments;
                        foreach (DMPAssignment ass in assignements)
                        {
                            DMPResource res = ass.Resource;
                            if (res != null && !ResourceSourceForMail.Exists(delegate(IMailTemplateObject R) { return res.ResourceUniqueID == ((DMPResource)R).ResourceUniqueID; }))
                            {
                                ResourceSourceForMail.Add((DMPResource)res.Clone());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the export sources, fills in missing resource e-mail addresses, copies the
        /// visible columns of all four grids, adds customer-view overrides, and hands everything,
        /// together with DMBs, to PerformExport.
        /// </summary>
        private void Export2Manager(ExportDataManager.EXPORTTYPES ExportType, DashBoard.MonitorControlProject2.ExportActions exportGroup)
        {
            // create export data manager
            ExportDataManager export = new ExportDataManager();
            List<IMailTemplateObject> TaskSourceForMail;
            List<IMailTemplateObject> ResourceSourceForMail;
            List<IMailTemplateObject> ProjectSourceForMail;
            BuildExportSources(exportGroup, out TaskSourceForMail, out ResourceSourceForMail, out ProjectSourceForMail);
            // Entries are cast to DMPResource; BuildExportSources only puts DMPResource clones in
            // this list.
            foreach (DMPResource resource in ResourceSourceForMail)
            {
                // A null or empty address is replaced by the resource name; an address made only
                // of spaces is kept as it is.
                if (resource.ResourceEmailAddress == null || resource.ResourceEmailAddress == string.Empty)
                    resource.ResourceEmailAddress = resource.ResourceName;
            }

            // The columns of all four grids are passed whatever the current view is, so the export
            // has column sets for tasks, resources and both usage views.
            export.ViewerTaskColumns = QDV.GetVisibleColumns();
            export.ViewerResourceColumns = QDVResource.GetVisibleColumns();
            export.ViewerTaskUsageColumns = QDVTU.GetVisibleColumns();
            export.ViewerResourceUsageColumns = QDVRU.GetVisibleColumns();
            // Applied after the defaults, so in the customer view both the task and task usage
            // column sets come from the customer grid, together with its colour rules and the
            // inherit-default-colours setting.
            if (View == MonitorControlProject2.ProjectViews.CUSTOMER_VIEW)
            {
                export.ViewerTaskColumns = CustomerQDV.GetVisibleColumns();
                export.ViewerTaskUsageColumns = CustomerQDV.GetVisibleColumns();
                export.ViewerColorRules = customerColors;
                export.ViewerInheritsDefaultColors = DashBoard.Properties.Settings.Default.CustomerTabInheritDefaultColors;
            }
            // this is the list of DMPs (those projects that are selected to export)
            // note: this version works for both 'all' or 'only selected' calls
            export.PerformExport(ExportType, TaskSourceForMail, ResourceSourceForMail, ProjectSourceForMail, DMBs);
        }

        /// <summary>
        /// Each export menu handler passes one fixed export type and one row scope; the nine
        /// handlers cover PowerPoint, CSV and Excel with the Selected, Unselected and All scopes.
        /// </summary>
        private void exportSelectedToPowerPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.POWERPOINT, ExportActions.Selected);
        }

        private void PowerPointUnselectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.POWERPOINT, ExportActions.Unselected);
        }

        private void PowerPointAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.POWERPOINT, ExportActions.All);
        }

        /// <summary>
        /// CSV export handlers, same pattern as the PowerPoint handlers above.
        /// </summary>
        private void CSVSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.CSV, ExportActions.Selected);
        }

        private void CSVUnselectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.CSV, ExportActions.Unselected);
        }

        private void CSVAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.CSV, ExportActions.All);
        }

        /// <summary>
        /// Excel export handlers, same pattern as the PowerPoint handlers above.
        /// </summary>
        private void excelAllToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.EXCEL, ExportActions.All);
        }

        private void excelUnselectedToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.EXCEL, ExportActions.Unselected);
        }

        private void excelSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Export2Manager(ExportDataManager.EXPORTTYPES.EXCEL, ExportActions.Selected);
        }
        #region calendar view
        /// <summary>
        /// With a premium licence, the calendar toolstrip and control are enabled and the upgrade
        /// panel is hidden; otherwise both are disabled and the upgrade panel is shown and
        /// reloaded. In both cases the calendar is loaded only while calendarViewLoaded is false.
        /// </summary>
        private void CalendarPageActivated()
        {
            if (LicenseController.IsPremium())
            {
                calendarToolStrip.Enabled = true;
                calendarUpgradePromptPanel.Visible = false;
                calendarControl1.Enabled = true;
            }
            else
            {
                calendarToolStrip.Enabled = false;
                calendarUpgradePromptPanel.Visible = true;
                calendarUpgradePromptPanel.Reload();
                calendarControl1.Enabled = false;
            }
            if (!calendarViewLoaded)
                refreshCalendarView();
        }
        /// <summary>
        /// Starts the licence purchase with a fixed product key string.
        /// </summary>
        private void freeViewerLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.Purchase("projectviewerfree");
        }

        private void compareLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.CompareVersions();
        }

        /// <summary>
        /// Copies the menu item's checked state into the calendar's FitToWindow setting.
        /// </summary>
        private void fitToWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calendarControl1.FitToWindow = fitToWindowToolStripMenuItem.Checked;
        }

        private void taskListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each calendar menu item opens one kind of calendar dialog, chosen by the
            // ICalendarDialog value passed in.
            calendarControl1.ShowCalendarDialog(global::DashBoard.CalendarControl.ICalendarDialog.TASKLIST);
        }

        private void gotoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calendarControl1.ShowCalendarDialog(global::DashBoard.CalendarControl.ICalendarDialog.GOTO);
        }

        private void calendarTimeScaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calendarControl1.ShowCalendarDialog(global::DashBoard.CalendarControl.ICalendarDialog.TIMESCALE);
        }

        private void calendarTextStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calendarControl1.ShowCalendarDialog(global::DashBoard.CalendarControl.ICalendarDialog.TEXT_STYLES);
        }

        private void calendarBarStylestoolStripMenuItem_Click(object sender, EventArgs e)
        {
            calendarControl1.ShowCalendarDialog(global::DashBoard.CalendarControl.ICalendarDialog.BAR_STYLES);
        }

        private void calendarZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calendarControl1.ShowCalendarDialog(global::DashBoard.CalendarControl.ICalendarDialog.ZOOM);
        }

        #endregion

        /// <summary>
        /// Labels are updated first. The task and resource tabs load their data only the first
        /// time, checked by their loaded flags; the other tabs call their own activation methods.
        /// UpdateGroupBasedOnView runs for every tab, so the group controls follow the new tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLabels();

            if (tabControl1.SelectedTab == tasksTabPage)
            {
                if (!taskViewLoaded)
                    refreshTaskView();
            }
            else if (tabControl1.SelectedTab == resourcesTabPage)
            {
                if (!resourceViewLoaded)
                    refreshResourceView();
            }
            else if (tabControl1.SelectedTab == calendarTabPage)
            {
                CalendarPageActivated();
            }
            else if (tabControl1.SelectedTab == dashboardTabPage)
            {
                DashboardPageActivated();
            }
            else if (tabControl1.SelectedTab == taskUsageTabPage)
            {
               TaskUsagePageActivated();
            }
            else if (tabControl1.SelectedTab == resourceUsageTabPage)
            {
                ResourceUsagePageActivated();
            }
            else if (tabControl1.SelectedTab == customerTabPage)
            {
                CustomerPageActivated();
            }

            UpdateGroupBasedOnView();
        }

        /// <summary>
        /// For the calendar, task and task usage tabs, pushes the shared task into that tab's
        /// control; other tabs are ignored. tabControl1_Selected sets the same value again.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (tabControl1.SelectedTab == calendarTabPage)
                calendarControl1.SelectedTask = task;
            else if (tabControl1.SelectedTab == tasksTabPage)
                QDV.SelectedTask = task;
            else if (tabControl1.SelectedTab == taskUsageTabPage)
                taskUsageControl1.SelectedTask = task;
        }

        /// <summary>
        /// Saves the selection of the tab being left into the shared task field, so the next tab
        /// can show the same task. The label is reset to its plain text, removing any "(Premium
        /// only)" suffix added on entry. The resource usage and dashboard tabs only reset their
        /// labels.
        /// </summary>
        private void tabControl1_Deselected(object sender, TabControlEventArgs e)
        {
            // Save the current selectedTask before leaving a Tab
            if (e.TabPage == calendarTabPage)
            {
                calendarTabPage.Text = "Calendar";
                task = (DMPTask)calendarControl1.SelectedTask;
            }
            else if (e.TabPage == tasksTabPage)
                task = QDV.SelectedTask;
            else if (e.TabPage == taskUsageTabPage)
            {
                taskUsageTabPage.Text = "Task Usage";
                task = taskUsageControl1.SelectedTask;
            }
            else if (e.TabPage == resourceUsageTabPage)
            {
                resourceUsageTabPage.Text = "Resource Usage";
            }
            else if (e.TabPage == dashboardTabPage)
            {
                dashboardTabPage.Text = "Dashboard";
            }
        }

        /// <summary>
        /// On a premium viewer trial the entered tab's label gets the "(Premium only)" suffix. The
        /// calendar, task and task usage tabs then select the saved task. Example: task X is
        /// selected in the Gantt view and the user opens the calendar; Deselected stores X and this
        /// handler selects X in the calendar.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // Restore the selected task if applicable
            if (tabControl1.SelectedTab == calendarTabPage)
            {
                if (LicenseController.IsPremiumViewerTrial())
                {
                    calendarTabPage.Text = "Calendar (Premium only)";
                }
                else
                {
                    calendarTabPage.Text = "Calendar";
                }
                calendarControl1.SelectedTask = task;
            }
            else if (tabControl1.SelectedTab == tasksTabPage)
                QDV.SelectedTask = task;
            else if (tabControl1.SelectedTab == taskUsageTabPage)
            {                
                if (LicenseController.IsPremiumViewerTrial())
                {
                    taskUsageTabPage.Text = "Task Usage (Premium only)";
                }
                else
                {
                    taskUsageTabPage.Text = "Task Usage";
                }
                taskUsageControl1.SelectedTask = task;
            }
            else if (tabControl1.SelectedTab == resourceUsageTabPage)
            {
                if (LicenseController.IsPremiumViewerTrial())
                {
                    resourceUsageTabPage.Text = "Resource Usage (Premium only)";
                }
                else
                {
                    resourceUsageTabPage.Text = "Resource Usage";
                }
            }
            else if (tabControl1.SelectedTab == dashboardTabPage)
            {
                if (LicenseController.IsPremiumViewerTrial())
                {
                    dashboardTabPage.Text = "Dashboard (Premium only)";
                }
                else
                {
                    dashboardTabPage.Text = "Dashboard";
                }
            }
        }
        #region ICalendarSource Members

        /// <summary>
        /// A null task list gives an empty result rather than null. The filter runs on a copy, so
        /// RemoveAll does not change the tasks collection, and ConvertAll only retypes each DMPTask
        /// as ICalendarTask. The lambda's task parameter hides the shared task field.
        /// </summary>
        List<ICalendarTask> ICalendarSource.GetVisibleTaskList()
        {
            if (tasks == null)
                return new List<ICalendarTask>();

            List<DMPTask> list = new List<DMPTask>(tasks);
            list.RemoveAll(task => !CalendarShowTask(task));
            return list.ConvertAll<ICalendarTask>(delegate(DMPTask T) { return T; });
        }

        /// <summary>
        /// Quick filters are told apart by reference. Null or the all-tasks filter shows every task
        /// ShowTask accepts. Completed requires exactly 100 percent, incomplete below 100 (a task
        /// at 99 counts as incomplete), and late and critical check status and flag. Any other
        /// filter is treated as something tasks are assigned to. Every branch also requires
        /// ShowTask.
        /// </summary>
        private bool CalendarShowTask(DMPTask task)
        {
            if (!task.IsGroupHeader)
            {
                if (calendarQuickFilter == null || calendarQuickFilter == allTasksQuickFilter)
                    return ShowTask(task);

                if (calendarQuickFilter == completedTasksQuickFilter)
                    return (task.TaskPercentComplete == 100 && ShowTask(task));

                if (calendarQuickFilter == incompleteTasksQuickFilter)
                    return (task.TaskPercentComplete < 100 && ShowTask(task));

                if (calendarQuickFilter == lateTasksQuickFilter)
                    return (task.TaskStatus.StatusType == DMPTaskStatus.STATUSTYPES.LATE && ShowTask(task));

                if (calendarQuickFilter == criticalTasksQuickFilter)
                    return (task.TaskCritical && ShowTask(task));

                return (task.IsAssignedTo(calendarQuickFilter) && ShowTask(task));
            }
            // A group header is shown when at least one of its grouped items is a DMPTask that
            // passes the filter. The check recurses, so nested headers work, and items that are
            // not tasks are ignored.
            return task.GroupedItems.Exists(delegate(DMBase obj) { return obj is DMPTask && CalendarShowTask((DMPTask)obj); });
        }
        /// <summary>
        /// Searches the projects in order and returns the first task with this ID; returns null
        /// when DMPs is null or no project has the ID.
        /// </summary>
        public ICalendarTask GetTaskByID(int ID)
        {
            if (DMPs != null)
                foreach (DataManagerProject dmp in DMPs)
                {
                    DMPTask t = dmp.GetTaskByID(ID);
                    if (t != null)
                        return t;
                }

            return null;
        }
        #endregion
    }
}
