/*
 * Shows server-side resources in an Explorer-style layout: a folder tree on the left and, in the
 * list on the right, the children of whichever tree node is selected. refresh() gets a flat list
 * from GetResources, builds tree nodes for roots and nested folders, restores the remembered
 * expanded folders and reselects the saved node. Selecting that node raises AfterSelect, which
 * fills and sorts the list. The context menu works out which items to show each time it opens,
 * from the clicked resource's rights and from the Support* overrides. Most server operations are
 * virtual hooks that do nothing here. Downloads and file activation run on worker threads that
 * share the download flags and counter with the UI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System.Text;
using System.IO;
using MelnoTia.LiveProject.UI;
using MelnoTia.Windows.PInvokes;
using ObraRo;
using MileMex;
using ExplorerControlLibrary.Properties;


namespace ExplorerControlLibrary
{
    public partial class ExplorerControl : UserControl, IToolStripSharer
    {

        #region Constants

        /// <summary>
        /// Image-list key for the open-folder icon. GetImageKey also uses it as the base key for
        /// expanded folders and appends suffixes to it.
        /// </summary>
        private const string OPEN_FOLDER_ICON = "OPEN_FOLDER_ICON";
        /// <summary>
        /// Image-list key for the closed-folder icon. New "New Folder" placeholder items in the
        /// list use it directly.
        /// </summary>
        private const string CLOSED_FOLDER_ICON = "CLOSED_FOLDER_ICON";
        /// <summary>
        /// Suffix added to an image key for shared resources, so each combination gets its own
        /// cached bitmap with an overlay. For example, a shared collapsed folder is cached as
        /// CLOSED_FOLDER_ICON followed by __SHARED.
        /// </summary>
        private static string SharedKey = "__SHARED";
        /// <summary>
        /// Suffix added after any SharedKey for resources that failed to load. A shared resource
        /// with an error therefore gets a key ending in __SHARED__ERROR, and both overlays are
        /// drawn onto its bitmap.
        /// </summary>
        private static string ErrorKey = "__ERROR";

        #endregion

        #region Enums and Delegates

        /// <summary>
        /// Controls how activation and clicks behave. BROWSE is the only mode that shows the viewer
        /// and portfolio menu items. In SELECT, activating a file raises ResourceSelectedEvent
        /// instead of opening it. In SELECT_FOLDER, left-clicking the tree node that is already
        /// selected raises ResourceHighlightedEvent again.
        /// </summary>
        public enum EXPLORER_MODE
        {
            BROWSE,
            SELECT,
            SELECT_FOLDER,
        }
        
        /// <summary>
        /// Kind of resource. Only FOLDER resources become child nodes in the tree. FILE resources
        /// appear only in the list, where the supported-extension filter applies to them.
        /// </summary>
        public enum RESOURCE_TYPES
        {
            FILE,
            FOLDER,
        }

        /// <summary>
        /// Chooses whether EditResource calls the resource's Edit or its EditAccessRights.
        /// </summary>
        private enum EditResourceMode
        {
            NORMAL,
            ACCESS_RIGHTS,
        }

        public delegate void ResourceSelectedDeleg(IExplorerResource resource);
        /// <summary>
        /// Backing delegate for ResourceSelectedEvent. It is raised only from
        /// listView_ItemActivate, for files, in SELECT mode.
        /// </summary>
        private event ResourceSelectedDeleg resourceSelected;
        public event ResourceSelectedDeleg ResourceSelectedEvent
        {
            add { resourceSelected += value; }
            remove { resourceSelected -= value; }
        }

        /// <summary>
        /// Delegate for ResourceHighlightedEvent. It is raised after a tree selection, after every
        /// list selection change and on a SELECT_FOLDER re-click. Its argument is the current
        /// selectedResource, which is still null if nothing has been selected yet.
        /// </summary>
        public delegate void ResourceHighlightedDeleg(IExplorerResource resource);
        private event ResourceHighlightedDeleg resourceHighlighted;
        public event ResourceHighlightedDeleg ResourceHighlightedEvent
        {
            add { resourceHighlighted += value; }
            remove { resourceHighlighted -= value; }
        }

        #endregion

        #region Members

        /// <summary>
        /// Index of the "Date Modified" sub-item. Sub-items are added in the order Name, Size,
        /// Type, Date, Managers (indices 0 to 4), whatever DisplayIndex the headers have. At this
        /// index SortListView sorts by DateTime instead of by text.
        /// </summary>
        private const int DateColumnIndex = 3;
        /// <summary>
        /// Template texts from the designer that still contain the #manager# or #resource#
        /// placeholders. Keeping them lets every menu opening run Replace on a fresh template and
        /// not on text that an earlier opening already filled in.
        /// </summary>
        private string mailMenuText;
        private string downloadMenuText;
        private string publishMenuText;
        private string copyMenuText;

        /// <summary>
        /// Small icons keyed by image key. Tree nodes and list items both use it, and GetImageKey
        /// adds entries to it as needed. The large list gets only the two folder icons.
        /// </summary>
        private ImageList smallImages = new ImageList();
        private ImageList largeImages = new ImageList();

        /// <summary>
        /// Interval read by StartRefreshTimer each time it runs: 12 * 3600 * 1000 = 43,200,000 ms,
        /// which fits in the int Timer.Interval takes. A change takes effect only at the next start
        /// or reset.
        /// </summary>
        public int ExplorerAutoRefreshTimeout = 12 * 3600 * 1000; // 12 hours in milliseconds
        
        /// <summary>
        /// Flat list of every resource from the last GetResources call, replaced on each refresh.
        /// buildTree does nothing while it is still null.
        /// </summary>
        private List<IExplorerResource> resources;
        /// <summary>
        /// Folders the user has expanded, kept across tree rebuilds. Lookups use IsEqual and not
        /// reference equality, and RestoreExpanded re-expands matching nodes after each rebuild.
        /// </summary>
        private List<IExplorerResource> expandedFolders = new List<IExplorerResource>();

        /// <summary>
        /// Regular and bold fonts for list items. Which one an item gets follows IsBolded for its
        /// resource.
        /// </summary>
        private Font listViewFont = new ListView().Font;
        private Font listViewBoldFont = new Font(new ListView().Font, FontStyle.Bold);
        ExplorerControl.EXPLORER_MODE explorerMode;
        /// <summary>
        /// When set, list files whose extension is not in this list are skipped. Folders are never
        /// filtered, and null shows every file.
        /// </summary>
        private List<string> supportedExtensions;
        /// <summary>
        /// Column the header arrow is on; -1 until SetSortIcons first succeeds.
        /// listView_ColumnClick compares against it to decide whether to flip the order.
        /// </summary>
        private int sortedColumn = -1;
        private StatusStripPlusControl statusStrip;
        /// <summary>
        /// Resource last chosen through the tree, the list or a SELECT_FOLDER click. It decides
        /// whether "New Resource" is shown and what SelectedResources returns for zero or one
        /// selected item.
        /// </summary>
        private IExplorerResource selectedResource;

        private Icon smallOpenFolderIcon;
        private Icon smallClosedFolderIcon;

        /// <summary>
        /// Filter for CreateResource's import dialog, replacing the designer's filter each time.
        /// Its MS Project entry also accepts the .lpsec variants of each extension.
        /// </summary>
        protected string CreateResourceOpenFileDialogFilter = "All files|*.*|" +
            "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;";

        /// <summary>
        /// Makes HideToolStrip and ShowToolStrip shift the split container only once each, so
        /// repeated calls do not keep moving it.
        /// </summary>
        private bool toolStripHidden = false;

        /// <summary>
        /// Last value passed to ToggleComponentAccess. Activated refreshes, and OnItemDrag starts a
        /// drag, only while it is true.
        /// </summary>
        private bool componentAccessEnabled;

        /// <summary>
        /// Tree fonts, created the first time buildTree runs from the tree's font and then reused
        /// for all nodes.
        /// </summary>
        private Font nodeFont;
        private Font nodeBoldFont;

        /// <summary>
        /// Resource the context menu was opened on, set in contextMenuStrip_Opening. The
        /// single-item handlers (publish, overwrite, mail, properties, access rights, settings,
        /// secure, log) act on this value, not on the current selection.
        /// </summary>
        private IExplorerResource contextMenuResource;

        /// <summary>
        /// Download state shared by the UI thread and download worker threads. downloadingCancelled
        /// is set by a resource's cancel event and checked before each item. It is reset only when
        /// a new download starts.
        /// </summary>
        private bool downloadingCancelled;
        private IExplorerResource downloadingResource;
        /// <summary>
        /// Number of files and folders finished in the current batch. It is reset at the start of
        /// DownloadResourcesWorker, and a folder counts once besides its children.
        /// </summary>
        private int downloadCount;

        /// <summary>
        /// Selections saved by GetSelectedItems before a refresh. InitializeTree consumes the tree
        /// one, and AfterSelect consumes the list one once it finds the item.
        /// </summary>
        private IExplorerResource selectedTreeNodeResource;
        private IExplorerResource selectedListViewResource;

        /// <summary>
        /// Drop target currently painted by OnDragOver. OnDragDrop prefers it as the parent, and
        /// ClearHighlighted restores its colors.
        /// </summary>
        private TreeNode highlightedNode;
        private ListViewItem highlightedItem;
        private ExplorerDataObject explorerDataObject;
        /// <summary>
        /// Move by default and Copy while Ctrl is held (OnKeyDown). OnItemDrag offers it as the
        /// allowed effect. OnDragDrop moves resources only when it is Move.
        /// </summary>
        private DragDropEffects currentDragDropEffect = DragDropEffects.Move;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only. The filter applies the next time AfterSelect fills the list.
        /// </summary>
        public List<string> SupportedExtensions
        {
            set
            {
                supportedExtensions = value;
            }
        }

        public bool MultiSelect
        {
            set
            {
                listView.MultiSelect = value;
            }

            get
            {
                return listView.MultiSelect;
            }
        }

        /// <summary>
        /// Write-only mode switch, read by the mouse, activation and context-menu handlers.
        /// </summary>
        public ExplorerControl.EXPLORER_MODE ExplorerMode
        {
            set
            {
                explorerMode = value;
            }
        }

        /// <summary>
        /// Subclasses override this to choose where AddToolStripItems and RemoveToolStripItems
        /// place the three buttons.
        /// </summary>
        public virtual bool SimplifiedLookAndFeel
        {
            get { return false; }
        }

        /// <summary>
        /// When true, selecting a tree node or list items clears their "changed" flag and redraws
        /// the affected fonts.
        /// </summary>
        public virtual bool ExplorerClearBoldOnSelect
        {
            get { return true; }
        }

        /// <summary>
        /// Before the strip is replaced with null, the old strip's status is cleared, so it does
        /// not keep showing this control's message.
        /// </summary>
        public virtual StatusStripPlusControl StatusStrip
        {
            set
            {
                if (value == null && statusStrip != null)
                {
                    statusStrip.SetStatus(null, null, false, false);
                }
                statusStrip = value;
            }
            get { return statusStrip;  }
        }

        /// <summary>
        /// Setting it selects the matching tree node only for folders, and asynchronously when
        /// called off the UI thread. Setting a file or null changes nothing. The getter returns the
        /// field, so it reflects the last click, not the value last set.
        /// </summary>
        public IExplorerResource SelectedResource
        {
            set
            {
                SelectResource(value);
            }
            get { return selectedResource;  }
        }

        /// <summary>
        /// With zero or one list item selected, it returns selectedResource alone, which may come
        /// from the tree; the list is empty if that is null. With two or more, it returns every
        /// selected item's Tag. GetSelectedResources uses a different rule that prefers the list
        /// selection.
        /// </summary>
        public List<IExplorerResource> SelectedResources
        {
            get
            {
                List<IExplorerResource> list = new List<IExplorerResource>();

                if (listView.SelectedItems.Count <= 1 && selectedResource != null)
                {
                    list.Add(selectedResource);
                }
                else
                {
                    foreach (ListViewItem item in listView.SelectedItems)
                    {
                        list.Add((IExplorerResource)item.Tag);
                    }
                }
                return list;
            }
        }

        private delegate void SelectResourceDeleg(IExplorerResource resource);
        /// <summary>
        /// Setting SelectedNode raises AfterSelect, which refills the list. If FindTreeNode finds
        /// no node, SelectedNode becomes null and the tree has no selection.
        /// </summary>
        private void SelectResource(IExplorerResource resource)
        {
            if (resource == null) return;

            // Off the UI thread, the call is queued with BeginInvoke and returns at once, so the
            // selection happens later.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SelectResourceDeleg(SelectResource), new Object [] { resource });
                return;
            }

            if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
            {
                treeView.SelectedNode = FindTreeNode(resource);
            }
        }
        #endregion

        #region Ctor

        /// <summary>
        /// Builds the designer controls, then the control's own state: drop targets, the default
        /// sorter, the menu text templates and the system folder icons. Folder icons that cannot be
        /// loaded are left out of the image lists.
        /// </summary>
        public ExplorerControl()
        {
            InitializeComponent();

            // Enabling AllowDrop registers OLE drag-and-drop, which throws when the thread is not
            // in a single-threaded apartment. Failure is only logged, so the control still builds,
            // without drop support.
            try
            {
                this.treeView.AllowDrop = true;
                this.listView.AllowDrop = true;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            // The default comparer sorts column 0 ascending, with folders first, until a column is
            // clicked.
            this.listView.ListViewItemSorter = new ListViewItemComparer();
            mailMenuText = this.mailToolStripMenuItem.Text;
            downloadMenuText = this.downloadToolStripMenuItem.Text;
            publishMenuText = this.publishToolStripMenuItem.Text;
            copyMenuText = this.copyToolStripMenuItem.Text;
            smallImages.ColorDepth = ColorDepth.Depth32Bit;
            largeImages.ColorDepth = ColorDepth.Depth32Bit;
            // The small folder icons are also kept in fields: GetImageKey starts from them when
            // building overlay bitmaps, and Dispose releases them.
            smallOpenFolderIcon = SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Open, SystemFileInfo.IconSize.Small);
            if (smallOpenFolderIcon != null) smallImages.Images.Add(OPEN_FOLDER_ICON, smallOpenFolderIcon);
            smallClosedFolderIcon = SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Closed, SystemFileInfo.IconSize.Small);
            if (smallClosedFolderIcon != null) smallImages.Images.Add(CLOSED_FOLDER_ICON, smallClosedFolderIcon);

            Icon icon = SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Open, SystemFileInfo.IconSize.Large);
            if (icon != null) largeImages.Images.Add(OPEN_FOLDER_ICON, icon);

            Icon icon2 = SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Open, SystemFileInfo.IconSize.Large);
            if (icon2 != null) largeImages.Images.Add(CLOSED_FOLDER_ICON, icon2);
        }

        /// <summary>
        /// Initialization waits until Load so that overrides of IsDataAvailable can rely on a fully
        /// built subclass.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Initialize();
        }

        /// <summary>
        /// Only enables or disables the UI. Data is loaded by refresh(), through Activated or a
        /// subclass.
        /// </summary>
        protected virtual void Initialize()
        {
            ToggleComponentAccess(IsDataAvailable);
        }

        #endregion

        #region IToolStripSharer Members

        /// <summary>
        /// Moves the three buttons onto the host's strips. In the simplified look all three go on
        /// menuStrip. Otherwise Refresh goes on menuStrip and the two create buttons go on
        /// toolStrip.
        /// </summary>
        public virtual void AddToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
        {
            // The items are taken off toolStrip1 first: Mono keeps a moved item drawn by its old (hidden) strip.
            foreach (ToolStripItem item in new ToolStripItem[] { addNewFileToolStripButton, createNewFolderToolStripButton, refreshToolStripButton })
                toolStrip1.Items.Remove(item);
            if (this.SimplifiedLookAndFeel)
            {
                menuStrip.Items.Add(addNewFileToolStripButton);
                menuStrip.Items.Add(createNewFolderToolStripButton);
                menuStrip.Items.Add(refreshToolStripButton);
            }
            else
            {
                menuStrip.Items.Add(refreshToolStripButton);
                toolStrip.Items.Add(addNewFileToolStripButton);
                toolStrip.Items.Add(createNewFolderToolStripButton);
            }
        }

        /// <summary>
        /// Takes the buttons back off the host strips and does not return them to toolStrip1. It
        /// must run with the same SimplifiedLookAndFeel value used by AddToolStripItems, or it will
        /// look for them on the wrong strip.
        /// </summary>
        public virtual void RemoveToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
        {
            if (this.SimplifiedLookAndFeel)
            {
                menuStrip.Items.Remove(addNewFileToolStripButton);
                menuStrip.Items.Remove(createNewFolderToolStripButton);
                menuStrip.Items.Remove(refreshToolStripButton);
            }
            else
            {
                menuStrip.Items.Remove(refreshToolStripButton);
                toolStrip.Items.Remove(addNewFileToolStripButton);
                toolStrip.Items.Remove(createNewFolderToolStripButton);
            }
        }

        /// <summary>
        /// Reclaims the toolbar's space: the split container moves up by the toolbar height and
        /// grows by the same amount. ShowToolStrip undoes both steps.
        /// </summary>
        public virtual void HideToolStrip()
        {
            if (!toolStripHidden)
            {
                toolStripHidden = true;
                this.splitVertical.Location = new Point(splitVertical.Location.X, splitVertical.Location.Y - toolStrip1.Height);
                this.splitVertical.Height += toolStrip1.Height;
                toolStrip1.Hide();
            }
        }

        public virtual void ShowToolStrip()
        {
            if (toolStripHidden)
            {
                toolStripHidden = false;
                this.splitVertical.Height -= toolStrip1.Height;
                this.splitVertical.Location = new Point(splitVertical.Location.X, splitVertical.Location.Y + toolStrip1.Height);
                toolStrip1.Show();
            }
        }

        /// <summary>
        /// Saves the current tree and list selections first, so that the rebuild in refresh() can
        /// reselect them. Both steps are queued to the UI thread when needed.
        /// </summary>
        public virtual void Activated()
        {
            if (componentAccessEnabled)
            {
                GetSelectedItems();
                refresh();
            }
        }

        /// <summary>
        /// Does nothing, so deactivation is never cancelled here.
        /// </summary>
        public virtual void DeActivating(CancelEventArgs e)
        {
        }
        /// <summary>
        /// Toolbar-style entry point: imports files into the folder selected in the tree.
        /// </summary>
        public virtual void CreateResource()
        {
            CreateResource(ExplorerControl.RESOURCE_TYPES.FILE);
        }

        /// <summary>
        /// Imports files into the given folder and does not look at the tree selection.
        /// </summary>
        public virtual void CreateResource(IExplorerResource parentResource)
        {
            CreateResource(ExplorerControl.RESOURCE_TYPES.FILE, parentResource);
        }

        #endregion

        #region Populate

        /// <summary>
        /// Rebuilds the whole view on the UI thread. When IsDataAvailable is false, it returns and
        /// leaves the old contents shown. The list is reset before the tree is built because
        /// selecting a tree node fills the list.
        /// </summary>
        protected virtual void refresh()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(refresh));
                return;
            }
            if (IsDataAvailable)
            {
                ToggleComponentAccess(true);
                resources = GetResources();

                InitializeListView();
                InitializeTree();
            }
        }
        private delegate void ToggleComponentAccessDeleg(bool enabled);
        /// <summary>
        /// Enables or disables drop targets, the context menu and the toolbar buttons, and records
        /// the state in componentAccessEnabled. Off the UI thread it queues itself and returns
        /// before anything has changed.
        /// </summary>
        protected void ToggleComponentAccess(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ToggleComponentAccessDeleg(ToggleComponentAccess), new object[] { enabled });
                return;
            }

            // Errors from AllowDrop are ignored so that the other controls are still toggled.
            try
            {
                treeView.AllowDrop = enabled;
                listView.AllowDrop = enabled;
            }
            catch
            {
            }

            componentAccessEnabled = enabled;
            contextMenuStrip.Enabled = enabled;
            refreshToolStripButton.Enabled = enabled;
            addNewFileToolStripButton.Enabled = enabled;
            createNewFolderToolStripButton.Enabled = enabled;
        }

        #endregion

        #region Utility

        private delegate void GetSelectedItemsDeleg();

        /// <summary>
        /// Uses the list selection when it has any resource-tagged items, and otherwise the
        /// selected tree node. The result is empty only when neither exists. Delete, download, open
        /// and most menu actions work on this list.
        /// </summary>
        protected List<IExplorerResource> GetSelectedResources()
        {
            List<IExplorerResource> list = new List<IExplorerResource>();
            foreach (ListViewItem item in listView.SelectedItems)
            {
                if (item.Tag != null && item.Tag is IExplorerResource)
                {
                    list.Add((IExplorerResource)item.Tag);
                }
            }
            TreeNode node = this.treeView.SelectedNode;
            if ((list.Count == 0) && (node != null) &&
                (node.Tag != null) && (node.Tag is IExplorerResource))
            {
                list.Add((IExplorerResource)node.Tag);
            }
            return list;
        }

        /// <summary>
        /// Default says nothing is bold. Subclasses decide which resources count as changed, and
        /// every font update in this class asks here.
        /// </summary>
        protected virtual bool IsBolded(IExplorerResource resource)
        {
            return false;
        }

        /// <summary>
        /// Clears the changed flag (with true) on every selected resource, then recomputes the font
        /// of every list item and of the tree path and subtree around the selected node. This
        /// covers folders whose boldness depends on their contents.
        /// </summary>
        private void ClearChangedSelectedResources()
        {
            foreach (IExplorerResource resource in GetSelectedResources())
            {
                resource.ClearBold(true);
            }
            if (listView.Items.Count > 0)
            {
                for (int i = 0; i < listView.Items.Count; i++)
                {
                    IExplorerResource resource = (IExplorerResource)listView.Items[i].Tag;
                    if (IsBolded(resource))
                    {
                        listView.Items[i].Font = listViewBoldFont;
                    }
                    else
                    {
                        listView.Items[i].Font = listViewFont;
                    }
                }
            }
            UpdateParentAndChildTreeNodes(treeView.SelectedNode);
        }

        #endregion

        #region Tree View

        /// <summary>
        /// Checks whether the tree has been disposed, because Dispose sets the field to null and a
        /// subclass may call this afterwards.
        /// </summary>
        protected void ClearTree()
        {
            if (treeView != null && !treeView.IsDisposed)
            {
                this.treeView.SuspendLayout();
                this.treeView.Nodes.Clear();
                this.treeView.ResumeLayout();
            }
        }

        /// <summary>
        /// Rebuilds the tree while layout is suspended. Nodes are sorted before expanded folders
        /// are restored, and a node is selected last because that raises AfterSelect and fills the
        /// list. The saved node wins; otherwise the first root is selected.
        /// </summary>
        private void InitializeTree()
        {
            this.treeView.SuspendLayout();

            this.treeView.Nodes.Clear();

            Cursor.Current = Cursors.WaitCursor;

            treeView.ImageList = smallImages;

            buildTree();

            treeView.Sort();

            RestoreExpanded(treeView.Nodes);

            if (selectedTreeNodeResource != null)
            {
                treeView.SelectedNode = FindTreeNode(selectedTreeNodeResource);
                selectedTreeNodeResource = null;
            }
            else if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = treeView.Nodes[0];
            }
            Cursor.Current = Cursors.Default;

            this.treeView.ResumeLayout();
        }

        /// <summary>
        /// Walks every level and expands each node whose resource matches an entry in
        /// expandedFolders by IsEqual. Each Expand raises BeforeExpand, which does not add a second
        /// entry for the same folder.
        /// </summary>
        private void RestoreExpanded(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                IExplorerResource resource = (IExplorerResource)node.Tag;
                if (resource != null)
                {
                    if (expandedFolders.Exists(R => R.IsEqual(resource)))
                    {
                        node.Expand();
                    }
                }
                RestoreExpanded(node.Nodes);
            }
        }

        /// <summary>
        /// Attaches resources to nodes from a working copy: roots are taken out first, then folders
        /// as each finds its parent. Anything left over was never attached.
        /// </summary>
        private void buildTree()
        {
            if (resources == null)
            {
                return;
            }
            // Separate copy, so that removing attached resources never changes the resources
            // field.
            List<IExplorerResource> tempList = new List<IExplorerResource>(resources);
                        
            if (nodeBoldFont == null)
            {
                nodeBoldFont = new Font(treeView.Font, FontStyle.Bold);
            }

            if (nodeFont == null)
            {
                nodeFont = new Font(treeView.Font, FontStyle.Regular);
            }

            AddRootNodes(tempList);

            foreach (TreeNode node in treeView.Nodes)
            {
                FindChildNodes(node, tempList);
            }
        }

        /// <summary>
        /// Loops over resources and not over tempList, so removing from tempList during the loop is
        /// allowed. Roots without view rights get no node. Resource IDs become the node keys.
        /// </summary>
        private void AddRootNodes(List<IExplorerResource> tempList)
        {
            TreeNode newNode;

            foreach (IExplorerResource resource in resources)
            {
                if (resource.IsRoot && resource.HasViewRights)
                {
                    newNode = treeView.Nodes.Add(resource.ID, resource.Name);
                    ConfigureTreeNode(newNode, resource);
                    tempList.Remove(resource);
                }
            }
        }

        /// <summary>
        /// Adds each remaining folder that has view rights and whose parent is this node's
        /// resource, then recurses into it. The loop runs over a snapshot because the list is
        /// shrunk while it runs, and changing a List while foreach enumerates it throws.
        /// </summary>
        private void FindChildNodes(TreeNode parentNode, List<IExplorerResource> tempList)
        {
            List<IExplorerResource> tempList1 = new List<IExplorerResource>(tempList);

            IExplorerResource parentResource = (IExplorerResource)parentNode.Tag;
            TreeNode newNode;
            foreach (IExplorerResource resource in tempList1)
            {
                if (resource.ResourceType == RESOURCE_TYPES.FOLDER && resource.IsParent(parentResource) && resource.HasViewRights)
                {
                    newNode = parentNode.Nodes.Add(resource.ID, resource.Name);
                    ConfigureTreeNode(newNode, resource);
                    tempList.Remove(resource);
                    FindChildNodes(newNode, tempList);
                }
            }
        }
        
        /// <summary>
        /// Sets the tag, icon (also used when selected), error tooltip and font for one node. The
        /// font must be set after the lazily created fonts exist, which buildTree ensures.
        /// </summary>
        private void ConfigureTreeNode(TreeNode node, IExplorerResource resource)
        {
            node.Tag = resource;
            node.ImageKey = GetImageKey(node, resource);
            node.SelectedImageKey = node.ImageKey;

            if (resource.HasError)
            {
                node.ToolTipText = string.Format("There was an error loading this resource:{0}{1}{2}",
                    Environment.NewLine, Environment.NewLine, resource.ErrorMessage);
            }

            if (IsBolded(resource))
            {
                node.NodeFont = nodeBoldFont;
            }
            else
            {
                node.NodeFont = nodeFont;
            }
        }

        /// <summary>
        /// Builds the cache key for a resource's icon and adds the image to smallImages the first
        /// time the key is seen. Files use their extension, folders use the open or closed key
        /// depending on node.IsExpanded, and the shared and error suffixes are appended. When no
        /// icon can be found, the key is returned but nothing is added, so the item has no image.
        /// </summary>
        private string GetImageKey(TreeNode node, IExplorerResource resource)
        {
            string key = string.Empty;
            string ext = string.Empty;
            Icon icon = null;
            if (resource.ResourceType == RESOURCE_TYPES.FILE)
            {
                ext = IOServices.GetExtension(resource.Name);
                key = ext;
            }
            else if (resource.ResourceType == RESOURCE_TYPES.FOLDER)
            {
                if (node != null && node.IsExpanded)
                {
                    key = OPEN_FOLDER_ICON;
                    icon = smallOpenFolderIcon;
                }
                else
                {
                    key = CLOSED_FOLDER_ICON;
                    icon = smallClosedFolderIcon;
                }
            }
            if (resource.IsShared)
            {
                key = key + SharedKey;
            }
            if (resource.HasError)
            {
                key = key + ErrorKey;
            }

            // The key is cached, so the icon lookup and overlay drawing happen once per key.
            if (!smallImages.Images.Keys.Contains(key))
            {
                // Folders reuse the cached folder icon. Files ask the system for the icon of their
                // extension.
                if (icon == null) icon = SystemFileInfo.GetSystemFileExtIcon(ext, SystemFileInfo.IconSize.Small);
                if (icon != null)
                {
                    // Both overlays are drawn into the top-left 16x16 square of a bitmap copy. A
                    // key with both suffixes therefore shows the error icon over the sharing icon.
                    if (key.Contains(SharedKey) || key.Contains(ErrorKey))
                    {
                        Bitmap bmp = GraphicsServices.ConvertToBitmap(icon);
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            if (key.Contains(SharedKey))
                                g.DrawIcon(Resources.Sharing, new Rectangle(0, 0, 16, 16));
                            if (key.Contains(ErrorKey))
                                g.DrawIcon(Resources.ErrorIcon, new Rectangle(0, 0, 16, 16));
                        }
                        smallImages.Images.Add(key, bmp);
                    }
                    else
                    {
                        smallImages.Images.Add(key, icon);
                    }
                }
            }

            return key;
        }

        /// <summary>
        /// Adds every node's Tag to folders, depth first with each parent before its children.
        /// </summary>
        private void GetFolders(TreeNodeCollection nodes, ref List<IExplorerResource> folders)
        {
            foreach (TreeNode node in nodes)
            {
                folders.Add((IExplorerResource)node.Tag);
                if (node.Nodes != null)
                {
                    GetFolders(node.Nodes, ref folders);
                }
            }
        }

        /// <summary>
        /// Depth-first search over every root by resource ID. Returns null when no node has that
        /// ID.
        /// </summary>
        private TreeNode FindTreeNode(IExplorerResource resource)
        {
            TreeNode foundNode = null;
            foreach (TreeNode node in treeView.Nodes)
            {
                foundNode = FindTreeNode(node, resource);
                if (foundNode != null)
                {
                    return foundNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares IDs, not object identity, so a resource from a later GetResources call still
        /// finds its node.
        /// </summary>
        private TreeNode FindTreeNode(TreeNode node, IExplorerResource resource)
        {
            if (node == null)
            {
                return null;
            }

            IExplorerResource nodeResource = (IExplorerResource)node.Tag;
            if (nodeResource.ID == resource.ID)
            {
                return node;
            }

            TreeNode foundChildNode = null;
            foreach (TreeNode childNode in node.Nodes)
            {
                foundChildNode = FindTreeNode(childNode, resource);
                if (foundChildNode != null)
                {
                    return foundChildNode;
                }
            }
            return foundChildNode;
        }

        /// <summary>
        /// A right click first selects the node under the cursor, so the context menu, which reads
        /// SelectedNode, targets it. Clicking empty space makes the selection null.
        /// </summary>
        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                treeView.SelectedNode = treeView.GetNodeAt(e.X, e.Y);
                return;
            }

            // MouseDown runs before the selection changes, so a node equal to SelectedNode was
            // already selected. AfterSelect does not fire for such a click, so the highlight event
            // is raised here.
            if (e.Button == MouseButtons.Left && explorerMode == EXPLORER_MODE.SELECT_FOLDER)
            {
                TreeNode node = treeView.GetNodeAt(e.X, e.Y);
                if ((node != null) && (node == treeView.SelectedNode))
                {
                    selectedResource = (IExplorerResource)node.Tag;
                    if (resourceHighlighted != null) resourceHighlighted(selectedResource);
                }
            }
        }

        private void UpdateParentAndChildTreeNodes(TreeNode node)
        {
            UpdateParentTreeNodes(node);
            UpdateChildTreeNodes(node);
        }

        /// <summary>
        /// Recomputes fonts from the given node up to the root, including the node itself. A parent
        /// may stop being bold once its children are cleared.
        /// </summary>
        private void UpdateParentTreeNodes(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            for (TreeNode tn = node; tn != null; tn = tn.Parent)
            {
                IExplorerResource resource = (IExplorerResource)tn.Tag;
                if (IsBolded(resource))
                {
                    tn.NodeFont = nodeBoldFont;
                }
                else
                {
                    tn.NodeFont = nodeFont;
                }
            }
        }

        /// <summary>
        /// Recomputes fonts for all descendants of the node, not for the node itself.
        /// </summary>
        private void UpdateChildTreeNodes(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            foreach (TreeNode tn in node.Nodes)
            {
                IExplorerResource resource = (IExplorerResource)tn.Tag;
                if (IsBolded(resource))
                {
                    tn.NodeFont = nodeBoldFont;
                }
                else
                {
                    tn.NodeFont = nodeFont;
                }
                UpdateChildTreeNodes(tn);
            }
        }

        /// <summary>
        /// Rebuilds the list from the new folder's children. Before that it clears the folder's
        /// changed flag (when enabled), refreshes the fonts up the tree and raises the highlight
        /// event. Each item gets icon, font, four sub-items in header order and a tooltip. The list
        /// is then sorted by name.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            listView.Items.Clear();
            selectedResource = (IExplorerResource)e.Node.Tag;
            if (ExplorerClearBoldOnSelect)
            {
                // Passing false clears only this resource. ClearChangedSelectedResources passes
                // true.
                selectedResource.ClearBold(false);
                e.Node.NodeFont = nodeFont;
            }
            UpdateParentTreeNodes(e.Node);

            if (resourceHighlighted != null) resourceHighlighted(selectedResource);

            List<IExplorerResource> list = selectedResource.GetChildResources();
            foreach (IExplorerResource resource in list)
            {
                // The extension filter skips only files. Folders always show.
                if (supportedExtensions != null && resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE)
                {
                    string ext = IOServices.GetExtension(resource.Name);
                    if (!supportedExtensions.Contains(ext)) continue;
                }
                ListViewItem newItem = new ListViewItem();
                newItem.Tag = resource;
                newItem.Text = resource.Name;
                newItem.ImageKey = GetImageKey(null, resource);
                if (IsBolded(resource))
                    newItem.Font = listViewBoldFont;
                // The finally block disposes the file-info object even if reading typeName throws.
                SystemFileInfo.FileInfo sfl = resource.GetFileInfo();
                string type;
                try
                {
                    type = sfl.typeName;
                }
                finally
                {
                    sfl.Dispose();     // Avoid memory leak
                }
                string size = resource.GetSizeString();
                // DateTime.MinValue means no date, which shows as an empty cell. Other dates are
                // shown in local time, and the comparer parses that same text back when sorting by
                // date.
                string updated = resource.LastUpdated != DateTime.MinValue ? resource.LastUpdated.ToLocalTime().ToString() : string.Empty;
                string owners = resource.GetOwners();
                newItem.SubItems.Add(size);
                newItem.SubItems.Add(type);
                newItem.SubItems.Add(updated);
                newItem.SubItems.Add(owners);

                // The tooltip holds one line for each fact: name, optional error, shared note for
                // files, managers, type, size and modified date. The source file's folder is added
                // only for the owner when it is known.
                StringBuilder sb = new StringBuilder();
                sb.Append(resource.Name);
                if (resource.HasError && !string.IsNullOrEmpty(resource.ErrorMessage)) 
                    sb.AppendFormat("\nThere was an error loading this resource: {0}", resource.ErrorMessage);
                if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE && resource.IsShared)
                    sb.Append("\nThis file is shared.");
                sb.AppendFormat("\nManager(s): {0}", owners);
                sb.AppendFormat("\nType: {0}", type);
                sb.AppendFormat("\nSize: {0}", size);
                sb.AppendFormat("\nModified: {0}", updated);
                if (!string.IsNullOrEmpty(resource.OriginalFileLocation) && resource.IsOwner)
                    sb.AppendFormat("\nLocation: {0}", Path.GetDirectoryName(resource.OriginalFileLocation));

                // Build Tooltip
                newItem.ToolTipText = sb.ToString();

                listView.Items.Add(newItem);
            }
            // The saved list resource is only scrolled into view, not selected. It stays pending
            // until a folder that contains it is shown.
            if (selectedListViewResource != null)
            {
                ListViewItem item = FindListViewItem(selectedListViewResource);
                if (item != null)
                {
                    listView.EnsureVisible(listView.Items.IndexOf(item));
                    selectedListViewResource = null;
                }
            }
            // Each fill resets sorting to Name ascending, so a column chosen earlier is not kept
            // across folders.
            SortListView(0, SortOrder.Ascending);
        }

        /// <summary>
        /// Records the folder so that the next tree rebuild re-expands it. The GetImageKey call
        /// only makes sure an image is cached; its result is not assigned to the node.
        /// </summary>
        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            IExplorerResource resource = (IExplorerResource)node.Tag;
            if (!expandedFolders.Exists(R => R.IsEqual(resource)))
            {
                expandedFolders.Add(resource);
            }

            this.GetImageKey(node, resource);
        }

        /// <summary>
        /// Removes the stored entry that IsEqual matches. The stored instance is captured inside
        /// the predicate because List.Remove compares with Equals and could miss an equal resource
        /// that is a different object.
        /// </summary>
        private void treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            IExplorerResource resource = (IExplorerResource)node.Tag;
            IExplorerResource expandedResource = null;
            if (expandedFolders.Exists(R =>
            {
                if (R.IsEqual(resource))
                {
                    expandedResource = R;
                    return true;
                }
                return false;
            }))
            {
                expandedFolders.Remove(expandedResource);
            }

            this.GetImageKey(node, resource);
        }

        private void treeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }

        
        /// <summary>
        /// A null Label (text unchanged) or an empty one cancels the edit. Nodes without a resource
        /// are placeholders and are removed on cancel. Otherwise the new name goes to
        /// AfterLabelEdit, which renames the resource or creates a folder.
        /// </summary>
        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (this.IsDisposed || treeView == null || e.Node == null)
            {
                return;
            }
 
            IExplorerResource resource = (IExplorerResource)e.Node.Tag;
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
            }

            if (e.CancelEdit)
            {
                if (resource == null)
                {
                    treeView.Nodes.Remove(e.Node);
                }
                return;
            }
            this.AfterLabelEdit(resource, e.Label);
        }

        #endregion

        #region List View

        /// <summary>
        /// Checks whether the list has been disposed, because Dispose sets the field to null.
        /// </summary>
        protected void ClearListView()
        {
            if (listView != null && !listView.IsDisposed)
            {
                listView.Items.Clear();
            }
        }

        /// <summary>
        /// Attaches the image lists before any items are added, so that item image keys resolve.
        /// </summary>
        protected void InitializeListView()
        {
            listView.Items.Clear();
            listView.LargeImageList = largeImages;
            listView.SmallImageList = smallImages;
        }

        /// <summary>
        /// Linear search by resource ID. Returns null when the shown folder does not contain the
        /// resource.
        /// </summary>
        protected ListViewItem FindListViewItem(IExplorerResource resource)
        {
            foreach (ListViewItem item in listView.Items)
            {
                IExplorerResource current = (IExplorerResource)item.Tag;
                if (current.ID == resource.ID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Focuses the list first so that the selection shows as active, then selects every item,
        /// which also raises SelectedIndexChanged.
        /// </summary>
        protected void SelectAllItems()
        {
            listView.Select();
            foreach (ListViewItem item in listView.Items)
            {
                item.Selected = true;
            }
            listView.Refresh();
        }

        /// <summary>
        /// Moves the header sort arrow to newSortColumn. The arrow direction follows
        /// listView.Sorting, which SortListView sets to the order it sorts by. A sortedColumn of -1
        /// means no arrow has been drawn yet.
        /// </summary>
        private void SetSortIcons(int newSortColumn)
        {
            try
            {
                // Header messages need the header control's own handle, which LVM_GETHEADER
                // returns from the list.
                IntPtr header = Win32.SendMessage(listView.Handle, Win32.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
                IntPtr newSortColumnPtr = new IntPtr(newSortColumn);
                IntPtr oldSortColumnPtr = new IntPtr(sortedColumn);

                Win32.HDITEM shi;

                // Clears the arrow on the previously sorted column, unless it is the same column,
                // which gets the new arrow anyway.
                if (sortedColumn != -1 && sortedColumn != newSortColumn)
                {
                    shi = new Win32.HDITEM();
                    shi.mask = Win32.HDI_FORMAT;

                    Win32.SendMessageITEM(header, Win32.HDM_GETITEM, oldSortColumnPtr, ref shi);
                    shi.fmt &= ~(Win32.HDF_SORTDOWN | Win32.HDF_SORTUP);
                    Win32.SendMessageITEM(header, Win32.HDM_SETITEM, oldSortColumnPtr, ref shi);
         
				}

				// The format word is read and then written back, so the column's other format
				// bits, such as right alignment for Size, are kept.
				shi = new Win32.HDITEM();

				shi.mask = Win32.HDI_FORMAT;
				Win32.SendMessageITEM(header, Win32.HDM_GETITEM, newSortColumnPtr, ref shi);
				if (listView.Sorting == SortOrder.Ascending)
				{
					shi.fmt &= ~Win32.HDF_SORTDOWN;
					shi.fmt |= Win32.HDF_SORTUP;
				}
				else
				{
					shi.fmt &= ~Win32.HDF_SORTUP;
					shi.fmt |= Win32.HDF_SORTDOWN;
				}

				Win32.SendMessageITEM(header, Win32.HDM_SETITEM, newSortColumnPtr, ref shi);

                // Recorded only on success. After an exception the old column stays, and the next
                // call clears the arrow from it again.
                sortedColumn = newSortColumn;

            }
            catch (Exception ex)
            {
                KCLLogging.Log(ex);
            }
        }

        /// <summary>
        /// Clears only this resource's flag. The font is then recomputed from IsBolded, so an item
        /// that a subclass still considers changed stays bold.
        /// </summary>
        private void ClearChangedListViewItem(ListViewItem item)
        {
            if (item.Tag != null)
            {
                IExplorerResource resource = (IExplorerResource)item.Tag;
                resource.ClearBold(false);
                if (IsBolded(resource))
                {
                    item.Font = listViewBoldFont;
                }
                else
                {
                    item.Font = listViewFont;
                }
            }
        }

        /// <summary>
        /// Also raised when the selection drops to zero. selectedResource then keeps its previous
        /// value, and the highlight event reports that value.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count > 0)
            {
                selectedResource = (IExplorerResource)listView.SelectedItems[0].Tag;

                if (this.ExplorerClearBoldOnSelect)
                {
                    for (int i = 0; i < listView.SelectedItems.Count; i++)
                    {
                        ClearChangedListViewItem(listView.SelectedItems[i]);
                    }
                    UpdateParentTreeNodes(treeView.SelectedNode);
                }
            }
            if (resourceHighlighted != null) resourceHighlighted(selectedResource);
        }

        /// <summary>
        /// Handles double-click or Enter on every selected item. In SELECT mode files are reported
        /// to the host. Folders, and files in other modes, go to ActivateItem with createMonitor
        /// true, so viewable files open a viewer.
        /// </summary>
        private void listView_ItemActivate(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView.SelectedItems)
            {
                IExplorerResource resource = (IExplorerResource)item.Tag;
                if (resource != null)
                {
                    if ((resource.ResourceType == RESOURCE_TYPES.FILE) &&
                        (explorerMode == ExplorerControl.EXPLORER_MODE.SELECT))
                    {
                        if (resourceSelected != null) resourceSelected(resource);
                    }
                    else
                    {
                        this.ActivateItem(resource, true);
                    }
                }
            }

        }
        private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
        }

        /// <summary>
        /// Placeholder items have no resource. When the default name is accepted, Label is null and
        /// the item text ("New Folder") is used, so a folder is still created. An empty name
        /// cancels and removes the placeholder.
        /// </summary>
        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListViewItem item = listView.Items[e.Item];
            if (item == null)
            {
                return;
            }
            
            string label = e.Label;
            IExplorerResource resource = (IExplorerResource)item.Tag;
            if (resource == null)
            {
                if (label == null || label == string.Empty)
                {
                    label = item.Text;    
                }
            }

            if (label == string.Empty || label == null)
            {
                e.CancelEdit = true;
            }

            if (e.CancelEdit)
            {
                if (resource == null)
                {
                    listView.Items.Remove(item);
                }
                return;
            }
            this.AfterLabelEdit(resource, label);
        }

        /// <summary>
        /// Clicking the sorted column while it is ascending flips it to descending. Any other click
        /// sorts ascending. For example, after a fill (Name ascending) a click on Name sorts
        /// descending, and a click on Size then sorts Size ascending.
        /// </summary>
        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (listView.Sorting == SortOrder.Ascending && sortedColumn == e.Column)
            {
                listView.Sorting = SortOrder.Descending;
            }
            else
            {
                listView.Sorting = SortOrder.Ascending;
            }
            SortListView(e.Column, listView.Sorting);
        }

        /// <summary>
        /// Assigning ListViewItemSorter makes the ListView sort at once. Only the date column
        /// compares as DateTime; every other column compares as text.
        /// </summary>
        private void SortListView(int columnIndex, SortOrder sortOrder)
        {
            Type dataType = typeof(string);
            if (columnIndex == DateColumnIndex) dataType = typeof(DateTime);
            listView.Sorting = sortOrder;
            listView.ListViewItemSorter = new ListViewItemComparer(columnIndex, sortOrder, dataType);
            SetSortIcons(columnIndex);
        }

        #endregion

        #region Context Menu

        
        /// <summary>
        /// Sorts list items by one column. Exceptions inside Compare are swallowed and count as
        /// equal, so a bad item never aborts a sort.
        /// </summary>
        class ListViewItemComparer : System.Collections.IComparer 
        {
            int col;
            Type type;
            SortOrder order;
            public ListViewItemComparer() 
            {
                col = 0;
                type = typeof(string);
                order = SortOrder.Ascending;
            }
            public ListViewItemComparer(int column, SortOrder sortOrder, Type dataType) 
            {
                col = column;
                order = sortOrder;
                type = dataType;
            }
            public int Compare(object x, object y) 
            {
                int returnVal = 0;
                try
                {
                    int ascending = order == SortOrder.Ascending ? 1 : -1;

                    ListViewItem itemX = (ListViewItem)x;
                    ListViewItem itemY = (ListViewItem)y;

                    // On the Name column, folders come before files in ascending order. The result
                    // is multiplied by the direction, so folders move to the end in descending
                    // order.
                    if (col == 0 && itemX.Tag != null && itemY.Tag != null)
                    {
                        IExplorerResource resX = (IExplorerResource)itemX.Tag;
                        IExplorerResource resY = (IExplorerResource)itemY.Tag;
                        if (resX.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER && resY.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE)
                        {
                            return -1 * ascending;
                        }
                        else if (resX.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE && resY.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
                        {
                            return 1 * ascending;
                        }
                    }

                    // Items without the column's sub-item (such as a new placeholder) compare as
                    // equal.
                    if (itemX.SubItems.Count > col && itemY.SubItems.Count > col)
                    {
                        if (type == typeof(DateTime))
                        {
                            // If either date fails to parse (for example an empty cell), the
                            // comparison falls through to text comparison.
                            try
                            {
                                DateTime dateX = DateTime.Parse(itemX.SubItems[col].Text);
                                DateTime dateY = DateTime.Parse(itemY.SubItems[col].Text);
                                return dateX.CompareTo(dateY) * ascending;
                            }
                            catch
                            {
                            }
                        }
                        returnVal = String.Compare(itemX.SubItems[col].Text, itemY.SubItems[col].Text) * ascending;
                    }
                }
                catch
                {
                }

                return returnVal;
            }
        }


        /// <summary>
        /// Each Support* switch defaults to true. A subclass returns false to hide the matching
        /// menu items after the rights checks have run. SupportMove instead gates starting a drag
        /// in OnItemDrag.
        /// </summary>
        protected virtual bool SupportAddToPortfolio
        {
            get { return true; }
        }
        protected virtual bool SupportDelete
        {
            get { return true; }
        }
        protected virtual bool SupportNew
        {
            get { return true; }
        }
        protected virtual bool SupportProperties
        {
            get { return true; }
        }
        protected virtual bool SupportAccessRights
        {
            get { return true; }
        }
        protected virtual bool SupportProjectSettings
        {
            get { return true; }
        }
        protected virtual bool SupportPublish
        {
            get { return true; }
        }
        protected virtual bool SupportDownload
        {
            get { return true; }
        }
        protected virtual bool SupportCopy
        {
            get { return true; }
        }
        protected virtual bool SupportMove
        {
            get { return true; }
        }
        protected virtual bool SupportMail
        {
            get { return true; }
        }
        protected virtual bool SupportSecureFile
        {
            get { return true; }
        }
        protected virtual bool SupportVersioning
        {
            get { return true; }
        }


        /// <summary>
        /// Decides which items the menu shows, from the resource under the click and the current
        /// selection. contextMenuResource comes from the first selected list item, or from the
        /// selected tree node when the tree was clicked. Every conditional item is hidden, then
        /// shown again by the rules below, and the Support* switches override the result.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            contextMenuResource = null;

            Control sourceControl = ((ContextMenuStrip)sender).SourceControl;
            if (sourceControl == listView && listView.SelectedItems.Count > 0)
            {
                contextMenuResource = (IExplorerResource)listView.SelectedItems[0].Tag;
            }
            else if (sourceControl == treeView && treeView.SelectedNode != null)
            {
                contextMenuResource = (IExplorerResource)treeView.SelectedNode.Tag;
            }

            createMonitorToolStripMenuItem.Visible = false;
            activateToolStripMenuItem.Visible = false;
            addToPortfolioToolStripMenuItem.Visible = false;
            activateToolStripSeparator.Visible = false;
            deleteToolStripMenuItem.Visible = false;
            newToolStripMenuItem.Visible = false;
            newToolStripSeparator.Visible = false;
            resourceToolStripSeparator.Visible = false;
            propertiesToolStripSeparator.Visible = false;
            propertiesToolStripMenuItem.Visible = false;
            accessRightsToolStripMenuItem.Visible = false;
            projectSettingsToolStripMenuItem.Visible = false;
            publishToolStripMenuItem.Visible = false;
            downloadToolStripMenuItem.Visible = false;
            copyToolStripMenuItem.Visible = false;
            mailToolStripSeparator.Visible = false;
            mailToolStripMenuItem.Visible = false;
            clearBoldToolStripMenuItem.Visible = false;
            clearChangedToolStripSeparator.Visible = false;
            secureFileToolStripMenuItem.Visible = false;
            secureProjectSettingsToolStripMenuItem.Visible = false;
            secureProjectToolStripSeparator.Visible = false;
            showLogToolStripMenuItem.Visible = false;

            // The count separates single-item menus from multi-item menus. With no resource under
            // the click, only the "New" and refresh items can appear.
            List<IExplorerResource> list = GetSelectedResources();
            bool isOwner = false;
            if (contextMenuResource != null)
            {
                isOwner = contextMenuResource.IsOwner;
                // Project settings show for any project file. Only the owner gets the
                // secure-project item, which changes to the secure settings item once the file is
                // secure.
                if (contextMenuResource.IsProjectType)
                {
                    projectSettingsToolStripMenuItem.Visible = true;
                    if (isOwner)
                    {
                        secureFileToolStripMenuItem.Visible = !contextMenuResource.IsSecureFile;
                        secureProjectSettingsToolStripMenuItem.Visible = contextMenuResource.IsSecureFile;
                        secureProjectToolStripSeparator.Visible = true;
                    }
                }
                if (IsBolded(contextMenuResource))
                {
                    clearBoldToolStripMenuItem.Visible = true;
                    clearChangedToolStripSeparator.Visible = true;
                }
                activateToolStripSeparator.Visible = true;
            }
            // The "New" submenu depends on edit rights on selectedResource, not on the resource
            // under the click.
            if (this.selectedResource != null && this.selectedResource.HasEditRights)
            {
                newToolStripMenuItem.Visible = true;
                newToolStripSeparator.Visible = true;
            }
            // Single selection: shows viewer, open, properties, download and log items. It adds
            // mail for non-owners, delete/publish/overwrite for owners, overwrite for shared
            // files, and access rights for folders.
            if (contextMenuResource != null && list.Count == 1)
            {
                if (explorerMode == EXPLORER_MODE.BROWSE && contextMenuResource.IsViewable)
                {
                    createMonitorToolStripMenuItem.Text = contextMenuResource.OpenViewerDescriptor;
                    createMonitorToolStripMenuItem.Visible = true;
                    if (contextMenuResource.IsProjectType)
                    {
                        addToPortfolioToolStripMenuItem.Visible = true;
                    }
                }
                // Non-owners with a known manager email get the mail item, with #manager# replaced
                // by that email.
                if (!isOwner)
                {
                    string ownerEmail = contextMenuResource.OwnerEmail;
                    if (!string.IsNullOrEmpty(ownerEmail))
                    {
                        mailToolStripMenuItem.Text = mailMenuText.Replace("#manager#", ownerEmail);
                        mailToolStripMenuItem.Visible = true;
                        mailToolStripSeparator.Visible = true;
                    }
                }

                // A null ActivateDescriptor means the resource cannot be opened, so the Open item
                // stays hidden.
                string desc = contextMenuResource.ActivateDescriptor;
                if (desc != null)
                {
                    activateToolStripMenuItem.Text = desc;
                    activateToolStripMenuItem.Visible = true;
                }
                else
                {
                    activateToolStripMenuItem.Visible = false;
                }
                activateToolStripSeparator.Visible = true;

                propertiesToolStripSeparator.Visible = true;
                propertiesToolStripMenuItem.Visible = true;
                downloadToolStripMenuItem.Text = downloadMenuText.Replace("#resource#", contextMenuResource.Name);
                downloadToolStripMenuItem.Visible = true;
                resourceToolStripSeparator.Visible = true;
                showLogToolStripMenuItem.Visible = true;

                // Owners see Delete only with delete rights. Publish and Overwrite apply only to
                // files.
                if (isOwner)
                {
                    deleteToolStripMenuItem.Visible = contextMenuResource.HasDeleteRights;
                    resourceToolStripSeparator.Visible = true;

                    if (contextMenuResource.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE)
                    {
                        publishToolStripMenuItem.Text = publishMenuText.Replace("#resource#", contextMenuResource.Name);
                        publishToolStripMenuItem.Visible = true;

                        copyToolStripMenuItem.Text = copyMenuText.Replace("#resource#", contextMenuResource.Name);
                        copyToolStripMenuItem.Visible = true;
                    }
                }

                else if (contextMenuResource.IsShared && contextMenuResource.ResourceType == ExplorerControl.RESOURCE_TYPES.FILE)
                {
                    resourceToolStripSeparator.Visible = true;
                    copyToolStripMenuItem.Text = copyMenuText.Replace("#resource#", contextMenuResource.Name);
                    copyToolStripMenuItem.Visible = true;
                }

                // Access rights are offered only on folders whose user may edit them.
                if (contextMenuResource.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER && contextMenuResource.HasEditAccessRights)
                {
                    accessRightsToolStripMenuItem.Visible = true;
                }
            }
            else if (contextMenuResource != null && list.Count > 1)
            {
                // Multiple selection: the Open item gets the fixed text "Open", and the #resource#
                // placeholder in the download text is replaced with nothing. The viewer and delete
                // items still follow the first resource's rights and ownership.
                if (explorerMode == EXPLORER_MODE.BROWSE && contextMenuResource.IsViewable)
                {
                    createMonitorToolStripMenuItem.Text = contextMenuResource.OpenViewerDescriptor;
                    createMonitorToolStripMenuItem.Visible = true;
                    if (contextMenuResource.IsProjectType)
                    {
                        addToPortfolioToolStripMenuItem.Visible = true;
                    }
                }
                activateToolStripMenuItem.Text = "Open";
                activateToolStripMenuItem.Visible = true;
                activateToolStripSeparator.Visible = true;

                downloadToolStripMenuItem.Text = downloadMenuText.Replace("#resource#", string.Empty);
                downloadToolStripMenuItem.Visible = true;
                resourceToolStripSeparator.Visible = true;
                
                if (isOwner)
                {
                    deleteToolStripMenuItem.Visible = contextMenuResource.HasDeleteRights;
                    resourceToolStripSeparator.Visible = contextMenuResource.HasDeleteRights;
                }
            }   
            
            // Customization
            if (!this.SupportAccessRights) this.accessRightsToolStripMenuItem.Visible = false;
            // These run after the rights logic, so a Support* switch set to false always wins.
            if (!this.SupportAddToPortfolio) this.addToPortfolioToolStripMenuItem.Visible = false;
            if (!this.SupportCopy) this.copyToolStripMenuItem.Visible = false;
            if (!this.SupportDelete) this.deleteToolStripMenuItem.Visible = false;
            if (!this.SupportDownload) this.downloadToolStripMenuItem.Visible = false;
            if (!this.SupportMail)
            {
                this.mailToolStripMenuItem.Visible = false;
                this.mailToolStripSeparator.Visible = false;
            }
            if (!this.SupportNew)
            {
                this.newToolStripMenuItem.Visible = false;
                this.newToolStripSeparator.Visible = false;
            }
            if (!this.SupportProjectSettings) this.projectSettingsToolStripMenuItem.Visible = false;
            if (!this.SupportProperties)
            {
                this.propertiesToolStripMenuItem.Visible = false;
                this.propertiesToolStripSeparator.Visible = false;
            }
            if (!this.SupportPublish) this.publishToolStripMenuItem.Visible = false;
            if (!this.SupportSecureFile)
            {
                this.secureFileToolStripMenuItem.Visible = false;
                this.secureProjectSettingsToolStripMenuItem.Visible = false;
                this.secureProjectToolStripSeparator.Visible = false;
            }
            if (!this.SupportVersioning)
            {
                this.showLogToolStripMenuItem.Visible = false;
                this.versioningToolStripSeparator.Visible = false;
            }
        }

        /// <summary>
        /// Clears the changed flag of every selected resource, then opens viewers for the same
        /// selection.
        /// </summary>
        private void createMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearChangedSelectedResources();
            OpenViewer();
        }

        private void clearBoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearChangedSelectedResources();
        }

        /// <summary>
        /// Opens each selected resource with createMonitor false, so files start Activate on a
        /// worker thread and folders are navigated to.
        /// </summary>
        private void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearChangedSelectedResources();

            foreach (IExplorerResource resource in GetSelectedResources())
            {
                ActivateItem(resource, false);
            }
        }

        /// <summary>
        /// Works on the selection computed now, whether from the list or from the tree.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteResources(GetSelectedResources());
        }

        private void workareaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateResource(ExplorerControl.RESOURCE_TYPES.FOLDER);
        }

        private void resourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateResource(ExplorerControl.RESOURCE_TYPES.FILE);
        }

        /// <summary>
        /// Uses the resource captured when the menu opened.
        /// </summary>
        private void publishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PublishResource(contextMenuResource);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OverwriteResource(contextMenuResource);
        }

        /// <summary>
        /// Downloads the current selection: one file through a save dialog, otherwise through a
        /// folder picker.
        /// </summary>
        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DownloadSelectedResources();
        }

        private void mailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (contextMenuResource != null)
            {
                contextMenuResource.SendMailToOwner();
            }
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResource(contextMenuResource, ExplorerControl.EditResourceMode.NORMAL);
        }

        private void accessRightsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditResource(contextMenuResource, ExplorerControl.EditResourceMode.ACCESS_RIGHTS);
        }
        
        private void projectSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowResourceSettings(contextMenuResource);
        }
        
        /// <summary>
        /// The menu refresh calls RefreshData(false). The toolbar button instead checks the
        /// connection and asks for a full refresh.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void secureFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateSecureFile(contextMenuResource);
        }

        private void secureProjectSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SecureProjectSettings(contextMenuResource);
        }

        private void showLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowResourceLog(contextMenuResource);
        }

        private void addToPortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddToPortfolio(GetSelectedResources());
        }

        private void contextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
        }

        /// <summary>
        /// Hooks that do nothing unless overridden by a subclass.
        /// </summary>
        protected virtual void ShowResourceSettings(IExplorerResource resource)
        {
        }

        protected virtual void AddToPortfolio(List<IExplorerResource> resources)
        {
        }

        protected virtual void ShowResourceLog(IExplorerResource resource)
        {
        }

        protected virtual void CreateSecureFile(IExplorerResource resource)
        {
        }

        protected virtual void SecureProjectSettings(IExplorerResource resource)
        {
        }
        #endregion

        #region Actions

        /// <summary>
        /// Folders are shown by selecting their tree node, which refills the list; nothing is
        /// opened. For files, the first selected list item's flag is cleared. Then either a viewer
        /// opens or Activate runs on a new thread, so the UI does not wait for the download.
        /// </summary>
        private void ActivateItem(IExplorerResource resource, bool createMonitor)
        {
            if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
            {
                treeView.SelectedNode = this.FindTreeNode(resource);
                return;
            }

            if (listView.SelectedItems.Count > 0)
            {
                ClearChangedListViewItem(listView.SelectedItems[0]);
            }

            if (createMonitor && resource.IsViewable)
            {
                this.OpenViewer(resource);
            }
            else
            {
                Thread thread = new Thread(new ParameterizedThreadStart(this.ActivateResourceWorker));
                thread.Start(resource);
            }
        }

        private void ActivateResourceWorker(object param)
        {
            IExplorerResource resource = (IExplorerResource)param;
            resource.Activate();
        }

        /// <summary>
        /// Opens viewers for the current selection, from the list or else from the tree.
        /// </summary>
        protected void OpenViewer()
        {
            this.OpenViewers(GetSelectedResources());
        }

        protected void OpenViewer(IExplorerResource resource)
        {
            List<IExplorerResource> list = new List<IExplorerResource>();
            list.Add(resource);
            this.OpenViewers(list);
        }

        /// <summary>
        /// Throws MissingMethodException unless a subclass overrides it. The viewer menu and list
        /// activation of viewable files both end up here.
        /// </summary>
        protected virtual void OpenViewers(List<IExplorerResource> resources)
        {
            throw new MissingMethodException();
        }


        protected virtual void OverwriteResource(IExplorerResource resource) { }

        /// <summary>
        /// The parent passed to the edit dialog is the selected tree folder. When the edited
        /// resource is that folder itself, its parent node is used instead, which is null for a
        /// root. The view is refreshed only when the dialog reports a change.
        /// </summary>
        private void EditResource(IExplorerResource resource, ExplorerControl.EditResourceMode mode)
        {
            if (treeView.SelectedNode == null)
            {
                MessageBoxes.InformationNoParentFolderSelected();
                return;
            }
            IExplorerResource parentResource = (IExplorerResource)treeView.SelectedNode.Tag;
            if (parentResource.ID == resource.ID)
            {
                parentResource = null;
                if (treeView.SelectedNode.Parent != null)
                {
                    parentResource = (IExplorerResource)treeView.SelectedNode.Parent.Tag;
                }
            }
            // The icon for the dialog uses the open or closed state of the selected tree node, and
            // the key is added to the cache if missing.
            Image image = smallImages.Images[GetImageKey(treeView.SelectedNode, resource)];

            switch (mode)
            {
                case EditResourceMode.NORMAL:
                    if (resource.Edit(parentResource, image))
                    {
                        RefreshData();
                    }
                    break;
                case EditResourceMode.ACCESS_RIGHTS:
                    if (resource.EditAccessRights(parentResource, image))
                    {
                        RefreshData();
                    }
                    break;
            }
        }

        protected virtual void MoveResources(List<IExplorerResource> resources, IExplorerResource parentResource) { }

        protected virtual void RenameResource(IExplorerResource resource, string newName) { }

        protected virtual void UpdateResource(IExplorerResource resource) { }
        protected virtual void UpdateResources(List<IExplorerResource> resources) { }

        /// <summary>
        /// Default answer is true, meaning the deletion went ahead.
        /// </summary>
        protected virtual bool DeleteResource(IExplorerResource resource, bool showGeneralConfirmation) { return true; }

        protected virtual void DeleteResources(List<IExplorerResource> resources) { }

        /// <summary>
        /// Refuses with an information message when no folder is selected in the tree. Otherwise
        /// the selected folder is the parent.
        /// </summary>
        protected virtual void CreateResource(ExplorerControl.RESOURCE_TYPES resourceType)
        {
            if (treeView.SelectedNode == null)
            {
                MessageBoxes.InformationNoParentFolderSelected();
                return;
            }

            CreateResource(resourceType, (IExplorerResource)treeView.SelectedNode.Tag);
        }

        /// <summary>
        /// A folder starts as a "New Folder" list item with no resource and is named in place. When
        /// the edit ends, AfterLabelEdit creates it under the tree's selected node, not under
        /// parentResource. A file is chosen in a multi-select dialog and imported without recursing
        /// into directories.
        /// </summary>
        protected virtual void CreateResource(ExplorerControl.RESOURCE_TYPES resourceType, IExplorerResource parentResource)
        {
            if (resourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
            {
                ListViewItem item = listView.Items.Add("New Folder");
                item.ImageKey = CLOSED_FOLDER_ICON;
                // The edit starts once the list has laid the new item out, in the focused list, so
                // that its edit box keeps the focus (under Mono a lost focus ends the edit).
                BeginInvoke(new MethodInvoker(delegate { listView.Focus(); item.BeginEdit(); }));
            }
            else
            {
                openFileDialog.Title = "Select file to import";
                openFileDialog.Filter = CreateResourceOpenFileDialogFilter;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    CreateResources(new List<string>(openFileDialog.FileNames), parentResource, false);
                }
            }
        }

        protected virtual void CreateResources(List<string> files, IExplorerResource parentResource, bool recurseDirectories) { }

        protected virtual void CreateFolder(string folderName, IExplorerResource parentResource) { }

        protected virtual void PublishResource(IExplorerResource resource)
        {
        }

        /// <summary>
        /// Clears the changed flags before starting. A single file goes to a save dialog. Folders
        /// and multiple items go to a folder picker and are written under their own names.
        /// </summary>
        private void DownloadSelectedResources()
        {
            List<IExplorerResource> selectedList = GetSelectedResources();
            if (selectedList.Count == 0)
            {
                return;
            }
            ClearChangedSelectedResources();
            if (selectedList.Count == 1 && selectedList[0].ResourceType == RESOURCE_TYPES.FILE)
            {
                DownloadResource(selectedList[0]);
            }
            else
            {
                DownloadResources(selectedList);
            }
        }

        /// <summary>
        /// Resets the shared cancel flag and current item before the worker starts, so a cancel
        /// left over from an earlier download does not stop this one.
        /// </summary>
        private void DownloadResources(List<IExplorerResource> resources)
        {
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            downloadingResource = null;
            downloadingCancelled = false;

            DownloadResourcesParam param = new DownloadResourcesParam();
            param.path = folderBrowserDialog.SelectedPath;
            param.resources = resources;
            Thread thread = new Thread(new ParameterizedThreadStart(DownloadResourcesWorker));
            thread.Start(param);
        }

        /// <summary>
        /// When the name has an MS Project extension, the project filter comes first and is
        /// therefore the dialog's default filter. Otherwise "All files" comes first.
        /// </summary>
        private void DownloadResource(IExplorerResource resource)
        {
            saveFileDialog.FileName = resource.Name;

            if (IOServices.IsMSProjectExtension(resource.Name))
            {
                saveFileDialog.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|" +
                    "*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;" +
                    "|All files|*.*";
            }
            else
            {
                saveFileDialog.Filter = "All files|*.*|MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|" +
                    "*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;";
            }
            saveFileDialog.DefaultExt = Path.GetExtension(resource.Name);
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            downloadingResource = null;
            downloadingCancelled = false;
            DownloadResourceParam param = new DownloadResourceParam();
            param.filename = saveFileDialog.FileName;
            param.resource = resource;
            param.showUI = true;
            Thread thread = new Thread(new ParameterizedThreadStart(DownloadResourceWorker));
            thread.Start(param);
        }
        
        /// <summary>
        /// Runs on a worker thread. Cancellation is checked before each top-level item. Names that
        /// would leave the chosen folder are skipped, and the first failed item stops the batch.
        /// </summary>
        private void DownloadResourcesWorker(object param)
        {
            DownloadResourcesParam downloadParam = (DownloadResourcesParam)param;
            downloadCount = 0;
            foreach (IExplorerResource resource in downloadParam.resources)
            {
                if (downloadingCancelled)
                    return;

                string filename = CombineDownloadPath(downloadParam.path, resource.Name);
                if (filename == null)
                    continue;
                if (!DownloadResource(resource, filename, true))
                    break;
            }
        }

        /// <summary>
        /// Thread entry for a single-file download. It shows progress UI as set in
        /// DownloadResourceParam.
        /// </summary>
        private void DownloadResourceWorker(object param)
        {
            DownloadResourceParam downloadParam = (DownloadResourceParam)param;
            this.DownloadResource(downloadParam.resource, downloadParam.filename, downloadParam.showUI);
        }

        /// <summary>
        /// Downloads a file, or creates a folder on disk and recurses into its children. Returns
        /// false on failure or cancellation. The cancel handler is attached only while Download
        /// runs. For example, a folder holding two files adds 3 to downloadCount.
        /// </summary>
        private bool DownloadResource(IExplorerResource resource, string filename, bool showUI)
        {
            downloadingResource = resource;

            if (resource.ResourceType == RESOURCE_TYPES.FILE)
            {
                resource.OnDownloadResourceCancelledEvent += OnDownloadResourceCancelledEvent;
                Boolean bSuccess = resource.Download(filename, showUI);
                resource.OnDownloadResourceCancelledEvent -= OnDownloadResourceCancelledEvent;
                if (!bSuccess)
                {
                    return false;
                }
            }
            else if (resource.ResourceType == RESOURCE_TYPES.FOLDER)
            {
                try
                {
                    // Creating the directory succeeds when it already exists, so downloading into
                    // an existing folder merges into it.
                    Directory.CreateDirectory(filename);
                }
                catch (Exception ex)
                {
                    MelnoTia.LiveProject.UI.MessageBoxes.GenericException("Download failed", ex.Message);
                    return false;
                } 
                List<IExplorerResource> list = resource.GetChildResources();
                foreach (IExplorerResource childResource in list)
                {
                    if (downloadingCancelled)
                        return false;

                    string childFilename = CombineDownloadPath(filename, childResource.Name);
                    if (childFilename == null)
                        continue;
                    if (!this.DownloadResource(childResource, childFilename, showUI))
                        return false;
                }
            }
            downloadCount++;
            return true;
        }

        private void OnDownloadResourceCancelledEvent(object sender, EventArgs e)
        {
            downloadingCancelled = true;
        }

        /// <summary>
        /// Returns the full path only if it lies inside folder, otherwise null. For example, folder
        /// C:\out with name "..\a.mpp" resolves to C:\a.mpp, which fails the prefix check. The
        /// trailing separator in the prefix keeps C:\outer from passing as inside C:\out. Invalid
        /// names are logged and give null.
        /// </summary>
        private static string CombineDownloadPath(string folder, string name)
        {
            try
            {
                string basePath = Path.GetFullPath(folder);
                string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
                if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    return null;
                return fullPath;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                return null;
            }
        }
        #endregion

        #region Data Source and Filter

        /// <summary>
        /// Checked by the refresh button before a full refresh. The default always passes.
        /// </summary>
        protected virtual bool CheckConnection()
        {
            return true;
        }

        /// <summary>
        /// Default returns no resources, which leaves the tree empty. Subclasses supply the data.
        /// </summary>
        protected virtual List<IExplorerResource> GetResources()
        {
            return new List<IExplorerResource>();
        }

        /// <summary>
        /// Gates Initialize and refresh(). When false, the UI stays disabled and the current view
        /// is kept.
        /// </summary>
        protected virtual bool IsDataAvailable
        {
            get { return true; }
        }

        #endregion

        #region Component States

        /// <summary>
        /// Records the selected tree resource and the first selected list resource, for reselection
        /// after the next rebuild. Off the UI thread it queues itself, so the values are saved
        /// later.
        /// </summary>
        protected void GetSelectedItems()
        {
            if (this.InvokeRequired)
            {
                GetSelectedItemsDeleg deleg = new GetSelectedItemsDeleg(GetSelectedItems);
                this.BeginInvoke(deleg);
                return;
            }

            if (treeView.SelectedNode != null)
            {
                selectedTreeNodeResource = (IExplorerResource)treeView.SelectedNode.Tag;
            }
            if (listView.SelectedItems.Count > 0)
            {
                selectedListViewResource = (IExplorerResource)listView.SelectedItems[0].Tag;
            }
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Reads ExplorerAutoRefreshTimeout on each start, so a changed value applies from the next
        /// start.
        /// </summary>
        protected void StartRefreshTimer()
        {
            refreshTimer.Interval = this.ExplorerAutoRefreshTimeout;
            refreshTimer.Start();
        }

        protected void StopRefreshTimer()
        {
            refreshTimer.Stop();
        }

        /// <summary>
        /// Stopping first restarts the interval from zero.
        /// </summary>
        protected void ResetRefreshTimer()
        {
            refreshTimer.Stop();
            StartRefreshTimer();
        }

        #endregion

        #region Drag Drop
        protected virtual void RefreshData()
        {
            RefreshData(false);
        }
        /// <summary>
        /// Hook that does nothing here. fullRefresh is true only from the toolbar refresh button.
        /// </summary>
        protected virtual void RefreshData(bool fullRefresh)
        {
        }

        /// <summary>
        /// Sets an effect only when the data offers a file-drop list. For other data the effect is
        /// left as it arrived.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// The drop target is the highlighted tree node, else a highlighted list folder, else the
        /// selected tree folder, else null. Dragged explorer resources are moved when the effect is
        /// Move. Otherwise the dropped file paths are imported with directory recursion.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            IExplorerResource parentResource = null;
            if (highlightedNode != null)
            {
                parentResource = (IExplorerResource)highlightedNode.Tag;
            }
            else if (highlightedItem != null && ((IExplorerResource)highlightedItem.Tag).ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
            {
                parentResource = (IExplorerResource)highlightedItem.Tag;
            }
            else if (treeView.SelectedNode != null)
            {
                parentResource = (IExplorerResource)treeView.SelectedNode.Tag;
            }

            ClearHighlighted();
    
            if (e.Data is ExplorerDataObject && currentDragDropEffect == DragDropEffects.Move)
            {
                MoveResources(((ExplorerDataObject)e.Data).Resources, parentResource);
                return;
            }

            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            CreateResources(new List<string>(files), parentResource, true);
        }

        /// <summary>
        /// Highlights the tree node or list folder under the cursor and clears the previous
        /// highlight when it changes. List files never get a highlight, so dropping on one falls
        /// back to the tree selection.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            if (sender == treeView)
            {
                Point pt = treeView.PointToClient(new Point(e.X, e.Y));
                TreeNode node = treeView.HitTest(pt).Node;
                if (node != null)
                {
                    node.BackColor = Color.LightBlue;
                    node.ForeColor = Color.White;
                    // The new node is colored before the old highlight is cleared, and
                    // ClearHighlighted clears only the stored node, so the new node keeps its
                    // colors.
                    if (highlightedNode != null && highlightedNode != node)
                    {
                        ClearHighlighted();
                    }

                    highlightedNode = node;
                }
            }
            else if (sender == listView)
            {
                Point pt = listView.PointToClient(new Point(e.X, e.Y));
                ListViewItem item = listView.HitTest(pt).Item;
                if (item != null)
                {
                    IExplorerResource resource = (IExplorerResource)item.Tag;
                    if (highlightedItem != null && highlightedItem != item)
                    {
                        ClearHighlighted();
                    }
                    if (resource.ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
                    {
                        item.BackColor = Color.LightBlue;
                        item.ForeColor = Color.White;
                        highlightedItem = item;
                    }
                }
            }
        }
        private void OnDragLeave(object sender, EventArgs e)
        {
            ClearHighlighted();
        }
        /// <summary>
        /// Restores the controls' own colors on both the highlighted node and the highlighted item
        /// and forgets them.
        /// </summary>
        private void ClearHighlighted()
        {
            if (highlightedNode != null)
            {
                highlightedNode.BackColor = treeView.BackColor;
                highlightedNode.ForeColor = treeView.ForeColor;
                highlightedNode = null;
            }
            if (highlightedItem != null)
            {
                highlightedItem.BackColor = listView.BackColor;
                highlightedItem.ForeColor = listView.ForeColor;
                highlightedItem = null;
            }
        }

        /// <summary>
        /// Starts an internal drag of the selected list items when moving is supported and the
        /// control is enabled. Both the tree and the list call it, but only list selections are
        /// dragged. DoDragDrop blocks until the drop ends.
        /// </summary>
        private void OnItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!this.SupportMove)
            {
                return;
            }
            if (!componentAccessEnabled)
            {
                return;
            }
            if (listView.SelectedItems.Count == 0)
            {
                return;
            }
            List<IExplorerResource> list = new List<IExplorerResource>();
            foreach (ListViewItem item in listView.SelectedItems)
            {
                list.Add((IExplorerResource)item.Tag);
            }
            explorerDataObject = new ExplorerDataObject(list);
            this.DoDragDrop(explorerDataObject, currentDragDropEffect);

        }

        private void OnGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = true;
        }

        /// <summary>
        /// Cancels the drag once the cursor leaves the control's bounds, so resources cannot be
        /// dropped onto other windows.
        /// </summary>
        private void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            Point pt = Cursor.Position;
            pt = this.PointToClient(pt);

            if (!this.ClientRectangle.Contains(pt))
            {
                e.Action = DragAction.Cancel;
            }
        }
        #endregion

        #region KeyDown and KeyUp

        /// <summary>
        /// Holding Ctrl switches the effect that later drags offer to Copy.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                currentDragDropEffect = DragDropEffects.Copy;
            }
            else
            {
                currentDragDropEffect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Any key release resets the drag effect to Move. Ctrl+A selects every list item. Delete
        /// without modifiers deletes the selection, which falls back to the tree node when the list
        /// has none selected.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            List<IExplorerResource> list = GetSelectedResources();
            currentDragDropEffect = DragDropEffects.Move;

            if (e.Modifiers != Keys.None)
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    SelectAllItems();
                }
            }
            else switch (e.KeyCode)
            {
                case Keys.Delete:
                    this.DeleteResources(list);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Asks for a full refresh, and only when CheckConnection succeeds.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            if (!this.CheckConnection())
            {
                return;
            }

            RefreshData(true);
        }

        /// <summary>
        /// No resource means a placeholder from "Create new folder". The folder is then created
        /// under the tree's selected node. Otherwise the resource is renamed.
        /// </summary>
        private void AfterLabelEdit(IExplorerResource resource, string label)
        {
            if (resource == null)
            {
                this.CreateFolder(label, (IExplorerResource)treeView.SelectedNode.Tag);
                return;
            }

            this.RenameResource(resource, label);
        }

        private void addNewFileToolStripButton_Click(object sender, EventArgs e)
        {
            CreateResource(ExplorerControl.RESOURCE_TYPES.FILE);
        }

        private void createNewFolderToolStripButton_Click(object sender, EventArgs e)
        {
            CreateResource(ExplorerControl.RESOURCE_TYPES.FOLDER);
        }

        /// <summary>
        /// The folder icons are disposed even during finalization. The timer, list and tree are
        /// disposed and set to null, which is why other methods check them for null or disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (smallOpenFolderIcon != null)
            {
                smallOpenFolderIcon.Dispose();
            }
            if (smallClosedFolderIcon != null)
            {
                smallClosedFolderIcon.Dispose();
            }
            if (disposing && (components != null))
            {
                if (refreshTimer != null)
                {
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }
                if (listView != null)
                {
                    listView.Dispose();
                    listView = null;
                }
                if (treeView != null)
                {
                    treeView.Dispose();
                    treeView = null;
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds the arguments for a batch download thread, since ParameterizedThreadStart passes a
        /// single object.
        /// </summary>
        private struct DownloadResourcesParam
        {
            public string path;
            public List<IExplorerResource> resources;
        }

        /// <summary>
        /// Holds the arguments for a single-file download thread, including whether the download
        /// shows its own UI.
        /// </summary>
        private struct DownloadResourceParam
        {
            public string filename;
            public IExplorerResource resource;
            public bool showUI;
        }
    }
}
