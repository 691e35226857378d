/*
 * Shows the resources of one or more loaded projects in a virtual-mode grid, overlays pending
 * resource transactions as coloured rows and cells, and lets the user add, edit or delete a
 * resource inline by sending a transaction. LoadProject, SetTransactions, Sort, GroupRows and
 * UpdateAutoFilter each rebuild the same row-indexed lists (resources, UIResources, DGVHelpers,
 * plus the base QuickRowStyles and the grid Rows), and index-based methods assume those lists stay
 * in step. Inline editing works on a clone held in editedResource; while it is set, reloads and
 * transaction refreshes are deferred through refreshPending and transactionsPending and replayed
 * by EndEditMode. Row styling flows from SetQuickStyles through SetResourceStyle into
 * UpdateResourceRow and UpdateResourceCell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Timers;

using BasicListManagementLibrary;
using DashBoard.Properties;
using MileMex;
using LiveProjectClassLibrary;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Resource grid built on the project base control. Row i of the grid, resources[i],
    /// UIResources[i], DGVHelpers[i] and QuickRowStyles[i] all describe the same resource, so any
    /// insert or remove must touch every one of these lists at the same index.
    /// </summary>
    public class QuickDataGridViewProjectResourceControl : QuickDataGridViewProjectBaseControl
    {
        /// <summary>
        /// Filter predicate used by ShowSubset: a resource is shown when the delegate returns true;
        /// a null delegate shows every resource.
        /// </summary>
        public delegate bool ResourceCompare(DMPResource R);
        /// <summary>
        /// Column names whose cells CannotEdit reports as read-only; matched against the column
        /// Name, not its header text.
        /// </summary>
        static string[] NonEditableResourceProperties = { "ResourceActualWork", "ResourceWork", "ResourceWorkContour", "ResourceStart", "ResourceFinish", "ResourceAssignmentDelay", "ResourceAssignmentUnits" };
        static List<string> NonEditableResourcePropertiesList = new List<string>(NonEditableResourceProperties);
        /// <summary>
        /// Flat list of every resource shown, one per grid row, including new resources created
        /// from transactions or by inline insert.
        /// </summary>
        private List<DMPResource> resources;
        /// <summary>
        /// Tree and group wrappers for resources, built in the same order so UIResources[i].DMPR is
        /// resources[i].
        /// </summary>
        private List<DMPResourceUI> UIResources;
        public List<DMPResource> NewResources;
        /// <summary>
        /// Unique IDs of resources whose name branch was collapsed, captured before a rebuild and
        /// reapplied by ConfigureTable; null when nothing was collapsed.
        /// </summary>
        private List<int> CondensedState;
        /// <summary>
        /// Per-row flag remembering whether the sub-selection filter shows the row, so expanding a
        /// group can restore visibility without re-running the filter.
        /// </summary>
        protected List<DGVProjectHelper> DGVHelpers;
        /// <summary>
        /// Last filter passed to LoadProject or SetSubSelectionDelegate; reused on every reload,
        /// removal and ConfigureTable.
        /// </summary>
        private ResourceCompare SubSelectionDelegate;
        /// <summary>
        /// Resources whose rows currently carry a highlight border, so RefreshChangedRows and
        /// SetQuickStyles know which rows must be restyled and repainted when borders change.
        /// </summary>
        private List<DMPResource> resourcesWithBorders = new List<DMPResource>();
        /// <summary>
        /// Cached runtime type used by GetCellValue to read column values by property name through
        /// reflection.
        /// </summary>
        private Type resourceType = new DMPResource().GetType();
        private SendCommentDialog sendCommentDialog;
        /// <summary>
        /// Row of the resource cached in currentCellValueResource for GetCellValue; -1 means no row
        /// is cached. Reset together with the resource whenever rows are reordered or reloaded.
        /// </summary>
        private int currentCellValueRow = -1;
        private DMPResource currentCellValueResource;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Per-row helper; isShown holds the last result of the sub-selection filter for that row.
        /// </summary>
        protected class DGVProjectHelper
        {
            public bool isShown = true;
        }

        public List<DMPResource> GetAllResources()
        {
            return this.resources;
        }

        /// <summary>
        /// Returns the project that owns the resource at rowIndex, or null for a negative index, an
        /// index past the end or before any load.
        /// </summary>
        public override DataManagerProject GetDMP(int rowIndex)
        {
            if (rowIndex >= 0 && resources != null && resources.Count > rowIndex)
            {
                return resources[rowIndex].DMP;
            }
            return null;
        }

        /// <summary>
        /// Linear search of UIResources by reference; returns -1 for null or for a resource not in
        /// the grid, which makes InlineEditBeginEdit(int) fail cleanly.
        /// </summary>
        public int GetRowIndex(DMPResource resource)
        {
            if (resource != null)
            {
                for (int i = 0; i < UIResources.Count; i++)
                {
                    if (UIResources[i].DMPR == resource)
                        return i;
                }
            }
            return -1;
        }

        public DMPResource GetResource(int rowIndex)
        {
            if (rowIndex >= 0 && resources != null && resources.Count > rowIndex)
            {
                return resources[rowIndex];
            }
            return null;
        }

        /// <summary>
        /// DMPResourceUI.TreeExpansionToggleEvent is static, so this handler is called for tree
        /// toggles from any grid; OnToggleExpandEvent ignores resources not in this control's
        /// UIResources. Dispose removes the subscription.
        /// </summary>
        public QuickDataGridViewProjectResourceControl()
        {
            InitializeComponent();
            this.UsingQuickStyles = true;

            DMPResourceUI.TreeExpansionToggleEvent += new DMPResourceUI.ToggleExpandEventHandler(OnToggleExpandEvent);
            this.CellClick += new DataGridViewCellEventHandler(OnCellClick);
        }

        /// <summary>
        /// After the base chooses and orders columns, headers are replaced with the first project's
        /// custom resource field names where one is defined; columns with no custom header keep the
        /// text the base set.
        /// </summary>
        public override void SetVisibleColumns(List<string> visibleColumns, bool moveColumns)
        {
            base.SetVisibleColumns(visibleColumns, moveColumns);

            // This code is now set up to change the columns to custom fields, and give them the right description.
            // User doesn't seem to mind, so probably keep it this way. Otherwise, will be difficult to use.
            if (DMPs != null && DMPs.Count > 0)
            {
                DataManagerProject dmp = DMPs[0];
                string customColumnHeader;

                for (int i = 0; i < Columns.Count; i++)
                {
                    customColumnHeader = dmp.GetCustomResourceColumnHeader(Columns[i].DataPropertyName, Table);
                    if (customColumnHeader != null)
                        Columns[i].HeaderText = customColumnHeader;
                }
            }
        }

        /// <summary>
        /// Restyles and repaints only the rows that had highlight borders, dropping each from
        /// resourcesWithBorders first; SetResourceStyle adds it back if it still qualifies. Skipped
        /// while an inline edit is open so the edited row is not repainted under the editor.
        /// </summary>
        public override void RefreshChangedRows()
        {
            if (resources == null || resourcesWithBorders == null || Rows.Count == 0 || this.editedResource != null)
                return;

            FreezePainting = true;
            try
            {
                int i = 0;
                foreach (DMPResource resource in resources)
                {
                    if (resourcesWithBorders.Contains(resource))
                    {
                        resourcesWithBorders.Remove(resource);
                        SetResourceStyle(resource, i);
                        InvalidateRow(i);
                    }
                    i++;
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            FreezePainting = false;
        }

        /// <summary>
        /// Stores the new transactions and rebuilds the grid from the projects' resources with
        /// those transactions applied. While a resource is being edited it only sets
        /// transactionsPending, and EndEditMode calls this again once the edit ends.
        /// </summary>
        public override void SetTransactions(List<LPSTransaction> trans, ProjectTransactionHelper transactionSettings)
        {
            this.Transactions = trans;
            this.TransactionSettings = transactionSettings;

            if (editedResource != null)
                transactionsPending = true;
            else
            {
                transactionsPending = false;

                if (ProjectLoaded && AllowTransactions && DMPs != null && resources != null)
                {
                    FreezePainting = true;
                    // The table layout is saved first unless a saved monitor state is being
                    // restored, in which case that restored state must not be overwritten.
                    if (OldGridState == null || !OldGridState.RestoringMonitor)
                        StoreTableConfiguration();

                    // Collapsed branches are recorded before UIResources is rebuilt, because the
                    // rebuild creates fresh wrappers with default expansion.
                    StoreCondensedList();

                    DataGridViewCell savedFirstCell = FirstDisplayedCell;

                    // Removes rows for new resources from the previous transaction set and clears
                    // change lists, so the rebuilt list does not carry stale transaction rows.
                    CleanTransactions();
                    resources = new List<DMPResource>();
                    foreach (DataManagerProject d in DMPs)
                        resources.AddRange(d.Resources);

                    UIResources = ConvertDMPResource2DMPResourceUI(resources);

                    NewResources = new List<DMPResource>();

                    // Each project turns the transactions into new resources that AddResource
                    // places at recommended positions; insertToGrid is true here because the grid
                    // already has rows and each new one needs its own grid row.
                    foreach (DataManagerProject d in DMPs)
                        NewResources.AddRange(d.ProcessResourceTransactions(Transactions, transactionSettings));

                    if (NewResources.Count > 0)
                        TimeToSubSelect = true;
                    AddResources(NewResources, true);

                    ConfigureTable();

                    // The previous top-left cell is restored only if its row and column still
                    // exist and the cell is visible; otherwise the grid keeps whatever
                    // ConfigureTable left.
                    if (savedFirstCell != null && savedFirstCell.ColumnIndex >= 0 && savedFirstCell.RowIndex >= 0)
                        if (this.Columns.Count > savedFirstCell.ColumnIndex &&
                            this.Rows.Count > savedFirstCell.RowIndex &&
                            this[savedFirstCell.ColumnIndex, savedFirstCell.RowIndex].Visible)
                            FirstDisplayedCell = this[savedFirstCell.ColumnIndex, savedFirstCell.RowIndex];

                    SendTransactionAddedEvent();

                    FreezePainting = false;
                }
            }
        }

        /// <summary>
        /// Inserts each resource in order; later insertions see earlier ones, so recommended
        /// indexes account for resources already added.
        /// </summary>
        public void AddResources(List<DMPResource> resources2Add, bool insertToGrid)
        {
            foreach (DMPResource resource in resources2Add)
                AddResource(resource, insertToGrid);
        }

        /// <summary>
        /// Inserts one resource at its recommended position in every parallel list and returns that
        /// index. NewSuggestedID is copied from the nearest row at or above the index that has a
        /// real ResourceID or is itself new; e.g. index 5, row 5 unsaved with ID 0, row 4 with
        /// ResourceID 12 gives NewSuggestedID 12.
        /// </summary>
        public int AddResource(DMPResource resource, bool insertToGrid)
        {
            int index = resource.GetRecommendedIndex(resources);

            if (index < resources.Count)
            {
                for (int i = index; i >= 0; i--)
                {
                    if (resources[i].ResourceID != 0)
                    {
                        resource.NewSuggestedID = resources[i].ResourceID;
                        break;
                    }
                    else if (resources[i].isNew)
                    {
                        resource.NewSuggestedID = resources[i].NewSuggestedID;
                        break;
                    }
                }
            }

            // Count >= index allows an insert at the end of the list; an index past the end skips
            // the insert for that list.
            if (resources != null && resources.Count >= index)
                resources.Insert(index, resource);

            if (UIResources != null && UIResources.Count >= index)
                UIResources.Insert(index, new DMPResourceUI(resource));

            if (DGVHelpers != null && DGVHelpers.Count >= index)
                DGVHelpers.Insert(index, new DGVProjectHelper());

            // insertToGrid is false when RowCount is set afterwards from resources.Count, as in
            // LoadProject; QuickRowStyles is not touched here, so AddNewResource inserts its style
            // entry itself.
            if (insertToGrid)
                if (Rows.Count >= index)
                    Rows.Insert(index, 1);

            return index;
        }

        /// <summary>
        /// Removing a resource rebuilds everything through LoadProject with the current filter, so
        /// the parallel lists are regenerated rather than patched.
        /// </summary>
        public void RemoveResource(DMPResource resource)
        {
            resources.Remove(resource);
            LoadProject(DMPs, SubSelectionDelegate);
        }

        /// <summary>
        /// Can be called off the UI thread; the work is re-posted to the control's thread with
        /// BeginInvoke and the current call returns at once.
        /// </summary>
        protected override void DoNotShowTransactions()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(DoNotShowTransactions));
                return;
            }

            if (resources != null)
            {
                CleanTransactions();
                // In virtual mode the row count is set from the list after new-resource rows are
                // removed.
                RowCount = resources.Count;
            }
        }

        /// <summary>
        /// Walks backwards so removing a row does not shift indexes not yet visited. New resources
        /// lose their entry in all five row lists; existing ones keep their row but have their
        /// transactions cleared.
        /// </summary>
        private void CleanTransactions()
        {
            if (resources == null) return;

            for (int i = resources.Count - 1; i >= 0; i--)
            {
                if (resources[i].isNew)
                {
                    resources.RemoveAt(i);
                    UIResources.RemoveAt(i);
                    DGVHelpers.RemoveAt(i);
                    QuickRowStyles.RemoveAt(i);
                    Rows.RemoveAt(i);
                }
                else if (resources[i].HasChanges)
                    resources[i].ClearTransactions();
            }
        }

        /// <summary>
        /// Opens the accept/reject dialog for a changed resource when acceptance is allowed, then
        /// restyles its row because the dialog may change selections. Resources without changes are
        /// ignored.
        /// </summary>
        public void ShowChanges(DMPResource resource)
        {
            if (!resource.HasChanges)
                return;

            if (this.AllowAcceptance)
            {
                int index = resources.IndexOf(resource);
                using (TransactionAcceptDialog td = new TransactionAcceptDialog(this.GetDMP(index), resource, true))
                {
                    td.ShowDialog(this);
                    if (index >= 0 && index < this.Rows.Count)
                    {
                        SetResourceStyle(resource, index);
                        this.InvalidateRow(index);
                    }
                }
            }
        }

        //
        // Inline edit
        //
        public DMPResource editedResource
        {
            get
            {
                return (DMPResource)editedObject;
            }
            set
            {
                this.editedObject = value;
            }
        }

        /// <summary>
        /// The row of the current cell wins over the resource from GetCurrentResource; the new
        /// resource is inserted relative to that row.
        /// </summary>
        protected override void InlineEditInsert()
        {
            DMPResource curr = GetCurrentResource();
            if (CurrentCell != null) curr = GetResource(CurrentCell.RowIndex);
            DMPResource newResource = new DMPResource();
            AddNewResource(curr, newResource);
        }

        protected override void InlineEditDelete()
        {
            DMPResource curr = GetCurrentResource();
            if (CurrentCell != null) curr = GetResource(CurrentCell.RowIndex);
            DeleteResource(curr);
        }

        /// <summary>
        /// A resource object is turned into its row index; a resource not in the grid gives -1,
        /// which GetResource maps to null and the edit is refused.
        /// </summary>
        public override bool InlineEditBeginEdit(Object editedItem)
        {
            if (editedItem is DMPResource)
                return InlineEditBeginEdit(GetRowIndex((DMPResource)editedItem));
            return base.InlineEditBeginEdit(editedItem);
        }

        /// <summary>
        /// Refuses rejected resources and group headers, clones the resource for editing, moves the
        /// current cell to the name column (or column 0 if there is none) and opens the edit row as
        /// a change to an existing resource.
        /// </summary>
        public override bool InlineEditBeginEdit(int rowIndex)
        {
            DMPResource resource = GetResource(rowIndex);

            if (resource == null || resource.IsRejected || resource.IsGroupHeader) return false;

            SetupResourceForEditing(resource);

            if (editedResource == null) return false;

            DataGridViewColumn nameColumn = GetColumnByProperty("ResourceName");
            int nameColumnIndex = nameColumn != null ? nameColumn.Index : 0;

            // Assigning the current cell can throw when the row is no longer valid after a
            // regroup; the edit still starts.
            try                         // can sometimes be a failure if grouping has changed.
            {
                CurrentCell = this[nameColumnIndex, rowIndex];
            }
            catch { }
            this.operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_RESOURCE;
            StartEditMode(rowIndex);
            return true;
        }

        /// <summary>
        /// Called when a single cell starts editing. Rejected or missing rows cancel the edit; if a
        /// row edit is already open it returns false without cancelling; otherwise a fresh clone is
        /// prepared and true means a new edit was set up.
        /// </summary>
        protected override bool InlineEditBeginCellEdit(DataGridViewCellCancelEventArgs e)
        {
            DMPResource resource = GetResource(e.RowIndex);

            if (resource == null || resource.IsRejected)
            {
                e.Cancel = true;
                return false;
            }

            if (editedResource == null)     // this situation can occur as a result of a resource transaction. Set operation appropriately.
                this.operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_RESOURCE;

            if (editedResource != null) return false;

            SetupResourceForEditing(resource);

            if (editedResource == null)
            {
                e.Cancel = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read-only check against the current cell's column Name; with no current cell everything
        /// counts as editable.
        /// </summary>
        protected override bool CannotEdit()
        {
            if (CurrentCell == null) return false;
            string columnPropertyName = this.Columns[CurrentCell.ColumnIndex].Name;
            return NonEditableResourcePropertiesList.Contains(columnPropertyName);
        }

        /// <summary>
        /// Typed values are written to the edited clone, not to the displayed resource; null
        /// becomes an empty string before SetProperty. The edit row is repainted so GetCellValue
        /// shows the clone's value.
        /// </summary>
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            if (editedResource != null)
            {
                string name = Columns[e.ColumnIndex].Name;

                // don't allow null values
                if (e.Value == null)
                    e.Value = String.Empty;

                editedResource.SetProperty(name, e.Value);
                InvalidateRow(EditRowIndex);
            }
        }

        /// <summary>
        /// Validation is skipped for read-only columns; otherwise the clone decides whether the
        /// formatted value is acceptable, and false cancels leaving the cell.
        /// </summary>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            if (!CannotEdit())
                if (editedResource != null)
                {
                    string name = this.Columns[e.ColumnIndex].Name;
                    e.Cancel = !editedResource.ValidateValue(name, e.FormattedValue, true);
                }

        }

        /// <summary>
        /// inlineRowValidating prevents re-entry, since CancelInlineEdit can trigger row validation
        /// again. Leaving the edit row with no comment and no property changes cancels the edit
        /// instead of sending an empty transaction.
        /// </summary>
        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            base.OnRowValidating(e);
            if (editedResource != null && EditRowIndex == e.RowIndex && inlineRowValidating == false)
            {
                inlineRowValidating = true;
                if (String.IsNullOrEmpty(inlineEditControl.NewComment) &&
                    editedResource.GetPropertyChangeDescriptors(true, true, true).Count == 0)
                    CancelInlineEdit();
                inlineRowValidating = false;
            }
        }

        /// <summary>
        /// Sends the edited clone as one transaction. On success the control is disabled with a
        /// wait cursor and DMP_TransactionsSentEvent, subscribed just before sending, handles the
        /// result; on a failed send that subscription is removed again. When the project says this
        /// transaction cannot be sent, edit mode simply ends.
        /// </summary>
        protected override bool CommitChanges()
        {
            if (editedResource != null && EditRowIndex != -1)
            {
                this.InvalidateRow(EditRowIndex);

                string errors = String.Empty;

                DataManagerProject dmp = GetDMP(EditRowIndex);

                if (dmp.CanSendThisTransaction(this, editedResource, inlineEditControl.NewComment, operation))
                {
                    dmp.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                    if (!dmp.SendTransaction(this, editedResource, inlineEditControl.NewComment, operation, null, ref errors))
                    {
                        dmp.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                        return false;
                    }
                    else
                    {
                        Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        this.Enabled = false;
                        return true;
                    }
                }
                else
                {
                    EndEditMode();
                    SendInlineEditOperationCompletedEvent(operation);
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the inline editor. editedResource and EditRowIndex are cleared before
        /// RemoveResource, LoadProject or SetTransactions run, because each of those only defers
        /// its work while editedResource is set. A new resource's placeholder row is removed;
        /// otherwise a pending reload or transaction refresh is now performed.
        /// </summary>
        protected override void EndEditMode()
        {
            if (editedResource != null && EditRowIndex != -1)
            {
                try
                {
                    this.HideInlineEditControl();

                    int row = this.EditRowIndex;
                    DMPResource uiNode = editedResource;
                    this.EditRowIndex = -1;
                    this.editedResource = null;

                    if (operation == DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE)
                        RemoveResource(uiNode);
                    else
                    {
                        InvalidateRow(row);

                        if (refreshPending)
                            LoadProject(DMPs, SubSelectionDelegate);
                    }

                    if (transactionsPending)
                        SetTransactions(transactions, transactionSettings);
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }

                SendEditModeEndedEvent();
            }
        }

        /// <summary>
        /// EndEdit flushes the cell being typed into the clone before CommitChanges sends it; the
        /// row index is captured first because committing can clear EditRowIndex.
        /// </summary>
        public override void CommitInlineEdit()
        {
            if (editedResource != null && EditRowIndex != -1)
            {
                try
                {
                    int row = this.EditRowIndex;
                    EndEdit();
                    CommitChanges();
                    InvalidateRow(row);
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }
            }

        }

        /// <summary>
        /// The row index is read before EndEditMode clears EditRowIndex, so the old row can still
        /// be repainted.
        /// </summary>
        public override void CancelInlineEdit()
        {
            if (editedResource != null && EditRowIndex != -1)
            {
                try
                {
                    int row = this.EditRowIndex;
                    EndEditMode();
                    EndEdit();

                    if (operation == DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE)
                        RemoveResource(editedResource);
                    else
                        InvalidateRow(row);

                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }
            }
        }

        protected override Form EditInformationDialog()
        {
            return null;
        }

        //
        // Transactions
        //
        protected void SetupResourceForEditing(DMPResource resource)
        {
            bool showSelectedValues = resource.ShowSelectedValues;
            resource.ShowSelectedValues = false;
            editedResource = (DMPResource)resource.Clone();
            editedResource.DMP = resource.DMP;
            resource.ShowSelectedValues = showSelectedValues;

            if (!editedResource.IsRejected)
                editedResource.TakeSnapshot();

            // take all defaults, it's easier than checking each row and making sure a default is available for the specific field in the row
            foreach (ChangeListDescriptor cld in editedResource.changes)
            {
                if (!DMPResource.EditablePropertiesList.Contains(cld.PropertyName))
                {
                    if (cld.SelectedValue != null)
                    {
                        editedResource.SetProperty(cld.PropertyName, cld.SelectedValue);
                    }
                    continue;
                }

                object suggested = cld.GetSuggestedValue(editedResource.IsRejected, editedResource.isNew);
                if (suggested != null)
                    editedResource.SetProperty(cld.PropertyName, suggested);
            }
        }

        /// <summary>
        /// Links the new resource to the project, project file and predecessor of the given
        /// resource, falling back to the current resource and then to the first resource; with an
        /// empty grid only isNew is set.
        /// </summary>
        protected void SetupNewResource(DMPResource resource, DMPResource newResource)
        {
            newResource.isNew = true;

            if (resource == null)
                resource = GetCurrentResource();
            if (resource != null)
            {
                newResource.DMP = resource.DMP;
                newResource.ResourcePreResourceUniqueID = resource.ResourceUniqueID;
                newResource.ResourceProjectFile = resource.ResourceProjectFile;
            }
            else if (resources != null && resources.Count > 0)
            {
                newResource.DMP = resources[0].DMP;
                newResource.ResourcePreResourceUniqueID = resources[0].ResourceUniqueID;
                newResource.ResourceProjectFile = resources[0].ResourceProjectFile;
            }
        }

        /// <summary>
        /// Inline insert: prepares a clone of the blank resource, links it to its predecessor,
        /// inserts it into the lists and grid, adds the matching row style, and opens the name cell
        /// for typing as a NEW_RESOURCE operation.
        /// </summary>
        public void AddNewResource(DMPResource preResource, DMPResource newResource)
        {
            SetupResourceForEditing(newResource);
            if (editedResource == null)
                return;

            SetupNewResource(preResource, editedResource);
            int row = AddResource(editedResource, true);
            // AddResource does not touch QuickRowStyles, so the style list gets its entry here to
            // stay aligned with the other row lists.
            this.QuickRowStyles.Insert(row, new QuickDataGridViewControl.QuickRowStyle());

            DataGridViewColumn nameColumn = GetColumnByProperty("ResourceName");
            int nameColumnIndex = nameColumn != null ? nameColumn.Index : 0;
            CurrentCell = this[nameColumnIndex, row];
            this.operation = DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE;
            StartEditMode(row);
            BeginEdit(true);
        }

        /// <summary>
        /// Existing resources are deleted by sending a DELETE_RESOURCE transaction through a
        /// comment dialog; resources that are only local new entries are rejected in place instead.
        /// Resources without a valid project, and rejected ones, are ignored.
        /// </summary>
        public void DeleteResource(DMPResource resource)
        {
            if (resource == null)
            {
                resource = GetCurrentResource();
                if (resource == null) return;
            }

            if (resource.DMP == null || !resource.DMP.IsValid)
                return;

            if (resource.IsRejected) return;

            if (!resource.isNew)
            {
                using(sendCommentDialog = new SendCommentDialog(resource))
                {
                    sendCommentDialog.SendSuggestionEvent += new EventHandler(sendCommentDialog_SendSuggestionEvent);
                    string resourceName = resource.ResourceName;
                    // Long names are shortened for the dialog title: a 40-character name becomes
                    // its first 30 characters plus "...", 33 in total; names up to 33 characters
                    // are shown whole.
                    if (resourceName.Length > 33)
                        resourceName = resourceName.Substring(0, 30) + "...";
                    sendCommentDialog.Text = "Delete '" + resourceName + "'";
                    // The dialog result only decides which statistics counter is incremented; the
                    // actual send happens in sendCommentDialog_SendSuggestionEvent.
                    if (sendCommentDialog.ShowDialog(this) == DialogResult.Cancel)
                        Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.DeleteResourceCancel);
                    else                
                        Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.DeleteResourceSend);
                }
            }
            else
            {
                RejectCurrentTask(resource, true);
                RejectChanges(resource);
            }
        }

        /// <summary>
        /// Raised by the comment dialog when the user sends; the dialog closes only when the delete
        /// transaction is sent, so on failure the user can retry or cancel.
        /// </summary>
        private void sendCommentDialog_SendSuggestionEvent(object sender, EventArgs e)
        {
            SendCommentDialog scd = (SendCommentDialog)sender;
            DMPResource resource = (DMPResource)scd.Task;
            string errors = string.Empty;
            if (resource.DMP.SendTransaction(this, resource, scd.NewComment, DataManagerProject.TASKCHANGETYPE.DELETE_RESOURCE, null, ref errors))
                scd.Close();
        }

        /// <summary>
        /// Ignored while editing and for header cells. A click on any hyperlink column of a
        /// resource with a link opens it; Ctrl+click on any other link cell opens the cell's text;
        /// any other click opens the change dialog.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.IsCurrentCellInEditMode || this.editedResource != null) return;

            if (e.RowIndex < 0 || e.ColumnIndex < 0) return; // checks for header cell

            DMPResource resource = (DMPResource)resources[e.RowIndex];
            string selectedColumnName = this.Columns[e.ColumnIndex].Name;

            // if resource contains a hyperlink and user click on any part of the hyperlink data columns, launch hyperlink
            if (resource != null && resource.ResourceHyperlinkHref != null && resource.ResourceHyperlinkHref != String.Empty)
                if (selectedColumnName == "ResourceHyperlink" || selectedColumnName == "ResourceHyperlinkAddress" ||
                    selectedColumnName == "ResourceHyperlinkHref" || selectedColumnName == "ResourceHyperlinkSubAddress")
                {
                    LaunchURL(resource.GetHyperlink());
                    return;
                }

            // check if a hyperlink and Ctrl+click
            if (IsLink(e.ColumnIndex, e.RowIndex) && Control.ModifierKeys == Keys.Control)
            {
                LaunchURL((String)this[e.ColumnIndex, e.RowIndex].FormattedValue);
                return;
            }

            // otherwise show changes
            if (resource != null && AllowTransactions)
                ShowChanges(resource);

        }

        /// <summary>
        /// Builds the tooltip as blank-line-separated sections: resource name, the cell's header
        /// and value (except for the name column), link hint, allocation state, the change for this
        /// column, who sent a new resource, a delete request and the notes.
        /// </summary>
        protected override string OnCellToolTipTextNeeded(int columnIndex, int rowIndex)
        {
            if (this.IsCurrentCellInEditMode || this.editedResource != null) return String.Empty;

            if (rowIndex < 0 || resources == null || rowIndex >= resources.Count) return String.Empty; // sheck for header cell

            DMPResource resource = resources[rowIndex];
            if (resource == null) return String.Empty;

            StringBuilder sb = new StringBuilder("Resource: " + resource.ResourceName);
            String columnPropertyName = this.Columns[columnIndex].Name;
            Object value = this[columnIndex, rowIndex].Value;

            // display the cell value if property isn't Resource order
            if (columnPropertyName != "ResourceName" && value != null && value.ToString().Length > 0)
            {
                if (sb != null && sb.Length > 0)
                    sb.Append(Environment.NewLine + Environment.NewLine);
                sb.Append(this.Columns[columnIndex].HeaderText + ": " + value.ToString());
            }
            if (IsLink(columnIndex, rowIndex))
                sb.Append(Environment.NewLine + Environment.NewLine + "Ctrl + click to launch link in browser.");

            if (resource.ResourceOverAllocated)
                sb.Append(Environment.NewLine + Environment.NewLine + "This resource is overallocated.");
            else if (resource.ResourceRemainingWork.TotalMinutes == 0)
                sb.Append(Environment.NewLine + Environment.NewLine + "This resource has no work left to be done.");

            if (resource.HasChanges)
            {
                // The change matching this column's name is shown; a delete request is stored
                // under an empty property name, so it is looked up separately below.
                ChangeListDescriptor cld = ChangeListDescriptor.GetChange(resource.changes, columnPropertyName);
                if (cld != null)
                {
                    if (sb != null && sb.Length > 0)
                        sb.Append(Environment.NewLine + Environment.NewLine);
                    sb.Append(cld.ToString());
                }
                if (resource.isNew)     // add sender and time sent
                {
                    // For a new resource the first change entry carries the sender and send time
                    // of the whole resource.
                    cld = resource.changes[0];
                    if (sb != null && sb.Length > 0)
                        sb.Append(Environment.NewLine + Environment.NewLine);
                    sb.Append("New resource sent by " + cld.GetSender(0) + " at " + cld.GetSent(0) + ".");
                }

                cld = ChangeListDescriptor.GetChange(resource.changes, string.Empty);
                if (cld != null && cld.IsDeleteResource)
                {
                    if (sb != null && sb.Length > 0)
                        sb.Append(Environment.NewLine + Environment.NewLine);
                    sb.Append(cld.ToString());
                }
            }
            if (resource.HasNotes)
            {
                // Note:  Eventhough we want to display all resource notes,
                // for performance reasons for now we shorten the note to
                // 1000 characters.
                string noteStr = CommonFunctions.GetTruncatedString(resource.ResourceNotesString, 1000);

                if (sb != null && sb.Length > 0)
                    sb.Append(Environment.NewLine + Environment.NewLine);
                sb.Append(noteStr);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Finds the visible row holding item and scrolls so the row appears offset rows below the
        /// top, but only when that target lies outside the shown range; e.g. row 20 with offset 3
        /// targets 17. Returns false when the item has no visible row.
        /// </summary>
        public override bool SetRowItemVisible(Object item, bool selectRow, int offset)
        {
            DMPResource resource = null;

            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (!this.Rows[i].Visible) continue;

                resource = (DMPResource)GetRowItem(i);

                if (item == (Object)resource)
                {
                    int newIndex = Math.Max(0, i - offset);
                    if (newIndex < FirstDisplayedScrollingRowIndex || newIndex > FirstDisplayedScrollingRowIndex + this.DisplayedRowCount(true))
                        FirstDisplayedScrollingRowIndex = newIndex;

                    if (selectRow)
                    {
                        // With selectRow, the first cell becomes current and then every visible
                        // cell of the row is selected, so hidden columns stay unselected.
                        CurrentCell = this.Rows[i].Cells[0];
                        foreach (DataGridViewCell cell in this.Rows[i].Cells)
                        {
                            if (cell.Visible)
                                cell.Selected = true;
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves the unique IDs of all collapsed name branches; leaving CondensedState null when
        /// none are collapsed lets ConfigureTable skip restoring.
        /// </summary>
        public void StoreCondensedList()
        {
            if (UIResources == null || UIResources.Count == 0) return;

            CondensedState = new List<int>();
            foreach (DMPResourceUI resource in UIResources)
                if (!resource.ResourceNameBranch.Expanded)
                    CondensedState.Add(resource.DMPR.ResourceUniqueID);
            if (CondensedState.Count == 0)
                CondensedState = null;
        }

        /// <summary>
        /// For each saved ID still present, Expanded is forced to true before ToggleExpansion, so
        /// every recorded branch goes through the toggle from the same starting state. IDs not
        /// found are skipped.
        /// </summary>
        public void RestoreCondensedList()
        {
            CurrentCell = null;
            for (int i = 0; i < CondensedState.Count; i++)
            {
                int index = UIResources.FindIndex(R => (R.DMPR.ResourceUniqueID == CondensedState[i]));
                if (index != -1)
                {
                    UIResources[index].ResourceNameBranch.Expanded = true;
                    UIResources[index].ResourceNameBranch.ToggleExpansion();
                }
            }
        }

        /// <summary>
        /// Grows the style list to one entry per resource, restyles every row, and repaints rows
        /// whose highlight border was present before or is present after restyling; errors are
        /// logged rather than thrown.
        /// </summary>
        protected override void SetQuickStyles()
        {
            try
            {
                ExpandQuickStyles(resources.Count);
                int i = 0;
                bool wasPaintingBorder = false;
                foreach (DMPResource resource in resources)
                {
                    wasPaintingBorder = resourcesWithBorders.Contains(resource);

                    SetResourceStyle(resource, i);

                    if (wasPaintingBorder || (resourcesWithBorders.Contains(resource)))
                        if (Rows.Count > i)
                            InvalidateRow(i);

                    i++;
                }

                this.Update();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Looks up the row by reference; the resource must be in resources, since an index of -1
        /// cannot address QuickRowStyles.
        /// </summary>
        internal void SetResourceStyle(DMPResource resource)
        {
            SetResourceStyle(resource, resources.IndexOf(resource));
        }

        /// <summary>
        /// Rebuilds one row's style from scratch: row tag, borders, overline and group item are
        /// cleared first (repainting if they had been set), then the base colour, new-resource
        /// colour, per-change cell colours, comment border, notes corner and fonts are applied in
        /// that order, so later steps override earlier ones.
        /// </summary>
        private void SetResourceStyle(DMPResource resource, int row)
        {
            if (QuickRowStyles[row].RowTag != null)
            {
                QuickRowStyles[row].RowTag = null;
                if (Rows.Count > row)
                    InvalidateRow(row);
            }

            if (QuickRowStyles[row].PaintHighlightBorder || QuickRowStyles[row].PaintOverline)
            {
                QuickRowStyles[row].PaintHighlightBorder = false;
                QuickRowStyles[row].PaintOverline = false;
                if (Rows.Count > row)
                    InvalidateRow(row);
            }

            if (QuickRowStyles[row].GroupItem != null)
            {
                QuickRowStyles[row].GroupItem = null;
                if (Rows.Count > row)
                    InvalidateRow(row);
            }

            // Setup the default preferences overall
            QuickRowStyles[row].BackgroundColor = resource.GetResourceColor();

            QuickDataGridViewControl.RowTagInfo.CellChange CT;

            DMPResourceUI resourceUI = UIResources[row];

            // The group item is only attached while a non-empty grouping is active and this row is
            // a group header.
            if (Group != null && !Group.IsEmpty() &&
                 resourceUI.IsGroupHeader && resourceUI.GroupItem != null)
            {
                QuickRowStyles[row].GroupItem = resourceUI.GroupItem;
            }

            // this overrides any existing color.
            if (resource.isNew)
            {
                if (resource.HasErrorInChanges())
                {
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorErrorTransaction;
                }
                else
                {
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorTransactions;
                }
            }

            // Existing resources colour one cell per changed property, or mark the whole row with
            // an overline for a delete request; a new resource is coloured as a whole row from its
            // first change.
            if (resource.HasChanges)
            {
                if (!resource.isNew)
                    foreach (ChangeListDescriptor CD in resource.changes)
                    {
                        CT = new QuickDataGridViewControl.RowTagInfo.CellChange();
                        if (CD.IsDeleteResource)
                        {
                            QuickRowStyles[row].PaintOverline = true;
                            UpdateResourceRow(resource, CD, row);
                        }
                        else if (Columns.Contains(CD.PropertyName)) // don't process edits of undisplayed columns
                        {
                            CT.ColumnIndex = Columns[CD.PropertyName].Index;
                            CT.PaintCellBackground = true;
                            UpdateResourceCell(resource, CD, CT, row);
                        }
                    }
                else
                {
                    ChangeListDescriptor CD = (ChangeListDescriptor)resource.changes[0];
                    UpdateResourceRow(resource, CD, row);
                }
            }

            // Resources with comments get a row border when borders are enabled;
            // TransactionSettings decides whether the border is actually painted, but the resource
            // is tracked either way.
            if (ShowChangedBorder && resource.HasComments)
            {
                QuickRowStyles[row].PaintHighlightBorder = TransactionSettings.ShowChangesToChanges(resource);
                if (!resourcesWithBorders.Contains(resource))
                    resourcesWithBorders.Add(resource);
            }

            // Resources with notes get a coloured top-right corner on the name cell, reusing that
            // cell's change entry if a cell change already exists.
            if (resource.HasNotes && Columns["ResourceName"] != null)
            {
                if (QuickRowStyles[row].RowTag == null)
                {
                    CT = new QuickDataGridViewControl.RowTagInfo.CellChange();
                    CT.ColumnIndex = this.Columns["ResourceName"].Index;
                    QuickRowStyles[row].RowTag = new QuickDataGridViewControl.RowTagInfo(CT);
                }
                else
                {
                    CT = QuickRowStyles[row].RowTag.CheckCell(this.Columns["ResourceName"].Index);
                    if (CT == null)
                    {
                        CT = new QuickDataGridViewControl.RowTagInfo.CellChange();
                        CT.ColumnIndex = this.Columns["ResourceName"].Index;
                        QuickRowStyles[row].RowTag.AddCellChange(CT);
                    }
                }

                CT.PaintTopRightCorner = true;
                CT.TopRightCornerColor = Settings.Default.ColorNoteCorner;
            }

            UpdateNonQuickStyles(resource, row);
        }

        /// <summary>
        /// Group headers use their group item's font (bold of the grid font when none was set) and
        /// text colour; all other rows are reset to the grid defaults, since rows are reused after
        /// regrouping or sorting.
        /// </summary>
        private void UpdateNonQuickStyles(DMPResource resource, int row)
        {
            if (resource.IsGroupHeader && resource.GroupItem != null)
            {
                if (resource.GroupItem.Font == null)
                    resource.GroupItem.Font = new System.Drawing.Font(DefaultCellStyle.Font, FontStyle.Bold);

                Rows[row].DefaultCellStyle.Font = resource.GroupItem.Font;
                Rows[row].DefaultCellStyle.ForeColor = resource.GroupItem.TextColor;
            }
            else
            {
                Rows[row].DefaultCellStyle.Font = DefaultCellStyle.Font;
                Rows[row].DefaultCellStyle.ForeColor = DefaultCellStyle.ForeColor;
            }
        }

        /// <summary>
        /// Colours a whole row from one change, in priority order: accepted, rejected (each only
        /// when settings show it), a user selection (accepted colour if a value was chosen,
        /// rejected colour if not), detail errors, visible changes, and otherwise the change's
        /// suggested colour.
        /// </summary>
        private void UpdateResourceRow(DMPResource resource, ChangeListDescriptor CD, int row)
        {
            // setting backcolor for the row
            if (ShowChangedBorder && TransactionSettings.ShowChangesToChanges(resource))
            {
                QuickRowStyles[row].PaintHighlightBorder = true;
                if (!resourcesWithBorders.Contains(resource))
                    resourcesWithBorders.Add(resource);
            }
            else
                QuickRowStyles[row].PaintHighlightBorder = false;

            if (CD.IsAccepted)
            {
                if (TransactionSettings.ShowAccepted(CD))
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorAcceptedTransaction;
            }
            else if (CD.IsRejected)
            {
                if (TransactionSettings.ShowRejected(CD))
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorRejectedTransaction;
            }
            else if (CD.UserMadeSelection)
            {
                if (CD.SelectedValue != null)
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorAcceptedTransaction;
                else
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorRejectedTransaction;
            }
            else if (CD.hasDetailErrors)
                QuickRowStyles[row].BackgroundColor = Settings.Default.ColorErrorTransaction;
            else if (CD.IsVisible)
            {
                if (CD.hasDetailErrors)
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorErrorTransaction;
                else
                    QuickRowStyles[row].BackgroundColor = Settings.Default.ColorTransactions;
            }
            else if (CD.hasDetailErrors)
                QuickRowStyles[row].BackgroundColor = Settings.Default.ColorErrorTransaction;
            else
                QuickRowStyles[row].BackgroundColor = CD.SuggestedColor;     // should only be for isNew

            try { InvalidateRow(row); }
            catch (Exception e) { Logging.Log("InvalidateRow in UpdateResourceRow failed: " + e.ToString()); }
        }

        /// <summary>
        /// Colours one changed cell with the same priority as UpdateResourceRow, plus a conflict
        /// colour. Accepted or rejected changes hidden by the settings are not painted unless the
        /// changed-border setting applies, which forces painting.
        /// </summary>
        private void UpdateResourceCell(DMPResource resource, ChangeListDescriptor CD, QuickDataGridViewControl.RowTagInfo.CellChange CT, int row)
        {
            bool paint = true;

            if (CD.IsAccepted)
            {
                if (TransactionSettings.ShowAccepted(CD))
                    CT.CellBackgroundColor = Settings.Default.ColorAcceptedTransaction;
                else
                    paint = false;
            }
            else if (CD.IsRejected)
            {
                if (TransactionSettings.ShowRejected(CD))
                    CT.CellBackgroundColor = Settings.Default.ColorRejectedTransaction;
                else
                    paint = false;
            }
            else if (CD.UserMadeSelection)
            {
                if (CD.SelectedValue != null)
                    CT.CellBackgroundColor = Settings.Default.ColorAcceptedTransaction;
                else
                    CT.CellBackgroundColor = Settings.Default.ColorRejectedTransaction;
            }
            else if (CD.hasDetailErrors)
                CT.CellBackgroundColor = Settings.Default.ColorErrorTransaction;
            else if (CD.hasConflicts)
                CT.CellBackgroundColor = Settings.Default.ColorConflictedTransaction;
            else
                CT.CellBackgroundColor = CD.SuggestedColor;     // should only be for isNew

            if (ShowChangedBorder && TransactionSettings.ShowChanged(CD))
            {
                paint = true;
                CT.PaintHighlightBorder = true;
                if (!resourcesWithBorders.Contains(resource))
                    resourcesWithBorders.Add(resource);
            }
            else
                CT.PaintHighlightBorder = false;

            // setting the actual backcolor
            if (paint)
                if (QuickRowStyles[row].RowTag == null)
                    QuickRowStyles[row].RowTag = new QuickDataGridViewControl.RowTagInfo(CT);
                else
                    QuickRowStyles[row].RowTag.AddCellChange(CT);

            try { InvalidateCell(CT.ColumnIndex, row); }
            catch (Exception e) { Logging.Log("InvalidateCell in UpdateResourceCell failed: " + e.ToString()); }
        }

        /// <summary>
        /// Empties the local lists before the base clears its own data; the lists are kept as
        /// objects rather than set to null.
        /// </summary>
        public override void ClearData()
        {
            if (resources != null)
                resources.Clear();

            if (NewResources != null)
                NewResources.Clear();

            if (UIResources != null)
                UIResources.Clear();

            base.ClearData();
        }

        /// <summary>
        /// Rebuilds the grid from the given projects and filter. If an inline edit is open it only
        /// sets refreshPending, and EndEditMode repeats the load later. Otherwise it saves layout
        /// and collapsed state, rebuilds the row lists, adds resources created from transactions,
        /// resets RowCount and reconfigures the table.
        /// </summary>
        public void LoadProject(List<DataManagerProject> DMPs, ResourceCompare SelectionDelegate)
        {
            if (editedResource != null)
            {
                refreshPending = true;
                return;
            }
            refreshPending = false;

            FreezePainting = true;
            SubSelectionDelegate = SelectionDelegate;
            currentCellValueResource = null;
            currentCellValueRow = -1;
            this.DMPs = DMPs;

            if (DMPs != null && DMPs.Count > 0)
            {
                if (OldGridState == null || !OldGridState.RestoringMonitor)
                    StoreTableConfiguration();

                StoreCondensedList();

                resources = new List<DMPResource>();
                foreach (DataManagerProject dmp in DMPs)
                    resources.AddRange(dmp.Resources);

                UIResources = ConvertDMPResource2DMPResourceUI(resources);

                DGVHelpers = new List<QuickDataGridViewProjectResourceControl.DGVProjectHelper>(resources.Count);
                for (int i = 0; i < resources.Count; i++)
                    DGVHelpers.Add(new DGVProjectHelper());

                TimeToSubSelect = true;

                // Clears transaction state left on the projects' resources before the current
                // transactions are applied again below.
                CleanTransactions();

                NewResources = new List<DMPResource>();
                if (Transactions != null)
                {
                    foreach (DataManagerProject d in DMPs)
                        NewResources.AddRange(d.ProcessResourceTransactions(Transactions, transactionSettings));

                    if (NewResources.Count > 0)
                        TimeToSubSelect = true;

                    AddResources(NewResources, false);
                }
                // Rows are cleared and recreated from resources.Count because the new resources
                // were added with insertToGrid false.
                Rows.Clear();
                RowCount = resources.Count;

                ConfigureTable();

                // This code is now set up to change the columns to custom fields, and give them the right description.
                // User doesn't seem to mind, so probably keep it this way. Otherwise, will be difficult to use.
                if (DMPs != null && DMPs.Count > 0)
                {
                    DataManagerProject dmp = DMPs[0];
                    string customColumnHeader;

                    for (int i = 0; i < Columns.Count; i++)
                    {
                        customColumnHeader = dmp.GetCustomResourceColumnHeader(Columns[i].DataPropertyName, Table);
                        if (customColumnHeader != null)
                            Columns[i].HeaderText = customColumnHeader;
                    }
                }
            }

            FreezePainting = false;

            ProjectLoaded = true;
        }

        private List<DMPResourceUI> ConvertDMPResource2DMPResourceUI(List<DMPResource> OriginalResources)
        {
            List<DMPResourceUI> UIResources = new List<DMPResourceUI>(OriginalResources.Count);
            foreach (DMPResource uiResource in OriginalResources)
                UIResources.Add(new DMPResourceUI(uiResource));
            return UIResources;
        }

        /// <summary>
        /// Handles a name-branch toggle. Collapsing hides following rows until one with an outline
        /// level no deeper than the header's; expanding restores each row's filtered visibility and
        /// jumps over the children of sub-headers that are still collapsed.
        /// </summary>
        protected void OnToggleExpandEvent(DMPResourceUI resource, bool Expanded)
        {
            try
            {
                if (resources == null || resource == null || UIResources == null) return;

                int row = UIResources.IndexOf(resource);
                if (row < 0) return;

                int ChildRow = row + 1;
                if (ChildRow >= UIResources.Count || ChildRow >= Rows.Count || ChildRow >= DGVHelpers.Count) return;

                if (resource.IsGrouped)
                    return; // This is a group merging with current grouping. Disallow group condense/expand.

                FreezePainting = true;
                SuspendEvents();

                DMPResourceUI child = UIResources[ChildRow];

                if (!Expanded)
                {
                    if (resource.IsGroupHeader)
                        while (child.GroupOutlineLevel > resource.GroupOutlineLevel)
                        {
                            Rows[ChildRow].Visible = false;
                            ChildRow++;

                            if (ChildRow >= UIResources.Count) break;

                            child = UIResources[ChildRow];
                        }
                }
                else
                {
                    // E.g. header at level 1 in row 3, a collapsed level-2 header in row 4, its
                    // level-3 child in row 5, a level-2 row in row 6: expanding row 3 shows rows 4
                    // and 6 and leaves row 5 hidden.
                    if (resource.IsGroupHeader)
                        while (child.GroupOutlineLevel > resource.GroupOutlineLevel)
                        {
                            Rows[ChildRow].Visible = DGVHelpers[ChildRow].isShown;

                            if (child.IsGroupHeader && child.ResourceNameBranch.ShowGraphics && !child.ResourceNameBranch.Expanded)
                            {
                                int childOutline = child.GroupOutlineLevel;
                                ChildRow++;

                                while (ChildRow < UIResources.Count && UIResources[ChildRow].GroupOutlineLevel > childOutline)
                                    ChildRow++;
                            }
                            else
                                ChildRow++;

                            if (ChildRow >= UIResources.Count) break;

                            child = UIResources[ChildRow];
                        }
                }

                ResumeEvents();
                FreezePainting = false;

                RaiseVisibleRowsChangedEvent();
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }

        }

        /// <summary>
        /// Layout from older saved states lacks the ResourceID column, so it is inserted first with
        /// matching filter entries; a width of 30 is added only when each column already has a
        /// stored width. Then layout, filter, collapsed state, styles and optional auto-filter are
        /// applied, and the current and first cells are restored.
        /// </summary>
        protected override void ConfigureTable(bool autoFilter)
        {
            // Add column ResourceID to any previous state column lists, because they
            // were adjusted ad hoc from day one.
            if (OldGridState != null && !OldGridState.Columns.Contains("ResourceID"))
            {
                if (OldGridState.Columns.Count == OldGridState.ColumnSizes.Count)
                    OldGridState.ColumnSizes.Insert(0, 30);

                OldGridState.Columns.Insert(0, "ResourceID");
                OldGridState.CustomFilter.Add(false);
                OldGridState.Filter.Add(null);
                OldGridState.FilterOr.Add(null);
                OldGridState.FilterAnd.Add(null);
            }

            RestoreTableConfiguration();

            // Saved before ShowSubset, which sets CurrentCell to null.
            DataGridViewCell currentCell = this.CurrentCell;
            DataGridViewCell savedFirstCell = FirstDisplayedCell;

            ShowSubset(SubSelectionDelegate, TimeToSubSelect);
            TimeToSubSelect = false;

            if (CondensedState != null)
                RestoreCondensedList();

            SetQuickStyles();

            if (autoFilter)
                AutoFilterRows();

            RestoreCurrentAndFirstDisplayedCell(currentCell, savedFirstCell);
        }

        /// <summary>
        /// Sets a new filter and forces ShowSubset to recalculate visibility on the next
        /// ConfigureTable.
        /// </summary>
        public void SetSubSelectionDelegate(ResourceCompare DG)
        {
            SubSelectionDelegate = DG;
            TimeToSubSelect = true;
        }

        /// <summary>
        /// Resource under the mouse first, then the first selected row, then the row of the first
        /// selected cell; null when none apply.
        /// </summary>
        internal DMPResource GetCurrentResource()
        {
            if (this.LastCellMouseEntered != null && this.LastCellMouseEntered.RowIndex != -1)
                return resources[LastCellMouseEntered.RowIndex];
            if (SelectedRows.Count > 0)
                return resources[SelectedRows[0].Index];
            if (SelectedCells.Count > 0)
                return resources[SelectedCells[0].RowIndex];

            return null;
        }

        /// <summary>
        /// The current row wins over selection here. The setter moves the current cell to column 0
        /// of the resource's row; a resource not in the list gives index -1, and the resulting
        /// exception is caught so the current cell is left unchanged.
        /// </summary>
        public DMPResource SelectedResource
        {
            get
            {
                if (CurrentRow != null)
                    return resources[CurrentRow.Index];
                if (SelectedRows.Count > 0)
                    return resources[SelectedRows[0].Index];
                if (SelectedCells.Count > 0)
                    return resources[SelectedCells[0].RowIndex];
                return null;
            }
            set
            {
                if (value != null)
                {
                    try
                    {
                        CurrentCell = this[0, resources.IndexOf(value)];
                    }
                    catch { }
                }
            }
        }

        // I wish I could do this outh the programming interface instead of just doing selection.
        public void ShowSubset(ResourceCompare SelectionDelegate, bool ForceCalculation)
        {
            if (resources == null) return;

            CurrentCell = null;
            SuspendEvents();

            if (!ForceCalculation)
            {
                for (int i = 0; i < DGVHelpers.Count; i++)
                    if (Rows.Count > i)
                        Rows[i].Visible = DGVHelpers[i].isShown;
                ResumeEvents();
                return;
            }

            List<DMPResource> ResourceCollection;

            if (SelectionDelegate == null)
                ResourceCollection = resources;
            else
                ResourceCollection = resources.FindAll(delegate(DMPResource R) { return SelectionDelegate(R); });

            this.CurrentCell = null;
            bool show = false;
            for (int i = 0; i < resources.Count; i++)
            {
                DMPResource resource = resources[i];
                show = ResourceCollection.Contains(resource);

                if (Rows.Count > i)
                    this.Rows[i].Visible = show;

                if (DGVHelpers.Count > i)
                    DGVHelpers[i].isShown = show;
            }

            ResumeEvents();
        }

        /// <summary>
        /// For each changed resource, completed and changed entries are cleared and the row
        /// restyled; the grid is refreshed once at the end.
        /// </summary>
        public override void ClearAllCompletedChanges()
        {
            if (resources == null) return;

            for (int i = 0; i < resources.Count; i++)
            {
                if (resources[i].HasChanges)
                {
                    ClearCompletedChanges(resources[i]);
                    ClearChangedChanges(resources[i]);
                    UpdateTask(resources[i]);
                }
            }
            this.Refresh();
        }

        public override void ClearAllSelections()
        {
            if (resources == null) return;

            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.ClearAllResources);

            for (int i = 0; i < resources.Count; i++)
            {
                if (resources[i].HasChanges)
                {
                    resources[i].ClearAllSelections();
                    UpdateTask(resources[i], i);
                }
            }
            this.Refresh();
        }

        public override void RejectAllChanges(bool OnlyCurrentlyUnselected)
        {
            if (resources == null) return;

            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.RejectAllResources);

            for (int i = 0; i < resources.Count; i++)
            {
                if (resources[i].HasChanges)
                {
                    resources[i].RejectAllChanges(OnlyCurrentlyUnselected);
                    UpdateTask(resources[i], i);
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Selects every change without a conflict and returns how many were selected across all
        /// resources.
        /// </summary>
        public override int AcceptWithoutConflict(bool OnlyCurrentlyUnselected)
        {
            if (resources == null) return 0;

            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.AcceptNonConflictResources);

            int NoConflictCount = 0;
            for (int i = 0; i < resources.Count; i++)
            {
                if (resources[i].HasChanges)
                {
                    NoConflictCount += resources[i].SelectNoConflict(OnlyCurrentlyUnselected);
                    UpdateTask(resources[i], i);
                }
            }
            this.Refresh();
            return NoConflictCount;
        }

        public override int NumberOfChanges()
        {
            int n = 0;

            for (int i = 0; i < resources.Count; i++)
                if (resources[i].HasChanges)
                    n++;

            return n;
        }

        /// <summary>
        /// Restyles and repaints the given row; the index must match the resource's position in
        /// resources.
        /// </summary>
        protected override void UpdateTask(DMBase resource, int index)
        {
            SetResourceStyle((DMPResource)resource, index);
            InvalidateRow(index);
        }

        /// <summary>
        /// Finds the row by reference and does nothing for resources not in the grid.
        /// </summary>
        protected override void UpdateTask(DMBase resource)
        {
            if (resources == null) return;
            int index = resources.IndexOf((DMPResource)resource);
            if (index == -1) return;

            SetResourceStyle((DMPResource)resource, index);
            InvalidateRow(index);
        }

        /// <summary>
        /// Suggested values for the notes column are note objects; the tooltip and cell show their
        /// text.
        /// </summary>
        static object GetCellChangeValue(DataGridViewColumn column, DMPResource resource, object value)
        {
            string name = column.Name;
            if (name == "ResourceNotes")
                return ((DMPTaskNote)value).Text;

            return value;
        }

        /// <summary>
        /// Supplies cell values for the virtual grid. The row's resource is replaced by the edit
        /// clone when the edit row matches it by unique ID, or by NewSuggestedID for new resources,
        /// so typed values appear. Otherwise, when settings ask for it, a pending change's
        /// suggested value is shown instead of the real one.
        /// </summary>
        public override object GetCellValue(int rowIndex, int columnIndex)
        {
            if (currentCellValueResource == null || currentCellValueRow != rowIndex)
                currentCellValueResource = (DMPResource)GetRowItem(rowIndex);

            if (currentCellValueResource != null)
                if (Columns.Count > columnIndex)
                {
                    bool showEditedValue = false;
                    bool isGroupHeader = currentCellValueResource.IsGroupHeader;
                    if (rowIndex == EditRowIndex && editedResource != null && editedResource.isNew == currentCellValueResource.isNew)
                    {
                        if (!currentCellValueResource.isNew && currentCellValueResource.ResourceUniqueID == editedResource.ResourceUniqueID ||
                            currentCellValueResource.isNew && currentCellValueResource.NewSuggestedID == editedResource.NewSuggestedID)
                        {
                            currentCellValueResource = editedResource;
                            showEditedValue = true;
                        }
                    }
                    DateTime lastUpdate = currentCellValueResource.LastProjectUpdate;
                    string propertyName = Columns[columnIndex].DataPropertyName;
                    // The tree column returns the row's TreeBranch with its text replaced by the
                    // suggested or edited name, so expansion glyphs keep working while the name
                    // changes.
                    if (propertyName == "ResourceNameBranch")
                    {
                        DMPResourceUI resourceUI = UIResources[rowIndex];
                        if (!showEditedValue && TransactionSettings.ShowSuggestedValue && currentCellValueResource.HasChanges)
                        {
                            object suggestedValue = ChangeListDescriptor.GetSuggested(currentCellValueResource.changes, "ResourceName", resourceUI.DMPR.isNew, lastUpdate);
                            if (suggestedValue != null)
                            {
                                TreeBranch suggestedBranch = resourceUI.ResourceNameBranch;
                                suggestedBranch.Text = (string)suggestedValue;
                                return suggestedBranch;
                            }
                        }
                        else if (showEditedValue)
                        {
                            TreeBranch editedBranch = resourceUI.ResourceNameBranch;
                            editedBranch.Text = currentCellValueResource.ResourceName;
                            return editedBranch;
                        }
                        return resourceUI.ResourceNameBranch;
                    }
                    PropertyInfo property = resourceType.GetProperty(propertyName);
                    if (property != null)
                    {
                        // Group header rows show empty ID columns, and assignment units are always
                        // shown empty.
                        if (isGroupHeader)
                            if (propertyName == "ResourceID" || propertyName == "ResourceUniqueID")
                                return string.Empty;

                        if (propertyName == "ResourceAssignmentUnits")
                            return string.Empty;

                        if (!showEditedValue && TransactionSettings.ShowSuggestedValue && currentCellValueResource.HasChanges)
                        {
                            object suggestedValue = ChangeListDescriptor.GetSuggested(currentCellValueResource.changes, Columns[columnIndex].Name, currentCellValueResource.isNew, lastUpdate);
                            if (suggestedValue != null)
                            {
                                return GetCellChangeValue(Columns[columnIndex], currentCellValueResource, suggestedValue);
                            }
                        }
                        return property.GetValue(currentCellValueResource, null);
                    }
                }
            return base.GetCellValue(rowIndex, columnIndex);
        }

        /// <summary>
        /// Out-of-range rows fall through to the base implementation.
        /// </summary>
        public override object GetRowItem(int rowIndex)
        {
            if (resources != null && resources.Count > rowIndex)
                return (Object)resources[rowIndex];
            return base.GetRowItem(rowIndex);
        }

        /// <summary>
        /// Rebuilds the lists like LoadProject without saving layout, then configures the table
        /// with auto-filter off before the base applies its own filter update.
        /// </summary>
        protected override void UpdateAutoFilter()
        {
            if (DMPs != null)
            {
                FreezePainting = true;

                StoreCondensedList();

                resources = new List<DMPResource>();
                foreach (DataManagerProject dmp in DMPs)
                    resources.AddRange(dmp.Resources);

                DGVHelpers = new List<QuickDataGridViewProjectResourceControl.DGVProjectHelper>(resources.Count);
                for (int i = 0; i < resources.Count; i++)
                    DGVHelpers.Add(new DGVProjectHelper());

                TimeToSubSelect = true;

                UIResources = ConvertDMPResource2DMPResourceUI(resources);

                NewResources = new List<DMPResource>();
                if (Transactions != null)
                {
                    foreach (DataManagerProject d in DMPs)
                        NewResources.AddRange(d.ProcessResourceTransactions(Transactions, transactionSettings));

                    AddResources(NewResources, false);
                }
                Rows.Clear();
                RowCount = resources.Count;

                ConfigureTable(false);
                base.UpdateAutoFilter();

                FreezePainting = false;
            }
        }

        protected override bool IsGroupHeaderRow(int rowIndex)
        {
            DMPResource resource = GetResource(rowIndex);
            if (resource == null)
                return false;
            return resource.IsGroupHeader;
        }

        /// <summary>
        /// Grouping clears any sort, rebuilds UIResources in grouped order from the first project,
        /// and rewrites resources from it so both lists keep the same order; row helpers, rows and
        /// styles are then recreated to match.
        /// </summary>
        public override void GroupRows()
        {
            if (Group != null && !Group.IsEmpty() &&
                DMPs != null && DMPs.Count > 0)
            {
                if (SortedColumnIndex >= 0 && SortedColumnIndex < Columns.Count)
                {
                    Columns[SortedColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                SortedColumnIndex = -1;
                SortDirection = ListSortDirection.Ascending;

                currentCellValueRow = -1;
                currentCellValueResource = null;

                UIResources = DMPs[0].GetGroupedResources(resources, Group);

                resources.Clear();
                foreach (DMPResourceUI r in UIResources)
                    resources.Add(r.DMPR);

                DGVHelpers = new List<QuickDataGridViewProjectResourceControl.DGVProjectHelper>(resources.Count);
                for (int i = 0; i < resources.Count; i++)
                    DGVHelpers.Add(new DGVProjectHelper());

                Rows.Clear();
                RowCount = resources.Count;

                SetQuickStyles();
            }
        }

        protected override int GetGroupStartingDisplayedIndex()
        {
            if (Columns.Contains("ResourceName"))
                return Columns["ResourceName"].DisplayIndex;
            return -1;
        }

        /// <summary>
        /// Falls back to a column whose Name equals the property when the base lookup finds none.
        /// </summary>
        public override DataGridViewColumn GetColumnByProperty(string propertyName)
        {
            DataGridViewColumn result = base.GetColumnByProperty(propertyName);
            if (result == null && Columns.Contains(propertyName))
                return Columns[propertyName];
            return result;
        }

        /// <summary>
        /// Sorting only applies when no grouping is active. Lists are rebuilt from the projects
        /// with transactions applied, then sorted and the table reconfigured.
        /// </summary>
        public override void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            if (DMPs != null)
            {
                if (Group == null || Group.IsEmpty())
                {
                    FreezePainting = true;

                    StoreCondensedList();

                    resources = new List<DMPResource>();
                    foreach (DataManagerProject dmp in DMPs)
                        resources.AddRange(dmp.Resources);

                    UIResources = ConvertDMPResource2DMPResourceUI(resources);

                    DGVHelpers = new List<QuickDataGridViewProjectResourceControl.DGVProjectHelper>(resources.Count);
                    for (int i = 0; i < resources.Count; i++)
                        DGVHelpers.Add(new DGVProjectHelper());

                    TimeToSubSelect = true;

                    NewResources = new List<DMPResource>();
                    if (Transactions != null)
                    {
                        foreach (DataManagerProject d in DMPs)
                            NewResources.AddRange(d.ProcessResourceTransactions(Transactions, transactionSettings));

                        AddResources(NewResources, false);
                    }
                    SortByColumn(column, direction);

                    ConfigureTable();

                    FreezePainting = false;
                }
            }
        }

        /// <summary>
        /// Moves the sort glyph to the new column, drops the cached cell resource because rows are
        /// reordered, sorts the lists and recreates grid rows and styles before the base records
        /// the sort.
        /// </summary>
        protected override void SortByColumn(DataGridViewColumn column, ListSortDirection direction)
        {
            if (SortedColumnIndex != column.Index && SortedColumnIndex >= 0 && SortedColumnIndex < Columns.Count)
                Columns[SortedColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;

            column.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            if (direction == ListSortDirection.Descending)
                column.HeaderCell.SortGlyphDirection = SortOrder.Descending;

            SortedColumnIndex = column.Index;
            SortDirection = direction;

            currentCellValueRow = -1;
            currentCellValueResource = null;

            SortRows(column);

            Rows.Clear();
            RowCount = resources.Count;

            SetQuickStyles();

            base.SortByColumn(column, direction);
        }

        /// <summary>
        /// UIResources is rebuilt after sorting so it follows the new resource order.
        /// </summary>
        protected virtual void SortRows(DataGridViewColumn column)
        {
            resources = DataManagerProject.GetSortedResources(resources, column.DataPropertyName, SortDirection);
            UIResources = ConvertDMPResource2DMPResourceUI(resources);
        }

        /// <summary>
        /// The static toggle event is unsubscribed here; otherwise the event would keep this
        /// control reachable and call its handler after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (resources != null)
            {
                resources.Clear();
                resources = null;
            }

            DMPResourceUI.TreeExpansionToggleEvent -= new DMPResourceUI.ToggleExpandEventHandler(OnToggleExpandEvent);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// VirtualMode is on, so rows come from setting RowCount and values are supplied on request
        /// rather than stored in the cells.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // QuickDataGridViewProjectResourceControl
            // 
            this.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.Dock = System.Windows.Forms.DockStyle.None;
            this.VirtualMode = true;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
