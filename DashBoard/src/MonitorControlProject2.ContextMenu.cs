/*
 * Prepares the project monitor's shared context menu each time it opens, applies a filter or group
 * picked from it once it closes, and handles several of its items. ContextMenuOpening first resets
 * items to defaults. The current view then picks the grid (QDVPB), the target row (task, resource,
 * assignment) and the project (DMP). Project-level items follow from permissions and row-level
 * items from the target's pending changes, after which collaboration, basic-viewer and licence
 * overrides apply, and column-header items come last. The click handlers read those same fields,
 * so they act on whatever the most recent opening recorded. Failures during opening are logged
 * with a stage number, and the base handlers run at the end of both opening and closing.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using Microsoft.Office.Interop.MSProject;
using MS = Microsoft.Office.Interop.MSProject;
using Microsoft.Office.Interop.Excel;
using XL = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Microsoft.Web.Services3;
using LumenWorks.Framework.IO.Csv;
using System.Data.SqlTypes;
using ObraRo;
using Logging = ObraRo.Logging;
using BasicListManagementLibrary;
using FileTransferLibrary;
using ExplorerControlLibrary;
using ExceptionHandler;
using compress = System.IO.Compression;
using MelnoTia.Windows.PInvokes;

using RLS = LiveProjectRemoteServerLibrary;
using RLC = LiveProjectRemoteClientLibrary;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {
        /// <summary>
        /// Rebuilds all menu state on every opening. With context set, the row under the pointer is
        /// the target; otherwise the grid's selected item is. The base handler is always called.
        /// </summary>
        public override void ContextMenuOpening(bool context)
        {
            // Records how far setup got so the exception log can name the failing stage; the
            // dashboard and customer branches do not advance it, so failures there log the
            // preceding value.
            int step = 0;

            try
            {
                // With no project list loaded, the menu's items stay as the previous opening left
                // them and only the base handler runs; the return keeps that call from being made
                // a second time at the end of the method.
                if (DMPs == null)
                {
                    base.ContextMenuOpening(context);
                    return;
                }

                // At most one inline edit is cancelled per opening, checked in this order; an open
                // editor would otherwise keep its pending value while menu actions change the row.
                if (QDV.editedTask != null)
                    QDV.CancelInlineEdit();
                else if (QDVResource.editedResource != null)
                    QDVResource.CancelInlineEdit();
                else if (QDVTU.editedTask != null)
                    QDVTU.CancelInlineEdit();
                else if (QDVRU.editedResource != null)
                    QDVRU.CancelInlineEdit();
                else if (CustomerQDV.editedTask != null)
                    CustomerQDV.CancelInlineEdit();

                step = 1;

                // The NoteVault licence check decides the separator and the request-update item
                // together, so the two appear or disappear as a pair.
                notevaultToolStripSeparator.Visible = LicenseController.IsNoteVaultEnabled();
                requestUpdateToolStripMenuItem.Visible = LicenseController.IsNoteVaultEnabled();

                // Hidden by default; the DMP block below re-shows them only when the permission
                // checks pass.
                mailManagerToolStripMenuItem.Visible = false;
                secureProjectSettingsToolStripMenuItem.Visible = false;
                secureFileToolStripMenuItem.Visible = false;
                securityToolStripSeparator.Visible = false;

                // Only the enabled state of these two settings items is set here, and it needs
                // both a premium licence and a valid monitor; whether they are visible is decided
                // per view below.
                calendarSettingsToolStripMenuItem.Enabled = LicenseController.IsPremium() && IsMonitorValid;
                taskUsageSettingsToolStripMenuItem.Enabled = LicenseController.IsPremium() && IsMonitorValid;

                // Clearing completed suggestions only makes sense when accepted or rejected
                // changes are displayed.
                bool showControls = DashBoard.Properties.Settings.Default.ShowRejectedChanges || DashBoard.Properties.Settings.Default.ShowAcceptedChanges;

                // The all-rows clear item depends only on the display settings, not on any target
                // row, so it can show even in the dashboard or calendar view.
                clearAllCompletedSuggestionsToolStripMenuItem.Visible = showControls;

                // These suggestion items start hidden on every opening; the task and resource row
                // blocks further down re-show them only when the target row and cell qualify, and
                // manage-suggestions is decided in the project block.
                clearCompletedSuggestionsToolStripMenuItem.Visible = false;
                clearCompletedSuggestionToolStripMenuItem.Visible = false;
                cancelPendingSuggestionToolStripMenuItem.Visible = false;
                cancelPendingSuggestionsToolStripMenuItem.Visible = false;
                cancelPendingTaskToolStripMenuItem.Visible = false;
                cancelSuggestionsToolStripSeparator.Visible = false;
                manageSuggestionsToolStripMenuItem.Visible = false;

                // Re-shown only by the task row block, so resource rows and empty space never
                // offer clearing alarm highlights.
                clearAlarmHighlightsForTaskToolStripMenuItem.Visible = false;

                undeleteTaskToolStripMenuItem.Visible = false;

                // Export and its separator default to visible; the calendar and dashboard branches
                // and the basic viewer setting turn them off again.
                exportToolStripSeparator.Visible = true;
                ExportToolStripMenuItem.Visible = true;

                // The legend defaults to visible and is hidden again by the calendar, dashboard,
                // task usage and resource usage branches.
                ShowLegendToolStripMenuItem.Visible = true;

                // Bulk task editing is re-shown only by the Gantt branch.
                editTasksToolStripMenuItem.Visible = false;

                // Follows the portfolio setting, although the basic viewer block near the end can
                // still hide it.
                addToPortfolioToolStripMenuItem.Visible = DashBoard.Properties.Settings.Default.ShowProjectPortfolio;

                // Disabled by default so the calendar and dashboard, which have no columns, never
                // offer it; the grid views enable it when the monitor is valid.
                saveColumnsToolStripMenuItem.Enabled = false;
                // The check mark mirrors the calendar control's own setting at each opening rather
                // than being kept by the menu item itself.
                fitToWindowToolStripMenuItem.Checked = calendarControl1.FitToWindow;

                // Reset so click handlers never act on a cell from a previous opening.
                currentCell = null;
                
                // Defaults for views that do not set their own grid or project; most branches
                // narrow DMP to the selected item's project.
                QDVPB = QDV;
                DMP = DefaultDMP;

                step = 2;

                // Each branch clears selection fields that do not belong to its view, so handlers
                // cannot act on a row from another view.
                if (View == ProjectViews.RESOURCE_VIEW)
                {
                    step = 3;

                    task = null;
                    assignment = null;
                    resourceUsageRowItem = null;

                    QDVPB = QDVResource;

                    // In the resource view filters and alarms are disabled outright, regardless of
                    // monitor validity; the licence check near the end can only disable them,
                    // never enable them.
                    filtersToolStripMenuItem.Enabled = false;
                    alarmsToolStripMenuItem.Enabled = false;

                    saveColumnsToolStripMenuItem.Enabled = IsMonitorValid;
                    
                    addNewTaskToolStripMenuItem.Visible = false;
                    // The resource view is the only view that shows the add-resource item, and the
                    // collaboration check further down can still hide it.
                    addNewResourceToolStripMenuItem.Visible = true;

                    // None of the four view-specific settings items applies to the resource grid.
                    ganttSettingsToolStripMenuItem.Visible = false;
                    calendarSettingsToolStripMenuItem.Visible = false;
                    taskUsageSettingsToolStripMenuItem.Visible = false;
                    resourceUsageSettingsToolStripMenuItem.Visible = false;

                    // The separator's final state is assigned from whole after the row blocks, so
                    // this value does not last past this opening.
                    cancelSuggestionsToolStripSeparator.Visible = false;

                    // The label is rebuilt from plain text at each opening so the suffix never
                    // accumulates; with a group named Phase 1 the item reads Edit Group [Phase 1].
                    editGroupToolStripMenuItem.Text = "Edit Group";
                    if (ProjGroup != null)
                        editGroupToolStripMenuItem.Text += " [" + ProjGroup.Name + "]";

                    // The context flag is not consulted here: the resource view asks the grid for
                    // its current resource whether or not the menu opened on a row.
                    try
                    {
                        // A failed lookup leaves resource null and DMP at its default.
                        resource = QDVResource.GetCurrentResource();
                    }
                    catch
                    {
                        resource = null;
                    }

                    // From here on DMP is the resource's own project, so the permission and
                    // secure-file checks below use that project rather than the default one.
                    if (resource != null)
                        DMP = resource.DMP;
                }
                else if (View == ProjectViews.TASK_GANTT_VIEW)
                {
                    step = 4;

                    resource = null;
                    assignment = null;
                    resourceUsageRowItem = null;

                    QDVPB = QDV;

                    saveColumnsToolStripMenuItem.Enabled = IsMonitorValid;
                    // In the Gantt view filters and alarms depend only on monitor validity, before
                    // the licence override near the end.
                    filtersToolStripMenuItem.Enabled = IsMonitorValid;
                    alarmsToolStripMenuItem.Enabled = IsMonitorValid;

                    addNewTaskToolStripMenuItem.Visible = true;
                    addNewResourceToolStripMenuItem.Visible = false;

                    ganttSettingsToolStripMenuItem.Visible = true;
                    calendarSettingsToolStripMenuItem.Visible = false;
                    taskUsageSettingsToolStripMenuItem.Visible = false;
                    resourceUsageSettingsToolStripMenuItem.Visible = false;

                    // Built the same way as the group label, with the active filter's name
                    // appended when one is set.
                    editFilterToolStripMenuItem.Text = "Edit Filter";
                    if (ProjFilter != null)
                        editFilterToolStripMenuItem.Text += " [" + ProjFilter.FilterName + "]";

                    editGroupToolStripMenuItem.Text = "Edit Group";
                    if (ProjGroup != null)
                        editGroupToolStripMenuItem.Text += " [" + ProjGroup.Name + "]";

                    // Bulk editing needs collaboration and more than one selected task; two
                    // selected rows show the item, a single selected row does not.
                    editTasksToolStripMenuItem.Visible = ShowCollaboration && QDV.SelectedTasks.Count > 1;

                    try
                    {
                        // Opened on a row, the task under the pointer is the target; opened
                        // otherwise, the grid's selected task is used. A throwing lookup counts as
                        // no task.
                        if (context)
                            task = QDV.GetCurrentTask();
                        else
                            task = QDV.SelectedTask;
                    }
                    catch
                    {
                        task = null;
                    }

                    if (task != null)
                        DMP = task.DMP;
                }
                else if (View == ProjectViews.CALENDAR_VIEW)
                {
                    step = 5;

                    resource = null;
                    assignment = null;
                    resourceUsageRowItem = null;

                    // The calendar has no grid, so column actions and cell-level suggestion items
                    // are skipped below.
                    QDVPB = null;

                    // DMP is still DefaultDMP here; whenever DMP is non-null, this value is
                    // overwritten in the DMP block below.
                    suggestionsToolStripMenuItem.Visible = DMP != null && DMP.IsServerResource();

                    filtersToolStripMenuItem.Enabled = IsMonitorValid;
                    alarmsToolStripMenuItem.Enabled = IsMonitorValid;

                    addNewTaskToolStripMenuItem.Visible = false;
                    addNewResourceToolStripMenuItem.Visible = false;

                    ganttSettingsToolStripMenuItem.Visible = false;
                    // Only the calendar branch shows the calendar settings item; its enabled state
                    // was fixed earlier by the licence and monitor check.
                    calendarSettingsToolStripMenuItem.Visible = true;
                    taskUsageSettingsToolStripMenuItem.Visible = false;
                    resourceUsageSettingsToolStripMenuItem.Visible = false;

                    editFilterToolStripMenuItem.Text = "Edit Filter";
                    if (ProjFilter != null)
                        editFilterToolStripMenuItem.Text += " [" + ProjFilter.FilterName + "]";

                    editGroupToolStripMenuItem.Text = "Edit Group";

                    // Group editing is disabled in the calendar, dashboard and customer branches,
                    // and this method never sets it back to enabled.
                    editGroupsToolStripMenuItem.Enabled = false;

                    calendarControl1.GetCurrentDay(true);
                    // A direct cast, so an item of another type throws and the outer handler skips
                    // the rest of the setup.
                    task = (DMPTask)calendarControl1.GetCurrentTask(true);

                    // The calendar offers no export, so both the item and its separator are hidden
                    // here.
                    exportToolStripSeparator.Visible = false;
                    ExportToolStripMenuItem.Visible = false;

                    ShowLegendToolStripMenuItem.Visible = false;

                    if (task != null)
                        DMP = task.DMP;
                }
                else if (View == ProjectViews.DASHBOARD_VIEW)
                {
                    // The dashboard has no row target, so every selection field is cleared and the
                    // row section further down falls through to its no-target branch.
                    task = null;
                    resource = null;
                    assignment = null;
                    resourceUsageRowItem = null;

                    // With no grid, the column items and cell-level suggestion items are skipped
                    // later, as in the calendar view.
                    QDVPB = null;

                    filtersToolStripMenuItem.Enabled = IsMonitorValid;
                    alarmsToolStripMenuItem.Enabled = IsMonitorValid;

                    addNewTaskToolStripMenuItem.Visible = false;
                    addNewResourceToolStripMenuItem.Visible = false;

                    ganttSettingsToolStripMenuItem.Visible = false;
                    calendarSettingsToolStripMenuItem.Visible = false;
                    taskUsageSettingsToolStripMenuItem.Visible = false;
                    resourceUsageSettingsToolStripMenuItem.Visible = false;

                    editFilterToolStripMenuItem.Text = "Edit Filter";
                    if (ProjFilter != null)
                        editFilterToolStripMenuItem.Text += " [" + ProjFilter.FilterName + "]";

                    editGroupToolStripMenuItem.Text = "Edit Group";

                    editGroupsToolStripMenuItem.Enabled = false;

                    exportToolStripSeparator.Visible = false;
                    ExportToolStripMenuItem.Visible = false;

                    ShowLegendToolStripMenuItem.Visible = false;
                }
                else if (View == ProjectViews.CUSTOMER_VIEW)
                {
                    resource = null;
                    assignment = null;
                    resourceUsageRowItem = null;

                    // The customer grid supplies the current cell and column header for the later
                    // cell and column checks.
                    QDVPB = CustomerQDV;

                    saveColumnsToolStripMenuItem.Enabled = IsMonitorValid;
                    filtersToolStripMenuItem.Enabled = IsMonitorValid;
                    alarmsToolStripMenuItem.Enabled = IsMonitorValid;

                    // Adding a task is offered in the Gantt and customer views only, subject to
                    // the collaboration check below.
                    addNewTaskToolStripMenuItem.Visible = true;
                    addNewResourceToolStripMenuItem.Visible = false;

                    ganttSettingsToolStripMenuItem.Visible = false;
                    calendarSettingsToolStripMenuItem.Visible = false;
                    taskUsageSettingsToolStripMenuItem.Visible = false;
                    resourceUsageSettingsToolStripMenuItem.Visible = false;

                    editFilterToolStripMenuItem.Text = "Edit Filter";
                    if (ProjFilter != null)
                        editFilterToolStripMenuItem.Text += " [" + ProjFilter.FilterName + "]";

                    editGroupToolStripMenuItem.Text = "Edit Group";

                    editGroupsToolStripMenuItem.Enabled = false;

                    try
                    {
                        // The same rule as the Gantt view: the row under the pointer when opened
                        // on a row, otherwise the selected task, with a failed lookup treated as
                        // none.
                        if (context)
                            task = CustomerQDV.GetCurrentTask();
                        else
                            task = CustomerQDV.SelectedTask;
                    }
                    catch
                    {
                        task = null;
                    }

                    if (task != null)
                        DMP = task.DMP;
                }
                else if (View == ProjectViews.TASK_USAGE_VIEW)
                {
                    step = 6;

                    UpdateTaskUsageDetailsMenus();

                    // assignment is not cleared in this view because it is read from the task
                    // usage control further down.
                    resource = null;
                    resourceUsageRowItem = null;

                    // The cell and column checks later use the usage control's own grid rather
                    // than one of the monitor's grids.
                    QDVPB = taskUsageControl1.QDVPB;

                    saveColumnsToolStripMenuItem.Enabled = IsMonitorValid;
                    filtersToolStripMenuItem.Enabled = IsMonitorValid;
                    alarmsToolStripMenuItem.Enabled = IsMonitorValid;

                    addNewTaskToolStripMenuItem.Visible = false;
                    addNewResourceToolStripMenuItem.Visible = false;

                    ganttSettingsToolStripMenuItem.Visible = false;
                    calendarSettingsToolStripMenuItem.Visible = false;
                    // Each usage view shows only its own settings item, whose enabled state was
                    // fixed near the top by the licence and monitor check.
                    taskUsageSettingsToolStripMenuItem.Visible = true;
                    resourceUsageSettingsToolStripMenuItem.Visible = false;

                    editFilterToolStripMenuItem.Text = "Edit Filter";
                    if (ProjFilter != null)
                        editFilterToolStripMenuItem.Text += " [" + ProjFilter.FilterName + "]";

                    editGroupToolStripMenuItem.Text = "Edit Group";
                    if (ProjGroup != null)
                        editGroupToolStripMenuItem.Text += " [" + ProjGroup.Name + "]";

                    // Unlike the task grids, these lookups have no local try, so a throwing lookup
                    // is caught by the outer handler and the remaining setup is skipped.
                    task = taskUsageControl1.GetCurrentTask();
                    // A non-null assignment with a task here makes ContextMenuItem return that
                    // task when a suggestion item is clicked.
                    assignment = taskUsageControl1.GetCurrentAssignment();

                    ShowLegendToolStripMenuItem.Visible = false;

                    if (task != null)
                        DMP = task.DMP;
                }
                else if (View == ProjectViews.RESOURCE_USAGE_VIEW)
                {
                    step = 7;

                    UpdateResourceUsageDetailsMenus();

                    // Only task is cleared; resource, assignment and the usage row item all come
                    // from the resource usage control below.
                    task = null;

                    QDVPB = resourceUsageControl1.QDVPB;

                    saveColumnsToolStripMenuItem.Enabled = IsMonitorValid;
                    filtersToolStripMenuItem.Enabled = IsMonitorValid;
                    alarmsToolStripMenuItem.Enabled = IsMonitorValid;

                    addNewTaskToolStripMenuItem.Visible = false;
                    addNewResourceToolStripMenuItem.Visible = false;

                    ganttSettingsToolStripMenuItem.Visible = false;
                    calendarSettingsToolStripMenuItem.Visible = false;
                    taskUsageSettingsToolStripMenuItem.Visible = false;
                    resourceUsageSettingsToolStripMenuItem.Visible = true;

                    editFilterToolStripMenuItem.Text = "Edit Filter";
                    if (ProjFilter != null)
                        editFilterToolStripMenuItem.Text += " [" + ProjFilter.FilterName + "]";

                    editGroupToolStripMenuItem.Text = "Edit Group";
                    if (ProjGroup != null)
                        editGroupToolStripMenuItem.Text += " [" + ProjGroup.Name + "]";

                    resource = resourceUsageControl1.GetCurrentResource();
                    assignment = resourceUsageControl1.GetCurrentAssignment();
                    // All three come straight from the usage control with no local try, so a
                    // failure here ends the setup through the outer handler.
                    resourceUsageRowItem = resourceUsageControl1.GetCurrentRowItem();

                    ShowLegendToolStripMenuItem.Visible = false;

                    if (resource != null)
                        DMP = resource.DMP;
                }

                step = 8;

                // Without a resolved project, the mail and security items stay hidden.
                if (DMP != null)
                {
                    step = 9;

                    // This overrides the calendar branch's earlier value whenever a project is
                    // resolved; the dashboard never shows suggestions.
                    suggestionsToolStripMenuItem.Visible = DMP.IsServerResource() && View != ProjectViews.DASHBOARD_VIEW;
                    // Opening in MS Project needs it installed and, for a secure file,
                    // administrator mode.
                    openWithMSProjectToolStripMenuItem.Visible = CommonFunctions.IsMSProjectInstalled() && (!DMP.IsSecureFile || DMP.IsSecureFileAdministrator);
                    // Only managers of the project see the manage-suggestions item, and the
                    // collaboration check below can still hide it.
                    manageSuggestionsToolStripMenuItem.Visible = DMP.IsManager();

                    // For a secure file exactly one of these two items shows; for any other file
                    // neither does.
                    enterAdminPasswordToolStripMenuItem.Visible = DMP.IsSecureFile && !DMP.IsSecureFileAdministrator;
                    exitAdministratorModeToolStripMenuItem.Visible = DMP.IsSecureFile && DMP.IsSecureFileAdministrator;
                    
                    LPSResource serverResource = DMP.GetServerResource();

                    // With a server resource and cache, the manager relation decides the items:
                    // non-managers may mail the manager, and managers get the security items.
                    // Without them, the file itself is checked.
                    if (serverResource != null && UserAccountServer.Cache != null)
                    {
                        ServerDataCache cache = UserAccountServer.Cache;

                        // The current user is compared against the server resource's manager
                        // relation in the shared cache.
                        if (!cache.IsResourceManager(UserAccountServer.CurrentUser, serverResource))
                        {
                            // If the resource has no manager, the mail item keeps the hidden state
                            // set at the top.
                            LPSUser manager = cache.GetResourceManager(serverResource);

                            if (manager != null)
                            {
                                // The text is always built from the stored template rather than
                                // the current item text, so repeated openings never stack e-mail
                                // addresses; "#manager#" is replaced by the manager's e-mail.
                                mailManagerToolStripMenuItem.Text = OriginalMailMenuText.Replace("#manager#", manager.user_data.email);
                                // Only non-managers reach this point, so a manager never sees the
                                // mail item.
                                mailManagerToolStripMenuItem.Visible = true;
                            }
                        }
                        else
                        {
                            // A manager sees exactly one of the two security items, chosen by
                            // whether the server resource is already a secure file; the separator
                            // shows either way.
                            if (serverResource.IsSecureFile)
                            {
                                secureProjectSettingsToolStripMenuItem.Visible = true;
                                secureFileToolStripMenuItem.Visible = false;
                                securityToolStripSeparator.Visible = true;
                            }
                            else
                            {
                                secureProjectSettingsToolStripMenuItem.Visible = false;
                                secureFileToolStripMenuItem.Visible = true;
                                securityToolStripSeparator.Visible = true;
                            }
                        }
                    }
                    else
                    {
                        step = 10;

                        // This branch decides by the project's file name instead of server data,
                        // with the same one-of-two rule for the security items.
                        if (DMP != null && ObraRo.SecureFile.IsSecureFile(DMP.FileName))
                        {
                            secureProjectSettingsToolStripMenuItem.Visible = true;
                            secureFileToolStripMenuItem.Visible = false;
                            securityToolStripSeparator.Visible = true;
                        }
                        else
                        {
                            secureProjectSettingsToolStripMenuItem.Visible = false;
                            secureFileToolStripMenuItem.Visible = true;
                            securityToolStripSeparator.Visible = true;
                        }
                    }
                }

                // True when the target row has pending changes; it also decides whether the
                // cancel-suggestions separator shows.
                bool whole = false;

                // Task is tested before resource, but every view branch leaves at least one of
                // them null, so at most one of these two blocks can apply.
                if (context && task != null)
                {
                    step = 11;

                    // This result is reused by both cancel items below and by the separator at the
                    // end of the setup.
                    whole = task.HasPendingChanges(true);

                    String taskName = task.TaskName;

                    // Long names are cut to 19 characters plus "...", so the menu text holds at
                    // most 22 characters of name; a 30-character name shows as its first 19
                    // characters followed by "...".
                    if (taskName.Length > 22)
                        taskName = taskName.Substring(0, 19) + "...";

                    // With collaboration the label names the task through the stored template;
                    // without it a fixed label is used.
                    if (ShowCollaboration)
                        editToolStripMenuItem.Text = OriginalEditTaskMenuText.Replace("#taskname#", taskName);
                    else
                        editToolStripMenuItem.Text = "Task Information...";
                    // Group header rows offer neither the edit item nor task history.
                    editToolStripMenuItem.Visible = !task.IsGroupHeader;

                    deleteTaskToolStripMenuItem.Text = OriginalDeleteTaskMenuText.Replace("#taskname#", taskName);
                    // Delete is offered only for ordinary, non-rejected tasks not already deleted
                    // or suggested for deletion.
                    deleteTaskToolStripMenuItem.Visible = !task.IsGroupHeader && !task.IsRejected && !task.isDeletedByUser() && !task.isDeleteSuggested(DMP.IsManager());

                    moveToolStripMenuItem.Text = OriginalMoveTaskMenuText.Replace("#taskname#", taskName);
                    // Moving is only offered for new tasks that are neither group headers nor
                    // rejected.
                    moveToolStripMenuItem.Visible = !task.IsGroupHeader && task.isNew && !task.IsRejected;

                    clearCompletedSuggestionsToolStripMenuItem.Text = OriginalClearCompletedChangesTaskMenuText.Replace("#taskname#", taskName);
                    // The per-row clear item follows the same display settings as the all-rows
                    // item.
                    clearCompletedSuggestionsToolStripMenuItem.Visible = showControls;

                    cancelPendingSuggestionsToolStripMenuItem.Text = OriginalCancelPendingChangesTaskMenuText.Replace("#taskname#", taskName);
                    // New tasks get the "cancel pending task" item instead of this one; both
                    // require pending changes and neither appears on group headers.
                    cancelPendingSuggestionsToolStripMenuItem.Visible = task.IsGroupHeader || task.isNew ? false : whole;

                    cancelPendingTaskToolStripMenuItem.Text = OriginalCancelPendingTaskMenuText.Replace("#taskname#", taskName);
                    // For a new task with pending changes, isNew is true, so the previous item
                    // evaluates to false and this one to whole, which is true.
                    cancelPendingTaskToolStripMenuItem.Visible = task.IsGroupHeader || !task.isNew ? false : whole;

                    undeleteTaskToolStripMenuItem.Text = OriginalUndeleteTaskMenuText.Replace("#taskname#", taskName);
                    // Undelete passes the negated manager flag to isDeleteSuggested, whereas the
                    // delete check above passes the flag itself.
                    undeleteTaskToolStripMenuItem.Visible = !task.IsGroupHeader && !task.IsRejected && task.isDeleteSuggested(!DMP.IsManager());

                    clearAlarmHighlightsForTaskToolStripMenuItem.Text = OriginalClearAlarmHighlightsTaskMenuText.Replace("#taskname#", taskName);
                    // Every non-null task target offers clearing its alarm highlights, group
                    // headers included.
                    clearAlarmHighlightsForTaskToolStripMenuItem.Visible = true;

                    taskHistoryToolStripMenuItem.Visible = !task.IsGroupHeader;

                    step = 12;

                    if (QDVPB != null)
                    {
                        step = 13;

                        // The cell is stored in a field so the single-cell clear item can look up
                        // the same cell's changes when clicked.
                        currentCell = QDVPB.GetCurrentCell();

                        // Cell-level suggestion items apply only to existing tasks with a cell
                        // under the pointer.
                        if (!task.isNew && currentCell != null)
                        {
                            step = 14;

                            // A cell without a change list leaves the single-cell clear item
                            // hidden.
                            ChangeListDescriptor changes = QDVPB.GetChangesForCell(task, currentCell);

                            if (changes != null && changes.IsCompleted)
                                clearCompletedSuggestionToolStripMenuItem.Visible = showControls;

                            // Narrows the pending check to the property shown in the current cell.
                            cancelPendingSuggestionToolStripMenuItem.Visible = task.HasPendingChanges(true, QDVPB.GetCellProperty(currentCell));
                        }
                    }

                    step = 15;
                }
                else if (context && resource != null)
                {
                    step = 16;

                    // && binds tighter than ||, so this is true when the resource itself has
                    // pending changes, or when an assignment with a task exists and that task has
                    // pending changes.
                    whole = resource.HasPendingChanges(true) || assignment != null && assignment.Task != null && assignment.Task.HasPendingChanges(true);

                    // Resource names are shortened by the same rule as task names: more than 22
                    // characters become the first 19 plus an ellipsis.
                    String resourceName = resource.ResourceName;

                    if (resourceName.Length > 22)
                        resourceName = resourceName.Substring(0, 19) + "...";

                    // Resource rows have no edit, move or history items in this menu.
                    editToolStripMenuItem.Visible = false;
                    moveToolStripMenuItem.Visible = false;

                    taskHistoryToolStripMenuItem.Visible = false;

                    deleteTaskToolStripMenuItem.Text = OriginalDeleteTaskMenuText.Replace("#taskname#", resourceName);
                    // The same four conditions as for tasks, applied to the resource.
                    deleteTaskToolStripMenuItem.Visible = !resource.IsGroupHeader && !resource.IsRejected && !resource.isDeletedByUser() && !resource.isDeleteSuggested(DMP.IsManager());

                    clearCompletedSuggestionsToolStripMenuItem.Text = OriginalClearCompletedChangesTaskMenuText.Replace("#taskname#", resourceName);
                    clearCompletedSuggestionsToolStripMenuItem.Visible = showControls;

                    cancelPendingSuggestionsToolStripMenuItem.Text = OriginalCancelPendingChangesTaskMenuText.Replace("#taskname#", resourceName);
                    // Both resource cancel items test the resource's own pending changes, not
                    // whole, so pending changes on an assignment's task show the separator but
                    // neither of these items.
                    cancelPendingSuggestionsToolStripMenuItem.Visible = !resource.IsGroupHeader && !resource.isNew && resource.HasPendingChanges(true);

                    cancelPendingTaskToolStripMenuItem.Text = OriginalCancelPendingTaskMenuText.Replace("#taskname#", resourceName);
                    cancelPendingTaskToolStripMenuItem.Visible = !resource.IsGroupHeader && resource.isNew && resource.HasPendingChanges(true);

                    undeleteTaskToolStripMenuItem.Text = OriginalUndeleteTaskMenuText.Replace("#taskname#", resourceName);
                    undeleteTaskToolStripMenuItem.Visible = !resource.IsGroupHeader && !resource.IsRejected && resource.isDeleteSuggested(!DMP.IsManager());

                    if (QDVPB != null)
                    {
                        step = 17;

                        // As for tasks, the cell is kept for the single-cell click handler.
                        currentCell = QDVPB.GetCurrentCell();

                        // New resources and pointers outside any cell skip the cell-level items,
                        // as for tasks.
                        if (!resource.isNew && currentCell != null)
                        {
                            step = 18;

                            ChangeListDescriptor changes = null;

                            // For assignment rows, cell changes are read from the assignment's
                            // task rather than from the resource.
                            if (assignment != null && assignment.Task != null)
                            {
                                step = 19;

                                // Reading from the task matches ContextMenuItem, which also
                                // returns the assignment's task when the clear item is clicked.
                                changes = QDVPB.GetChangesForCell(assignment.Task, currentCell);

                                cancelPendingSuggestionToolStripMenuItem.Visible = assignment.Task.HasPendingChanges(true, QDVPB.GetCellProperty(currentCell));
                            }
                            else
                            {
                                step = 20;

                                changes = QDVPB.GetChangesForCell(resource, currentCell);

                                // Without an assignment task, the pending check narrows to the
                                // property of the current cell on the resource itself.
                                cancelPendingSuggestionToolStripMenuItem.Visible = resource.HasPendingChanges(true, QDVPB.GetCellProperty(currentCell));
                            }

                            // Shared by both branches: only a completed change list for the cell
                            // reveals the single-cell clear item.
                            if (changes != null && changes.IsCompleted)
                                clearCompletedSuggestionToolStripMenuItem.Visible = showControls;

                            step = 21;
                        }
                    }

                    step = 22;
                }
                else
                {
                    // No target row, so per-item actions are hidden; the suggestion and alarm
                    // items were already hidden at the top.
                    step = 23;

                    editToolStripMenuItem.Visible = false;
                    deleteTaskToolStripMenuItem.Visible = false;
                    undeleteTaskToolStripMenuItem.Visible = false;
                    moveToolStripMenuItem.Visible = false;
                    taskHistoryToolStripMenuItem.Visible = false;
                }

                step = 24;

                // In the no-target case whole stays false, so the separator is hidden.
                cancelSuggestionsToolStripSeparator.Visible = whole;

                // Runs after the view branches so that, with collaboration off, these items stay
                // hidden whatever a branch set.
                if (!ShowCollaboration)
                {
                    addNewTaskToolStripMenuItem.Visible = false;
                    addNewResourceToolStripMenuItem.Visible = false;

                    deleteTaskToolStripMenuItem.Visible = false;
                    taskHistoryToolStripMenuItem.Visible = false;

                    manageSuggestionsToolStripMenuItem.Visible = false;
                    suggestionsToolStripMenuItem.Visible = false;
                }

                #region Basic Viewer

                // Must stay after the view and collaboration logic so the basic viewer settings
                // override them.
                if (DashBoard.Properties.Settings.Default.BasicViewer)
                {
                    ExportToolStripMenuItem.Visible = false;
                    exportToolStripSeparator.Visible = false;

                    filtersToolStripMenuItem.Visible = false;
                    resetFilterToolStripMenuItem.Visible = false;
                    alarmsToolStripMenuItem.Visible = false;

                    secureFileToolStripMenuItem.Visible = false;
                    securityToolStripSeparator.Visible = false;

                    addToPortfolioToolStripMenuItem.Visible = false;
                }

                // Applies regardless of view, overriding the IsMonitorValid checks set in the
                // branches.
                if (!LicenseController.IsPremium())
                {
                    filtersToolStripMenuItem.Enabled = false;
                    alarmsToolStripMenuItem.Enabled = false;
                }
                #endregion Basic Viewer

                step = 25;

                // Column items default to hidden and the move items to enabled; only a non-frozen
                // header under the pointer changes them.
                bool actionColumnSettingsToolStripMenuItemState = false;
                
                bool rightState = true;
                bool leftState = true;

                // Cleared at each opening so a header from an earlier opening is not left in the
                // field.
                currentColumnHeaderCell = null;

                // Calendar and dashboard set QDVPB to null, so they skip straight to hiding every
                // column item.
                if (QDVPB != null)
                {
                    // A menu opened without a row context never reads the column header, so column
                    // items stay hidden.
                    if (context)
                    {
                        step = 26;

                        currentColumnHeaderCell = QDVPB.GetCurrentColumnHeader();

                        // Frozen columns are excluded from column actions.
                        if (currentColumnHeaderCell != null && !currentColumnHeaderCell.Frozen)
                        {
                            step = 27;

                            // The header text names the column in all three item labels; for a
                            // column titled Start the remove item reads Remove 'Start' Column.
                            String columnName = currentColumnHeaderCell.OwningColumn.HeaderText;

                            removeColumnToolStripMenuItem.Text = "Remove '" + columnName + "' Column";

                            moveColumnLeftToolStripMenuItem.Text = "Move '" + columnName + "' Left";
                            moveColumnRightToolStripMenuItem.Text = "Move '" + columnName + "' Right";

                            // The first display index cannot move left and the last cannot move
                            // right; with 8 columns, index 1 has Left disabled and index 7 has
                            // Right disabled.
                            leftState = currentColumnHeaderCell.OwningColumn.DisplayIndex > 1;
                            rightState = currentColumnHeaderCell.OwningColumn.DisplayIndex < QDVPB.ColumnCount - 1;

                            // Even for an eligible header, the items stay hidden while the monitor
                            // is invalid.
                            actionColumnSettingsToolStripMenuItemState = IsMonitorValid;
                        }
                    }
                }

                step = 28;

                // Column items show only for a non-frozen header under the pointer while the
                // monitor is valid.
                insertColumnToolStripMenuItem.Visible = actionColumnSettingsToolStripMenuItemState;
                removeColumnToolStripMenuItem.Visible = actionColumnSettingsToolStripMenuItemState;

                moveColumnLeftToolStripMenuItem.Visible = actionColumnSettingsToolStripMenuItemState;
                moveColumnRightToolStripMenuItem.Visible = actionColumnSettingsToolStripMenuItemState;
                
                // The header separator follows the same flag so no stray separator shows when the
                // column items are hidden.
                headerToolStripSeparator.Visible = actionColumnSettingsToolStripMenuItemState;

                // Both move items also need a valid monitor, on top of the position checks above.
                moveColumnLeftToolStripMenuItem.Enabled = leftState && IsMonitorValid;
                moveColumnRightToolStripMenuItem.Enabled = rightState && IsMonitorValid;
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed so the base handler below still runs; the
                // menu then opens with whatever state was set before the failure.
                Logging.Log(String.Format("ContextMenuOpening exception, location {0}{1}{1}{2}", step.ToString(), Environment.NewLine, ex.ToString()));
            }

            base.ContextMenuOpening(context);
        }

        /// <summary>
        /// A filter or group chosen while the menu was open is applied only after it closes; the
        /// new value is cleared before the change handler runs, and the previous one is kept in the
        /// old field.
        /// </summary>
        public override void ContextMenuClosed(bool context)
        {
            // Picking the filter that is already active does nothing, and a null pending value
            // means no choice was made.
            if (newFilter != null && newFilter != ProjFilter)
            {
                oldFilter = ProjFilter;
                ProjFilter = newFilter;
                newFilter = null;
                // Called after both fields are updated, so the handler sees the new filter in
                // ProjFilter and the previous one in oldFilter.
                ProjectFilterChanged();
            }

            // Groups follow the same rule as filters; when both were chosen, the filter change is
            // applied first.
            if (newGroup != null && newGroup != ProjGroup)
            {
                oldGroup = ProjGroup;
                ProjGroup = newGroup;
                newGroup = null;
                ProjectGroupChanged();
            }

            base.ContextMenuClosed(context);
        }

        private void taskHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts on the task recorded by the last opening; with no task target nothing happens.
            if (task != null)
            {
                // Each task grid shows history for its own view's task.
                if (View == ProjectViews.TASK_GANTT_VIEW)
                    QDV.ShowTaskHistory(task);
                else if (View == ProjectViews.TASK_USAGE_VIEW)
                    QDVTU.ShowTaskHistory(task);
                else if (View == ProjectViews.CUSTOMER_VIEW)
                    CustomerQDV.ShowTaskHistory(task);
                else
                {
                    // Other views show history through the task grid, which is loaded first if it
                    // has not been yet.
                    if (!taskViewLoaded)
                        refreshTaskView();

                    QDV.ShowTaskHistory(task);
                }
            }
        }

        private void manageChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens project change management without reference to the row the menu was opened on.
            FeatureController.ManageProjectChanges();
        }

        /// <summary>
        /// The row the menu opened on: an assignment row's suggestions are its task's.
        /// </summary>
        private DMBase ContextMenuItem
        {
            get
            {
                // An assignment with a task takes priority, then the task, then the resource; with
                // none of them set the result is null.
                if (assignment != null && assignment.Task != null)
                    return assignment.Task;
                return task != null ? (DMBase)task : resource;
            }
        }

        private void clearCompletedSuggestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the grid and cell stored by the last opening; without a grid nothing is
            // cleared.
            ChangeListDescriptor change = QDVPB == null ? null : QDVPB.GetChangesForCell(ContextMenuItem, currentCell);
            if (change != null)
            {
                change.ClearCompletedChanges();
                // The grid is refreshed only when a change list was actually cleared.
                QDVPB.Refresh();
            }
        }

        private void clearCompletedSuggestionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DMBase item = ContextMenuItem;
            // Needs both a target row and a grid; the calendar's task target alone is not enough
            // because QDVPB is null there.
            if (item == null || QDVPB == null)
                return;
            // Every change list on the item is cleared of completed changes, then the grid is
            // refreshed once.
            foreach (ChangeListDescriptor change in item.changes)
                change.ClearCompletedChanges();
            QDVPB.Refresh();
        }

        private void clearAllCompletedSuggestionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears across the whole grid that was active at the last opening; in the calendar
            // and dashboard views QDVPB is null, so nothing happens.
            if (QDVPB != null)
                QDVPB.ClearAllCompletedChanges();
        }

        private void openWithMSProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Launches the project resolved at the last opening, which may be the selected row's
            // project rather than the default.
            LaunchProject(DMP);
        }

        private void addToPortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddToProjectPorfolio();
        }

        private void mailManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The server resource is looked up again at click time rather than reused from the
            // opening; a missing one means no mail is sent.
            if (DMP != null)
            {
                LPSResource serverResource = DMP.GetServerResource();

                if (serverResource == null)
                    return;

                serverResource.SendMailToManager();
            }
        }

        private void saveColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String groupName;

            // Each grid view saves its visible columns both into its own field and as the user
            // default for that view's column set.
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    CurrentColumns = QDV.GetVisibleColumns();
                    DGVColumnsHelper.SetUserColumns(CurrentColumns, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS);
                    // Resetting the table ID makes the task table rebuild from the saved columns;
                    // the usage and customer views have no such step.
                    taskTableID = -1;
                    UpdateTaskAndResourceTables();
                    groupName = "Task";
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    CurrentResourceColumns = QDVResource.GetVisibleColumns();
                    DGVColumnsHelper.SetUserColumns(CurrentResourceColumns, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS);
                    // The resource view resets its table ID in the same way before the shared
                    // table update.
                    resourceTableID = -1;
                    UpdateTaskAndResourceTables();
                    groupName = "Resource";
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    CurrentTaskUsageColumns = QDVTU.GetVisibleColumns();
                    DGVColumnsHelper.SetUserColumns(CurrentTaskUsageColumns, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TASK_USAGE_COLUMNS);
                    groupName = "Task Usage";
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    CurrentResourceUsageColumns = QDVRU.GetVisibleColumns();
                    DGVColumnsHelper.SetUserColumns(CurrentResourceUsageColumns, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_USAGE_COLUMNS);
                    groupName = "Resource Usage";
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    CurrentCustomerColumns = CustomerQDV.GetVisibleColumns();
                    DGVColumnsHelper.SetUserColumns(CurrentCustomerColumns, DGVColumnsHelper.DefaultColumnSets.DEFAULT_CUSTOMER_COLUMNS);
                    // The customer view names its columns after the customer tab's caption rather
                    // than a fixed word.
                    groupName = customerTabPage.Text;
                    break;

                // These views have no columns, so nothing is saved and no message is shown.
                case ProjectViews.CALENDAR_VIEW:
                case ProjectViews.DASHBOARD_VIEW:
                default:
                    return;
            }

            // For the Gantt view the message reads Current Task columns saved as default.
            MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this, "Current " + groupName + " columns saved as default.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DGVColumnsHelper.ShowSwitchToUserDefinedColumnsQuery(this);
        }

        private void projectDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one details form is open at a time; the field is cleared when the form is
            // disposed.
            if (PSF != null)
                return;

            // Needs a project from the last opening; unlike secure-file creation, there is no
            // fallback to the default project.
            if (DMP == null)
                return;

            PSF = new ProjectStatusForm(DMP);

            // The form starts from the monitor's current summary-task setting, which
            // PSF_ChangesAppliedEvent copies back.
            PSF.ShowProjectSummaryTask = ShowProjectSummaryTask;

            // The dispose handler clears PSF, which is what lets this item open a new form
            // afterwards.
            PSF.ChangesAppliedEvent += new EventHandler(PSF_ChangesAppliedEvent);
            PSF.Disposed += new EventHandler(PSF_Disposed);

            // Shown modeless with this control as owner, so the method returns while the form
            // stays open.
            PSF.Show(this);

            // Counted only when a form is actually opened, not when the early returns skip it.
            ObraRo.Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.STATUS_FORM_INVOKES);
        }

        private void PSF_ChangesAppliedEvent(object sender, System.EventArgs e)
        {
            // Copied back before refreshing so the refresh uses the form's choice.
            ShowProjectSummaryTask = PSF.ShowProjectSummaryTask;

            // The form decides between a full refresh through the refresh button and a lighter
            // refresh.
            if (PSF.FullRefreshRequired)
                refreshButton.DoClick();
            else
                refresh();
        }

        private void PSF_Disposed(object sender, System.EventArgs e)
        {
            // Clearing the field lets projectDetailsToolStripMenuItem_Click open a new form again.
            PSF = null;
        }

        private void secureFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Creates a secure file for the project from the last opening, or the default project
            // if none was resolved.
            CreateSecureFile();
        }

        private void CreateSecureFile()
        {
            // Falls back to the default project when nothing is selected; this also changes the
            // DMP field.
            if (DMP == null)
                DMP = DefaultDMP;

            // An invalid project also stops the wizard from opening.
            if (DMP == null || !DMP.IsValid)
                return;

            // Without the premium feature, nothing happens here.
            if (FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                // The wizard receives the server resource, which may be null, together with the
                // project's file name, and is disposed when the block ends.
                using (SecureFileWizard form = new SecureFileWizard(DMP.GetServerResource(), DMP.FileName))
                {
                    form.ShowOpenViewer = false;

                    // Refreshes only when the wizard finishes with OK.
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        refreshButton.DoClick();
                }
            }
        }
        private void secureProjectSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the shared settings routine; unlike secure-file creation, no project
            // check is made here first.
            SecureProjectSettings();
        }
    }
}
