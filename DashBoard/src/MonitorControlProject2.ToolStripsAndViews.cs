/*
 * Builds and maintains the project monitor's toolbar: the project selector, Gantt view, task and
 * resource table, group, filter, auto-filter, secure-file and alarm buttons, plus the task-count
 * and transaction labels. AddToolStrips configures each item once and pushes it into the owning
 * container in display order, and the Update* methods rebuild dropdowns and check marks from the
 * default project's Gantt and table data. Menu items carry their view, table, filter, group or
 * alarm object in Tag, and the click handlers read it back to change the shared selection fields.
 * Premium checks decide whether a button edits its settings or falls back to defaults, and
 * secure-project handling loads or recovers the .lpsec file before opening its setup dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ExceptionHandler;
using ObraRo;


using System.Drawing;


namespace DashBoard
{
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {

        #region Secure Project support (premium feature)

        private void SecureProjectSettings()
        {
            // Falls back to the default project when no project is selected, so the menu command
            // still works on a single-project viewer.
            if (DMP == null) DMP = DefaultDMP;
            if (DMP == null || !DMP.IsValid || DMP.SecureProject == null)
                return;

            // check license for premium feature
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                return;

            string filename = null;
            ObraRo.SecureProjectFile secureProject = null;
            // GetSecureProject repeats the validity and licence checks and may prompt the user, so
            // a false result means the user has already been told or offered to re-create the
            // file; nothing more is shown here.
            if (!GetSecureProject(DMP, ref secureProject, ref filename))
                return;

            using (SecureFileSetupDialog sfsd = new SecureFileSetupDialog(secureProject, DMP.GetServerResource(), filename))
            {
                if (sfsd.ShowDialog(this) == DialogResult.OK)
                {
                    MessageBox.Show(this, "Secure project updated successfully.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Simulating a refresh click reloads the project so the changed security
                    // settings take effect in the view.
                    refreshButton.DoClick();
                }
            }
        }

        /// <summary>
        /// Works out where the secure file should live, loads it, and recovers it from the local
        /// cache if needed; returns true only when secureProject ends up non-null, with filename
        /// set to the path that was tried.
        /// </summary>
        private bool GetSecureProject(DataManagerProject DMP, ref ObraRo.SecureProjectFile secureProject, ref string filename)
        {
            if (DMP == null || !DMP.IsValid || DMP.SecureProject == null)
                return false;

            // check license for premium feature
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                return false;

            // A local project uses its own file name; a server project is replaced below by the
            // resource's original file location.
            filename = DMP.FileName;
            LPSResource resource = DMP.GetServerResource();
            if (resource != null)
            {
                filename = resource.resource_data.original_file_location;
                // Server locations that IsSecureFile rejects get the secure suffix appended, so a
                // location such as "plan.mpp" becomes "plan.mpp.lpsec".
                if (!ObraRo.SecureFile.IsSecureFile(filename))
                    filename = filename + ".lpsec";
            }
            secureProject = ObraRo.SecureFile.GetSecureFile(filename, false) as ObraRo.SecureProjectFile;
            // The cached copy is only used when the secure file is missing entirely; an existing
            // file that fails to load is left untouched and goes straight to the re-create prompt.
            if (secureProject == null && !File.Exists(filename))
            {
                // try copying cached file
                string cachedFilename = DMP.CachedFilename;
                try
                {
                    if (cachedFilename != null && File.Exists(cachedFilename))
                    {
                        // File.Copy does not overwrite, and any I/O failure here is logged and
                        // swallowed so the method still reaches the prompt below.
                        File.Copy(cachedFilename, filename);
                        secureProject = ObraRo.SecureFile.GetSecureFile(filename, false) as ObraRo.SecureProjectFile;
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
            // SecureFile.ErrorMessage supplies the reason for the last failed load, which is shown
            // so the user can decide between re-creating the file and cancelling.
            if (secureProject == null)
            {
                string message = "Unable to load secure file at " + filename + "." + Environment.NewLine +
                    Environment.NewLine + "Error: " + ObraRo.SecureFile.ErrorMessage + Environment.NewLine +
                                Environment.NewLine + "Would you like to re-create the secure file?";

                if (MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this, message, "LiveProject",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    CreateSecureFile();
            }
            return secureProject != null;
        }
        #endregion Secure Project support (premium feature)

        #region Admin mode
        private void enterAdminPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The true argument is passed straight through to EnterAdministratorMode along with
            // the current project.
            EnterAdministratorMode(DMP, true);
        }

        private void exitAdministratorModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitAdministratorMode(DMP);
        }

        #endregion Admin mode

        #region ToolStripButton handling

        /// <summary>
        /// Items are added to the container in the order they appear here, so the separators and
        /// buttons appear left to right in this sequence; the two labels are right-aligned and sit
        /// at the far end. base.AddToolStrips runs last so the base class's items follow these.
        /// </summary>
        public override void AddToolStrips()
        {
            OwnerMonitorContainer.AddToolStrip(separator);

            taskCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            taskCountLabel.Alignment = ToolStripItemAlignment.Right;
            OwnerMonitorContainer.AddToolStrip(taskCountLabel);

            transactionCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            transactionCountLabel.Alignment = ToolStripItemAlignment.Right;
            transactionCountLabel.Click += new EventHandler(transactionCountLabel_Click);
            transactionCountLabel.AutoToolTip = false;
            // An empty label is filled by DisplayTransactions first, so the label has text before
            // it is added to the strip.
            if (String.IsNullOrEmpty(transactionCountLabel.Text))
                DisplayTransactions(false);
            OwnerMonitorContainer.AddToolStrip(transactionCountLabel);
            // Projects that need an account get the click-for-next-suggestion tooltip; local files
            // say there is nothing to synchronise.
            if (IsAccountNeeded)
                toolTipPlus1.Register(transactionCountLabel, "Click here to show the next task/resource with a pending suggestion.");
            else
                toolTipPlus1.Register(transactionCountLabel, "This is a local project file.");

            // project selection
            selectProjectsToolStripButton.Alignment = ToolStripItemAlignment.Left;
            selectProjectsToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            selectProjectsToolStripButton.Name = "selectProjectsToolStripButton";
            selectProjectsToolStripButton.Text = "Select Projects";
            selectProjectsToolStripButton.Click += new EventHandler(selectProjectsToolStripButton_Click);
            selectProjectsToolStripButton.AutoToolTip = false;
            OwnerMonitorContainer.AddToolStrip(selectProjectsToolStripButton);
            toolTipPlus1.Register(selectProjectsToolStripButton, "Select the projects to show in this viewer.");
            OwnerMonitorContainer.AddToolStrip(selectProjectsSeparator);

            // gantt views
            ganttViewsButton.Text = "Gantt Views";
            ganttViewsButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ganttViewsButton.Alignment = ToolStripItemAlignment.Left;
            ganttViewsButton.Click += new EventHandler(ganttViewsButton_Click);
            ganttViewsButton.AutoToolTip = false;
            OwnerMonitorContainer.AddToolStrip(ganttViewsButton);
            toolTipPlus1.Register(ganttViewsButton, "Select the Gantt View configuration to show in the Tasks tab.");
            // Populates the dropdown immediately so the button text and check marks reflect the
            // current Gantt view before the button is shown.
            UpdateGanttViews();
            OwnerMonitorContainer.AddToolStrip(ganttViewsSeparator);

            // tasks
            tasksButton.Text = "Tasks";
            tasksButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            tasksButton.Alignment = ToolStripItemAlignment.Left;
            tasksButton.Click += new EventHandler(tasksButton_Click);
            tasksButton.AutoToolTip = false;
            OwnerMonitorContainer.AddToolStrip(tasksButton);
            toolTipPlus1.Register(tasksButton, "Show the tasks for this Project. Or select a predefined task view from the dropdown.");
            // These two fixed items are added before UpdateTaskAndResourceTables, which appends
            // the named task and resource tables after them and later removes only the items it
            // tracks.
            tasksCurrentViewMenuItem.Text = "Current user defined";
            tasksCurrentViewMenuItem.Click += new EventHandler(tasksCurrentViewMenuItem_Click);
            tasksButton.DropDownItems.Add(tasksCurrentViewMenuItem);
            tasksDefaultViewMenuItem.Text = "Default user defined";
            tasksDefaultViewMenuItem.Click += new EventHandler(tasksDefaultViewMenuItem_Click);
            tasksButton.DropDownItems.Add(tasksDefaultViewMenuItem);
            OwnerMonitorContainer.AddToolStrip(separator2);

            // resources
            resourcesButton.Text = "Resources";
            resourcesButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            resourcesButton.Alignment = ToolStripItemAlignment.Left;
            resourcesButton.Click += new EventHandler(resourcesButton_Click);
            resourcesButton.AutoToolTip = false;
            OwnerMonitorContainer.AddToolStrip(resourcesButton);
            toolTipPlus1.Register(resourcesButton, "Show the resources for this Project. Or select a predefined resource view from the dropdown.");
            resourcesCurrentViewMenuItem.Text = "Current user defined";
            resourcesCurrentViewMenuItem.Click += new EventHandler(resourcesCurrentViewMenuItem_Click);
            resourcesButton.DropDownItems.Add(resourcesCurrentViewMenuItem);
            resourcesDefaultViewMenuItem.Text = "Default user defined";
            resourcesDefaultViewMenuItem.Click += new EventHandler(resourcesDefaultViewMenuItem_Click);
            resourcesButton.DropDownItems.Add(resourcesDefaultViewMenuItem);
            // Called once both the Tasks and Resources dropdowns hold their fixed items, since it
            // fills both lists and sets their check marks and button captions.
            UpdateTaskAndResourceTables();
            OwnerMonitorContainer.AddToolStrip(separator3);

            // groups
            groupsButton.Text = "Groups";
            groupsButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            groupsButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            groupsButton.Alignment = ToolStripItemAlignment.Left;
            groupsButton.Click += new EventHandler(groupsButton_Click);
            groupsButton.DropDownItemClicked += new ToolStripItemClickedEventHandler(groupsButton_DropDownItemClicked);
            groupsButton.AutoToolTip = false;
            // The dropdown is filled before the button is added, and ProjectGroupsChanged runs
            // afterwards so any state that depends on the button is applied once it is on the
            // strip.
            UpdateGroupButton();
            OwnerMonitorContainer.AddToolStrip(groupsButton);
            String groupString = "Click here to configure the groups for this viewer or choose a " + Environment.NewLine +
                                "Group to apply from the dropdown." + Environment.NewLine + Environment.NewLine + groupDescription;
            toolTipPlus1.Register(groupsButton, groupString);
            ProjectGroupsChanged();

            filtersButton.Text = "Filters";
            filtersButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            filtersButton.Image = Properties.Resources.filter;
            filtersButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            filtersButton.Alignment = ToolStripItemAlignment.Left;
            filtersButton.Click += new EventHandler(filtersButton_Click);
            filtersButton.DropDownItemClicked += new ToolStripItemClickedEventHandler(filtersButton_DropDownItemClicked);
            filtersButton.AutoToolTip = false;
            // Same order as the groups button: fill the dropdown, add the button, then apply the
            // current filter set through ProjectFiltersChanged.
            UpdateFilterButton();
            OwnerMonitorContainer.AddToolStrip(filtersButton);
            String filterString = "Click here to configure the filters for this viewer or choose a " + Environment.NewLine +
                                "filter to apply from the dropdown." + Environment.NewLine + Environment.NewLine + filterDescription;
            toolTipPlus1.Register(filtersButton, filterString);
            ProjectFiltersChanged();

            autoFilterButton.Text = "Auto-filter";
            autoFilterButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            autoFilterButton.Image = Properties.Resources.autofilter;
            autoFilterButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            autoFilterButton.Alignment = ToolStripItemAlignment.Left;
            autoFilterButton.Click += new EventHandler(autoFilterButton_Click);
            autoFilterButton.AutoToolTip = false;
            // Sets the initial checked state and caption before the button is placed on the strip.
            UpdateAutoFiltersButton();
            OwnerMonitorContainer.AddToolStrip(autoFilterButton);
            String autoString = "Click here to toggle auto-filters on/off for this viewer.";
            toolTipPlus1.Register(autoFilterButton, autoString);
            secureFileButton.Text = "Secure";
            secureFileButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            secureFileButton.Image = Properties.Resources.securefile;
            secureFileButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            secureFileButton.Alignment = ToolStripItemAlignment.Left;
            secureFileButton.Click += new EventHandler(secureFileButton_Click);
            secureFileButton.AutoToolTip = false;
            // UpdateSecureFileButton may hide or disable the button depending on the project count
            // and the user's role, so it runs before the button is added.
            UpdateSecureFileButton();
            OwnerMonitorContainer.AddToolStrip(secureFileButton);

            // alarms
            alarmsButton.Text = "Alarms";
            alarmsButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            alarmsButton.Image = Properties.Resources.alarm;
            alarmsButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            alarmsButton.Alignment = ToolStripItemAlignment.Left;
            alarmsButton.Click += new EventHandler(alarmsButton_Click);
            // DropDownOpening lets the alarm list be refreshed each time the menu opens rather
            // than only at startup.
            alarmsButton.DropDownOpening += new EventHandler(alarmsButton_DropDownOpening);
            alarmsButton.DropDownItemClicked += new ToolStripItemClickedEventHandler(alarmsButton_DropDownItemClicked);
            alarmsButton.AutoToolTip = false;
            UpdateAlarmsButton();
            OwnerMonitorContainer.AddToolStrip(alarmsButton);
            String alarmString = "Click here to configure the alarms for this viewer or choose" + Environment.NewLine + "alarms to apply from the dropdown.";
            toolTipPlus1.Register(alarmsButton, alarmString);
            ProjectAlarmsChanged();

            // The basic viewer hides the premium-oriented buttons and the project selector with
            // its separator; Gantt views, tasks, resources, groups and auto-filter stay visible.
            alarmsButton.Visible = !Properties.Settings.Default.BasicViewer;
            secureFileButton.Visible = !Properties.Settings.Default.BasicViewer;
            filtersButton.Visible = !Properties.Settings.Default.BasicViewer;
            selectProjectsToolStripButton.Visible = !Properties.Settings.Default.BasicViewer;
            selectProjectsSeparator.Visible = !Properties.Settings.Default.BasicViewer;

            base.AddToolStrips();
        }

        #region Secure File
        /// <summary>
        /// Decides the secure button's visibility, enabled state, caption and tooltip; the checks
        /// run in priority order and each early return leaves the remaining properties unchanged.
        /// </summary>
        private void UpdateSecureFileButton()
        {
            if (Properties.Settings.Default.BasicViewer)
            {
                secureFileButton.Visible = false;
                return;
            }
            // With no projects, or with more than one DMB, the button is only disabled; its
            // visibility and caption keep whatever they were.
            if (DMPs == null || DMPs.Count == 0 || DMBs.Count > 1)
            {
                secureFileButton.Enabled = false;
                return;
            }
            // A user of a server project who is not a manager cannot change security, so the
            // button is hidden rather than disabled.
            if (IsServerResource && !IsManager)
            {
                secureFileButton.Visible = false;
                return;
            }
            else
            {
                secureFileButton.Enabled = IsMonitorValid;
                secureFileButton.Visible = true;
            }
            string text;
            // An already secured project shows a settings caption, otherwise the tooltip explains
            // what securing offers.
            if (IsSecureFile)
            {
                secureFileButton.Text = "Security Settings";
                text = "View/Update your secure project settings.";
            }
            else
            {
                secureFileButton.Text = "Secure";
                text = "Secure this project now in order to:" + Environment.NewLine + Environment.NewLine +
                                    "* Add password protection" + Environment.NewLine +
                                    "* Hide sensitive information such as cost fields" + Environment.NewLine +
                                    Environment.NewLine +
                                    "Note: Secure projects can only be created/viewed using LiveProject Premium Viewer (or better).";
            }
            toolTipPlus1.Register(secureFileButton, text);
        }
        #endregion Secure File

        #region Gantt Views
        /// <summary>
        /// Rebuilds the Gantt view dropdown from scratch for the default project, keeping
        /// currentGanttViews in step with the menu so UpdateGanttViewChecks can set check marks;
        /// any exception is logged and leaves the menu as far as it got.
        /// </summary>
        private void UpdateGanttViews()
        {
            try
            {
                DataManagerProject DMP = DefaultDMP;
                currentGanttViews.Clear();
                CommonFunctions.ClearToolStripItemCollection(ganttViewsButton.DropDownItems);
                if (DMP != null && DMP.GanttData != null)
                {
                    // add the user defined view
                    DMP.GanttData.AddGanttView(UserDefinedGanttView);
                    foreach (DMPGanttView view in DMP.GanttData.GetGanttViews())
                    {
                        ToolStripMenuItem ganttViewMenuItem = new ToolStripMenuItem();
                        ganttViewMenuItem.Text = view.Name;
                        ganttViewMenuItem.Click += new EventHandler(ganttViewMenuItem_Click);
                        // The view object itself is kept in Tag; ganttViewMenuItem_Click reads it
                        // back and UpdateGanttViewChecks compares it by reference.
                        ganttViewMenuItem.Tag = view;
                        ganttViewsButton.DropDownItems.Add(ganttViewMenuItem);
                        currentGanttViews.Add(ganttViewMenuItem);
                    }
                }
                else
                {
                    // add the user defined view only
                    ToolStripMenuItem ganttViewMenuItem = new ToolStripMenuItem();
                    ganttViewMenuItem.Text = UserDefinedGanttView.Name;
                    ganttViewMenuItem.Click += new EventHandler(ganttViewMenuItem_Click);
                    ganttViewMenuItem.Tag = UserDefinedGanttView;
                    ganttViewsButton.DropDownItems.Add(ganttViewMenuItem);
                    currentGanttViews.Add(ganttViewMenuItem);
                }

                UpdateGanttViewChecks();
            }
            catch (System.Exception e)
            {
                Logging.Log(e);
            }
        }

        /// <summary>
        /// Ticks exactly the menu item whose Tag is the current GanttView object and shows that
        /// view's name in the button caption.
        /// </summary>
        private void UpdateGanttViewChecks()
        {
            DMPGanttView currentView = GanttView;

            foreach (ToolStripMenuItem menuItem in currentGanttViews)
            {
                // Tag is typed object, so this is a reference comparison: a view with the same
                // name but a different instance stays unchecked.
                if (menuItem.Tag == currentView)
                    menuItem.Checked = true;
                else
                    menuItem.Checked = false;
            }
            if (currentView != null)
                ganttViewsButton.Text = "Gantt View [" + CommonFunctions.GetTruncatedString(currentView.Name, 25) + "]";
            else
                ganttViewsButton.Text = "Gantt View [User defined]";
        }

        /// <summary>
        /// Handler for Gantt View selection
        /// </summary>
        private void ganttViewMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            DMPGanttView view = (DMPGanttView)menuItem.Tag;
            // Reselecting the active view does nothing, which avoids a full refresh.
            if (view == GanttView)
                return;

            GanttView = view;
            // A table ID of -1 means user-defined columns and is kept; any other ID becomes -2 so
            // the next table update loads the new view's default task table and the default
            // resource table instead of the previously chosen one.
            if (taskTableID != -1)
                taskTableID = -2;
            if (resourceTableID != -1)
                resourceTableID = -2;
            refresh();
        }
        #endregion Gantt Views

        #region Task and Resource Views
        /// <summary>
        /// Applies the selected task and resource tables to the two grids, then rebuilds the table
        /// entries in both dropdowns and updates the check marks; the ID convention is -2 for "use
        /// the default", -1 for user-defined columns, and any other value for a specific table ID.
        /// </summary>
        private void UpdateTaskAndResourceTables()
        {
            try
            {
                DataManagerProject DMP = DefaultDMP;
                if (DMP != null && DMP.TableData != null)
                {
                    // For -2 the Gantt view's own default task table wins; without a current view
                    // the project's default task table is used.
                    if (taskTableID == -2)
                    {
                        DMPGanttView view = GanttView;
                        if (view != null)
                            QDV.Table = DMP.TableData.GetTaskTable(view.DefaultTaskTable);
                        else
                            QDV.Table = DMP.TableData.GetDefaultTaskTable();
                    }
                    else
                        QDV.Table = DMP.TableData.GetTaskTable(taskTableID);
                    try
                    {
                        // A table that cannot be found turns the selection into user-defined
                        // columns so later updates do not look it up again; false keeps the
                        // current tab.
                        if (QDV.Table != null)
                            SetTaskView(QDV.Table.GetColumns(), false);
                        else
                            taskTableID = -1;
                    }
                    catch (Exception e)
                    {
                        Logging.Log(e);
                        QDV.Table = null;
                        taskTableID = -1;
                    }

                    // Resource tables do not depend on the Gantt view, so -2 always means the
                    // project's default resource table.
                    if (resourceTableID == -2)
                        QDVResource.Table = DMP.TableData.GetDefaultResourceTable();
                    else
                        QDVResource.Table = DMP.TableData.GetResourceTable(resourceTableID);
                    try
                    {
                        if (QDVResource.Table != null)
                            SetResourceView(QDVResource.Table.GetColumns(), false);
                        else
                            resourceTableID = -1;
                    }
                    catch (Exception e)
                    {
                        Logging.Log(e);
                        QDVResource.Table = null;
                        resourceTableID = -1;
                    }
                }

                // Only the menu items tracked in these lists are disposed, so the fixed
                // "Current/Default user defined" items stay in the dropdowns.
                for (int i = 0; i < currentTaskTables.Count; ++i)
                {
                    ToolStripMenuItem menuItem = currentTaskTables[i];
                    CommonFunctions.DisposeToolStrip(menuItem);
                }
                currentTaskTables.Clear();
                for (int i = 0; i < currentResourceTables.Count; ++i)
                {
                    ToolStripMenuItem menuItem = currentResourceTables[i];
                    CommonFunctions.DisposeToolStrip(menuItem);
                }
                currentResourceTables.Clear();

                if (DMP != null && DMP.TableData != null)
                {
                    DMPTableData tableData = DMP.TableData;
                    foreach (DMPTable table in tableData.TaskTables)
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem();
                        menuItem.Text = table.Name;
                        menuItem.Click += new EventHandler(taskTableMenuItem_Click);
                        // Each item keeps its DMPTable in Tag for taskTableMenuItem_Click and for
                        // the reference checks in UpdateTaskTableChecks.
                        menuItem.Tag = table;
                        tasksButton.DropDownItems.Add(menuItem);
                        currentTaskTables.Add(menuItem);
                    }

                    foreach (DMPTable table in tableData.ResourceTables)
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem();
                        menuItem.Text = table.Name;
                        menuItem.Click += new EventHandler(resourceTableMenuItem_Click);
                        menuItem.Tag = table;
                        resourcesButton.DropDownItems.Add(menuItem);
                        currentResourceTables.Add(menuItem);
                    }
                }

                UpdateTaskTableChecks();
                UpdateResourceTableChecks();
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        /// <summary>
        /// Marks the "Current user defined" item when the task grid has no table, otherwise the
        /// item whose Tag is the grid's table, and reflects the choice in the button caption; the
        /// "Default user defined" item is never checked here.
        /// </summary>
        private void UpdateTaskTableChecks()
        {
            if (QDV.Table == null)
            {
                tasksCurrentViewMenuItem.Checked = true;
            }
            else
                tasksCurrentViewMenuItem.Checked = false;

            foreach (ToolStripMenuItem menuItem in currentTaskTables)
            {
                if (QDV.Table != null && menuItem.Tag != null && (DMPTable)menuItem.Tag == QDV.Table)
                    menuItem.Checked = true;
                else
                    menuItem.Checked = false;
            }
            if (QDV.Table != null)
                tasksButton.Text = "Tasks [" + CommonFunctions.GetTruncatedString(QDV.Table.Name, 25) + "]";
            else
                tasksButton.Text = "Tasks [User defined]";
        }

        /// <summary>
        /// Resource counterpart of UpdateTaskTableChecks, driven by QDVResource.Table instead of
        /// QDV.Table.
        /// </summary>
        private void UpdateResourceTableChecks()
        {
            if (QDVResource.Table == null)
            {
                resourcesCurrentViewMenuItem.Checked = true;
            }
            else
                resourcesCurrentViewMenuItem.Checked = false;

            foreach (ToolStripMenuItem menuItem in currentResourceTables)
            {
                if (QDVResource.Table != null && menuItem.Tag != null && (DMPTable)menuItem.Tag == QDVResource.Table)
                    menuItem.Checked = true;
                else
                    menuItem.Checked = false;
            }
            if (QDVResource.Table != null)
                resourcesButton.Text = "Resources [" + CommonFunctions.GetTruncatedString(QDVResource.Table.Name, 25) + "]";
            else
                resourcesButton.Text = "Resources [User defined]";
        }

        #endregion Task and Resource Views

        /// <summary>
        /// Dropdown items without a ProjectFilter in Tag, or the filter already active, are
        /// ignored; the previous filter is kept in oldFilter before ProjectFilterChanged runs.
        /// </summary>
        private void filtersButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ProjectFilter projFilter = (ProjectFilter)e.ClickedItem.Tag;
            if (projFilter != null && projFilter != ProjFilter)
            {
                oldFilter = ProjFilter;
                ProjFilter = projFilter;
                // The dropdown is closed before the filter change is applied, so the menu does not
                // stay open while the view is updated.
                filtersButton.DropDown.Close();
                ProjectFilterChanged();
            }
        }

        private void groupsButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Same pattern as the filter dropdown: ignore untagged items and the active group,
            // remember the previous group, close the menu, then notify.
            GroupBy group = (GroupBy)e.ClickedItem.Tag;
            if (group != null && group != ProjGroup)
            {
                oldGroup = ProjGroup;
                ProjGroup = group;
                groupsButton.DropDown.Close();
                ProjectGroupChanged();
            }
        }

        private void alarmsButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ProjectTaskAlarm projAlarm = (ProjectTaskAlarm)e.ClickedItem.Tag;
            if (projAlarm != null)
            {
                alarmsButton.DropDown.Close();
                // The clicked item's current Checked state is passed on with the alarm, leaving
                // AlarmDropDownItemClicked to decide whether to add or remove it.
                AlarmDropDownItemClicked(((ToolStripMenuItem)e.ClickedItem).Checked, projAlarm);
            }
        }

        /// <summary>
        /// Resolves a predefined column set to column names and delegates to the list overload.
        /// </summary>
        private void SetTaskView(DGVColumnsHelper.DefaultColumnSets columnSet, bool updateView)
        {
            SetTaskView(DGVColumnsHelper.GetColumns(columnSet, false), updateView);
        }

        /// <summary>
        /// Callers set QDV.Table before calling so UpdateTaskTableChecks can mark the right item;
        /// when updateView is true the tasks tab is also brought to the front.
        /// </summary>
        private void SetTaskView(List<String> columns, bool updateView)
        {
            UpdateTaskTableChecks();
            CurrentColumns = columns;
            SetVisibleColumns(CurrentColumns, true);

            if (updateView)
            {
                View = MonitorControlProject2.ProjectViews.TASK_GANTT_VIEW;
                UpdateView();
            }
        }

        private void tasksDefaultViewMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the table and setting ID -1 makes later table updates leave the default
            // column set in place, and the caption reads "Tasks [User defined]".
            taskTableID = -1;
            QDV.Table = null;
            SetTaskView(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, true);
        }

        private void tasksCurrentViewMenuItem_Click(object sender, EventArgs e)
        {
            taskTableID = -1;
            QDV.Table = null;
            // A copy of PreviousColumns is passed so CurrentColumns is not the same list object as
            // PreviousColumns.
            SetTaskView(new List<String>(PreviousColumns), true);
        }

        private void taskTableMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            DMPTable DMPTable = (DMPTable)menuItem.Tag;
            // Storing the ID lets UpdateTaskAndResourceTables reload the same table after the
            // dropdowns are rebuilt.
            taskTableID = DMPTable.ID;
            QDV.Table = DMPTable;
            SetTaskView(DMPTable.GetColumns(), true);
        }

        /// <summary>
        /// Resource counterpart of the column-set overload of SetTaskView.
        /// </summary>
        private void SetResourceView(DGVColumnsHelper.DefaultColumnSets columnSet, bool updateView)
        {
            SetResourceView(DGVColumnsHelper.GetColumns(columnSet, false), updateView);
        }

        /// <summary>
        /// Mirrors SetTaskView for the resource grid, switching to the resources tab when
        /// updateView is true.
        /// </summary>
        private void SetResourceView(List<String> columns, bool updateView)
        {
            UpdateResourceTableChecks();
            CurrentResourceColumns = columns;
            SetVisibleResourceColumns(CurrentResourceColumns, true);

            if (updateView)
            {
                View = MonitorControlProject2.ProjectViews.RESOURCE_VIEW;
                UpdateView();
            }
        }

        private void resourcesDefaultViewMenuItem_Click(object sender, EventArgs e)
        {
            resourceTableID = -1;
            QDVResource.Table = null;
            // Resets to the built-in resource columns with no table selected, the resource twin of
            // tasksDefaultViewMenuItem_Click.
            SetResourceView(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS, true);
        }

        private void resourcesCurrentViewMenuItem_Click(object sender, EventArgs e)
        {
            resourceTableID = -1;
            QDVResource.Table = null;
            // Restores the previous resource columns from a copy, the resource twin of
            // tasksCurrentViewMenuItem_Click.
            SetResourceView(new List<String>(PreviousResourceColumns), true);
        }

        private void resourceTableMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            DMPTable DMPTable = (DMPTable)menuItem.Tag;
            // The ID is kept so a later rebuild can fetch the same resource table again.
            resourceTableID = DMPTable.ID;
            QDVResource.Table = DMPTable;
            SetResourceView(DMPTable.GetColumns(), true);
        }

        private void ganttViewsButton_Click(object sender, EventArgs e)
        {

        }

        private void tasksButton_Click(object sender, EventArgs e)
        {
            // On this split button, a press on the arrow only opens the dropdown; only a click on
            // the main part switches to the tasks tab.
            if (!tasksButton.DropDownButtonPressed)
            {
                View = MonitorControlProject2.ProjectViews.TASK_GANTT_VIEW;
                UpdateView();
            }
        }

        private void resourcesButton_Click(object sender, EventArgs e)
        {
            // As with the tasks button, only the main part of the split button switches to the
            // resources tab.
            if (!resourcesButton.DropDownButtonPressed)
            {
                View = MonitorControlProject2.ProjectViews.RESOURCE_VIEW;
                UpdateView();
            }
        }

        private void filtersButton_Click(object sender, EventArgs e)
        {
            // Users with premium access, or with the grandfather flag set, open the filter editor
            // from the main part; everyone else has the filter reset to the default project filter
            // on each click.
            if (Properties.Settings.Default.PremiumFeatureGrandfatherFlag ||
                FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                if (!filtersButton.DropDownButtonPressed)
                {
                    EditFilters();
                }
            }
            else
            {
                oldFilter = ProjFilter;
                ProjFilter = ProjectOrganizer.GetDefaultProjectFilter();
                ProjectFilterChanged();
            }
        }

        private void groupsButton_Click(object sender, EventArgs e)
        {
            // Same licence rule as filters: premium users edit groups, others are put back on the
            // default grouping.
            if (Properties.Settings.Default.PremiumFeatureGrandfatherFlag ||
                FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                if (!groupsButton.DropDownButtonPressed)
                {
                    EditGroups();
                }
            }
            else
            {
                oldGroup = ProjGroup;
                ProjGroup = GetDefaultProjectGroup();
                ProjectGroupChanged();
            }
        }

        private void alarmsButton_Click(object sender, EventArgs e)
        {
            // Without premium access a click strips every alarm instead of opening the editor.
            if (Properties.Settings.Default.PremiumFeatureGrandfatherFlag ||
                FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                if (!alarmsButton.DropDownButtonPressed)
                {
                    EditAlarms();
                }
            }
            else
            {
                // remove any alarms
                for (int i = Alarms.Count - 1; i >= 0; --i)
                {
                    RemoveAlarm(Alarms[i].Alarm);
                }
            }
        }

        private void autoFilterButton_Click(object sender, EventArgs e)
        {
            // Only premium access can toggle auto-filtering; without it both the button and
            // AutoFilterEnable are forced off. The grandfather flag is not consulted here.
            if (FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                autoFilterButton.Checked = !autoFilterButton.Checked;
                AutoFilterEnable = autoFilterButton.Checked;
            }
            else
            {
                autoFilterButton.Checked = false;
                AutoFilterEnable = false;
            }
            // During a premium viewer trial an enabled auto-filter is captioned as premium-only;
            // any other state restores the plain caption.
            if (autoFilterButton.Checked && LicenseController.IsPremiumViewerTrial())
            {
                autoFilterButton.Text = "Auto-filter (Premium only)";
            }
            else
            {
                autoFilterButton.Text = "Auto-filter";
            }
        }

        private void secureFileButton_Click(object sender, EventArgs e)
        {
            // Repeats the role check from UpdateSecureFileButton so a non-manager on a server
            // project cannot reach the dialogs even if the button was still shown.
            if (IsServerResource && !IsManager)
            {
                secureFileButton.Visible = false;
                return;
            }
            if (FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                // An already secured project opens its settings; an unsecured one starts the
                // create flow. Without premium access the click does nothing.
                if (IsSecureFile)
                    SecureProjectSettings();
                else
                    CreateSecureFile();
            }
        }

        /// <summary>
        /// Brings forward the tab that matches View, leaving the selection unchanged for any other
        /// value, then refreshes the count labels.
        /// </summary>
        private void UpdateView()
        {
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW: tabControl1.SelectedTab = tasksTabPage; break;
                case ProjectViews.RESOURCE_VIEW: tabControl1.SelectedTab = resourcesTabPage; break;
                case ProjectViews.CALENDAR_VIEW: tabControl1.SelectedTab = calendarTabPage; break;
            }
            UpdateLabels();
        }

        /// <summary>
        /// The single count label shows tasks for every view except the resource view, with
        /// singular and plural wording: 1 gives "1 task", 0 or 3 give "0 tasks" or "3 tasks"; a
        /// null list leaves the previous text in place.
        /// </summary>
        private void UpdateLabels()
        {
            if (View != ProjectViews.RESOURCE_VIEW)
            {
                if (tasks != null)
                {
                    int numTasks = tasks.Count;
                    if (numTasks != 1)
                        taskCountLabel.Text = numTasks + " tasks";
                    else
                        taskCountLabel.Text = numTasks + " task";
                }
            }
            else
            {

                // Resources are counted from the resource grid's data rather than from a cached
                // list.
                List<DMPResource> resources = QDVResource.GetAllResources();
                if (resources != null)
                {
                    int numResources = resources.Count;
                    if (numResources != 1)
                        taskCountLabel.Text = numResources + " resources";
                    else
                        taskCountLabel.Text = numResources + " resource";
                }
            }
            // The transaction label is refreshed on every label update, with the same false
            // argument used during toolbar setup.
            DisplayTransactions(false);
        }
        #endregion ToolStripButton handling
    }
};
