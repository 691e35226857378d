/*
 * Shows resources and their task assignments in a virtual-mode grid, one resource row followed by
 * one row per assignment, held in RowItems. LoadProject, SetTransactions, Sort, GroupRows and
 * UpdateAutoFilter each rebuild the same chain: resources from every project in DMPs, new
 * resources from incoming transactions, UI wrappers in UIResources, then the flat RowItems through
 * UpdateRowItems. DGVHelpers and QuickRowStyles are indexed by grid row next to RowItems, so rows
 * are inserted and removed in all of these lists together. The grid pulls each value through
 * GetCellValue, and SetResourceStyle colours rows and cells from pending changes, alarm
 * highlights, comments and notes. Inline edits work on a clone built by SetupResourceForEditing or
 * SetupTaskForEditing and are sent through the project's SendTransaction; while an edit is open,
 * reloads and transaction updates are held back through refreshPending and transactionsPending and
 * replayed by EndEditMode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MileMex;
using LiveProjectRemoteClientLibrary;
using ObraRo;
namespace DashBoard
{
    /// <summary>
    /// Virtual mode is switched on in InitializeComponent, so the grid stores no cell data of its
    /// own; every value comes from RowItems through GetCellValue, and every colour, border and tag
    /// comes from QuickRowStyles at the same row index.
    /// </summary>
    public class QuickDataGridViewResourceUsageControl : QuickDataGridViewProjectBaseControl
    {
        #region Private Members

        /// <summary>
        /// Flat row list in display order: a resource entry (Assignment null) followed by its
        /// assignment entries, all sharing the same DMPResourceUI. RowItems[i], DGVHelpers[i],
        /// QuickRowStyles[i] and grid row i describe the same row, which is why CleanTransactions,
        /// AddNewAssignment and AddNewResource insert into or remove from these lists at the same
        /// index.
        /// </summary>
        private List<ResourceUsageRowItem> RowItems = new List<ResourceUsageRowItem>();
        /// <summary>
        /// Designer component container; Dispose disposes it only when called with disposing set to
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Alarm highlight sections, each mapping a resource unique ID to a TaskHighlight.
        /// SetResourceStyle turns them into row or cell colours, GetAlarmDescription into tool tip
        /// lines, and the store and restore methods save them with the table layout.
        /// </summary>
        protected List<TaskHighlightSection> TaskHighlights = new List<TaskHighlightSection>();

        /// <summary>
        /// Resources in display order, rebuilt from each project's GetResources(true) on load, sort
        /// and filter. Entry i lines up with UIResources[i], not with grid row i: CleanTransactions
        /// removes at the same i from both lists, and ShowSubset does nothing when their counts
        /// differ.
        /// </summary>
        private List<DMPResource> resources;
        /// <summary>
        /// Display wrappers for the entries of resources, holding tree expansion state and group
        /// information. ClearResourceUIList disposes them in Dispose;
        /// ConvertDMPResource2DMPResourceUI replaces the list with new wrappers on each rebuild.
        /// </summary>
        private List<DMPResourceUI> UIResources;
        /// <summary>
        /// Resources whose rows were given a highlight border by SetResourceStyle,
        /// UpdateResourceRow or UpdateResourceCell. RefreshChangedRows restyles only the resource
        /// rows listed here.
        /// </summary>
        private List<DMPResource> resourcesWithBorders = new List<DMPResource>();
        /// <summary>
        /// Resources created from the current transactions by ProcessResourceTransactions; rebuilt
        /// on every reload and spliced into resources by AddResources.
        /// </summary>
        public List<DMPResource> NewResources;

        /// <summary>
        /// Runtime type of DMPResourceUI, obtained by building a wrapper around an empty
        /// DMPResource when the control is constructed.
        /// </summary>
        private Type resourceType = new DMPResourceUI( new DMPResource() ).GetType();
        /// <summary>
        /// When true, UpdateRowItems keeps each resource row but leaves out the assignment rows of
        /// resources that have no assignment changes, and GroupRows turns off their expansion
        /// graphics.
        /// </summary>
        private bool showOnlyAssignmentsWithChanges;

        /// <summary>
        /// Row index of the row item cached by GetCellValue; -1 means nothing is cached.
        /// LoadProject, GroupRows and SortByColumn reset it because they rebuild RowItems and the
        /// same index may then hold another item.
        /// </summary>
        private int currentCellValueRow = -1;
        /// <summary>
        /// Unique IDs of resources whose tree branch is collapsed, or null when none are.
        /// StoreCondensedList fills it before wrappers are rebuilt, and ConfigureTable calls
        /// RestoreCondensedList afterwards so the new wrappers collapse again.
        /// </summary>
        private List<int> CondensedState;

        /// <summary>
        /// Per-row visibility chosen by the last sub-selection. ShowSubset writes isShown;
        /// expanding a branch and AutoFilterRows read it back, so rows hidden by the sub-selection
        /// stay hidden when a parent is expanded.
        /// </summary>
        protected List<DGVProjectHelper> DGVHelpers;

        /// <summary>
        /// Row filter passed to LoadProject or SetSubSelectionDelegate and applied by ShowSubset;
        /// null keeps every row visible.
        /// </summary>
        private ResourceUsageRowCompare      SubSelectionDelegate;
        /// <summary>
        /// Non-null only while an inline edit is open; it wraps the clone being edited.
        /// RefreshChangedRows, SetTransactions, LoadProject, OnCellClick and the tool tip code skip
        /// their work while it is set.
        /// </summary>
        public ResourceUsageRowItem editedRowItem;
        /// <summary>
        /// Set by AddNewAssignment so that EndEditMode reloads the whole project once the edit is
        /// over.
        /// </summary>
        private bool addedAssignment;

        /// <summary>
        /// Comment dialog opened by DeleteResource for existing resources; its SendSuggestionEvent
        /// handler sends the deletion.
        /// </summary>
        private SendCommentDialog   sendCommentDialog;

        #region Storing Variables Enumerations

        private ResourceUsageRowItem currentCellValueItem;

        /// <summary>
        /// Tags written into the configuration ArrayList. RestoreTableConfiguration reads a tag,
        /// then that tag's payload, until it meets ENDLIST; giving ENDLIST the value 1000 keeps it
        /// apart from the two data tags, which take 0 and 1.
        /// </summary>
        private enum StoreEnumerations
        { 
            PROJECTTABLE_CONDENSED_RESOURCES,
            TASKHIGHLIGHTS, 
            ENDLIST = 1000
        };

        #endregion


        /// <summary>
        /// Column names that CannotEdit allows on assignment rows, listed in both their Resource
        /// and their Assignment spellings; on an assignment row every other column is read-only.
        /// </summary>
        private static string[] EditableAssignmentProperties = { 
                    "ResourceActualWork", 
                    "ResourceWork", 
                    "ResourceWorkContour",
                    "ResourceStart",
                    "ResourceFinish", 
                    "ResourceAssignmentDelay",
                    "ResourceAssignmentUnits",
            
                    "AssignmentActualWork", 
                    "AssignmentWork", 
                    "AssignmentWorkContour",
                    "AssignmentStart",
                    "AssignmentFinish", 
                    "AssignmentDelay",
                    "AssignmentUnits"
                };
        /// <summary>
        /// List copy of the array so CannotEdit can call Contains.
        /// </summary>
        private static List<string> EditableAssignmentPropertiesList = new List<string>(EditableAssignmentProperties);


        /// <summary>
        /// Assignment-level columns that CannotEdit refuses on resource rows; they are the first
        /// seven entries of EditableAssignmentProperties, so these columns can be edited only on
        /// assignment rows.
        /// </summary>
        private static string[] NonEditableResourceProperties = { 
                    "ResourceActualWork", 
                    "ResourceWork", 
                    "ResourceWorkContour",
                    "ResourceStart",
                    "ResourceFinish", 
                    "ResourceAssignmentDelay",
                    "ResourceAssignmentUnits"
                };
        /// <summary>
        /// List copy of the array so CannotEdit can call Contains.
        /// </summary>
        private static List<string> NonEditableResourcePropertiesList = new List<string>(NonEditableResourceProperties);


        #endregion

        #region Nested Types

        /// <summary>
        /// One entry per grid row; isShown starts as true, so a newly added row is visible until
        /// ShowSubset evaluates the sub-selection.
        /// </summary>
        protected class DGVProjectHelper
        {
            public bool isShown = true;
        }

        /// <summary>
        /// Row filter used by ShowSubset: returning true keeps the row visible.
        /// </summary>
        public delegate bool ResourceUsageRowCompare( ResourceUsageRowItem R );

        #endregion

        #region Overriden Functions

        /// <summary>
        /// Clears the resource list, unhooks the static expansion event, disposes the UI wrappers
        /// and clears the border list before handing on to the base control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( resources != null )
            {
                resources.Clear();
                resources = null;
            }

            // TreeExpansionToggleEvent is static, so the handler added in the constructor must be
            // removed here; otherwise the static event keeps a reference to this control and keeps
            // calling OnToggleExpandEvent after disposal.
            DMPResourceUI.TreeExpansionToggleEvent -= new DMPResourceUI.ToggleExpandEventHandler( OnToggleExpandEvent );
            // Passed by ref so the helper can dispose each wrapper and set UIResources itself to
            // null.
            ClearResourceUIList( ref UIResources );

            if ( resourcesWithBorders != null )
            {
                resourcesWithBorders.Clear();
            }

            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
                 
        /// <summary>
        /// With VirtualMode set, the grid asks for values instead of storing them, and the row
        /// count comes from setting RowCount to RowItems.Count after each rebuild.
        /// </summary>
        private void InitializeComponent()
        {
            ( (System.ComponentModel.ISupportInitialize)( this ) ).BeginInit();
            this.SuspendLayout();
            // 
            // DGVUCProjectTable
            // 
            this.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Bottom )
                        | AnchorStyles.Left )
                        | AnchorStyles.Right ) );
            this.Dock = System.Windows.Forms.DockStyle.None;
            this.VirtualMode = true;
            ( (System.ComponentModel.ISupportInitialize)( this ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        #endregion

        #region Public Access Functions

        /// <summary>
        /// Setting a different value reloads the project with the current sub-selection so
        /// UpdateRowItems applies the filter, then raises the visible-rows event; setting the same
        /// value does nothing.
        /// </summary>
        public bool ShowOnlyAssignmentsWithChanges
        {
            get
            {
                return showOnlyAssignmentsWithChanges;
            }
            set
            {
                if ( showOnlyAssignmentsWithChanges != value )
                {
                    showOnlyAssignmentsWithChanges = value;
                    LoadProject( DMPs, SubSelectionDelegate );
                    RaiseVisibleRowsChangedEvent();
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. GroupRows replaces the field with a new list, so a
        /// reference kept across grouping no longer follows the grid.
        /// </summary>
        public List<ResourceUsageRowItem> GetRowItems()
        {
            return RowItems;
        }
       
        /// <summary>
        /// Project of the resource shown on the row; assignment rows give their resource's project.
        /// Returns null for a negative index, an index past RowItems or a null RowItems.
        /// </summary>
        public override DataManagerProject GetDMP( int rowIndex )
        {
            if ( rowIndex >= 0 && RowItems != null && RowItems.Count > rowIndex )
            {
                return RowItems[rowIndex].Resource.DMPR.DMP;
            }
            return null;
        }


        /// <summary>
        /// Returns the live list, which may be null before the first load.
        /// </summary>
        public List<DMPResource> GetAllResources()
        {
            return resources;
        }

        /// <summary>
        /// Resource shown on the row, also for assignment rows; null when the index is out of
        /// range.
        /// </summary>
        public DMPResource GetResource( int rowIndex )
        {
            if ( rowIndex >= 0 && RowItems != null && RowItems.Count > rowIndex )
            {
                return RowItems[rowIndex].Resource.DMPR;
            }
            return null;
        }

        /// <summary>
        /// Row item for a grid row, or null when the index is negative or not below RowItems.Count.
        /// </summary>
        public ResourceUsageRowItem GetResourceUsageRowItem( int rowIndex )
        {
            if ( rowIndex >= 0 && RowItems != null && RowItems.Count > rowIndex )
            {
                return RowItems[rowIndex];
            }
            return null;
        }

        /// <summary>
        /// The getter maps the first scrolled row to its row item, or null when nothing is
        /// scrolled. The setter scrolls only when the control has height, the item is in RowItems
        /// and its index is below RowCount; other values are ignored, and a value of another type
        /// fails the cast.
        /// </summary>
        public override object FirstDisplayedRowItem
        {
            get
            {
                if ( FirstDisplayedScrollingRowIndex != -1 )
                {
                    return GetResourceUsageRowItem( FirstDisplayedScrollingRowIndex );
                }
                return null;
            }
            set
            {
                ResourceUsageRowItem  rowItem = (ResourceUsageRowItem) value;

                if ( Height > 0 && RowItems.Contains( rowItem ) )
                {
                    int index = RowItems.IndexOf( rowItem );
                    if ( index != -1 && index < this.RowCount )
                    {
                        this.FirstDisplayedScrollingRowIndex = index;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search by reference. Because UpdateRowItems adds a resource's own row before its
        /// assignment rows, the first match is the resource row itself.
        /// </summary>
        public int GetRowIndex( DMPResource resource )
        {
            if ( resource != null )
            {
                for ( int rowIndex = 0; rowIndex < RowItems.Count; rowIndex++ )
                {
                    if ( RowItems[rowIndex].Resource.DMPR == resource )
                    {
                        return rowIndex;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Compares wrapper references, so a wrapper from an earlier
        /// ConvertDMPResource2DMPResourceUI call matches no row after a rebuild.
        /// </summary>
        public int GetRowIndex( DMPResourceUI resource )
        {
            if ( resource != null )
            {
                for ( int rowIndex = 0; rowIndex < RowItems.Count; rowIndex++ )
                {
                    if ( RowItems[rowIndex].Resource == resource )
                    {
                        return rowIndex;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the row of an assignment by reference; resource rows, whose Assignment is null,
        /// never match.
        /// </summary>
        public int GetRowIndex( DMPAssignment assignment )
        {
            if ( assignment != null )
            {
                for ( int rowIndex = 0; rowIndex < RowItems.Count; rowIndex++ )
                {
                    if ( ( RowItems[rowIndex].Assignment != null )
                        && ( RowItems[rowIndex].Assignment == assignment ) )
                    {
                        return rowIndex;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Assignment rows are located through their assignment, resource rows through their
        /// wrapper, because all rows of a resource share the wrapper and only the first of them is
        /// the resource row.
        /// </summary>
        public int GetRowIndex( ResourceUsageRowItem rowItem )
        {
            if ( rowItem != null )
            {
                if ( rowItem.Assignment != null )
                {
                    return GetRowIndex( rowItem.Assignment );
                }
                return GetRowIndex( rowItem.Resource );
            }
            return -1;
        }

        /// <summary>
        /// Returns true whenever the resource has a row, even if repainting it raised an exception,
        /// which is swallowed.
        /// </summary>
        public bool InvalidateResource( DMPResource resource )
        {
            int r = GetRowIndex( resource );
            if ( r != -1 )
            {
                try
                {
                    this.InvalidateRow( r );
                }
                catch { }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the live wrapper list, which may be null before loading or after ClearData.
        /// </summary>
        public List<DMPResourceUI> GetAllUIResources()
        {
            return UIResources;
        }


        #endregion

        #region overriden Public Access Functions


        /// <summary>
        /// The static expansion event is subscribed here and unsubscribed in Dispose; CellClick
        /// drives hyperlinks and the change dialog.
        /// </summary>
        public QuickDataGridViewResourceUsageControl()
        {
            InitializeComponent();
            this.UsingQuickStyles = true;

            DMPResourceUI.TreeExpansionToggleEvent += new DMPResourceUI.ToggleExpandEventHandler( OnToggleExpandEvent );
            this.CellClick += new DataGridViewCellEventHandler( OnCellClick );
        }


        #endregion

        #region Public Functions
        /// <summary>
        /// Adds nothing to the base initialisation.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Empties every section, then restyles all rows and repaints so the old highlight colours
        /// disappear.
        /// </summary>
        public void ClearTaskHighlights()
        {
            TaskHighlights.Clear();
            SetQuickStyles();

            this.Refresh();
        }

        /// <summary>
        /// Removes the resource from each section, dropping sections left empty. The loop runs
        /// backwards so removing a section does not skip the one after it. A null resource returns
        /// before any restyling.
        /// </summary>
        public void ClearTaskHighlights( DMPResource task )
        {
            if ( task == null )
            {
                return;
            }
            for ( int i = TaskHighlights.Count - 1; i >= 0; i-- )
            {
                TaskHighlightSection section = TaskHighlights[i];
                if ( section.TaskHighlights.ContainsKey( task.ResourceUniqueID ) )
                {
                    section.TaskHighlights.Remove( task.ResourceUniqueID );
                    if ( section.TaskHighlights.Count == 0 )
                    {
                        TaskHighlights.Remove( section );
                    }
                }
            }
            SetQuickStyles();

            this.Refresh();
        }

        /// <summary>
        /// Only records the section; its colours appear the next time SetQuickStyles runs, for
        /// example through ConfigureTable.
        /// </summary>
        public void AddTaskHighlightSection( TaskHighlightSection section )
        {
            TaskHighlights.Add( section );
        }

        /// <summary>
        /// Only removes the section; rows keep their colours until the next SetQuickStyles.
        /// </summary>
        public void RemoveTaskHighlightSection( TaskHighlightSection section )
        {
            TaskHighlights.Remove( section );
        }

        /// <summary>
        /// After the base picks the columns, each column whose property has a custom header in the
        /// first project gets that header text; columns with no custom header keep theirs. Nothing
        /// is renamed when no project is loaded.
        /// </summary>
        public override void SetVisibleColumns( List<string> visibleColumns, bool moveColumns )
        {
            base.SetVisibleColumns( visibleColumns, moveColumns );

            // Replace header text for custom resource columns
            if ( this.DMPs != null && this.DMPs.Count > 0 )
            {
                string  customHeader;
                for ( int i = 0; i < this.Columns.Count; i++ )
                {
                    customHeader = this.DMPs[0].GetCustomResourceColumnHeader( this.Columns[i].DataPropertyName, this.Table );
                    if ( customHeader != null )
                    {
                        this.Columns[i].HeaderText = customHeader;
                    }
                }
            }
        }

        /// <summary>
        /// Restyles only resource rows that currently carry a border. Each is taken out of
        /// resourcesWithBorders first; SetResourceStyle adds it back if the border still applies,
        /// so borders that no longer apply are cleared. Skipped during an inline edit or before
        /// rows exist.
        /// </summary>
        public override void RefreshChangedRows()
        {
            if ( this.resources == null|| this.resourcesWithBorders == null || this.Rows.Count == 0 || editedRowItem != null )
            {
                return;
            }

            // Painting is frozen for the whole pass and thawed after the catch, so a logged
            // exception does not leave the grid frozen.
            this.FreezePainting = true;        
            try
            {
                int i = 0;
                foreach ( ResourceUsageRowItem resourceRowItem in RowItems )
                {
                    if ( resourceRowItem.Assignment == null && resourcesWithBorders.Contains( resourceRowItem.Resource.DMPR ) )
                    {
                        resourcesWithBorders.Remove( resourceRowItem.Resource.DMPR );

                        SetResourceStyle( resourceRowItem, i );

                        this.InvalidateRow( i );
                    }
                    i++;
                }
            }
            catch ( System.Exception exc )
            {
                Logging.Log( exc );
            }
            this.FreezePainting = false;
        }

        /// <summary>
        /// Stores the new transactions and rebuilds the grid with them applied. During an inline
        /// edit only transactionsPending is set; EndEditMode calls this method again once the edit
        /// ends.
        /// </summary>
        public override void SetTransactions( List<LPSTransaction> trans, ProjectTransactionHelper transactionSettings )
        {
            Transactions = trans;
            TransactionSettings = transactionSettings;

            if ( editedRowItem != null )
            {
                transactionsPending = true;
                return;
            }
            transactionsPending = false;

            // The rebuild runs only once a project is loaded, transactions are allowed and
            // resources exist; otherwise the transactions are only stored.
            if ( ProjectLoaded == true && AllowTransactions == true && this.DMPs != null && this.resources != null )
            {
                this.FreezePainting = true;

                // The saved layout is left as it is while OldGridState is restoring the monitor.
                if ( OldGridState == null || !( OldGridState.RestoringMonitor ) )
                {
                    StoreTableConfiguration();
                }
                // Collapsed branches are recorded now because the wrappers holding that state are
                // replaced below.
                StoreCondensedList();

                // Store current topleftmost cell, so that we can restore it to maintain the previous view
                DataGridViewCell topLeftCell = this.FirstDisplayedCell;

                // Remove any transaction that was previously applied
                this.CleanTransactions();


                // Add them in
                if ( transactions != null )
                {
                    foreach ( DataManagerProject DMP in DMPs )
                    {
                        DMP.ProcessTransactions( transactions, transactionSettings );
                    }
                }



                // Resource and wrapper lists are rebuilt from the projects so they include what
                // ProcessTransactions just applied.
                this.resources = new List<DMPResource>();
                foreach ( DataManagerProject DMP in DMPs )
                {
                    resources.AddRange( DMP.GetResources( true ) );
                }

                this.UIResources = ConvertDMPResource2DMPResourceUI( resources );

                this.NewResources = new List<DMPResource>();
                foreach ( DataManagerProject DMP in DMPs )
                {
                    NewResources.AddRange( DMP.ProcessResourceTransactions( transactions, transactionSettings ) );
                }
                // New resources have no visibility decision yet, so ShowSubset is told to
                // recompute every row inside ConfigureTable.
                if ( NewResources.Count > 0 )
                {
                    TimeToSubSelect = true;
                }
                // Here the grid still holds its rows, so insertToGrid is true and each new
                // resource also gets a grid row; LoadProject passes false because it resets
                // RowCount afterwards.
                AddResources( NewResources, true );

                // RowItems is rebuilt from the new wrappers, including those of the new resources.
                UpdateRowItems();

                // Tops up DGVHelpers with shown entries; the loop starts one below the current
                // count. With 5 helpers and 8 row items it runs for i = 4 to 7 and adds 4 entries.
                for ( int i = Math.Max( 0, DGVHelpers.Count - 1 ); i < RowItems.Count; i++ )
                {
                    DGVHelpers.Add( new DGVProjectHelper() );
                }


                this.ConfigureTable();

                // The old top-left cell is reused only if its column and row still exist in the
                // rebuilt grid and the cell is visible.
                if ( topLeftCell != null && topLeftCell.ColumnIndex >= 0 && topLeftCell.RowIndex >= 0
                    && this.Columns.Count > topLeftCell.ColumnIndex && this.Rows.Count > topLeftCell.RowIndex && this[topLeftCell.ColumnIndex, topLeftCell.RowIndex].Visible )
                {
                    this.FirstDisplayedCell = this[topLeftCell.ColumnIndex, topLeftCell.RowIndex];
                }

                this.SendTransactionAddedEvent();
                this.FreezePainting = false;
            }
        }

        /// <summary>
        /// Adds in list order; each insert grows resources, so the recommended index of the next
        /// resource is computed against the list that already holds the earlier ones.
        /// </summary>
        public void AddResources( List<DMPResource> Resources2Add, bool insertToGrid )
        {
            foreach ( DMPResource resource in Resources2Add )
            {
                AddResource( resource, insertToGrid );
            }
        }

        /// <summary>
        /// Inserts a resource at the position GetRecommendedIndex picks and returns that position.
        /// The same index is used for resources, UIResources, DGVHelpers and, when insertToGrid is
        /// set, the grid rows; each list is changed only if it is long enough to insert there.
        /// </summary>
        public int AddResource( DMPResource resource, bool insertToGrid )
        {
            int index = resource.GetRecommendedIndex( resources );
            // Walks back from the insert position to the nearest resource with a non-zero
            // ResourceID, or a new resource, and copies its ID as NewSuggestedID. With IDs [3, 7,
            // 9] and index 1, resources[1] has ID 7, so the new resource suggests 7. An index
            // equal to the count skips the walk.
            if ( index < resources.Count )
            {
                for ( int i = index; i >= 0; i-- )
                {
                    if ( resources[i].ResourceID != 0 )
                    {
                        resource.NewSuggestedID = resources[i].ResourceID;
                        break;
                    }
                    else if ( resources[i].isNew )
                    {
                        resource.NewSuggestedID = resources[i].NewSuggestedID;
                        break;
                    }
                }
            }

            if ( resources != null && resources.Count >= index )
            {
                resources.Insert( index, resource );
            }
            if ( UIResources != null && UIResources.Count >= index )
            {
                UIResources.Insert( index, new DMPResourceUI( resource ) );
            }
            if ( DGVHelpers != null && DGVHelpers.Count >= index )
            {
                DGVHelpers.Insert( index, new DGVProjectHelper() );
            }
            if ( insertToGrid && Rows.Count >= index )
            {
                Rows.Insert( index, 1 );
            }
            return index;
        }

        /// <summary>
        /// LoadProject rebuilds every list from the projects; while an inline edit is open it only
        /// sets refreshPending, and the reload happens when EndEditMode runs.
        /// </summary>
        public void RemoveResource( DMPResource resource )
        {
            resources.Remove( resource );
            LoadProject( DMPs, SubSelectionDelegate );
        }

        /// <summary>
        /// Takes applied transactions back off the grid. When called off the UI thread it queues
        /// itself with BeginInvoke and returns, so the work runs on the thread that owns the
        /// control.
        /// </summary>
        protected override void DoNotShowTransactions()
        {
            if ( InvokeRequired )
            {
                this.BeginInvoke( new MethodInvoker( DoNotShowTransactions ) );
                return;
            }
            // Remove any transaction that was previously applied
            if ( UIResources != null )
            {
                CleanTransactions();
                // RowCount is reset to the number of rows left after the new ones were
                // removed.
                this.RowCount = RowItems.Count;
            }
        }

        private void CleanTransactions()
        {
            if ( UIResources == null )
            {
                return;
            }

            // Walks backwards so RemoveAt does not shift entries still to be visited. New
            // resources are removed from the resource lists at index i and from the row-indexed
            // lists at their rows. Existing resources with changes keep their row but have their
            // transactions cleared.
            for ( int i = UIResources.Count - 1; i >= 0; i-- )
            {
                if ( UIResources[i].DMPR.isNew )
                {
                    DMPResourceUI removedResource = UIResources[i];
                    int row = GetRowIndex( removedResource );
                    UIResources.RemoveAt( i );
                    resources.RemoveAt( i );
                    // All rows of a resource share its wrapper, so removing at the same index
                    // repeats until the next row belongs to another wrapper; this drops the
                    // resource row and all its assignment rows together with their helpers, styles
                    // and grid rows.
                    while ( row != -1 && row < RowItems.Count && RowItems[row].Resource == removedResource )
                    {
                        RowItems.RemoveAt( row );
                        DGVHelpers.RemoveAt( row );
                        QuickRowStyles.RemoveAt( row );
                        this.Rows.RemoveAt( row );
                    }
                }
                else if ( UIResources[i].DMPR.HasChanges )
                {
                    // resources[i] is the resource wrapped by UIResources[i]; it keeps its row and
                    // only its transactions are cleared.
                    resources[i].ClearTransactions();
                }
            }
        }

        /// <summary>
        /// Displays the task information window for the given task
        /// </summary>
        /// <param name="rowIndex"></param>
        protected override void ShowInformationDialog( int rowIndex )
        {
            try
            {
                ResourceUsageRowItem rowItem = GetResourceUsageRowItem( rowIndex );
                if ( rowItem.Assignment == null )
                {
                    return;
                }
                DMPTask task = rowItem.Assignment.Task;
                if ( task == null )
                {
                    return;
                }
                using ( EditTaskDialog frm = new EditTaskDialog( task.DMP, task, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, new List<DMPTask>() ) )
                {
                    frm.ShowDialog();

                    //  Refresh rows even if user cancelled since a goto suggestion might have been made
                    RefreshChangedRows();
                }
            }
            catch ( System.Exception ee )
            {
                Logging.Log( ee );
            }
        }

        /// <summary>
        /// Opens the acceptance dialog only for resources with changes and only when acceptance is
        /// allowed; on OK every row of the resource is restyled to show the new accepted or
        /// rejected state.
        /// </summary>
        public void ShowChanges( DMPResource resource )
        {
            if ( !resource.HasChanges )
            {
                return;
            }
            if ( AllowAcceptance )
            {
                // Show this task's changes
                using ( TransactionAcceptDialog tDialog = new TransactionAcceptDialog( resource.DMP, resource, true ) )
                {
                    if ( tDialog.ShowDialog( this ) == DialogResult.OK )
                    {
                        SetResourceStyle( resource );
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row item wrapping the clone, not the row item shown in RowItems.
        /// </summary>
        public override object GetEditedItem()
        {
            return this.editedRowItem;
        }

        /// <summary>
        /// Typed view of editedObject. editedResource and editedTask share that one field, so
        /// setting either to a value replaces the other, and setting either to null makes both read
        /// null and clears editedRowItem.
        /// </summary>
        public DMPResource editedResource
        {
            get
            {
                if ( this.editedObject is DMPResource )
                {
                    return (DMPResource) this.editedObject;
                }
                return null;
            }
            set
            {
                this.editedObject = value;
                if ( value == null && this.editedTask == null )
                {
                    editedRowItem = null;
                }
            }
        }

        /// <summary>
        /// Typed view of editedObject; see editedResource for how the two share it.
        /// </summary>
        public DMPTask editedTask
        {
            get
            {
                if ( this.editedObject is DMPTask )
                {
                    return (DMPTask) this.editedObject;
                }
                return null;
            }
            set
            {
                this.editedObject = value;
                if ( value == null && this.editedResource == null )
                {
                    editedRowItem = null;
                }
            }
        }

        /// <summary>
        /// Inserts a new resource only when the current row is a resource row; the anchor is the
        /// resource of the current cell's row, falling back on GetCurrentResource.
        /// </summary>
        protected override void InlineEditInsert()
        {
            ResourceUsageRowItem rowItem = GetCurrentRowItem();
            if ( rowItem.Assignment == null )
            {
                DMPResource AfterThisResource = GetCurrentResource();
                if ( this.CurrentCell != null )
                {
                    AfterThisResource = GetResource( this.CurrentCell.RowIndex );
                }

                DMPResource newResource = new DMPResource();
                this.AddNewResource( AfterThisResource, newResource );
            }
        }

        /// <summary>
        /// Deletes only when the current row is a resource row, preferring the resource of the
        /// current cell's row over GetCurrentResource.
        /// </summary>
        protected override void InlineEditDelete()
        {
            ResourceUsageRowItem rowItem = GetCurrentRowItem();
            if ( rowItem.Assignment == null )
            {
                DMPResource resource2Delete = GetCurrentResource();
                if ( this.CurrentCell != null )
                {
                    resource2Delete = GetResource( this.CurrentCell.RowIndex );
                }

                this.DeleteResource( resource2Delete );
            }
        }

        /// <summary>
        /// Row items are turned into their row index; any other object goes to the base class.
        /// </summary>
        public override bool InlineEditBeginEdit( object editedItem )
        {
            if ( editedItem is ResourceUsageRowItem )
            {
                return InlineEditBeginEdit( GetRowIndex( (ResourceUsageRowItem) editedItem ) );
            }
            return base.InlineEditBeginEdit( editedItem );
        }

        /// <summary>
        /// Opens an inline edit for a whole row. Resource rows edit a clone of the resource and
        /// focus the ResourceName column; assignment rows edit a clone of the task and focus
        /// ResourceWork, using column 0 when the column is missing. Returns false for rows whose
        /// resource has unique ID -1, for rejected items, for group headers and when no clone could
        /// be made.
        /// </summary>
        public override bool InlineEditBeginEdit( int rowIndex )
        {
            ResourceUsageRowItem rowItem = GetResourceUsageRowItem( rowIndex );
            if ( rowItem == null || rowItem.Resource.DMPR.ResourceUniqueID == -1 )
            {
                return false;
            }


            if ( rowItem.Assignment == null )
            {
                //
                //  Editing a resource!!!!
                //
                DMPResource resource = rowItem.Resource.DMPR;
                if ( resource == null || resource.IsRejected == true || resource.IsGroupHeader == true || resource.ResourceUniqueID == -1 )
                {
                    return false;
                }

                // make sure this task is outside of the range that won't get transactions
                SetupResourceForEditing( resource, rowIndex );
                if ( editedResource == null )
                {
                    return false;
                }

                operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_RESOURCE;

                DataGridViewColumn column = GetColumnByProperty( "ResourceName" );
                int columnIndex = column != null ? column.Index : 0;

                // Errors raised while moving the current cell are swallowed so the edit still
                // starts.
                try
                {
                    this.CurrentCell = this[columnIndex, rowIndex];
                }
                catch { }
            }
            else
            {
                //
                //  Editing a task!!!!
                //
                DMPTask task = rowItem.Assignment.Task;
                if ( task == null || task.IsRejected == true )
                {
                    return false;
                }

                // make sure this task is outside of the range that won't get transactions
                SetupTaskForEditing( task, rowIndex );
                if ( editedTask == null )
                {
                    return false;
                }

                operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK;

                DataGridViewColumn column = GetColumnByProperty( "ResourceWork" );
                int columnIndex = column != null ? column.Index : 0;

                try
                {
                    this.CurrentCell = this[columnIndex, rowIndex];
                }
                catch { }
            }

            StartEditMode( rowIndex );
            return true;
        }

        /// <summary>
        /// Called per cell before the grid opens an editor. Resolves the row to a resource or task,
        /// refuses rejected items, group headers and columns that CannotEdit blocks, and builds the
        /// clone on the first cell edit of a row.
        /// </summary>
        protected override bool InlineEditBeginCellEdit( DataGridViewCellCancelEventArgs e )
        {
            ResourceUsageRowItem rowItem = GetResourceUsageRowItem( e.RowIndex );
            if ( rowItem == null )
            {
                e.Cancel = true;
                return false;
            }

            // The percent cell's upper limit is raised before editing units on this column.
            if ( Columns[e.ColumnIndex].DataPropertyName == "ResourceAssignmentUnits" )
            {
                ( (DataGridViewPercentCell) this[e.ColumnIndex, e.RowIndex] ).Maximum = 6000000;
            }


            DMPResource resource = null;
            DMPTask task = null;
            if ( rowItem.Assignment == null )
            {
                resource = rowItem.Resource.DMPR;
                if ( resource == null || resource.IsRejected == true || resource.IsGroupHeader == true || resource.ResourceUniqueID == -1 )
                {
                    e.Cancel = true;
                    return false;
                }
                // The operation is chosen only when nothing is being edited yet, so a second cell
                // in an open edit does not change it.
                if ( editedResource == null )
                {
                    operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_RESOURCE;
                }

            }
            else
            {
                task = rowItem.Assignment.Task;
                if ( task == null || task.IsRejected == true )
                {
                    e.Cancel = true;
                    return false;
                }
                if ( editedTask == null )
                {
                    operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK;
                }
            }


            if ( this.CannotEdit( rowItem, Columns[e.ColumnIndex].Name ) )
            {
                // Going to cancel this edit command, but make sure we stay in edit mode
                e.Cancel = true;
                if ( this.editedResource == null && this.editedTask == null )
                {
                    this.BeginEdit( true );
                }
                return false;
            }

            // Make sure this is the task we are editing if another task was already being edited
            if ( editedResource != null || editedTask != null )
            {
                return false;
            }

            // First cell edit of the row: build the clone and cancel the cell edit if that failed.
            if ( rowItem.Assignment == null )
            {
                // make sure this task is outside of the range that won't get transactions
                SetupResourceForEditing( resource, e.RowIndex );
                if ( editedResource == null )
                {
                    e.Cancel = true;
                    return false;
                }
            }
            else
            {
                // make sure this task is outside of the range that won't get transactions
                SetupTaskForEditing( task, e.RowIndex );
                if ( editedTask == null )
                {
                    e.Cancel = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the current cell; with no current cell the answer is that editing is allowed.
        /// </summary>
        protected override bool CannotEdit()
        {
            if ( this.CurrentCell == null )
            {
                return false;
            }
            ResourceUsageRowItem rowItem = GetResourceUsageRowItem( this.CurrentCell.RowIndex );
            string property = this.Columns[this.CurrentCell.ColumnIndex].Name;
            return CannotEdit( rowItem, property );
        }

        /// <summary>
        /// A null row item counts as editable. The resource check comes first; then on an
        /// assignment row any column outside EditableAssignmentPropertiesList is blocked, and on a
        /// resource row the seven assignment-level columns are blocked. For ResourceName, an
        /// assignment row is blocked and a resource row is not.
        /// </summary>
        protected bool CannotEdit( ResourceUsageRowItem rowItem, string property )
        {
            if ( rowItem == null )
            {
                return false;
            }
            if ( !this.CannotEdit( rowItem.Resource.DMPR, property ) )
            {
                if ( ( rowItem.Assignment != null && !( EditableAssignmentPropertiesList.Contains( property ) ) )
                    || ( rowItem.Assignment == null && NonEditableResourcePropertiesList.Contains( property ) ) )
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The property is not looked at: a resource can be edited only when its unique ID is not
        /// -1 and it belongs to a valid project.
        /// </summary>
        protected bool CannotEdit( DMPResource resource, string property )
        {
            if ( resource.ResourceUniqueID != -1 && resource.DMP != null && resource.DMP.IsValid )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores an edited cell value in the clone. A null value becomes an empty string first.
        /// Resource edits write to editedResource; otherwise the value goes to
        /// editedRowItem.Assignment, which SetupTaskForEditing and SetupResourceForEditing took
        /// from the clone's assignments, so the original is left untouched.
        /// </summary>
        protected override void OnCellValuePushed( DataGridViewCellValueEventArgs e )
        {
            base.OnCellValuePushed( e );
            string property = this.Columns[e.ColumnIndex].Name;
            if ( e.Value == null )
            {
                e.Value = string.Empty;
            }
            ResourceUsageRowItem rowItem = editedRowItem;
            if ( editedRowItem.Assignment == null )
            {
                if ( editedResource != null )
                {
                    editedResource.SetProperty( property, e.Value );
                }
            }
            else
            {
                rowItem.Assignment.SetProperty( property, e.Value );
            }
            InvalidateRow( EditRowIndex );
        }

        /// <summary>
        /// Columns that CannotEdit blocks for the current cell are not validated. Otherwise the
        /// clone's ValidateValue decides, and a false result cancels the cell change so the editor
        /// stays open.
        /// </summary>
        protected override void OnCellValidating( DataGridViewCellValidatingEventArgs e )
        {
            base.OnCellValidating( e );
            string property = this.Columns[e.ColumnIndex].Name;
            if ( CannotEdit() )
            {
                return;
            }
            if ( editedResource != null )
            {
                e.Cancel = !editedResource.ValidateValue( property, e.FormattedValue, true );
            }
            else if ( editedTask != null )
            {
                e.Cancel = !editedTask.ValidateValue( property, e.FormattedValue, true );
            }
        }

        /// <summary>
        /// Leaving the edited row with no comment and no property changes on the clone cancels the
        /// whole inline edit. inlineRowValidating blocks re-entry into this handler while
        /// CancelInlineEdit runs.
        /// </summary>
        protected override void OnRowValidating( DataGridViewCellCancelEventArgs e )
        {
            base.OnRowValidating( e );
            if ( editedResource != null && EditRowIndex == e.RowIndex && inlineRowValidating == false )
            {
                inlineRowValidating = true;
                if ( string.IsNullOrEmpty( inlineEditControl.NewComment ) && editedResource.GetPropertyChangeDescriptors( true, true, true ).Count == 0 )
                {
                    CancelInlineEdit();
                }
                inlineRowValidating = false;
            }
            else if ( editedTask != null && EditRowIndex == e.RowIndex && !inlineRowValidating )
            {
                inlineRowValidating = true;
                if ( string.IsNullOrEmpty( inlineEditControl.NewComment ) && editedTask.GetPropertyChangeDescriptors( true, true, true ).Count == 0 )
                {
                    CancelInlineEdit();
                }
                inlineRowValidating = false;
            }
        }

        /// <summary>
        /// Sends the clone as a transaction. On a successful send the grid is disabled with a wait
        /// cursor until DMP_TransactionsSentEvent runs; a failed send unsubscribes, returns false
        /// and leaves the edit open. If the project will not take this transaction, edit mode ends
        /// without sending and the completed event is raised.
        /// </summary>
        protected override bool CommitChanges()
        {
            if ( editedResource != null && EditRowIndex != -1 )
            {
                this.InvalidateRow( EditRowIndex );

                string resource = string.Empty;
                DataManagerProject DMP = editedResource.DMP;
                if ( DMP.CanSendThisTransaction( this, editedResource, inlineEditControl.NewComment, operation ) )
                {
                    // Subscribed just before sending so the handler runs for this send; the
                    // failure branch removes it again.
                    DMP.TransactionsSentEvent += DMP_TransactionsSentEvent;
                    if ( !DMP.SendTransaction( this, editedResource, inlineEditControl.NewComment, operation, null, ref resource ) )
                    {
                        DMP.TransactionsSentEvent -= DMP_TransactionsSentEvent;
                        return false;
                    }

                    this.Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    return true;
                }
                this.EndEditMode();
                SendInlineEditOperationCompletedEvent( operation );
            }
            else if ( editedTask != null && EditRowIndex != -1 )
            {
                this.InvalidateRow( EditRowIndex );

                string project = string.Empty;
                CustomField customFieldToSend = null;
                DataManagerProject DMP = editedTask.DMP;
                bool isRejected = editedTask.IsRejected;
                if ( DMP.CanSendThisTransaction( this, editedTask, inlineEditControl.NewComment, operation ) )
                {
                    DMP.TransactionsSentEvent += DMP_TransactionsSentEvent;
                    // Rejected tasks are sent with the two flags that follow the null argument
                    // cleared.
                    if ( !DMP.SendTransaction( this, editedTask, this.inlineEditControl.NewComment, operation, null, !isRejected, !isRejected, false, ref project, ref customFieldToSend ) )
                    {
                        DMP.TransactionsSentEvent -= DMP_TransactionsSentEvent;
                        return false;
                    }
                    this.Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    return true;
                }
                this.EndEditMode();
                SendInlineEditOperationCompletedEvent( operation );
            }
            return true;
        }

        /// <summary>
        /// A negative row ends edit mode instead of starting it. EditRowIndex is set before the
        /// repaint so GetCellValue shows the clone's values on that row.
        /// </summary>
        protected override void StartEditMode( int rowIndex )
        {
            if ( rowIndex < 0 )
            {
                EndEditMode();
                return;
            }

            EditRowIndex = rowIndex;
            InvalidateRow( rowIndex );

            ShowInlineEditControl();
            SendEditModeStartedEvent();
        }

        /// <summary>
        /// Closes the inline edit and clears its state. The row index and the clone are captured
        /// first because setting editedResource to null also clears editedRowItem. A new resource
        /// that was never committed is removed again; otherwise the row is repainted and the
        /// project reloaded if a refresh was deferred or an assignment was added. The edit-ended
        /// event is raised even after a logged exception.
        /// </summary>
        protected override void EndEditMode()
        {
            if ( ( editedResource == null && editedTask == null ) || EditRowIndex == -1 )
            {
                return;
            }
            try
            {
                HideInlineEditControl();
                int rowIndex = EditRowIndex;
                DMPResource newResource = editedResource;
                this.EditRowIndex = -1;
                this.editedResource = null;
                this.editedTask = null;
                if ( operation == DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE )
                {
                    //  If this was a new resource, simply delete the resource we just added to the list
                    this.RemoveResource( newResource );
                }
                else
                {
                    this.InvalidateRow( rowIndex );
                    if ( this.refreshPending || addedAssignment )
                    {
                        //  Reload the whole thing!
                        this.LoadProject( this.DMPs, this.SubSelectionDelegate );
                    }
                }
                addedAssignment = false;

                // if there were transactions pending, show them now that we have made the edit
                if ( this.transactionsPending )
                {
                    this.SetTransactions( this.transactions, this.transactionSettings );
                }
            }
            catch ( System.Exception ee )
            {
                Logging.Log( ee );
            }
            SendEditModeEndedEvent();
        }

        /// <summary>
        /// EndEdit makes the grid push the value of the open cell through OnCellValuePushed before
        /// CommitChanges sends the clone. The return value of CommitChanges is not looked at here.
        /// </summary>
        public override void CommitInlineEdit()
        {
            if ( ( editedResource == null && editedTask == null ) || EditRowIndex == -1 )
            {
                return;
            }
            try
            {
                int rowIndex = EditRowIndex;
                EndEdit();
                CommitChanges();
                InvalidateRow( rowIndex );
            }
            catch ( System.Exception ee )
            {
                Logging.Log( ee );
            }
        }

        /// <summary>
        /// Returns early when nothing is being edited; otherwise ends edit mode and the grid's cell
        /// edit, and removes a newly added resource or repaints the row. Exceptions are logged.
        /// </summary>
        public override void CancelInlineEdit()
        {
            if ( ( editedResource == null && editedTask == null ) || EditRowIndex == -1 )
            {
                return;
            }
            try
            {
                int rowIndex = EditRowIndex;
                EndEditMode();
                EndEdit();
                if ( operation == DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE )
                {
                    RemoveResource( editedResource );
                }
                else
                {
                    InvalidateRow( rowIndex );
                }
            }
            catch ( System.Exception ee )
            {
                Logging.Log( ee );
            }
        }

        /// <summary>
        /// Makes editedTask a clone of the task and builds editedRowItem: a new wrapper around the
        /// row's resource and, for an assignment row, the clone's assignment whose ResourceUniqueID
        /// matches that resource.
        /// </summary>
        protected DMPTask SetupTaskForEditing( DMPTask task, int rowIndex )
        {
            editedTask = SetupTaskForEditing( task );

            ResourceUsageRowItem rowItem =  GetResourceUsageRowItem( rowIndex );
            if ( rowItem != null )
            {
                this.editedRowItem = new ResourceUsageRowItem();
                this.editedRowItem.Resource = new DMPResourceUI( rowItem.Resource.DMPR );
                this.editedRowItem.Resource.ShowGraphicsOnAssignments = editedRowItem.Resource.DMPR.TaskResourceAssignments.Count > 0;
                if ( rowItem.Assignment == null )
                {
                    this.editedRowItem.Assignment = null;
                }
                else
                {
                    editedRowItem.Assignment = editedTask.TaskResourceAssignments.Find( a => a.ResourceUniqueID == editedRowItem.Resource.DMPR.ResourceUniqueID );
                }
            }

            return editedTask;
        }

        /// <summary>
        /// Only task edits get an information dialog; resource edits return null.
        /// </summary>
        protected override Form EditInformationDialog()
        {
            if ( editedTask != null )
            {
                return new EditTaskDialog( editedTask.DMP, editedTask, true, operation, null );
            }
            return null;
        }

        /// <summary>
        /// Task information can be edited inline only while a task clone is open.
        /// </summary>
        protected override bool AllowInlineEditTaskInformation
        {
            get
            {
                return editedTask != null;
            }
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// Builds an editable clone of a task. ShowSelectedValues is switched off around Clone and
        /// restored on the original. Non-assignment changes are then written into the clone:
        /// non-editable properties take the selected value when there is one, editable ones take
        /// the suggested value. Assignments without a snapshot get one, and assignment-property
        /// changes are written into the matching assignment.
        /// </summary>
        protected DMPTask SetupTaskForEditing( DMPTask task )
        {
            //
            // cancel any transaction showing
            //
            bool showSuggestion = task.ShowSelectedValues;
            task.ShowSelectedValues = false;
            DMPTask newTask = (DMPTask) task.Clone();
            newTask.DMP = task.DMP;
            task.ShowSelectedValues = showSuggestion;

            //
            // Only take snapshot if this isn't rejected
            //
            if ( !newTask.IsRejected )
            {
                newTask.TakeSnapshot();
            }

            //
            // Set all the properties to the visible values
            //
            foreach ( ChangeListDescriptor CD in newTask.changes )
            {
                if ( DMPAssignment.IsAssignmentProperty( CD.PropertyName ) == false )
                {
                    if ( DMPTask.EditablePropertiesList.Contains( CD.PropertyName ) == false )
                    {
                        if ( CD.SelectedValue != null )
                        {
                            newTask.SetProperty( CD.PropertyName, CD.SelectedValue );
                        }
                    }
                    else
                    {
                        object value = CD.GetSuggestedValue( newTask.IsRejected, newTask.isNew );
                        if ( value != null )
                        {
                            // The suggested outline level is stored relative to
                            // TaskOutlineLevelOffset; a suggested 2 with an offset of 1 sets the
                            // clone to 3.
                            if ( CD.PropertyName == "TaskOutlineLevel" )
                            {
                                newTask.SetProperty( CD.PropertyName, (int)value + newTask.TaskOutlineLevelOffset );
                            }
                            else
                            {
                                newTask.SetProperty( CD.PropertyName, value );
                            }
                        }
                    }
                }
            }

            //
            //  Take snapshots of all assignments and update the changes in this task
            //  to reflect any changes in the assignments
            //
            for ( int a = 0; a < newTask.TaskResourceAssignments.Count; a++ )
            {
                DMPAssignment assignment = newTask.TaskResourceAssignments[a];
                if ( assignment.GetSnapshot() == null )
                {
                    assignment.TakeSnapshot();
                }
            }

            // Update any assignment changes
            foreach ( ChangeListDescriptor CD in newTask.changes )
            {
                if ( DMPAssignment.IsAssignmentProperty( CD.PropertyName ) == true )
                {
                    // A change name for an assignment property carries both the property and the
                    // resource name; the resource name picks the clone's assignment, and changes
                    // whose resource has no assignment are skipped.
                    string propertyName = DMPAssignment.GetPropertyName( CD.PropertyName );
                    string resourceName = DMPAssignment.GetPropertyResourceName( CD.PropertyName );

                    DMPAssignment assignment = newTask.GetAssignment( resourceName );
                    if ( assignment != null )
                    {
                        object value = CD.GetSuggestedValue( newTask.IsRejected, newTask.isNew );
                        if ( value != null )
                        {
                            assignment.SetProperty( propertyName, value );
                        }
                    }
                }
            }

            return newTask;
        }

        /// <summary>
        /// Makes editedResource a clone of the resource and wraps it in editedRowItem; for an
        /// assignment row, the clone's assignment with the same TaskUniqueID is taken so pushed
        /// values land in the clone.
        /// </summary>
        protected DMPResource SetupResourceForEditing( DMPResource resource, int rowIndex )
        {
            editedResource = SetupResourceForEditing( resource );

            ResourceUsageRowItem rowItem = GetResourceUsageRowItem( rowIndex );
            if ( rowItem != null )
            {
                this.editedRowItem = new ResourceUsageRowItem();
                this.editedRowItem.Resource = new DMPResourceUI( this.editedResource );
                this.editedRowItem.Resource.ShowGraphicsOnAssignments = editedRowItem.Resource.DMPR.TaskResourceAssignments.Count > 0;
                if ( rowItem.Assignment == null )
                {
                    this.editedRowItem.Assignment = null;
                }
                else
                {
                    editedRowItem.Assignment = editedRowItem.Resource.DMPR.TaskResourceAssignments.Find( a => a.TaskUniqueID == rowItem.Assignment.TaskUniqueID );
                }
            }
            return editedResource;
        }

        /// <summary>
        /// Same steps as the task version: a clone taken with suggestions hidden, a snapshot unless
        /// rejected, visible values written back, and assignment snapshots and assignment changes
        /// applied, without the outline level offset.
        /// </summary>
        protected DMPResource SetupResourceForEditing( DMPResource resource )
        {
            //
            // cancel any transaction showing
            //
            bool showSuggestion = resource.ShowSelectedValues;
            resource.ShowSelectedValues = false;
            DMPResource newResource = (DMPResource) resource.Clone();
            newResource.DMP = resource.DMP;
            resource.ShowSelectedValues = showSuggestion;

            //
            // Only take snapshot if this isn't rejected
            //
            if ( !newResource.IsRejected )
            {
                newResource.TakeSnapshot();
            }

            //
            // Set all the properties to the visible values
            //
            foreach ( ChangeListDescriptor CD in newResource.changes )
            {
                if ( DMPAssignment.IsAssignmentProperty( CD.PropertyName ) == false )
                {
                    if ( DMPResource.EditablePropertiesList.Contains( CD.PropertyName ) == false )
                    {
                        if ( CD.SelectedValue != null )
                        {
                            newResource.SetProperty( CD.PropertyName, CD.SelectedValue );
                        }
                    }
                    else
                    {
                        object value = CD.GetSuggestedValue( newResource.IsRejected, newResource.isNew );
                        if ( value != null )
                        {
                            newResource.SetProperty( CD.PropertyName, value );
                        }
                    }
                }
            }

            //
            //  Take snapshots of all assignments and update the changes in this task
            //  to reflect any changes in the assignments
            //
            for ( int a = 0; a < newResource.TaskResourceAssignments.Count; a++ )
            {
                DMPAssignment assignment = newResource.TaskResourceAssignments[a];
                if ( assignment.GetSnapshot() == null )
                {
                    assignment.TakeSnapshot();
                }
            }

            // Update any assignment changes
            foreach ( ChangeListDescriptor CD in newResource.changes )
            {
                if ( DMPAssignment.IsAssignmentProperty( CD.PropertyName ) == true )
                {
                    string propertyName = DMPAssignment.GetPropertyName( CD.PropertyName );
                    string resourceName = DMPAssignment.GetPropertyResourceName( CD.PropertyName );

                    DMPAssignment assignment = newResource.GetAssignment( resourceName );
                    if ( assignment != null )
                    {
                        object value = CD.GetSuggestedValue( newResource.IsRejected, newResource.isNew );
                        if ( value != null )
                        {
                            assignment.SetProperty( propertyName, value );
                        }
                    }
                }
            }

            return newResource;
        }

        /// <summary>
        /// Marks the resource as new and copies the project, the preceding resource's unique ID and
        /// the project file from an anchor: the given resource, else the current one, else the
        /// first in the list. With none of these those fields stay unset.
        /// </summary>
        protected void SetupNewResource( DMPResource resource, DMPResource newResource )
        {
            newResource.isNew = true;

            if ( resource == null )
            {
                resource = GetCurrentResource();
            }
            if ( resource != null )
            {
                newResource.DMP = resource.DMP;
                newResource.ResourcePreResourceUniqueID = resource.ResourceUniqueID;
                newResource.ResourceProjectFile = resource.ResourceProjectFile;
            }
            else
            {
                if ( resources != null && resources.Count > 0 )
                {
                    newResource.DMP = resources[0].DMP;
                    newResource.ResourcePreResourceUniqueID = resources[0].ResourceUniqueID;
                    newResource.ResourceProjectFile = resources[0].ResourceProjectFile;
                }
            }
        }

        /// <summary>
        /// Clones a fresh resource, places it after preResource with its own grid row, and opens
        /// the name cell for editing with operation NEW_RESOURCE so cancelling removes it again.
        /// </summary>
        public void AddNewResource( DMPResource preResource, DMPResource newResource )
        {
            editedResource = SetupResourceForEditing( newResource );
            if ( editedResource == null )
            {
                return;
            }
            SetupNewResource( preResource, editedResource );

            AddResource( editedResource, true );

            // RowItems is rebuilt straight from UIResources, listing each resource's assignments
            // in stored order rather than the sorted order UpdateRowItems uses.
            this.RowItems.Clear();
            ResourceUsageRowItem rowItem;
            ResourceUsageRowItem assignmentItem;
            foreach ( DMPResourceUI uir in UIResources )
            {
                rowItem = new ResourceUsageRowItem();
                rowItem.Resource = uir;
                RowItems.Add( rowItem );

                foreach ( DMPAssignment assignment in uir.DMPR.TaskResourceAssignments )
                {
                    assignmentItem = new ResourceUsageRowItem();
                    assignmentItem.Resource = uir;
                    assignmentItem.Assignment = assignment;
                    RowItems.Add( assignmentItem );
                }
            }


            // GetRowIndex compares by reference, and editedResource is the same object AddResource
            // inserted into resources, so its row is found.
            int newRowIndex = GetRowIndex( editedResource );
            ResourceUsageRowItem newRowItem = GetResourceUsageRowItem( newRowIndex );
            if ( newRowItem != null )
            {
                this.editedRowItem = new ResourceUsageRowItem();
                this.editedRowItem.Resource = new DMPResourceUI( this.editedResource );
                editedRowItem.Resource.ShowGraphicsOnAssignments = editedRowItem.Resource.DMPR.TaskResourceAssignments.Count > 0;
                if ( newRowItem.Assignment == null )
                {
                    this.editedRowItem.Assignment = null;
                }
                else
                {
                    editedRowItem.Assignment = editedRowItem.Resource.DMPR.TaskResourceAssignments.Find( a => a.TaskUniqueID == newRowItem.Assignment.TaskUniqueID );
                }
            }
            
            // A style entry is inserted at the new row so the styles of all later rows stay
            // aligned with their rows.
            this.QuickRowStyles.Insert( newRowIndex, new QuickRowStyle() );
            UpdateNonQuickStyles( editedRowItem, newRowIndex );

            DataGridViewColumn column = GetColumnByProperty( "ResourceName" );
            int columnIndex = column != null ? column.Index : 0;

            this.CurrentCell = this[columnIndex, newRowIndex];
            this.operation = DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE;
            
            this.StartEditMode( newRowIndex );
            this.BeginEdit( true );
        }

        /// <summary>
        /// Adds an assignment to a resource and opens it for inline editing in a row right below
        /// the resource row. The assignment is attached to a clone of the resource, and the row is
        /// inserted into DGVHelpers, the grid, RowItems and QuickRowStyles at the same index.
        /// Unknown resources are ignored.
        /// </summary>
        public void AddNewAssignment( DMPResource resource, DMPAssignment newAssignment )
        {
            int rowIndex = GetRowIndex( resource );
            if ( rowIndex == -1 )
            {
                return;
            }

            // The new row goes right after the resource row, making it the resource's first
            // assignment row.
            rowIndex++;

            editedResource = SetupResourceForEditing( resource );
            if ( editedResource == null )
            {
                return;
            }

            if ( !editedResource.TaskResourceAssignments.Contains( newAssignment ) )
            {
                editedResource.TaskResourceAssignments.Add( newAssignment );
            }
            newAssignment.Resource = editedResource;

            this.editedRowItem = new ResourceUsageRowItem();
            this.editedRowItem.Resource = new DMPResourceUI( this.editedResource );
            editedRowItem.Resource.ShowGraphicsOnAssignments = editedRowItem.Resource.DMPR.TaskResourceAssignments.Count > 0;
            this.editedRowItem.Assignment = newAssignment;

            if ( DGVHelpers != null && DGVHelpers.Count >= rowIndex )
            {
                DGVHelpers.Insert( rowIndex, new DGVProjectHelper() );
            }
            if ( Rows.Count >= rowIndex )
            {
                Rows.Insert( rowIndex, 1 );
            }
            if ( RowItems != null && RowItems.Count >= rowIndex )
            {
                RowItems.Insert( rowIndex, editedRowItem );
            }

            QuickRowStyles.Insert( rowIndex, new QuickRowStyle() );
            UpdateNonQuickStyles( editedRowItem, rowIndex );

            DataGridViewColumn column = GetColumnByProperty( "ResourceName" );
            int columnIndex = column != null ? column.Index : 0;

            this.CurrentCell = this[columnIndex, rowIndex];
            this.operation = DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE;
            // Tells EndEditMode to reload the whole project, which rebuilds the rows from the
            // projects after the edit.
            this.addedAssignment = true;

            this.StartEditMode( rowIndex );
            this.BeginEdit( true );
        }

        /// <summary>
        /// Deletes the given resource, or the current one when null. Rejected resources and
        /// resources without a valid project are left alone. Existing resources get a comment
        /// dialog, and the delete is sent from its SendSuggestionEvent; resources that are still
        /// new are rejected locally instead.
        /// </summary>
        public void DeleteResource( DMPResource resource )
        {
            if ( resource == null )
            {
                resource = GetCurrentResource();
                if ( resource == null )
                {
                    return;
                }
            }
            if ( resource.IsRejected == true )
            {
                return;
            }
            DataManagerProject DMP = resource.DMP;
            if ( DMP == null || !DMP.IsValid )
            {
                return;
            }
            if ( !resource.isNew )
            {
                string commentResource;
                using( sendCommentDialog = new SendCommentDialog( resource ) )
                {
                    sendCommentDialog.SendSuggestionEvent += new EventHandler( sendCommentDialog_SendSuggestionEvent );

                    commentResource = resource.ResourceName;
                    // Names longer than 33 characters are cut to 30 plus "...", so a 40-character
                    // name shows as 33 characters in the dialog title.
                    if ( commentResource.Length > 33 )
                    {
                        commentResource = commentResource.Substring( 0, 30 ) + "...";
                    }
                    sendCommentDialog.Text = "Delete '" + commentResource + "'";
                    // Cancel counts as a cancelled deletion; any other result counts as a
                    // deletion.
                    if ( sendCommentDialog.ShowDialog( this ) == DialogResult.Cancel )
                    {
                        Statistics.Increment( ObraRo.Statistics.STATISTICS_FIELDS.NUMBER_OF_CANCEL_LISTITEM_DELETIONS );
                    }
                    else
                    {
                        Statistics.Increment( ObraRo.Statistics.STATISTICS_FIELDS.NUMBER_OF_LISTITEM_DELETIONS );
                    }
                }
            }
            else
            {
                RejectCurrentTask( resource, true );
                RejectChanges( resource );
            }
        }

        /// <summary>
        /// Sends a DELETE_RESOURCE transaction with the dialog's comment. The dialog closes only
        /// when the send succeeds; otherwise it stays open.
        /// </summary>
        void sendCommentDialog_SendSuggestionEvent( object sender, EventArgs e )
        {
            SendCommentDialog comments = (SendCommentDialog) sender;
            DMPResource resource = (DMPResource) comments.Task;

            string selectedResource = string.Empty;

            if ( resource.DMP.SendTransaction( this, resource, comments.NewComment, DataManagerProject.TASKCHANGETYPE.DELETE_RESOURCE, null, ref selectedResource ) )
            {
                comments.Close();
            }
        }

        /// <summary>
        /// Clicks are ignored while a cell or row is being edited and on header cells. A hyperlink
        /// column on a resource with a link opens that link; Ctrl+click on any link cell opens the
        /// cell text; otherwise the change dialog is shown for the row's resource, on assignment
        /// rows too.
        /// </summary>
        private void OnCellClick( object sender, DataGridViewCellEventArgs e )
        {
            if ( IsCurrentCellInEditMode || editedRowItem != null )
            {
                return;
            }

            if ( e.RowIndex < 0 || e.ColumnIndex < 0 )
            {
                return;
            }

            ResourceUsageRowItem rowItem = GetResourceUsageRowItem( e.RowIndex );
            DMPResource resource = rowItem.Resource.DMPR;

            string propertyName = this.Columns[e.ColumnIndex].Name;

            if ( rowItem.Assignment == null && resource != null && !string.IsNullOrEmpty( resource.GetHyperlink() ) )
            {
                if ( propertyName == "ResourceHyperlink"
                    || propertyName == "ResourceHyperlinkAddress"
                    || propertyName == "ResourceHyperlinkHref"
                    || propertyName == "ResourceHyperlinkSubAddress" )
                {
                    LaunchURL( resource.GetHyperlink() );
                    return;
                }
            }

            // if we click on an  URL array, do the CTR+Click thing
            if ( IsLink( e.ColumnIndex, e.RowIndex ) && ModifierKeys == Keys.Control )
            {
                LaunchURL( (string) this[e.ColumnIndex, e.RowIndex].FormattedValue );
                return;
            }

            if ( resource != null && AllowTransactions )
            {
                ShowChanges( resource );
            }
        }

        /// <summary>
        /// Builds the tool tip as paragraphs separated by blank lines: the row kind and name, the
        /// column header with the cell value (except in ResourceName), a Ctrl+click hint for links,
        /// then alarm lines and change descriptions. Empty while editing or for rows outside
        /// RowItems.
        /// </summary>
        protected override string OnCellToolTipTextNeeded( int columnIndex, int rowIndex )
        {
            if ( this.IsCurrentCellInEditMode )
            {
                return string.Empty;
            }
            if ( editedRowItem != null )
            {
                return string.Empty;
            }
            if ( rowIndex < 0 || resources == null || rowIndex >= RowItems.Count )
            {
                return string.Empty;
            }

            ResourceUsageRowItem rowItem = RowItems[rowIndex];
            DMPResource resource = rowItem.Resource.DMPR;
            DMPAssignment assignment = rowItem.Assignment;
            if ( resource == null )
            {
                return string.Empty;
            }

            StringBuilder ttip = new StringBuilder();

            if ( assignment != null )
            {
                ttip.Append( "Assignment: " + ( assignment.Task != null ? assignment.Task.TaskName : string.Empty ) );
            }
            else
            {
                ttip.Append( "Resource: " + resource.ResourceName );
            }

            string property = this.Columns[columnIndex].Name;

            object value = this[columnIndex, rowIndex].Value;
            if ( property != "ResourceName" )
            {
                if ( value != null && value.ToString().Length > 0 )
                {
                    if ( ttip != null && ttip.Length > 0 )
                    {
                        ttip.Append( Environment.NewLine + Environment.NewLine );
                    }
                    ttip.Append( this.Columns[columnIndex].HeaderText + ": " + value.ToString() );
                }
            }

            if ( this.IsLink( columnIndex, rowIndex ) )
            {
                ttip.Append( Environment.NewLine + Environment.NewLine + "Ctrl + click to launch link in browser." );
            }


            // Resource rows report alarms and the resource's own changes; assignment rows report
            // the task's change for this column.
            if ( assignment == null )
            {
                string alarmDescription = this.GetAlarmDescription( rowIndex, columnIndex );
                if ( alarmDescription.Length > 0 )
                {
                    if ( ttip != null && ttip.Length > 0 )
                    {
                        ttip.Append( Environment.NewLine + Environment.NewLine );
                    }
                    ttip.Append( alarmDescription );
                }

                //  Add suggestion information
                if ( resource.HasChanges )
                {
                    string propertyName = property;
                    if ( assignment != null )
                    {
                        propertyName = assignment.ToAssignmentProperty( propertyName );
                    }

                    ChangeListDescriptor CD = ChangeListDescriptor.GetChange( resource.changes, propertyName );
                    if ( CD != null )
                    {
                        if ( ttip != null && ttip.Length > 0 )
                        {
                            ttip.Append( Environment.NewLine + Environment.NewLine );
                        }
                        ttip.Append( CD.ToString() );
                    }

                    // For a new resource the first change entry records its creation, and its
                    // sender and send time at entry 0 are shown.
                    if ( resource.isNew == true )
                    {
                        CD = resource.changes[0];
                        if ( ttip != null && ttip.Length > 0 )
                        {
                            ttip.Append( Environment.NewLine + Environment.NewLine );
                        }
                        ttip.Append( "New resource sent by " + CD.GetSender( 0 ) + " at " + CD.GetSent( 0 ) + "." );
                    }

                    // The change with an empty property name is the one that can mark the resource
                    // as deleted.
                    CD = ChangeListDescriptor.GetChange( resource.changes, string.Empty );
                    if ( CD != null && CD.IsDeleteResource )
                    {
                        if ( ttip != null && ttip.Length > 0 )
                        {
                            ttip.Append( Environment.NewLine + Environment.NewLine );
                        }
                        ttip.Append( CD.ToString() );
                    }
                }
            }
            else
            {
                if ( assignment.Task != null && assignment.Task.HasChanges )
                {
                    string propertyName = assignment.ToAssignmentProperty( property );
                    // On rows whose assignment has resource unique ID -1 the column is mapped to a
                    // task property instead of an assignment property.
                    if ( assignment.ResourceUniqueID == -1 )
                    {
                        propertyName = DMPTask.MapFromResourceProperty( property );
                    }

                    ChangeListDescriptor CD = ChangeListDescriptor.GetChange( assignment.Task.changes, propertyName );
                    if ( CD != null )
                    {
                        if ( ttip != null && ttip.Length > 0 )
                        {
                            ttip.Append( Environment.NewLine + Environment.NewLine );
                        }
                        ttip.Append( CD.ToString() );
                    }

                    if ( resource.isNew == true )
                    {
                        CD = resource.changes[0];
                        if ( ttip != null && ttip.Length > 0 )
                        {
                            ttip.Append( Environment.NewLine + Environment.NewLine );
                        }
                        ttip.Append( "New resource sent by " + CD.GetSender( 0 ) + " at " + CD.GetSent( 0 ) + "." );
                    }

                    CD = ChangeListDescriptor.GetChange( resource.changes, string.Empty );
                    if ( CD != null && CD.IsDeleteResource )
                    {
                        if ( ttip != null && ttip.Length > 0 )
                        {
                            ttip.Append( Environment.NewLine + Environment.NewLine );
                        }
                        ttip.Append( CD.ToString() );
                    }
                }
            }


            return ttip.ToString();
        }

        /// <summary>
        /// The resource's index in resources is passed to GetNextVisibleRowIndex; null is returned
        /// when that gives back the same index.
        /// </summary>
        public DMPResource GetNextVisibleResource( DMPResource task )
        {
            int index = resources.IndexOf( task );
            int nextIndex = GetNextVisibleRowIndex( index, true );
            if ( index == nextIndex )
            {
                return null;
            }
            return resources[nextIndex];
        }

        /// <summary>
        /// Same as GetNextVisibleResource, searching backwards.
        /// </summary>
        public DMPResource GetPreviousVisibleResource( DMPResource task )
        {
            int index = resources.IndexOf( task );
            int nextIndex = GetNextVisibleRowIndex( index, false );
            if ( index == nextIndex )
            {
                return null;
            }
            return resources[nextIndex];
        }

        /// <summary>
        /// Next entry in resources that is not new. An unknown resource has index -1, so the search
        /// starts from the first entry.
        /// </summary>
        public DMPResource GetNextNotNewResource( DMPResource task )
        {
            int index = resources.IndexOf( task );

            for ( int i = index + 1; i < resources.Count; i++ )
            {
                if ( !resources[i].isNew )
                {
                    return resources[i];
                }
            }
            return null;
        }
 
        /// <summary>
        /// Steps forward with GetNextVisibleResource until it reaches a resource that is not new or
        /// runs out.
        /// </summary>
        public DMPResource GetNextVisibleAndNotNewResource( DMPResource task )
        {
            int index = resources.IndexOf( task );
            DMPResource newTask = GetNextVisibleResource( task );

            while ( newTask != null && newTask.isNew )
            {
                newTask = GetNextVisibleResource( newTask );
            }
            return newTask;
        }

        /// <summary>
        /// Previous entry that is not new; an unknown resource starts the loop at -2, so it returns
        /// null.
        /// </summary>
        public DMPResource GetPreviousNotNewResource( DMPResource task )
        {
            int index = resources.IndexOf( task );

            for ( int i = index - 1; i >= 0; i-- )
            {
                if ( !resources[i].isNew )
                {
                    return resources[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Alarm lines for a resource row, one per section, as '- Alarm "text" triggered.' joined
        /// by newlines. Full-row highlights apply to every column; other highlights only when one
        /// of their properties maps to this column. Sections with the same descriptive text are
        /// listed once. Assignment rows get an empty string.
        /// </summary>
        private string GetAlarmDescription( int rowIndex, int columnIndex )
        {
            if ( this.RowItems[rowIndex].Resource.DMPR == null || this.RowItems[rowIndex].Assignment != null )
            {
                return string.Empty;
            }

            DMPResource  resource = this.RowItems[rowIndex].Resource.DMPR;

            List<string> alarmDescriptions = new List<string>();
            string ttip = string.Empty;
            foreach ( TaskHighlightSection section in this.TaskHighlights )
            {
                if ( section.TaskHighlights.ContainsKey( resource.ResourceUniqueID ) && !alarmDescriptions.Contains( section.DescriptiveText ) )
                {
                    TaskHighlight th = section.TaskHighlights[resource.ResourceUniqueID];
                    if ( th != null )
                    {
                        if ( th.FullRowHighlight )
                        {
                            alarmDescriptions.Add( section.DescriptiveText );
                            if ( ttip.Length > 0 )
                            {
                                ttip = ttip + Environment.NewLine;
                            }
                            ttip += "- Alarm \"" + section.DescriptiveText + "\" triggered.";
                        }
                        else
                        {
                            foreach ( System.Reflection.PropertyInfo pi in th.Properties )
                            {
                                DataGridViewColumn column = this.GetColumnByProperty( pi.Name );
                                if ( column != null && column == this.Columns[columnIndex] )
                                {
                                    alarmDescriptions.Add( section.DescriptiveText );
                                    if ( ttip.Length > 0 )
                                    {
                                        ttip = ttip + Environment.NewLine;
                                    }
                                    ttip += "- Alarm \"" + section.DescriptiveText + "\" triggered.";
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return ttip;
        }


        /// <summary>
        /// Scrolls to the first visible row matching the item, compared as a row item, a wrapper or
        /// a resource. The target is offset rows above the match: row 50 with offset 3 gives 47,
        /// and the grid scrolls only if 47 lies above the first displayed row or more than the
        /// displayed count below it. Returns false when no visible row matches or a visible row has
        /// no row item.
        /// </summary>
        public override bool SetRowItemVisible( object item, bool selectRow, int offset )
        {
            DMPResourceUI   resource = null;

            for ( int r = 0; r < this.Rows.Count; r++ )
            {
                if ( this.Rows[r].Visible )
                {
                    ResourceUsageRowItem rowItem = (ResourceUsageRowItem) GetRowItem( r );
                    if ( rowItem == null )
                    {
                        return false;
                    }

                    resource = rowItem.Resource;

                    if ( ( item is ResourceUsageRowItem && item == rowItem )
                        || ( item is DMPResourceUI && item == resource )
                        || ( item is DMPResource && resource.DMPR == item ) )
                    {
                        int desiredRow = Math.Max( 0, r - offset );
                        if ( desiredRow < this.FirstDisplayedScrollingRowIndex || desiredRow > this.FirstDisplayedScrollingRowIndex + DisplayedRowCount( true ) )
                        {
                            this.FirstDisplayedScrollingRowIndex = desiredRow;
                        }

                        // Selects every visible cell of the row and makes its first cell current.
                        if ( selectRow )
                        {
                            for ( int c = Rows[r].Cells.Count - 1; c >= 0; c-- )
                            {
                                DataGridViewCell cell = Rows[r].Cells[c];
                                if ( cell.Visible )
                                {
                                    cell.Selected = true;
                                }
                            }
                            this.CurrentCell = Rows[r].Cells[0];
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks the resource up by unique ID rather than by reference, so it also works for
        /// resources from another rebuild. Unknown resources and exceptions, which are logged, give
        /// false.
        /// </summary>
        public bool isResourceExpanded( DMPResource Resource2Check )
        {
            DMPResourceUI   foundIt;
            try
            {
                if ( this.UIResources != null )
                {
                    foundIt = this.UIResources.Find( R => R.DMPR.ResourceUniqueID == Resource2Check.ResourceUniqueID );
                    if ( foundIt != null )
                    {
                        return foundIt.ResourceNameBranch.Expanded;
                    }
                }
            }
            catch ( System.Exception exc )
            {
                Logging.Log( exc );
            }
            return false;
        }

        /// <summary>
        /// Falls back on a column whose name equals the property when the base lookup finds none.
        /// </summary>
        public override DataGridViewColumn GetColumnByProperty( string propertyName )
        {
            DataGridViewColumn column = base.GetColumnByProperty( propertyName );
            if ( column == null )
            {
                // Check current visible columns if it exists here
                if ( Columns.Contains( propertyName ) )
                {
                    return Columns[propertyName];
                }
            }

            return column;
        }

        /// <summary>
        /// Records the unique IDs of collapsed resources. With no wrappers the method returns at
        /// once and the previous CondensedState is kept; with nothing collapsed it becomes null so
        /// ConfigureTable skips restoring.
        /// </summary>
        public void StoreCondensedList()
        {
            if ( this.UIResources == null || UIResources.Count == 0 )
            {
                return;
            }

            CondensedState = new List<int>();

            foreach ( DMPResourceUI resource in this.UIResources )
            {
                if ( resource.ResourceNameBranch.Expanded == false )
                {
                    CondensedState.Add( resource.DMPR.ResourceUniqueID );
                }
            }
            if ( CondensedState.Count == 0 )
            {
                CondensedState = null;
            }
        }

        /// <summary>
        /// Collapses again each resource recorded by StoreCondensedList, found in the new wrappers
        /// by unique ID; IDs with no wrapper are skipped. The current cell is cleared first.
        /// </summary>
        public void RestoreCondensedList()
        {
            int index;
            this.CurrentCell = null;
            for ( int i = 0; i < CondensedState.Count; i++ )
            {
                index = this.UIResources.FindIndex( R => R.DMPR.ResourceUniqueID == this.CondensedState[i] );
                if ( index != -1 )
                {
                    UIResources[index].ResourceNameBranch.Expanded = true;
                    UIResources[index].ResourceNameBranch.ToggleExpansion();
                }
            }
        }

        /// <summary>
        /// Ensures one style per row, then restyles every row. A resource row is repainted if it
        /// carried a border before restyling or carries one afterwards, and Update paints
        /// invalidated rows at once. Exceptions are logged.
        /// </summary>
        protected override void SetQuickStyles()
        {
            try
            {
                ExpandQuickStyles( RowItems.Count );

                //  Set grid quick styles
                int rowIndex = 0;
                bool needToInvalidate = false;
                foreach ( ResourceUsageRowItem rowItem in RowItems )
                {
                    needToInvalidate = false;
                    if ( rowItem.Assignment == null && resourcesWithBorders.Contains( rowItem.Resource.DMPR ) )
                    {
                        needToInvalidate = true;
                    }
                    SetResourceStyle( rowItem, rowIndex );

                    if ( needToInvalidate || rowItem.Assignment == null && resourcesWithBorders.Contains( rowItem.Resource.DMPR ) )
                    {
                        if ( Rows.Count > rowIndex )
                        {
                            this.InvalidateRow( rowIndex );
                        }
                    }
                    rowIndex++;
                }
                this.Update();
            }
            catch ( System.Exception exc )
            {
                Logging.Log( exc );
            }
        }

        /// <summary>
        /// Restyles the resource row and the rows after it while they belong to the same resource,
        /// so all its assignment rows are refreshed too; it stops at the first row of another
        /// resource or at the end.
        /// </summary>
        public void SetResourceStyle( DMPResource resource )
        {
            int rowIndex = GetRowIndex( resource );
            while ( rowIndex != -1 )
            {
                SetResourceStyle( RowItems[rowIndex], rowIndex );
                this.InvalidateRow( rowIndex );
                rowIndex++;
                if ( RowItems.Count <= rowIndex || RowItems[rowIndex].Resource.DMPR != resource )
                {
                    break;
                }
            }
            this.Update();
        }

        /// <summary>
        /// Restyles one row by looking up its index in RowItems, then paints at once.
        /// </summary>
        public void SetResourceStyle( ResourceUsageRowItem row )
        {
            SetResourceStyle( row, RowItems.IndexOf( row ) );
            this.Update();
        }

        /// <summary>
        /// Restyles one row. Leftover cell tags, borders, overlines and group items are cleared
        /// first, and the row is repainted only if something changed. Assignment rows are coloured
        /// from new or deleted state and the task's changes, resource rows from the resource
        /// colour, alarm sections, changes, comments and notes.
        /// </summary>
        private void SetResourceStyle( ResourceUsageRowItem row, int rowIndex )
        {

            if ( QuickRowStyles[rowIndex].RowTag != null )
            {
                QuickRowStyles[rowIndex].RowTag = null;
                if ( Rows.Count > rowIndex )
                {
                    InvalidateRow( rowIndex );
                }
            }
            if ( QuickRowStyles[rowIndex].PaintHighlightBorder || QuickRowStyles[rowIndex].PaintOverline )
            {
                QuickRowStyles[rowIndex].PaintHighlightBorder = false;
                QuickRowStyles[rowIndex].PaintOverline = false;
                if ( Rows.Count > rowIndex )
                {
                    InvalidateRow( rowIndex );
                }
            }
            if ( QuickRowStyles[rowIndex].GroupItem != null )
            {
                QuickRowStyles[rowIndex].GroupItem = null;
                if ( Rows.Count > rowIndex )
                {
                    InvalidateRow( rowIndex );
                }
            }

            RowTagInfo.CellChange cellChange;
            DMPResource resource = row.Resource.DMPR;
            DMPAssignment assignment = row.Assignment;

            // Group header rows get the group item so the row paints as a group header.
            if ( this.Group != null && !this.Group.IsEmpty() && row.Resource.IsGroupHeader && row.Resource.GroupItem != null )
            {
                QuickRowStyles[rowIndex].GroupItem = row.Resource.GroupItem;
            }

            if ( assignment != null )
            {
                DMPTask task = assignment.Task;
                // Background for assignment rows, by the first matching case: a new resource takes
                // the error or transaction colour; a new assignment takes the transaction colour;
                // a deleted assignment is struck with an overline; otherwise the assigned
                // resource's colour; otherwise the task's assignment-list change decides.
                if ( resource.isNew )
                {
                    if ( resource.HasErrorInChanges() )
                    {
                        QuickRowStyles[rowIndex].BackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
                    }
                    else
                    {
                        QuickRowStyles[rowIndex].BackgroundColor = Properties.Settings.Default.ColorTransactions;
                    }
                    UpdateResourceRow( resource, resource.changes[0], rowIndex );
                }
                else if ( assignment.isNew && task != null )
                {
                    QuickRowStyles[rowIndex].BackgroundColor = Properties.Settings.Default.ColorTransactions;
                    ChangeListDescriptor CD = ChangeListDescriptor.GetChange( task.changes, "TaskResourceAssignments" );
                    if ( CD != null )
                    {
                        UpdateResourceRow( resource, CD, rowIndex );
                    }
                }
                else if ( assignment.isDeleted && task != null )
                {
                    QuickRowStyles[rowIndex].PaintOverline = true;

                    ChangeListDescriptor CD = ChangeListDescriptor.GetChange( task.changes, "TaskResourceAssignments" );
                    if ( CD != null )
                    {
                        UpdateResourceRow( resource, CD, rowIndex );
                    }
                }
                else if ( assignment.Resource != null )
                {
                    QuickRowStyles[rowIndex].BackgroundColor = assignment.Resource.GetResourceColor();
                }
                else if ( task != null )
                {
                    ChangeListDescriptor CD = ChangeListDescriptor.GetChange( task.changes, "TaskResourceAssignments" );
                    if ( CD != null )
                    {
                        UpdateResourceRow( resource, CD, rowIndex );
                    }
                }

                // check if we should be painting borders
                foreach ( ChangeListDescriptor CD in resource.changes )
                {
                    if ( CD.IsDeleteResource )
                    {
                        QuickRowStyles[rowIndex].PaintOverline = true;
                        UpdateResourceRow( resource, CD, rowIndex );
                    }
                }

                // Each change of the task is turned into a row overline for a deleted task or a
                // cell colour for an assignment change. For a resource with unique ID -1 the
                // task's own properties are mapped onto resource columns; changes whose column is
                // not in the grid are skipped.
                if ( task != null )
                foreach ( ChangeListDescriptor CD in task.changes )
                {
                    cellChange = new RowTagInfo.CellChange();
                    if ( CD.IsDeleteTask )
                    {
                        QuickRowStyles[rowIndex].PaintOverline = true;
                        UpdateResourceRow( resource, CD, rowIndex );
                    }
                    else if ( assignment.IsAssignmentChange( CD ) )
                    {
                        string property = DMPAssignment.MapToResourceProperty( CD.PropertyName );
                        if ( this.Columns.Contains( property ) )
                        {
                            cellChange.ColumnIndex = this.Columns[property].Index;
                            cellChange.PaintCellBackground = true;
                            UpdateResourceCell( resource, CD, cellChange, rowIndex );
                        }
                    }
                    else if ( resource.ResourceUniqueID == -1 )
                    {
                        string property = DMPResource.MapFromTaskProperty( CD.PropertyName );
                        if ( this.Columns.Contains( property ) )
                        {
                            cellChange.ColumnIndex = this.Columns[property].Index;
                            cellChange.PaintCellBackground = true;
                            UpdateResourceCell( resource, CD, cellChange, rowIndex );
                        }
                    }
                }
            }
            else if ( resource != null )
            {
                QuickRowStyles[rowIndex].BackgroundColor = resource.GetResourceColor();

                // Alarm sections are applied in list order; a full-row highlight replaces the row
                // colour, so when several match the last one wins. Partial highlights add a
                // coloured cell per property with a matching column.
                foreach ( TaskHighlightSection section in TaskHighlights )
                {
                    if ( section.TaskHighlights.ContainsKey( resource.ResourceUniqueID ) )
                    {
                        TaskHighlight th = section.TaskHighlights[resource.ResourceUniqueID];
                        if ( th != null )
                        {
                            if ( th.FullRowHighlight )
                            {
                                QuickRowStyles[rowIndex].BackgroundColor = section.HighlightColor;
                                if ( Rows.Count > rowIndex )
                                {
                                    InvalidateRow( rowIndex );
                                }
                            }
                            else
                            {
                                foreach ( System.Reflection.PropertyInfo pi in th.Properties )
                                {
                                    DataGridViewColumn column = this.GetColumnByProperty( pi.Name );
                                    if ( column != null )
                                    {
                                        cellChange = new RowTagInfo.CellChange();
                                        cellChange.ColumnIndex = column.Index;
                                        cellChange.PaintCellBackground = true;
                                        cellChange.CellBackgroundColor = section.HighlightColor;
                                        if ( this.QuickRowStyles[rowIndex].RowTag == null )
                                        {
                                            this.QuickRowStyles[rowIndex].RowTag = new RowTagInfo( cellChange );
                                        }
                                        else
                                        {
                                            this.QuickRowStyles[rowIndex].RowTag.AddCellChange( cellChange );
                                        }
                                        if ( Rows.Count > rowIndex && Columns.Count > cellChange.ColumnIndex )
                                        {
                                            InvalidateCell( cellChange.ColumnIndex, rowIndex );
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A new resource's colour overrides the alarm colours set above.
                if ( resource.isNew )
                {
                    if ( resource.HasErrorInChanges() )
                    {
                        QuickRowStyles[rowIndex].BackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
                    }
                    else
                    {
                        QuickRowStyles[rowIndex].BackgroundColor = Properties.Settings.Default.ColorTransactions;
                    }
                }
                if ( resource.HasChanges )
                {
                    // Task is new anything that has changed should be highlighted.
                    if ( !resource.isNew )
                    {
                        // For an existing resource each change colours its own cell or, for a
                        // delete, strikes the row; for a new resource the first change entry
                        // colours the whole row.
                        foreach ( ChangeListDescriptor CD in resource.changes )
                        {
                            cellChange = new RowTagInfo.CellChange();
                            if ( CD.IsDeleteResource )
                            {
                                QuickRowStyles[rowIndex].PaintOverline = true;
                                UpdateResourceRow( resource, CD, rowIndex );
                            }
                            else if ( this.Columns.Contains( CD.PropertyName ) )
                            {
                                cellChange.ColumnIndex = this.Columns[CD.PropertyName].Index;
                                cellChange.PaintCellBackground = true;
                                UpdateResourceCell( resource, CD, cellChange, rowIndex );
                            }
                        }
                    }
                    else
                    {
                        // Task is new or modified
                        ChangeListDescriptor CD = resource.changes[0];
                        UpdateResourceRow( resource, CD, rowIndex );
                    }
                }

                // Highlight cells we have a comment for
                // Task is not a new transaction
                // Column has at least one suggestion
                // Cell is comment = true
                // Not a new/group header task
                if ( ShowChangedBorder && resource.HasComments )
                {
                    // The resource is recorded in resourcesWithBorders even when the settings say
                    // no border, so RefreshChangedRows revisits its row.
                    QuickRowStyles[rowIndex].PaintHighlightBorder = TransactionSettings.ShowChangesToChanges( resource );
                    if ( !resourcesWithBorders.Contains( resource ) )
                    {
                        resourcesWithBorders.Add( resource );
                    }
                }

                // If we have notes, put the top right hand table
                if ( resource.HasNotes && Columns["ResourceName"] != null )
                {
                    if ( QuickRowStyles[rowIndex].RowTag == null )
                    {
                        cellChange = new RowTagInfo.CellChange();
                        cellChange.ColumnIndex = this.Columns["ResourceName"].Index;
                        QuickRowStyles[rowIndex].RowTag = new RowTagInfo( cellChange );
                    }
                    else
                    {
                        cellChange = QuickRowStyles[rowIndex].RowTag.CheckCell( this.Columns["ResourceName"].Index );
                        if ( cellChange == null )
                        {
                            cellChange = new RowTagInfo.CellChange();
                            cellChange.ColumnIndex = this.Columns["ResourceName"].Index;
                            QuickRowStyles[rowIndex].RowTag.AddCellChange( cellChange );
                        }
                    }

                    // Add corner painter
                    cellChange.PaintTopRightCorner = true;
                    cellChange.TopRightCornerColor = Properties.Settings.Default.ColorNoteCorner;
                }
            }

            UpdateNonQuickStyles( row, rowIndex );
        }

        /// <summary>
        /// Sets fonts and text colour, which QuickRowStyles does not hold. Assignment rows use the
        /// italic font; resource rows use the default font, and group headers use their group's
        /// font, a bold font created once and kept on the group item, with its text colour. Rows
        /// not yet in the grid are skipped.
        /// </summary>
        private void UpdateNonQuickStyles( ResourceUsageRowItem row, int rowIndex )
        {
            if ( Rows.Count > rowIndex )
            {
                if ( row.Assignment != null )
                {
                    this.Rows[rowIndex].DefaultCellStyle.Font = this.DefaultCellStyle.Font;
                    this.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;

                    this.Rows[rowIndex].DefaultCellStyle.Font = italicFont;
                }
                else
                {
                    this.Rows[rowIndex].DefaultCellStyle.Font = this.DefaultCellStyle.Font;
                    this.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
                    if ( row.Resource.IsGroupHeader && row.Resource.GroupItem != null )
                    {
                        if ( row.Resource.GroupItem.Font == null )
                        {
                            row.Resource.GroupItem.Font = new Font( this.DefaultCellStyle.Font, FontStyle.Bold );
                        }
                        this.Rows[rowIndex].DefaultCellStyle.Font = row.Resource.GroupItem.Font;
                        this.Rows[rowIndex].DefaultCellStyle.ForeColor = row.Resource.GroupItem.TextColor;
                    }
                }
            }
        }

        /// <summary>
        /// Applies one change to a whole row. The border follows the settings for changes to
        /// changes. The background is chosen by the first matching case: accepted or rejected
        /// changes only when the settings show them, then a user selection, then detail errors,
        /// then visible changes, then the change's own suggested colour.
        /// </summary>
        private void UpdateResourceRow( DMPResource resource, ChangeListDescriptor CD, int row )
        {
            // track suggestions
            if ( ShowChangedBorder && TransactionSettings.ShowChangesToChanges( resource ) )
            {
                this.QuickRowStyles[row].PaintHighlightBorder = true;
                if ( !resourcesWithBorders.Contains( resource ) )
                {
                    resourcesWithBorders.Add( resource );
                }
            }
            else
            {
                this.QuickRowStyles[row].PaintHighlightBorder = false;
            }

            if ( CD != null )
            {
                if ( CD.IsAccepted )
                {
                    if ( TransactionSettings.ShowAccepted( CD ) )
                    {
                        this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
                    }
                }
                else if ( CD.IsRejected )
                {
                    if ( TransactionSettings.ShowRejected( CD ) )
                    {
                        this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
                    }
                }
                else if ( CD.UserMadeSelection )
                {
                    if ( CD.SelectedValue != null )
                    {
                        this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
                    }
                    else
                    {
                        this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
                    }
                }
                else if ( CD.hasDetailErrors )
                {
                    this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
                }
                else if ( CD.IsVisible )
                {
                    // Must come before transaction coloring
                    if ( CD.hasDetailErrors )
                    {
                        this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
                    }
                    else
                    {
                        this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorTransactions;
                    }
                }
                else if ( CD.hasDetailErrors )
                {
                    this.QuickRowStyles[row].BackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
                }
                else
                {
                    this.QuickRowStyles[row].BackgroundColor = CD.SuggestedColor;
                }
            }
            try
            {
                this.InvalidateRow( row );
            }
            catch ( System.Exception exc )
            {
                Logging.Log( "InvalidateRow in UpdateResourceRow failed: " + exc.ToString() );
            }
        }

        /// <summary>
        /// Applies one change to a single cell. The cell colour is chosen like the row colour in
        /// UpdateResourceRow, with conflicts after errors. An accepted or rejected change the
        /// settings hide adds no cell tag unless the border applies. The cell entry is then added
        /// to the row's tag and the cell repainted.
        /// </summary>
        private void UpdateResourceCell( DMPResource task, ChangeListDescriptor CD, RowTagInfo.CellChange CT, int row )
        {
            bool needCellTagStyle = true;
            // track acceptance
            if ( CD.IsAccepted )
            {
                if ( TransactionSettings.ShowAccepted( CD ) )
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
                }
                else
                {
                    needCellTagStyle = false;
                }
            }
            else if ( CD.IsRejected )
            {
                if ( TransactionSettings.ShowRejected( CD ) )
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
                }
                else
                {
                    needCellTagStyle = false;
                }
            }
            else if ( CD.UserMadeSelection )
            {
                if ( CD.SelectedValue != null )
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
                }
                else
                {
                    CT.CellBackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
                }
            }
            // Must come after check for accept/reject
            else if ( CD.hasDetailErrors )
            {
                CT.CellBackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
            }
            // Must come after check for transaction error
            else if ( CD.hasConflicts )
            {
                CT.CellBackgroundColor = Properties.Settings.Default.ColorConflictedTransaction;
            }
            else
            {
                CT.CellBackgroundColor = CD.SuggestedColor;
            }

            // track suggestions
            if ( ShowChangedBorder && TransactionSettings.ShowChanged( CD ) )
            {
                needCellTagStyle = true;
                CT.PaintHighlightBorder = true;

                if ( !this.resourcesWithBorders.Contains( task ) )
                {
                    this.resourcesWithBorders.Add( task );
                }
            }
            else
            {
                CT.PaintHighlightBorder = false;
            }

            if ( needCellTagStyle )
            {
                if ( QuickRowStyles[row].RowTag == null )
                {
                    QuickRowStyles[row].RowTag = new RowTagInfo( CT );
                }
                else
                {
                    QuickRowStyles[row].RowTag.AddCellChange( CT );
                }
            }
            try
            {
                InvalidateCell( CT.ColumnIndex, row );
            }
            catch ( System.Exception exc )
            {
                Logging.Log( "InvalidateCell in UpdateTaskCell failed: " + exc.ToString() );
            }
        }

        /// <summary>
        /// Empties the row, resource and new-resource lists and drops the wrapper list before the
        /// base clears its own data.
        /// </summary>
        public override void ClearData()
        {
            if ( this.RowItems != null )
            {
                RowItems.Clear();
            }
            if ( resources != null )
            {
                resources.Clear();
            }
            if ( this.NewResources != null )
            {
                NewResources.Clear();
            }

            this.UIResources = null;

            base.ClearData();
        }

        /// <summary>
        /// Rebuilds everything from the given projects and shows it with the given sub-selection.
        /// During an inline edit it only sets refreshPending, and EndEditMode reloads later. Events
        /// and painting are suspended for the rebuild, and ProjectLoaded is set even when DMPs is
        /// null.
        /// </summary>
        public void LoadProject( List<DataManagerProject> DMPs, ResourceUsageRowCompare SelectionDelegate )
        {
            if ( editedRowItem != null )
            {
                refreshPending = true;
                return;
            }
            refreshPending = false;
            this.SuspendEvents();
            this.FreezePainting = true;
            this.SubSelectionDelegate = SelectionDelegate;

            currentCellValueItem = null;
            currentCellValueRow = -1;

            this.DMPs = DMPs;

            if ( DMPs != null )
            {
                if ( OldGridState == null || !( OldGridState.RestoringMonitor ) )
                {
                    StoreTableConfiguration();
                }

                // Collapsed state is read from the old wrappers before
                // ConvertDMPResource2DMPResourceUI replaces them.
                StoreCondensedList();

                if ( this.transactions != null )
                {
                    foreach ( DataManagerProject DMP in DMPs )
                    {
                        DMP.ProcessTransactions( this.transactions, this.transactionSettings );
                    }
                }

                this.resources = new List<DMPResource>();
                foreach ( DataManagerProject DMP in DMPs )
                {
                    resources.AddRange( DMP.GetResources( true ) );
                }

                this.UIResources = ConvertDMPResource2DMPResourceUI( resources );

                // Runs on the fresh lists: new resources returned by GetResources are removed and
                // changed ones have their transactions cleared, before ProcessResourceTransactions
                // adds this load's new resources.
                this.CleanTransactions();

                this.NewResources = new List<DMPResource>();
                if ( this.transactions != null )
                {
                    foreach ( DataManagerProject DMP in DMPs )
                    {
                        NewResources.AddRange( DMP.ProcessResourceTransactions( this.transactions, this.transactionSettings ) );
                    }
                    if ( NewResources.Count > 0 )
                    {
                        TimeToSubSelect = true;
                    }
                    // insertToGrid is false because the grid rows are cleared and recreated from
                    // RowCount below.
                    AddResources( NewResources, false );
                }

                // Clear tables
                UpdateRowItems();

                // Helpers are recreated with one shown entry per row, and TimeToSubSelect makes
                // ConfigureTable run the sub-selection over all rows.
                DGVHelpers = new List<DGVProjectHelper>( RowItems.Count );
                for ( int i = 0; i < RowItems.Count; i++ )
                {
                    DGVHelpers.Add( new DGVProjectHelper() );
                }
                TimeToSubSelect = true;


                // Clearing and then setting RowCount recreates the virtual rows, so the grid asks
                // GetCellValue for every value again.
                this.Rows.Clear();
                this.RowCount = RowItems.Count;


                this.ConfigureTable();

                string customHeader;
                if ( DMPs.Count > 0 )
                {
                    for ( int i = 0; i < this.Columns.Count; i++ )
                    {
                        customHeader = this.DMPs[0].GetCustomResourceColumnHeader( this.Columns[i].DataPropertyName, this.Table );
                        if ( customHeader != null )
                        {
                            this.Columns[i].HeaderText = customHeader;
                        }
                    }
                }
            }
            this.FreezePainting = false;
            this.ProjectLoaded = true;
            this.ResumeEvents();
        }

        /// <summary>
        /// Rebuilds the rows without a sort column, so assignments keep the order
        /// GetSortedTaskResourceAssignments gives for no property.
        /// </summary>
        private void UpdateRowItems()
        {
            UpdateRowItems( null );
        }

        /// <summary>
        /// Adds each resource row, then its assignments in the order sorted by the column's
        /// property and SortDirection, then any assignment from the suggested-value list that the
        /// sorted list lacks.
        /// </summary>
        private void UpdateRowItems( DataGridViewColumn sortColumn )
        {
            // This is essentially a deep copy of everything contained inside the resources list, re-organized by the group delegate
            // All resource heading information is not copied over, the individual references stay the same, just the add order changes
            RowItems.Clear();

            string propertyName = sortColumn != null ? sortColumn.DataPropertyName : null;
            ResourceUsageRowItem ruRowItem;
            DMPAssignmentSeparatorList  taskResourceAssignments;
            DMPAssignmentSeparatorList  sortedTaskResourceAssignments;

            foreach ( DMPResourceUI Resource in UIResources )
            {
                ruRowItem = new ResourceUsageRowItem();
                ruRowItem.Resource = Resource;
                RowItems.Add( ruRowItem );

                // With the filter on, the resource row stays but its assignment rows are left out.
                if ( showOnlyAssignmentsWithChanges && !Resource.DMPR.HasAssignmentChanges )
                    continue;


                // Rows with resources have tasks below them
                taskResourceAssignments = (DMPAssignmentSeparatorList) Resource.DMPR.GetPropertyValue( "TaskResourceAssignments", TransactionSettings.ShowSuggestedValue );
                sortedTaskResourceAssignments = Resource.DMPR.GetSortedTaskResourceAssignments( propertyName, SortDirection );
                foreach ( DMPAssignment Assignment in sortedTaskResourceAssignments )
                {
                    // Add resource's task rows
                    ResourceUsageRowItem assignmentItem = new ResourceUsageRowItem();
                    assignmentItem.Resource = Resource;
                    assignmentItem.Assignment = Assignment;
                    RowItems.Add( assignmentItem );
                }

                foreach ( DMPAssignment assignment in taskResourceAssignments )
                {
                    // An existing assignment counts as present when an entry has the same
                    // ResourceUniqueID; a new one when an entry has the same ResourceName. A new
                    // assignment named "X" with no entry named "X" in the sorted list is appended
                    // after them.
                    if ( !sortedTaskResourceAssignments.Exists( a => ( !assignment.isNew ) ? assignment.ResourceUniqueID == a.ResourceUniqueID : assignment.ResourceName == a.ResourceName ) )
                    {
                        // Add resource's task rows
                        ResourceUsageRowItem assignmentItem = new ResourceUsageRowItem();
                        assignmentItem.Resource = Resource;
                        assignmentItem.Assignment = assignment;
                        RowItems.Add( assignmentItem );
                    }
                }
            }
        }

        /// <summary>
        /// One new wrapper per resource, in the same order; ShowGraphicsOnAssignments is set when
        /// the resource has assignments. Wrappers are not reused, so expansion state has to be
        /// carried over through CondensedState.
        /// </summary>
        private List<DMPResourceUI> ConvertDMPResource2DMPResourceUI( List<DMPResource> OriginalResources )
        {
            List<DMPResourceUI> newResources = new List<DMPResourceUI>( OriginalResources.Count );
            DMPResourceUI dmpTRUI;
            foreach ( DMPResource dmpTR in OriginalResources )
            {
                dmpTRUI = new DMPResourceUI( dmpTR );
                dmpTRUI.ShowGraphicsOnAssignments = dmpTR.TaskResourceAssignments.Count > 0;
                newResources.Add( dmpTRUI );
            }
            return newResources;
        }

        /// <summary>
        /// Handles the static toggle event, which every grid receives for any wrapper; wrappers not
        /// in this grid have no row and return early. Collapsing hides the rows under the header,
        /// expanding shows them again from DGVHelpers so rows outside the sub-selection stay
        /// hidden.
        /// </summary>
        protected void OnToggleExpandEvent( DMPResourceUI resource, bool Expanded )
        {
            try
            {
                if ( this.resources == null || resource == null || UIResources == null )
                {
                    return;
                }

                int rowIndex = GetRowIndex( resource );
                if ( rowIndex < 0 )
                {
                    return;
                }

                ++rowIndex;
                if ( rowIndex >= RowItems.Count || rowIndex >= Rows.Count || rowIndex >= DGVHelpers.Count )
                {
                    return;
                }

                FreezePainting = true;
                SuspendEvents();
                DMPResourceUI subTask = RowItems[rowIndex].Resource;

                if ( Expanded == false )
                {
                    // A group header hides every following row with a deeper group outline level;
                    // a plain resource hides the following rows of the same resource, that is its
                    // assignment rows.
                    if ( resource.IsGroupHeader )
                    {
                        // Collapse group the group item
                        while ( subTask.GroupOutlineLevel > resource.GroupOutlineLevel )
                        {
                            Rows[rowIndex].Visible = false;
                            rowIndex++;
                            if ( rowIndex >= RowItems.Count )
                            {
                                break;
                            }
                            subTask = RowItems[rowIndex].Resource;
                        }
                    }
                    else
                    {
                        // Collapse only all non group rows
                        while ( subTask.DMPR == resource.DMPR )
                        {
                            Rows[rowIndex].Visible = false;
                            rowIndex++;
                            if ( rowIndex >= RowItems.Count )
                            {
                                break;
                            }
                            subTask = RowItems[rowIndex].Resource;
                        }
                    }
                }
                else
                {
                    // Expanding a group shows deeper rows and the header's own assignment rows. A
                    // nested item that is still collapsed has its own row shown and the following
                    // rows that are deeper than it or belong to it skipped, so it stays collapsed.
                    if ( resource.IsGroupHeader )
                    {
                        // Expanded group item
                        while ( subTask.GroupOutlineLevel > resource.GroupOutlineLevel || subTask.DMPR == resource.DMPR )
                        {
                            Rows[rowIndex].Visible = DGVHelpers[rowIndex].isShown;

                            if ( subTask.ResourceNameBranch.ShowGraphics && !subTask.ResourceNameBranch.Expanded )
                            {
                                // Collapse the row again
                                int outlineLevel = subTask.GroupOutlineLevel;
                                rowIndex++;
                                while ( rowIndex < RowItems.Count && ( RowItems[rowIndex].Resource.GroupOutlineLevel > outlineLevel
                                        || RowItems[rowIndex].Resource.DMPR == subTask.DMPR ) )
                                {
                                    rowIndex++;
                                }
                            }
                            else
                            {
                                rowIndex++;
                            }

                            if ( rowIndex >= RowItems.Count )
                            {
                                break;
                            }
                            subTask = RowItems[rowIndex].Resource;
                        }
                    }
                    else
                    {
                        // Expanded all non group rows
                        while ( subTask.DMPR == resource.DMPR )
                        {
                            Rows[rowIndex].Visible = DGVHelpers[rowIndex].isShown;
                            rowIndex++;
                            if ( rowIndex >= RowItems.Count )
                            {
                                break;
                            }
                            subTask = RowItems[rowIndex].Resource;
                        }
                    }
                }

                ResumeEvents();
                FreezePainting = false;
                RaiseVisibleRowsChangedEvent();
            }
            catch ( System.Exception exc )
            {
                Logging.Log( exc );
            }
        }
        /// <summary>
        /// Re-applies layout, sub-selection, collapsed branches, styles and optionally the auto
        /// filter, then puts the current and first displayed cells back; they are captured before
        /// ShowSubset, which clears the current cell.
        /// </summary>
        protected override void ConfigureTable( bool autoFilter )
        {
            // A saved layout without ResourceID gets it as its first column, with width 30 when
            // the size list matched the column list, and an empty filter entry appended to each
            // filter list.
            if ( OldGridState != null && !OldGridState.Columns.Contains( "ResourceID" ) )
            {
                if ( OldGridState.Columns.Count == OldGridState.ColumnSizes.Count )
                {
                    OldGridState.ColumnSizes.Insert( 0, 30 );
                }
                OldGridState.Columns.Insert( 0, "ResourceID" );
                OldGridState.CustomFilter.Add( false );
                OldGridState.Filter.Add( null );
                OldGridState.FilterOr.Add( null );
                OldGridState.FilterAnd.Add( null );
            }

            this.RestoreTableConfiguration();

            DataGridViewCell currentCell = this.CurrentCell;
            DataGridViewCell firstDisplayedCell = this.FirstDisplayedCell;

            this.ShowSubset( SubSelectionDelegate, true, TimeToSubSelect );
            // The full recompute is done once; later calls reuse DGVHelpers until TimeToSubSelect
            // is set again.
            this.TimeToSubSelect = false;

            if ( CondensedState != null )
            {
                RestoreCondensedList();
            }

            SetQuickStyles();


            if ( autoFilter )
            {
                this.AutoFilterRows();
            }
            RestoreCurrentAndFirstDisplayedCell( currentCell, firstDisplayedCell );
        }

        /// <summary>
        /// Only stores the filter; rows change when ConfigureTable next runs ShowSubset.
        /// </summary>
        public void SetSubSelectionDelegate( ResourceUsageRowCompare DG )
        {
            SubSelectionDelegate = DG;
            this.TimeToSubSelect = true;
        }

        /// <summary>
        /// Disposes every wrapper, empties the list and sets the caller's variable to null through
        /// the ref parameter.
        /// </summary>
        private void ClearResourceUIList( ref List<DMPResourceUI> list )
        {
            if ( list != null )
            {
                foreach ( DMPResourceUI res in list )
                {
                    res.Dispose();
                }
                list.Clear();
                list = null;
            }
        }

        /// <summary>
        /// Resource of the first row found in this order: the current cell, the row under the
        /// mouse, the last cell the mouse entered, the first selected row, the first selected cell.
        /// The mouse test uses the control's horizontal middle, so any column over the row counts.
        /// </summary>
        public DMPResource GetCurrentResource()
        {
            DataGridViewCell cell = GetCurrentCell();
            if ( cell != null )
            {
                return RowItems[cell.RowIndex].Resource.DMPR;
            }

            Point relativeMousePoint = this.PointToClient( Control.MousePosition );
            DataGridView.HitTestInfo info = HitTest( this.Width / 2, relativeMousePoint.Y );
            if ( info.RowIndex != -1 )
            {
                return RowItems[info.RowIndex].Resource.DMPR;
            }
            if ( LastCellMouseEntered != null && LastCellMouseEntered.RowIndex != -1 )
            {
                return RowItems[LastCellMouseEntered.RowIndex].Resource.DMPR;
            }
            if ( this.SelectedRows.Count > 0 )
            {
                return RowItems[SelectedRows[0].Index].Resource.DMPR;
            }
            if ( SelectedCells.Count > 0 )
            {
                return RowItems[SelectedCells[0].RowIndex].Resource.DMPR;
            }
            return null;
        }

        /// <summary>
        /// Row item found by the same fallback order as GetCurrentResource.
        /// </summary>
        public ResourceUsageRowItem GetCurrentRowItem()
        {
            DataGridViewCell cell = GetCurrentCell();
            if ( cell != null )
            {
                return RowItems[cell.RowIndex];
            }

            Point relativeMousePoint = this.PointToClient( Control.MousePosition );
            DataGridView.HitTestInfo info = HitTest( this.Width / 2, relativeMousePoint.Y );
            if ( info.RowIndex != -1 )
            {
                return RowItems[info.RowIndex];
            }
            if ( LastCellMouseEntered != null && LastCellMouseEntered.RowIndex != -1 )
            {
                return RowItems[LastCellMouseEntered.RowIndex];
            }
            if ( this.SelectedRows.Count > 0 )
            {
                return RowItems[SelectedRows[0].Index];
            }
            if ( SelectedCells.Count > 0 )
            {
                return RowItems[SelectedCells[0].RowIndex];
            }
            return null;
        }

        /// <summary>
        /// The getter uses the current row, then the first selected row, then the first selected
        /// cell. The setter moves the current cell to column 0 of the resource's row; an unknown
        /// resource or an unusable cell raises an exception that is swallowed, leaving the current
        /// cell as it was.
        /// </summary>
        public DMPResource SelectedResource
        {
            get
            {
                if ( this.CurrentRow != null )
                {
                    return RowItems[CurrentRow.Index].Resource.DMPR;
                }
                if ( this.SelectedRows.Count > 0 )
                {
                    return RowItems[SelectedRows[0].Index].Resource.DMPR;
                }
                if ( SelectedCells.Count > 0 )
                {
                    return RowItems[SelectedCells[0].RowIndex].Resource.DMPR;
                }
                return null;
            }
            set
            {
                if ( value != null )
                {
                    try
                    {
                        int index = GetRowIndex( value );
                        this.CurrentCell = this[0, index];
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Same as SelectedResource but for row items; the setter finds an assignment row through
        /// its assignment.
        /// </summary>
        public ResourceUsageRowItem SelectedRowItem
        {
            get
            {
                if ( this.CurrentRow != null )
                {
                    return RowItems[CurrentRow.Index];
                }
                if ( this.SelectedRows.Count > 0 )
                {
                    return RowItems[SelectedRows[0].Index];
                }
                if ( SelectedCells.Count > 0 )
                {
                    return RowItems[SelectedCells[0].RowIndex];
                }
                return null;
            }
            set
            {
                if ( value != null )
                {
                    try
                    {
                        int index = GetRowIndex( value );
                        this.CurrentCell = this[0, index];
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Sets row visibility from the sub-selection. Without ForceCalculation each row takes its
        /// stored isShown; with it the filter is run over every row item, a null filter shows all,
        /// and the result is stored in DGVHelpers. Nothing happens when the resource and wrapper
        /// lists are missing or differ in length.
        /// </summary>
        public void ShowSubset( ResourceUsageRowCompare SelectionDelegate, bool ShowParentTree, bool ForceCalculation )
        {
            if ( resources == null || this.UIResources == null )
            {
                return;
            }

            if ( resources.Count != this.UIResources.Count )
            {
                return;
            }

            this.CurrentCell = null;
            this.SuspendEvents();

            if ( !ForceCalculation )
            {
                for ( int i = 0; i < DGVHelpers.Count; i++ )
                {
                    if ( Rows.Count > i )
                    {
                        Rows[i].Visible = DGVHelpers[i].isShown;
                    }
                }
            }
            else
            {
                List<ResourceUsageRowItem> ResourcesShown;

                if ( SelectionDelegate == null )
                {
                    ResourcesShown = RowItems;
                }
                else
                {
                    ResourcesShown = RowItems.FindAll( R => SelectionDelegate.Invoke( R ) );
                }
                this.CurrentCell = null;

                ResourceUsageRowItem currentRowItem;
                bool shown = false;

                for ( int i = 0; i < RowItems.Count; i++ )
                {
                    currentRowItem = RowItems[i];

                    shown = ResourcesShown.Contains( currentRowItem );

                    this.Rows[i].Visible = shown;
                    this.DGVHelpers[i].isShown = shown;
                }
            }
            this.ResumeEvents();
        }

        /// <summary>
        /// On assignment rows the column maps to the assignment's property name, or to the task's
        /// property when the assignment's resource unique ID is -1; other rows use the base
        /// mapping.
        /// </summary>
        public override string GetCellProperty( DataGridViewCell currentCell )
        {
            if ( currentCell != null )
            {
                ResourceUsageRowItem rowItem = GetResourceUsageRowItem( currentCell.RowIndex );
                if ( rowItem != null && rowItem.Assignment != null )
                {
                    if ( rowItem.Assignment.ResourceUniqueID != -1 )
                    {
                        return rowItem.Assignment.ToAssignmentProperty( currentCell.OwningColumn.Name );
                    }
                    return DMPTask.MapFromResourceProperty( currentCell.OwningColumn.Name );
                }
            }
            return base.GetCellProperty( currentCell );
        }

        /// <summary>
        /// For each row, the task of an assignment and the row's resource, if it has changes, lose
        /// their completed and changed changes, and the resource's rows are restyled; a resource
        /// with several assignment rows is restyled once per row.
        /// </summary>
        public override void ClearAllCompletedChanges()
        {
            if ( resources == null )
            {
                return;
            }
            for ( int i = 0; i < RowItems.Count; i++ )
            {
                bool valueChanged = false;
                if ( RowItems[i].Assignment != null && RowItems[i].Assignment.Task != null )
                {
                    ClearCompletedChanges( RowItems[i].Assignment.Task );
                    ClearChangedChanges( RowItems[i].Assignment.Task );
                    valueChanged = true;
                }
                DMPResource resource = RowItems[i].Resource.DMPR;
                if ( resource.HasChanges )
                {
                    ClearCompletedChanges( resource );
                    ClearChangedChanges( resource );
                    valueChanged = true;
                }
                if ( valueChanged )
                {
                    this.UpdateTask( resource );
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Counted in the statistics, then every resource with changes loses its selections and is
        /// restyled.
        /// </summary>
        public override void ClearAllSelections()
        {
            if ( resources == null )
            {
                return;
            }
            Statistics.Increment( ObraRo.Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_CLEARS );
            for ( int i = 0; i < resources.Count; ++i )
            {
                if ( resources[i].HasChanges )
                {
                    resources[i].ClearAllSelections();
                    UpdateTask( resources[i], i );
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Counted in the statistics; every resource with changes rejects them, optionally only the
        /// unselected ones, and is restyled.
        /// </summary>
        public override void RejectAllChanges( bool OnlyCurrentlyUnselected )
        {
            if ( resources == null )
            {
                return;
            }
            Statistics.Increment( ObraRo.Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_REJECT_ALLS );
            for ( int i = 0; i < resources.Count; ++i )
            {
                if ( resources[i].HasChanges )
                {
                    resources[i].RejectAllChanges( OnlyCurrentlyUnselected );
                    UpdateTask( resources[i], i );
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Returns the total that SelectNoConflict reports across all resources with changes; 0
        /// when nothing is loaded.
        /// </summary>
        public override int AcceptWithoutConflict( bool OnlyCurrentlyUnselected )
        {
            if ( resources == null )
            {
                return 0;
            }
            Statistics.Increment( ObraRo.Statistics.STATISTICS_FIELDS.NUMBER_OF_CHANGE_GROUP_DIALOG_ACCEPT_NOCONFLICTS );
            int count = 0;
            for ( int i = 0; i < resources.Count; ++i )
            {
                if ( resources[i].HasChanges )
                {
                    count += resources[i].SelectNoConflict( OnlyCurrentlyUnselected );
                    UpdateTask( resources[i], i );
                }
            }
            this.Refresh();
            return count;
        }

        /// <summary>
        /// Counts resources with changes, not individual changes.
        /// </summary>
        public override int NumberOfChanges()
        {
            int count = 0;
            for ( int i = 0; i < resources.Count; ++i )
            {
                if ( resources[i].HasChanges )
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The index is ignored; SetResourceStyle finds the rows itself.
        /// </summary>
        protected override void UpdateTask( DMBase task, int index )
        {
            this.UpdateTask( task );
        }

        /// <summary>
        /// Only resources are restyled; any other kind of item is ignored.
        /// </summary>
        protected override void UpdateTask( DMBase task )
        {
            if ( resources == null )
            {
                return;
            }
            if ( task is DMPResource )
            {
                SetResourceStyle( (DMPResource) task );
            }
        }

        /// <summary>
        /// Name columns reuse the wrapper's own tree branch with its text replaced by the value, so
        /// the value must be a string or null; notes are shown as their text.
        /// </summary>
        private static object GetCellChangeValue( DataGridViewColumn column, DMPResourceUI resource, object value )
        { // Need to do some Tree work

            string property = column.Name;
            if ( property == "ResourceName" || property == "ResourceNameBranch" )
            { // Generate a new branch
                TreeBranch branch = resource.ResourceNameBranch;
                branch.Text = (string) value;
                return branch;
            }
            else if ( property == "ResourceNotes" && value is DMPTaskNote )
            {
                return ( (DMPTaskNote) value ).Text;
            }
            return value;
        }

        /// <summary>
        /// Supplies a virtual-mode cell value. The row item is cached by row index because the grid
        /// asks for a row's cells one after another. On the edit row the clone's data is shown
        /// instead of the original, and suggested values are shown only when the cell is not
        /// showing the edit and the settings ask for them.
        /// </summary>
        public override object GetCellValue( int rowIndex, int columnIndex )
        {
            if ( currentCellValueItem == null || currentCellValueRow != rowIndex )
            {
                currentCellValueItem = (ResourceUsageRowItem) GetRowItem( rowIndex );
                currentCellValueRow = rowIndex;
            }

            if ( currentCellValueItem != null && this.Columns.Count > columnIndex  )
            {
                DMPResourceUI resource = currentCellValueItem.Resource;
                DMPAssignment Assignment = currentCellValueItem.Assignment;
                DMPTask Task = currentCellValueItem.Assignment != null ? currentCellValueItem.Assignment.Task : null;

                if ( resource == null )
                {
                    return string.Empty;
                }



                bool showedit = false;
                bool isHeader = resource.IsGroupHeader;
                if ( rowIndex == EditRowIndex )
                {
                    // The row shows the edited resource when both are existing resources with the
                    // same unique ID, or when the row's resource is new and has the clone's
                    // NewSuggestedID.
                    if ( editedResource != null && resource != null )
                    {
                        if ( ( editedResource.isNew == resource.DMPR.isNew && !resource.DMPR.isNew && resource.DMPR.ResourceUniqueID == editedResource.ResourceUniqueID )
                            || ( resource.DMPR.isNew && resource.DMPR.NewSuggestedID == editedResource.NewSuggestedID ) )
                        {
                            resource = new DMPResourceUI( editedResource );
                            showedit = true;
                        }
                    }
                    // The same matching for tasks; on a match the cell shows the clone's
                    // assignment held in editedRowItem.
                    if ( editedTask != null && Task != null )
                    {
                        if ( ( editedTask.isNew == Task.isNew && !Task.isNew && Task.TaskUniqueID == editedTask.TaskUniqueID )
                            || ( Task.isNew && Task.NewSuggestedID == editedTask.NewSuggestedID ) )
                        {
                            Assignment = editedRowItem.Assignment;
                            showedit = true;
                        }
                    }
                }

                string propertyName = Columns[columnIndex].DataPropertyName;
                bool showSuggestion = !showedit && TransactionSettings.ShowSuggestedValue;
                object value = null;
                if ( Assignment != null )
                {
                    // For a resource with unique ID -1 the value comes from the task, with the
                    // column mapped to a task property.
                    if ( resource.DMPR.ResourceUniqueID != -1 )
                    {
                        value = Assignment.GetPropertyValue( propertyName, showSuggestion );
                    } 
                    else
                    {
                        value = Task.GetPropertyValue( DMPTask.MapFromResourceProperty( propertyName ), showSuggestion );
                    }

                    // ResourceID cannot be change so anything that has the ID is a ghost row
                    if ( ( propertyName == "ResourceID" || propertyName == "ResourceUniqueID" )
                        && value is int && (int)value == -1 )
                    {
                        return string.Empty;
                    }
                    // Assignment names are drawn as tree branches one level below their resource:
                    // group outline level plus one when assignments are grouped, otherwise the
                    // resource's indentation plus one, so indentation 1 gives 2. With
                    // PrependParentTaskName, parent "Design" and task "Review" show as
                    // "Design.Review".
                    if ( propertyName == "ResourceName" || propertyName == "ResourceNameBranch" )
                    {
                        if ( this.Group != null && !this.Group.IsEmpty() && this.Group.GroupAssignments )
                        {
                            value = new TreeBranch( currentCellValueItem.Resource.GroupOutlineLevel + 1, value.ToString(), true, false );
                        }
                        else
                        {
                            string s = value.ToString();
                            if ( PrependParentTaskName && Assignment.Task != null )
                            {
                                DMPTask parent = Assignment.Task.GetParentTask();
                                if ( parent != null )
                                {
                                    StringBuilder am = new StringBuilder( parent.TaskName );
                                    am.Append( "." );
                                    am.Append( s );
                                    s = am.ToString();
                                }
                            }
                            value = new TreeBranch( currentCellValueItem.Resource.ResourceNameBranch.Indentations + 1, s, true, false );
                        }
                    }
                    else if ( value != null && Assignment.IsMaterial && propertyName == "ResourceAssignmentUnits" )
                    {
                        value = value.ToString() + " " + Assignment.MaterialLabel;
                    }
                }
                else
                {
                    // Group headers and resources with a negative unique ID show blank ID columns.
                    if ( isHeader || resource.DMPR.ResourceUniqueID < 0 )
                    { //We want to keep the header row blank. ResourceID and ResourceUID will be blank as well
                        if ( propertyName == "ResourceID" || propertyName == "ResourceUniqueID" )
                        {
                            return string.Empty;
                        }
                    }
                    if ( propertyName == "ResourceAssignmentUnits" )
                    {
                        return string.Empty; // Resource rows cannot have units
                    }
                    else if ( propertyName == "ResourceNameBranch" )
                    {
                        // On a resource row showing a task edit, the name cell shows the task's
                        // name, prefixed with its parent's name when PrependParentTaskName is set.
                        if ( showedit && Task != null )
                        {
                            string s = Task.TaskName;
                            if ( PrependParentTaskName )
                            {
                                DMPTask parent = Task.GetParentTask();
                                if ( parent != null )
                                {
                                    StringBuilder am = new StringBuilder( parent.TaskName );
                                    am.Append( "." );
                                    am.Append( s );
                                    s = am.ToString();
                                }
                            }
                            return new TreeBranch( currentCellValueItem.Resource.ResourceNameBranch.Indentations + 1,
                                s, true, false );
                        }
                        else if ( showSuggestion && currentCellValueItem.Resource.DMPR.HasChanges )
                        {
                            value = ChangeListDescriptor.GetSuggested( currentCellValueItem.Resource.DMPR.changes, this.Columns[columnIndex].Name, currentCellValueItem.Resource.DMPR.isNew, currentCellValueItem.Resource.DMPR.LastProjectUpdate );
                            if ( value != null )
                            {
                                TreeBranch branch = currentCellValueItem.Resource.ResourceNameBranch;
                                branch.Text = (string) value;
                                return branch;
                            }
                        }
                        return currentCellValueItem.Resource.ResourceNameBranch;
                    }
                    value = resource.DMPR.GetPropertyValue( propertyName, showSuggestion );

                    value = GetCellChangeValue( Columns[columnIndex], resource, value );
                }

                if ( value == null )
                {
                    value = string.Empty;
                }

                return value;
            }
            return base.GetCellValue( rowIndex, columnIndex );
        }

        /// <summary>
        /// Returns the row item for indices inside RowItems; others go to the base class.
        /// </summary>
        public override object GetRowItem( int rowIndex )
        {
            if ( rowIndex >= 0 && rowIndex < RowItems.Count )
            {
                return RowItems[rowIndex];
            }
            else
            {
                return base.GetRowItem( rowIndex );
            }
        }

        /// <summary>
        /// Rebuilds the full resource and row lists before the base filters them, so rows hidden by
        /// an earlier filter can come back. Unlike LoadProject it runs neither ProcessTransactions
        /// nor CleanTransactions, and ConfigureTable is told not to filter because the base call
        /// does it.
        /// </summary>
        protected override void UpdateAutoFilter()
        {
            if ( this.DMPs != null )
            {
                this.FreezePainting = true;

                this.StoreCondensedList();

                // Reset back to full state
                this.resources = new List<DMPResource>();
                foreach ( DataManagerProject DMP in DMPs )
                {
                    resources.AddRange( DMP.GetResources( true ) );
                }

                this.UIResources = ConvertDMPResource2DMPResourceUI( resources );

                this.NewResources = new List<DMPResource>();
                if ( this.transactions != null )
                {
                    foreach ( DataManagerProject DMP in DMPs )
                    {
                        NewResources.AddRange( DMP.ProcessResourceTransactions( this.transactions, this.transactionSettings ) );
                    }
                    AddResources( NewResources, false );
                }

                // Clear tables
                UpdateRowItems();

                for ( int i = Math.Max( 0, DGVHelpers.Count - 1 ); i < RowItems.Count; i++ )
                {
                    DGVHelpers.Add( new DGVProjectHelper() );
                }
                TimeToSubSelect = true;
                this.RowCount = RowItems.Count;
                this.ConfigureTable( false );
                base.UpdateAutoFilter();
                this.FreezePainting = false;
            }
        }

        /// <summary>
        /// After the base filter, each visible assignment row gets its resource row shown again,
        /// from that row's DGVHelpers entry, so assignment rows do not appear without their
        /// resource. Lookup failures are logged and skipped.
        /// </summary>
        protected override bool AutoFilterRows()
        {
            bool status = base.AutoFilterRows();
            if ( !status )
            {
                return status;
            }

            ResourceUsageRowItem rowItem;

            // Check each visible filtered resource assignment row with the corresponding parent row
            // if not visible, make sure the row is not visible (and the chart package!)
            Dictionary<ProjectIDMapping, int> projectResource2IndexMapping = new Dictionary<ProjectIDMapping, int>( resources.Count );
            for ( int i = 0; i < RowItems.Count; i++ )
            {
                rowItem = RowItems[i];
                ProjectIDMapping mapping = new ProjectIDMapping( rowItem.Resource.DMPR.DMP, rowItem.Resource.DMPR.ResourceUniqueID );
                if ( rowItem.Assignment == null && !projectResource2IndexMapping.ContainsKey( mapping ) )
                {
                    projectResource2IndexMapping.Add( mapping, i );
                }
            }

            for ( int i = 0; i < this.Rows.Count; i++ )
            {
                DataGridViewRow row = Rows[i];
                if ( row.Visible )
                {
                    try
                    {
                        rowItem = RowItems[i];
                        if ( rowItem.Assignment != null )
                        {
                            ProjectIDMapping mapping = new ProjectIDMapping( rowItem.Resource.DMPR.DMP, rowItem.Resource.DMPR.ResourceUniqueID );
                            int index = projectResource2IndexMapping[mapping];
                            Rows[index].Visible = DGVHelpers[index].isShown;
                        }
                    }
                    catch ( System.Exception exception )
                    {
                        Logging.Log( exception );
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// A row counts as a group header when its resource is one; rows outside RowItems do not.
        /// </summary>
        protected override bool IsGroupHeaderRow( int rowIndex )
        {
            DMPResource resource = GetResource( rowIndex );
            return resource != null && resource.IsGroupHeader;
        }

        /// <summary>
        /// Rebuilds the rows grouped by the current group, after clearing any sort glyph and the
        /// GetCellValue cache. Nothing happens without a non-empty group and a loaded project.
        /// </summary>
        public override void GroupRows()
        {
            if ( this.Group != null && !this.Group.IsEmpty() && this.DMPs != null && this.DMPs.Count > 0 )
            {
                // Remove any previous sorting
                if ( SortedColumnIndex >= 0 && SortedColumnIndex < Columns.Count )
                {
                    Columns[SortedColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                SortedColumnIndex = -1;
                SortDirection = ListSortDirection.Ascending;
                currentCellValueRow = -1;
                currentCellValueItem = null;

                // With assignments grouped, the first project builds the rows from all assignment
                // rows, and resources and wrappers are refilled from those rows, one entry per
                // row.
                if ( this.Group.GroupAssignments )
                {
                    List<DMPAssignment> assignments = new List<DMPAssignment>();
                    foreach ( ResourceUsageRowItem rowItem in this.RowItems )
                    {
                        if ( rowItem.Assignment != null )
                        {
                            assignments.Add( rowItem.Assignment );
                        }
                    }
                    RowItems = DMPs[0].GetGroupedResourceAssignments( assignments, this.Group );
                    resources.Clear();
                    UIResources.Clear();
                    foreach ( ResourceUsageRowItem rowItem in RowItems )
                    {
                        UIResources.Add( rowItem.Resource );
                        resources.Add( rowItem.Resource.DMPR );
                    }
                }
                else
                {
                    // With resources grouped, the first project returns grouped wrappers;
                    // resources is refilled from them, new resources from transactions are added,
                    // and rows are rebuilt.
                    UIResources = DMPs[0].GetGroupedResources( resources, this.Group );
                    resources.Clear();
                    foreach ( DMPResourceUI resource in UIResources )
                    {
                        resource.ShowGraphicsOnAssignments = resource.DMPR.TaskResourceAssignments.Count > 0 && !showOnlyAssignmentsWithChanges;
                        resources.Add( resource.DMPR );
                    }

                    NewResources = new List<DMPResource>();
                    if ( this.transactions != null )
                    {
                        foreach ( DataManagerProject DMP in DMPs )
                        {
                            NewResources.AddRange( DMP.ProcessResourceTransactions( this.transactions, this.transactionSettings ) );
                        }
                        AddResources( NewResources, false );
                    }
                    UpdateRowItems();
                }
                for ( int i = Math.Max( 0, DGVHelpers.Count - 1 ); i < RowItems.Count; i++ )
                {
                    DGVHelpers.Add( new DGVProjectHelper() );
                }

                // Clearing and then setting RowCount recreates the virtual rows before styles are
                // applied.
                Rows.Clear();
                RowCount = RowItems.Count;
                SetQuickStyles();
            }
        }

        /// <summary>
        /// Display index of the ResourceName column, or -1 when it is not in the grid.
        /// </summary>
        protected override int GetGroupStartingDisplayedIndex()
        {
            if ( this.Columns.Contains( "ResourceName" ) )
            {
                return this.Columns["ResourceName"].DisplayIndex;
            }
            return -1;
        }

        /// <summary>
        /// Task column names are turned into resource column names, so "TaskName" becomes
        /// "ResourceName", before the base sorts.
        /// </summary>
        public override void DefaultSort( string columnName, ListSortDirection sortDirection )
        {
            if ( columnName.StartsWith( "Task") )
            {
	            columnName = "Resource" + columnName.Substring( "Task".Length );
            }
            base.DefaultSort( columnName, sortDirection );
        }

        /// <summary>
        /// Sorting runs only when no group is set. The lists are rebuilt in their full, unsorted
        /// state from the projects and then sorted.
        /// </summary>
        public override void Sort( DataGridViewColumn column, ListSortDirection direction )
        {
            if ( DMPs != null )
            {
                if ( this.Group == null || this.Group.IsEmpty() )
                {
                    this.FreezePainting = true;
                    StoreCondensedList();

                    // Reset back to full state
                    this.resources = new List<DMPResource>();
                    foreach ( DataManagerProject DMP in DMPs )
                    {
                        resources.AddRange( DMP.GetResources( true ) );
                    }

                    this.UIResources = ConvertDMPResource2DMPResourceUI( resources );

                    this.NewResources = new List<DMPResource>();
                    if ( transactions != null )
                    {
                        foreach ( DataManagerProject DMP in DMPs )
                        {
                            NewResources.AddRange( DMP.ProcessResourceTransactions( transactions, transactionSettings ) );
                        }
                        AddResources( NewResources, false );
                    }
                    UpdateRowItems();
                    for ( int i = Math.Max( 0, DGVHelpers.Count - 1 ); i < RowItems.Count; i++ )
                    {
                        DGVHelpers.Add( new DGVProjectHelper() );
                    }
                    TimeToSubSelect = true;
                    SortByColumn( column, direction );
                    this.ConfigureTable();
                    FreezePainting = false;
                }
            }
        }

        /// <summary>
        /// Moves the sort glyph to the column, records the sort, clears the GetCellValue cache and
        /// reorders the lists. Rows are cleared and RowCount reset so the virtual rows are
        /// recreated in the new order.
        /// </summary>
        protected override void SortByColumn( DataGridViewColumn column, ListSortDirection direction )
        {
            // Remove any previous sorting
            if ( SortedColumnIndex != column.Index && SortedColumnIndex >= 0 && SortedColumnIndex < Columns.Count )
            {
                Columns[SortedColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            column.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            if ( direction == ListSortDirection.Descending )
            {
                column.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }

            SortedColumnIndex = column.Index;
            SortDirection = direction;
            currentCellValueRow = -1;
            currentCellValueItem = null;

            SortRows( column );

            // Sorting only sorts the Resource list, not the DGVHelpers!
            Rows.Clear();
            RowCount = RowItems.Count;
            base.SortByColumn( column, direction );

        }

        /// <summary>
        /// Sorts resources by the column's property and direction, rebuilds the wrappers, and
        /// rebuilds the rows with each resource's assignments sorted by the same column.
        /// </summary>
        protected virtual void SortRows( DataGridViewColumn column )
        {
            resources = DataManagerProject.GetSortedResources( resources, column.DataPropertyName, SortDirection );
            UIResources = ConvertDMPResource2DMPResourceUI( resources );
            UpdateRowItems( column );
        }
        #endregion


        #region Store and Restore configurations

        /// <summary>
        /// Appends after the base layout: this type's name as a marker, a collapsed block (tag,
        /// count, IDs) only when something is collapsed, a highlights block (tag, count, sections)
        /// and the ENDLIST tag. StoreCondensedList runs first so the saved IDs are current.
        /// </summary>
        internal override void StoreTableConfiguration( ArrayList AL )
        {
            base.StoreTableConfiguration( AL );
            AL.Add( this.GetType().ToString() );
            StoreCondensedList();
            if ( CondensedState != null && CondensedState.Count > 0 )
            {
                AL.Add( StoreEnumerations.PROJECTTABLE_CONDENSED_RESOURCES );
                AL.Add( CondensedState.Count );
                AL.AddRange( CondensedState );
            }

            AL.Add( StoreEnumerations.TASKHIGHLIGHTS );
            AL.Add( TaskHighlights.Count );
            foreach ( TaskHighlightSection section in TaskHighlights )
            {
                section.Store( AL );
            }
            AL.Add( StoreEnumerations.ENDLIST );
        }

        /// <summary>
        /// Reads back what StoreTableConfiguration wrote. If the next item is not this type's name,
        /// the index is moved back and returned so the caller reads that item. Otherwise tags are
        /// read until ENDLIST, and the index after it is returned.
        /// </summary>
        internal override int RestoreTableConfiguration( ArrayList AL, int index )
        {
            index = base.RestoreTableConfiguration( AL, index );

            if ( AL[index++].ToString() != this.GetType().ToString() )
            {
                index--;
                return index;
            }

            int size;
            TaskHighlightSection section;
            while ( true )
            {
                // A tag matching none of the cases is passed over, and the next item is read as a
                // tag.
                switch ( (int) AL[index++] )
                {
                    case (int) StoreEnumerations.PROJECTTABLE_CONDENSED_RESOURCES:
                        size = (int) AL[index++];
                        CondensedState = new List<int>( size );
                        for ( int i = 0; i < size; i++ )
                        {
                            CondensedState.Add( (int) AL[index++] );
                        }
                        break;

                    case (int) StoreEnumerations.TASKHIGHLIGHTS:
                        size = (int) AL[index++];
                        TaskHighlights = new List<TaskHighlightSection>( size );
                        for ( int i = 0; i < size; i++ )
                        {
                            section = new TaskHighlightSection();
                            // Each section reads its own entries and returns the index after them.
                            index = section.Restore( AL, index );
                            TaskHighlights.Add( section );
                        }
                        break;

                    case (int) StoreEnumerations.ENDLIST:
                        return index;
                }
            }
        }

        #endregion
    }
}
