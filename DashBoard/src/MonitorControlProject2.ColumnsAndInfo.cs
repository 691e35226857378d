/*
 * Keeps the column-name lists of the five project grids (task Gantt, task usage, resource usage,
 * resource and customer) and handles the header context menu, the configuration dialog and jumps
 * to a task, resource or filter. The header menu handlers pass the clicked header cell to
 * RemoveColumn, InsertColumn or MoveColumn. Each of these edits a list of column names for the
 * current View, stores it as both the Current and Previous list, and pushes it through the
 * matching SetVisible method. That method checks the project feature and trims columns through
 * ValidateTaskColumns or ValidateResourceColumns before a grid is updated. ShowConfiguration does
 * the same for every view at once. Index 0 of each list is kept for the TaskID or ResourceID
 * column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel;
using System.Linq;

using ObraRo;

using java.util;
using net.sf.mpxj;
using net.sf.mpxj.writer;
using net.sf.mpxj.utility;
using net.sf.mpxj.reader;

using LiveProjectClassLibrary;
using LiveProjectRemoteClientLibrary;

using LumenWorks.Framework.IO.Csv;


namespace DashBoard
{
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {
        #region Column related members...
        /// <summary>
        /// Removes the clicked column from the stored Current list of the active view, not from the
        /// grid's live visible list. A view outside the five handled ones leaves the list null, so
        /// nothing happens. Unlike InsertColumn and MoveColumn, no refresh() follows.
        /// </summary>
        void RemoveColumn(DataGridViewColumnHeaderCell headerCell)
        {
            if (headerCell == null)
                return;

            List<string> withSelectedColumns = null;
            // Picks the stored column list that belongs to the active view.
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    withSelectedColumns = CurrentColumns;
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    withSelectedColumns = CurrentTaskUsageColumns;
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    withSelectedColumns = CurrentResourceUsageColumns;
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    withSelectedColumns = CurrentResourceColumns;
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    withSelectedColumns = CurrentCustomerColumns;
                    break;
                default:
                    break;
            }

            if (withSelectedColumns == null)
                return;

            // Either the datapropertyname or the column name will be found in the column set, therefore check
            // datapropertyname first, followed by column name second.
            string colName = headerCell.OwningColumn.DataPropertyName;
            // A grid column is known by either its DataPropertyName or its Name, so the
            // DataPropertyName is tried first and the Name is used only when the DataPropertyName
            // is not in the list. If neither is present, List.Remove below finds nothing and the
            // list is left as it was.
            if (!withSelectedColumns.Contains(colName))
                colName = headerCell.OwningColumn.Name;

            withSelectedColumns.Remove(colName);

            // The edited list becomes Current, and a separate copy becomes Previous. Setting
            // taskTableID or resourceTableID to -1 drops the link to any saved table layout, so
            // the user's own set is what gets shown. The customer view has no such ID to reset.
            // Passing false for moveColumns applies visibility only and leaves the grid's column
            // order as it is.
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    CurrentColumns = withSelectedColumns;
                    PreviousColumns = new List<string>(CurrentColumns);
                    SetVisibleColumns(CurrentColumns, false);
                    taskTableID = -1;
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    CurrentTaskUsageColumns = withSelectedColumns;
                    PreviousTaskUsageColumns = new List<string>(CurrentTaskUsageColumns);
                    SetVisibleTaskUsageColumns(CurrentTaskUsageColumns, false);
                    taskTableID = -1;
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    CurrentResourceUsageColumns = withSelectedColumns;
                    PreviousResourceUsageColumns = new List<string>(CurrentResourceUsageColumns);
                    SetVisibleResourceUsageColumns(CurrentResourceUsageColumns, false);
                    resourceTableID = -1;
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    CurrentResourceColumns = withSelectedColumns;
                    PreviousResourceColumns = new List<string>(CurrentResourceColumns);
                    SetVisibleResourceColumns(CurrentResourceColumns, false);
                    resourceTableID = -1;
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    CurrentCustomerColumns = withSelectedColumns;
                    PreviousCustomerColumns = new List<string>(CurrentCustomerColumns);
                    SetVisibleCustomerColumns(CurrentCustomerColumns, false);
                    break;
            }
        }

        /// <summary>
        /// Asks the user for a column that is not yet shown and inserts it to the left of the
        /// clicked column. The selected list is read from the live grid, and the candidates are all
        /// the columns the project allows for that kind of row. The customer view offers task
        /// columns and task header text.
        /// </summary>
        void InsertColumn(DataGridViewColumnHeaderCell headerCell)
        {
            if (headerCell == null)
                return;

            // The header delegate lets the dialog show the project's custom column titles, using
            // task headers or resource headers depending on the view.
            DGVColumnsHelper.GetCustomColumnHeaderDeleg getCustomColumnHeaderMethod = null;

            List<string> selectedColumns = null;
            List<string> availableColumns = null;
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    selectedColumns = QDV.GetVisibleColumns();
                    availableColumns = GetVisibleTaskColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS);
                    getCustomColumnHeaderMethod = new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomTaskColumnHeader);
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    selectedColumns = QDVTU.GetVisibleColumns();
                    availableColumns = GetVisibleTaskColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS);
                    getCustomColumnHeaderMethod = new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomTaskColumnHeader);
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    selectedColumns = QDVRU.GetVisibleColumns();
                    availableColumns = GetVisibleResourceColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS);
                    getCustomColumnHeaderMethod = new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomResourceColumnHeader);
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    selectedColumns = QDVResource.GetVisibleColumns();
                    availableColumns = GetVisibleResourceColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS);
                    getCustomColumnHeaderMethod = new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomResourceColumnHeader);
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    selectedColumns = CustomerQDV.GetVisibleColumns();
                    availableColumns = GetVisibleTaskColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS);
                    getCustomColumnHeaderMethod = new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomTaskColumnHeader);
                    break;
                default:
                    break;
            }
            if (selectedColumns == null || availableColumns == null)
                return;

            // The ID columns cannot be inserted, because they already sit at index 0. Columns that
            // are already visible are also removed from the choices, so the same column cannot be
            // added twice.
            availableColumns.Remove("TaskID");
            availableColumns.Remove("ResourceID");
            availableColumns.RemoveAll((string c) => { return selectedColumns.Contains(c); });

            // Either the datapropertyname or the column name will be found in the column set, therefore check
            // datapropertyname first, followed by column name second.
            string colName = headerCell.OwningColumn.DataPropertyName;
            if (!selectedColumns.Contains(colName))
                colName = headerCell.OwningColumn.Name;
            // IndexOf gives -1 when the clicked column is in neither form. The Math.Max below then
            // turns -1 into 1, so the new column goes right after the ID column.
            int columnIndex = selectedColumns.IndexOf(colName);
            
            DGVColumnsHelper.ColumnHelper colHelper = null;
            using (Forms.InsertColumnDialog colDialog = new DashBoard.Forms.InsertColumnDialog(getCustomColumnHeaderMethod, availableColumns))
            {                
                // Cancelling the dialog leaves every list untouched. SelectedColumn is read inside
                // the using block, before the dialog is disposed.
                if (colDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                colHelper = colDialog.SelectedColumn;                
            }
            if (colHelper == null)
                return;

            // Inserting at the clicked column's index pushes that column one place right, so the
            // new column appears to its left. Example: [TaskID, Name, Start] with Start clicked
            // (index 2) gives [TaskID, Name, New, Start]. Clicking TaskID (index 0) is raised to
            // 1, so nothing can come before the ID column.
            selectedColumns.Insert(Math.Max(1, columnIndex), colHelper.ColName);

            // Stores the list and updates the grid as RemoveColumn does, but passes true for
            // moveColumns so the grid also takes on the new order.
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    CurrentColumns = selectedColumns;
                    PreviousColumns = new List<string>(CurrentColumns);
                    SetVisibleColumns(CurrentColumns, true);
                    taskTableID = -1;
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    CurrentTaskUsageColumns = selectedColumns;
                    PreviousTaskUsageColumns = new List<string>(CurrentTaskUsageColumns);
                    SetVisibleTaskUsageColumns(CurrentTaskUsageColumns, true);
                    taskTableID = -1;
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    CurrentResourceUsageColumns = selectedColumns;
                    PreviousResourceUsageColumns = new List<string>(CurrentResourceUsageColumns);
                    SetVisibleResourceUsageColumns(CurrentResourceUsageColumns, true);
                    resourceTableID = -1;
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    CurrentResourceColumns = selectedColumns;
                    PreviousResourceColumns = new List<string>(CurrentResourceColumns);
                    SetVisibleResourceColumns(CurrentResourceColumns, true);
                    resourceTableID = -1;
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    CurrentCustomerColumns = selectedColumns;
                    PreviousCustomerColumns = new List<string>(CurrentCustomerColumns);
                    SetVisibleCustomerColumns(CurrentCustomerColumns, true);
                    break;                
            }

            refresh();
        }

        /// <summary>
        /// Moves the clicked column by moveIndexBy places (-1 for left, +1 for right). It works on
        /// the grid's live visible list, then stores that list as the view's Current and Previous
        /// column set.
        /// </summary>
        void MoveColumn(DataGridViewColumnHeaderCell headerCell, int moveIndexBy)
        {
            if (headerCell == null)
                return;

            List<string> withSelectedColumns = null;
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    withSelectedColumns = QDV.GetVisibleColumns();
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    withSelectedColumns = QDVTU.GetVisibleColumns();
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    withSelectedColumns = QDVRU.GetVisibleColumns();
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    withSelectedColumns = QDVResource.GetVisibleColumns();
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    withSelectedColumns = CustomerQDV.GetVisibleColumns();
                    break;
                default:
                    break;
            }
            if (withSelectedColumns == null)
                return;

            // Either the datapropertyname or the column name will be found in the column set, therefore check
            // datapropertyname first, followed by column name second.
            string colName = headerCell.OwningColumn.DataPropertyName;
            if (!withSelectedColumns.Contains(colName))
                colName = headerCell.OwningColumn.Name;

            // The column is taken out first, then put back at a clamped index. After RemoveAt the
            // list is one shorter, so Count is the highest index Insert accepts (the end), and 1
            // is the lowest, which keeps the ID column first. Example: [TaskID, A, B, C] with B
            // moved right: B is removed from index 2, Min(3, 3) = 3, giving [TaskID, A, C, B]. A
            // moved left: Max(1, 0) = 1, so the list does not change.
            int currentIndex = withSelectedColumns.IndexOf(colName);
            withSelectedColumns.RemoveAt(currentIndex);
            withSelectedColumns.Insert(Math.Max(1, Math.Min(withSelectedColumns.Count, currentIndex + moveIndexBy)), colName);

            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    CurrentColumns = withSelectedColumns;
                    PreviousColumns = new List<string>(CurrentColumns);
                    SetVisibleColumns(CurrentColumns, true);
                    taskTableID = -1;
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    CurrentTaskUsageColumns = withSelectedColumns;
                    PreviousTaskUsageColumns = new List<string>(CurrentTaskUsageColumns);
                    SetVisibleTaskUsageColumns(CurrentTaskUsageColumns, true);
                    taskTableID = -1;
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    CurrentResourceUsageColumns = withSelectedColumns;
                    PreviousResourceUsageColumns = new List<string>(CurrentResourceUsageColumns);
                    SetVisibleResourceUsageColumns(CurrentResourceUsageColumns, true);
                    resourceTableID = -1;
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    CurrentResourceColumns = withSelectedColumns;
                    PreviousResourceColumns = new List<string>(CurrentResourceColumns);
                    SetVisibleResourceColumns(CurrentResourceColumns, true);
                    resourceTableID = -1;
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    CurrentCustomerColumns = withSelectedColumns;
                    PreviousCustomerColumns = new List<string>(CurrentCustomerColumns);
                    SetVisibleCustomerColumns(CurrentCustomerColumns, true);
                    break;
            }

            refresh();
        }

        /// <summary>
        /// Builds a tabbed setup dialog with one column page per view, plus collaboration and
        /// container option pages. On OK, it applies only the column sets that differ from the
        /// current ones. Nothing is shown when no project is loaded.
        /// </summary>
        void ShowConfiguration(ConfigurePage page)
        {
            if (DMPs == null || DMPs.Count == 0)
                return;

            using (SetupMonitorDialog tabSetupForm = new SetupMonitorDialog())
            {
                // Each column page gets the custom header delegate, the default set, every allowed
                // column except the ID column, and the view's current list. Each view gets its own
                // list of choices so the pages can be edited independently.
                List<string> availableTaskColumns = GetVisibleTaskColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS);
                availableTaskColumns.Remove("TaskID"); // Can't switch visibility for this column

                MonitorColumnsSetupControl taskColumnsTabPageControl = new MonitorColumnsSetupControl(new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomTaskColumnHeader),
                                DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, availableTaskColumns, CurrentColumns);

                List<string> availableResourceColumns = GetVisibleResourceColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS);
                availableResourceColumns.Remove("ResourceID"); // Can't switch visibility for this column

                MonitorColumnsSetupControl resourceColumnsTabPageControl = new MonitorColumnsSetupControl(new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomResourceColumnHeader),
                                DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS, availableResourceColumns, CurrentResourceColumns);

                List<string> availableTaskUsageColumns = GetVisibleTaskColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS);
                availableTaskUsageColumns.Remove("TaskID"); // Can't switch visibility for this column

                MonitorColumnsSetupControl taskUsageColumnsTabPageControl = new MonitorColumnsSetupControl(new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomTaskColumnHeader),
                                DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TASK_USAGE_COLUMNS, availableTaskUsageColumns, CurrentTaskUsageColumns);

                List<string> availableResourceUsageColumns = GetVisibleResourceColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS);
                availableResourceUsageColumns.Remove("ResourceID"); // Can't switch visibility for this column

                MonitorColumnsSetupControl resourceUsageColumnsTabPageControl = new MonitorColumnsSetupControl(new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomResourceColumnHeader),
                                DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_USAGE_COLUMNS, availableResourceUsageColumns, CurrentResourceUsageColumns);

                // Task
                taskColumnsTabPageControl.tabPage1.Text = "Task Columns";
                tabSetupForm.AddTabPage(taskColumnsTabPageControl.tabPage1, taskColumnsTabPageControl);

                // Resource
                resourceColumnsTabPageControl.tabPage1.Text = "Resource Columns";
                tabSetupForm.AddTabPage(resourceColumnsTabPageControl.tabPage1, resourceColumnsTabPageControl);

                // The task usage and resource usage pages are added only outside the basic viewer.
                // Their controls are still created and read back after OK.
                if (!DashBoard.Properties.Settings.Default.BasicViewer)
                {
                    // Task Usage
                    taskUsageColumnsTabPageControl.tabPage1.Text = "Task Usage Columns";
                    tabSetupForm.AddTabPage(taskUsageColumnsTabPageControl.tabPage1, taskUsageColumnsTabPageControl);

                    // Resource Usage
                    resourceUsageColumnsTabPageControl.tabPage1.Text = "Resource Usage Columns";
                    tabSetupForm.AddTabPage(resourceUsageColumnsTabPageControl.tabPage1, resourceUsageColumnsTabPageControl);
                }

                List<string> availableCustomerColumns = GetVisibleTaskColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS);
                availableCustomerColumns.Remove("TaskID"); // Can't switch visibility for this column

                MonitorColumnsSetupControl customerColumnsTabPageControl = new MonitorColumnsSetupControl(new DGVColumnsHelper.GetCustomColumnHeaderDeleg(DMP.GetCustomTaskColumnHeader),
                                DGVColumnsHelper.DefaultColumnSets.DEFAULT_CUSTOMER_COLUMNS, availableCustomerColumns, CurrentCustomerColumns);

                // The customer page is titled after the customer tab's caption. It is added, and
                // read back after OK, only when the customer view is enabled.
                if (DashBoard.Properties.Settings.Default.CustomerViewEnabled)
                {
                    customerColumnsTabPageControl.tabPage1.Text = string.Format("{0} Columns", customerTabPage.Text);
                    tabSetupForm.AddTabPage(customerColumnsTabPageControl.tabPage1, customerColumnsTabPageControl);
                }

                // Collaboration
                TransactionOptionsControl transactionOptionsControl = new TransactionOptionsControl();
                // The transaction control is always created, because its tabPage1 and Settings are
                // used below. It is added to the dialog, initialised from TransactionSettings and
                // wired to TransactionOptionsChanged only when collaboration is shown.
                if (ShowCollaboration)
                {
                    tabSetupForm.AddTabPage(transactionOptionsControl.tabPage1, transactionOptionsControl);
                    transactionOptionsControl.Initialize(TransactionSettings);
                    transactionOptionsControl.TransactionOptionsChanged += TransactionOptionsChanged;
                }
                
                // The owning container's option tab pages are moved into this dialog with no setup
                // control attached. The same control is later handed to HandleOptionOK.
                MonitorFormSetupControl optionTabControl = OwnerMonitorContainer.GetOptionTab();
                if (optionTabControl != null)
                {
                    foreach (TabPage tsp in optionTabControl.tabControl1.TabPages)
                    {
                        tabSetupForm.AddTabPage(tsp, null);
                    }
                }
                ForceTransactions = false;

                // Opens the dialog on the tab the caller asked for. Other values keep the dialog's
                // own starting tab.
                switch (page)
                {
                    case ConfigurePage.COLUMNS: tabSetupForm.SelectTabPage(taskColumnsTabPageControl.tabPage1); break;
                    case ConfigurePage.COLUMNS_RESOURCES: tabSetupForm.SelectTabPage(resourceColumnsTabPageControl.tabPage1); break;                    
                    case ConfigurePage.TRANSACTIONS: tabSetupForm.SelectTabPage(transactionOptionsControl.tabPage1); break;
                    case ConfigurePage.COLUMNS_TASK_USAGE: tabSetupForm.SelectTabPage(taskUsageColumnsTabPageControl.tabPage1); break;
                    case ConfigurePage.COLUMNS_RESOURCE_USAGE: tabSetupForm.SelectTabPage(resourceUsageColumnsTabPageControl.tabPage1); break;
                    case ConfigurePage.COLUMNS_CUSTOMER: tabSetupForm.SelectTabPage(customerColumnsTabPageControl.tabPage1); break;
                    default: break;
                }

                // Only OK applies anything. Any other result discards all changes made on every
                // page.
                DialogResult res = tabSetupForm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    OwnerMonitorContainer.HandleOptionOK(optionTabControl);

                    TransactionSettings = transactionOptionsControl.Settings;

                    bool columnDidChange = false;

                    List<string> columns;

                    // The pages never offer the ID column, so it is put back at index 0 before the
                    // list is compared and stored.
                    columns = taskColumnsTabPageControl.GetSelectedColumns();
                    columns.Insert(0, "TaskID");
                    // Each changed set goes through the same steps as a header menu edit, with
                    // moveColumns false. Unchanged sets keep their list and their table link.
                    if (ColumnsChanged(CurrentColumns, columns))
                    {
                        columnDidChange = true;
                        CurrentColumns = columns;
                        PreviousColumns = new List<string>(CurrentColumns);
                        SetVisibleColumns(CurrentColumns, false);
                        taskTableID = -1;
                    }

                    columns = resourceColumnsTabPageControl.GetSelectedColumns();
                    columns.Insert(0, "ResourceID");
                    if (ColumnsChanged(CurrentResourceColumns, columns))
                    {
                        columnDidChange = true;
                        CurrentResourceColumns = columns;
                        PreviousResourceColumns = new List<string>(CurrentResourceColumns);
                        SetVisibleResourceColumns(CurrentResourceColumns, false);
                        resourceTableID = -1;
                    }

                    columns = taskUsageColumnsTabPageControl.GetSelectedColumns();
                    columns.Insert(0, "TaskID");
                    if (ColumnsChanged(CurrentTaskUsageColumns, columns))
                    {
                        columnDidChange = true;
                        CurrentTaskUsageColumns = columns;
                        PreviousTaskUsageColumns = new List<string>(CurrentTaskUsageColumns);
                        SetVisibleTaskUsageColumns(CurrentTaskUsageColumns, false);
                        taskTableID = -1;
                    }

                    columns = resourceUsageColumnsTabPageControl.GetSelectedColumns();
                    columns.Insert(0, "ResourceID");
                    if (ColumnsChanged(CurrentResourceUsageColumns, columns))
                    {
                        columnDidChange = true;
                        CurrentResourceUsageColumns = columns;
                        PreviousResourceUsageColumns = new List<string>(CurrentResourceUsageColumns);
                        SetVisibleResourceUsageColumns(CurrentResourceUsageColumns, false);
                        resourceTableID = -1;
                    }

                    if (DashBoard.Properties.Settings.Default.CustomerViewEnabled)
                    {
                        columns = customerColumnsTabPageControl.GetSelectedColumns();
                        columns.Insert(0, "TaskID");
                        if (ColumnsChanged(CurrentCustomerColumns, columns))
                        {
                            columnDidChange = true;
                            CurrentCustomerColumns = columns;
                            PreviousCustomerColumns = new List<string>(CurrentCustomerColumns);
                            SetVisibleCustomerColumns(CurrentCustomerColumns, false);
                        }
                    }

                    // A count below 2 means only the ID column is left. The affected views are
                    // named in a comma-separated warning. Example: when only the task and resource
                    // usage lists are that short, the message reads "Your Task, Resource Usage
                    // view(s) may appear odd with so few columns selected." The customer list is
                    // not checked here.
                    if (CurrentColumns.Count < 2 || CurrentResourceColumns.Count < 2 || CurrentTaskUsageColumns.Count < 2 || CurrentResourceUsageColumns.Count < 2)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        if (CurrentColumns.Count < 2)
                            sb.Append("Task");

                        if (CurrentResourceColumns.Count < 2)
                        {
                            if (sb.Length > 0)
                                sb.Append(", ");

                            sb.Append("Resource");
                        }

                        if (CurrentTaskUsageColumns.Count < 2)
                        {
                            if (sb.Length > 0)
                                sb.Append(", ");

                            sb.Append("Task Usage");
                        }

                        if (CurrentResourceUsageColumns.Count < 2)
                        {
                            if (sb.Length > 0)
                                sb.Append(", ");

                            sb.Append("Resource Usage");
                        }

                        MelnoTia.LiveProject.UI.MessageBoxPlus.Show("Your " + sb.ToString() + " view(s) may appear odd with so few columns selected.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // The query is shown only when at least one column set really changed, not on
                    // every OK.
                    if (columnDidChange)
                    {
                        DGVColumnsHelper.ShowSwitchToUserDefinedColumnsQuery(this);
                    }

                    refresh();
                }
            }
        }

        /// <summary>
        /// Compares two column sets without regard to order: the same count and every entry of
        /// columns1 found in columns2 means no change. Example: [TaskID, Name, Start] against
        /// [TaskID, Start, Name] returns false, so a reorder alone does not count as a change.
        /// </summary>
        bool ColumnsChanged(List<string> columns1, List<string> columns2)
        {
            if (columns1.Count != columns2.Count)
                return true;

            foreach (string col1 in columns1)
            {
                if (!columns2.Contains(col1))
                {
                    return true; // Changed
                }
            }

            return false; // Not changed
        }

        /// <summary>
        /// Removes, in place from the caller's list, every column that a restricted project does
        /// not allow. A project is restricted when it is valid, loaded and secure, and the user is
        /// not its secure-file administrator. TaskID is always kept. When anything was removed, the
        /// trimmed list is pushed to the given grid with moveColumns false, and true is returned so
        /// the caller does not apply it again. The QDV parameter and the DMP loop variable hide the
        /// members of the same names.
        /// </summary>
        bool ValidateTaskColumns(QuickDataGridViewControl QDV, List<string> Columns)
        {
            bool ret = false;
            // Remove any columns that are not wanted...
            if (DMPs != null)
            {
                foreach (DataManagerProject DMP in DMPs)
                {
                    if (DMP.IsValid && DMP.IsDataLoaded && DMP.IsSecureFile && !DMP.IsSecureFileAdministrator)
                    {
                        // Walks backwards so that removing an entry does not shift the columns not
                        // yet checked. With several restricted projects, a column has to be
                        // allowed by each of them to survive.
                        for (int i = Columns.Count - 1; i >= 0; i--)
                        {
                            string col = Columns[i];
                            if (col != "TaskID" && !DMP.VisibleTaskColumns.Contains(col))
                            {
                                Columns.Remove(col);                                
                                ret = true;
                            }
                        }
                    }
                }
            }

            if (ret && QDV != null)
            {
                QDV.SetVisibleColumns(Columns, false);
            }

            return ret;
        }

        /// <summary>
        /// Resource twin of ValidateTaskColumns: it checks VisibleResourceColumns, keeps
        /// ResourceID, edits the caller's list in place and returns true after pushing a trimmed
        /// list to the given grid.
        /// </summary>
        bool ValidateResourceColumns(QuickDataGridViewControl QDV, List<string> Columns)
        {
            bool ret = false;
            // Remove any columns that are not wanted...
            if (DMPs != null)
            {
                foreach (DataManagerProject DMP in DMPs)
                {
                    if (DMP.IsValid && DMP.IsDataLoaded && DMP.IsSecureFile && !DMP.IsSecureFileAdministrator)
                    {
                        for (int i = Columns.Count - 1; i >= 0; i--)
                        {
                            string col = Columns[i];
                            if (col != "ResourceID" && !DMP.VisibleResourceColumns.Contains(col))
                            {
                                Columns.Remove(col);                                
                                ret = true;
                            }
                        }
                    }
                }
            }

            if (ret && QDV != null)
            {
                QDV.SetVisibleColumns(Columns, false);
            }

            return ret;
        }

        /// <summary>
        /// Applies a task column list to the Gantt grid only when the project feature is allowed.
        /// If validation already trimmed and applied the list, the requested moveColumns is not
        /// used. Otherwise the list goes to the grid unchanged.
        /// </summary>
        void SetVisibleColumns(List<string> Columns, bool moveColumns)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PROJECT_FEATURE))
                return;

            if (!ValidateTaskColumns(QDV, Columns))
                QDV.SetVisibleColumns(Columns, moveColumns);
        }

        /// <summary>
        /// Same as SetVisibleColumns, for the resource grid and its resource column rules.
        /// </summary>
        void SetVisibleResourceColumns(List<string> Columns, bool moveColumns)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PROJECT_FEATURE))
                return;

            if (!ValidateResourceColumns(QDVResource, Columns))
                QDVResource.SetVisibleColumns(Columns, moveColumns);
        }

        /// <summary>
        /// The list is checked and, when trimmed, applied to QDVTU. When nothing was trimmed, it
        /// goes to taskUsageControl1 with the requested moveColumns.
        /// </summary>
        void SetVisibleTaskUsageColumns(List<string> Columns, bool moveColumns)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PROJECT_FEATURE))
                return;

            if (!ValidateTaskColumns(QDVTU, Columns))
                taskUsageControl1.SetVisibleColumns(Columns, moveColumns);
        }

        /// <summary>
        /// The list is checked and, when trimmed, applied to QDVRU. When nothing was trimmed, it
        /// goes to resourceUsageControl1 with the requested moveColumns.
        /// </summary>
        void SetVisibleResourceUsageColumns(List<string> Columns, bool moveColumns)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PROJECT_FEATURE))
                return;

            if (!ValidateResourceColumns(QDVRU, Columns))
                resourceUsageControl1.SetVisibleColumns(Columns, moveColumns);
        }

        /// <summary>
        /// The customer grid shows task rows, so it uses the task column rules.
        /// </summary>
        void SetVisibleCustomerColumns(List<string> Columns, bool moveColumns)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PROJECT_FEATURE))
                return;

            if (!ValidateTaskColumns(CustomerQDV, Columns))
                CustomerQDV.SetVisibleColumns(Columns, moveColumns);
        }
        
        #endregion Column related members


        // Event handling for forms' controls

        protected override void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowConfiguration();
        }

        private void insertColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // currentColumnHeaderCell is the header the context menu was opened on. The column
            // methods return at once when it is null.
            InsertColumn(currentColumnHeaderCell);
        }

        private void removeColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveColumn(currentColumnHeaderCell);
        }

        private void moveColumnLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A step of -1 moves the column one place left, never past the ID column at index 0.
            MoveColumn(currentColumnHeaderCell, -1);
        }

        private void moveColumnRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A step of +1 moves the column one place right, clamped at the last position.
            MoveColumn(currentColumnHeaderCell, 1);
        }
        
        private void editFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditFilter();
        }

        private void editGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditGroup();
        }        

        private void resetFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetFilter();
        }

        /// <summary>
        /// Counts the use of reset-sort in the statistics, clears the sort only on the grid of the
        /// active view, and then redraws.
        /// </summary>
        private void resetSortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.MONITOR_RESET_SORT);

            if (View == ProjectViews.TASK_GANTT_VIEW)
            {
                QDV.ResetSort();
            }
            else if (View == ProjectViews.TASK_USAGE_VIEW)
            {
                QDVTU.ResetSort();
            }
            else if (View == ProjectViews.RESOURCE_USAGE_VIEW)
            {
                QDVRU.ResetSort();
            }
            else if (View == ProjectViews.RESOURCE_VIEW)
            {
                QDVResource.ResetSort();
            }
            else if (View == ProjectViews.CUSTOMER_VIEW)
            {
                CustomerQDV.ResetSort();
            }

            refresh();
        }

        /// <summary>
        /// Switches to the Gantt view and applies the default filter, so that the requested task
        /// cannot be hidden by the active filter. The replaced filter is kept in oldFilter. The
        /// task is looked up by its unique ID, cast to int for GetTask, and scrolled into view.
        /// Nothing happens for a null or invalid project, and an unknown ID changes the view and
        /// filter without selecting a row.
        /// </summary>
        public override void ShowTaskInfo(DataManagerProject DMP, uint taskUniqueID)
        {
            if (DMP != null && DMP.IsValid)
            {
                View = ProjectViews.TASK_GANTT_VIEW;
                oldFilter = ProjFilter;
                ProjFilter = ProjectOrganizer.GetDefaultProjectFilter();
                ProjectFilterChanged();
                DMPTask DMPT = DMP.GetTask((int)taskUniqueID);
                if (DMPT != null)
                {
                    QDV.SetRowItemVisible(DMPT, true, 3);
                }
            }
        }

        /// <summary>
        /// Opens the Gantt view with the given filter, keeps the replaced filter in oldFilter, and
        /// tells the user that a filter was turned on.
        /// </summary>
        public override void ShowFilteredTaskInfo(ProjectFilter filter)
        {
            View = ProjectViews.TASK_GANTT_VIEW;
            oldFilter = ProjFilter;
            ProjFilter = filter;
            ProjectFilterChanged();

            ShowFilterActivatedMessage(filter.FilterName);
        }

        /// <summary>
        /// Resource-view twin of ShowFilteredTaskInfo.
        /// </summary>
        public override void ShowFilteredResourceInfo(ProjectFilter filter)
        {
            View = ProjectViews.RESOURCE_VIEW;
            oldFilter = ProjFilter;
            ProjFilter = filter;
            ProjectFilterChanged();

            ShowFilterActivatedMessage(filter.FilterName);
        }

        /// <summary>
        /// Shows the filter notice with a "don't show again" box. Ticking it turns off the
        /// ShowFilterActivatedMessage setting, so later calls return at once. The filter name is
        /// put into the localized message text.
        /// </summary>
        private void ShowFilterActivatedMessage(string filter)
        {
            if (!DashBoard.Properties.Settings.Default.ShowFilterActivatedMessage)
                return;
            using (MelnoTia.LiveProject.UI.MessageCheckBox msg = MelnoTia.LiveProject.UI.MessageCheckBox.CreateOKAndDontShowAgainCheckBox(ApplicationIcons.favicon))
            {
                msg.IsChecked = false;
                msg.Message = string.Format(MelnoTia.LiveProject.Localization.strings.messageFilterWasActivated, filter);
                msg.ShowDialog(this);
                if (msg.IsChecked)
                    DashBoard.Properties.Settings.Default.ShowFilterActivatedMessage = false;
            }
        }

        /// <summary>
        /// Resource twin of ShowTaskInfo: it switches to the resource view, applies the default
        /// filter while keeping the old one, and scrolls the resource found by its unique ID into
        /// view in QDVResource.
        /// </summary>
        public override void ShowResourceInfo(DataManagerProject DMP, uint resourceUniqueID)
        {
            if (DMP != null && DMP.IsValid)
            {
                View = ProjectViews.RESOURCE_VIEW;
                oldFilter = ProjFilter;
                ProjFilter = ProjectOrganizer.GetDefaultProjectFilter();
                ProjectFilterChanged();

                DMPResource DMPR = DMP.GetResource((int)resourceUniqueID);
                if (DMPR != null)
                {
                    QDVResource.SetRowItemVisible(DMPR, true, 3);
                }
            }
        }
                
    }
}
