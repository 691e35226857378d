using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Holds one viewer (MonitorControlBase) with its toolbar. The container sits in a tab of the
    /// main window, which then shows the toolbar items in its own toolbar, or in a MonitorForm of
    /// its own ("detached"), which shows the container's toolbar. The controller keeps the list of
    /// containers and stores them between runs through StoreMonitorForm and
    /// RestoreMonitorContainer.
    /// </summary>
    public class MonitorContainer : UserControl
    {
        public delegate void MonitorEventHandler(MonitorContainer MC);

        /// <summary>
        /// The viewer asks to be closed; the controller cleans it up and disposes it.
        /// </summary>
        public event MonitorEventHandler MonitorClosingEvent;
        /// <summary>
        /// The viewer's title changed.
        /// </summary>
        public event MonitorEventHandler MonitorChangedEvent;
        /// <summary>
        /// The viewer's data has arrived for the first time.
        /// </summary>
        public event MonitorEventHandler MonitorReadyEvent;
        /// <summary>
        /// The container leaves its window and wants a tab in the main window.
        /// </summary>
        public event MonitorEventHandler AttachMonitorEvent;
        /// <summary>
        /// The container leaves the main window for a window of its own.
        /// </summary>
        public event MonitorEventHandler DetachMonitorEvent;

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton detachToolStripButton;
        private ToolStripButton printToolStripButton;
        private ToolStripButton closeToolStripButton;
        private ToolStripButton exitToolStripButton;
        private ToolStripDropDownButton windowsToolStripDropDownButton;
        private ToolStripMenuItem tileToolStripMenuItem;
        private ToolStripMenuItem cascadeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;

        private MonitorControlBase monitor;
        private MonitorForm ownerMonitorForm;
        private bool isMonitorReady = false;
        private List<ToolStripItem> mergedToolStripItems;
        private ToolStripMenuItem mergedMenuItem;
        private List<ToolStripItem> mergedMenuItems;
        private ToolStripSeparator mergedSeparator;

        /// <summary>
        /// A restored container is made with a null monitor; RestoreMonitorContainer creates it.
        /// </summary>
        public MonitorContainer(MonitorControlBase monitor, DashboardOrganiserForm organizer)
        {
            InitializeComponent();
            if (monitor != null)
                SetMonitor(monitor);
            UpdateToolStripButtons();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.detachToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.windowsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detachToolStripButton,
            this.printToolStripButton,
            this.closeToolStripButton,
            this.windowsToolStripDropDownButton,
            this.exitToolStripButton,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(600, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // detachToolStripButton
            // 
            this.detachToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.detachToolStripButton.Name = "detachToolStripButton";
            this.detachToolStripButton.Text = "Detach";
            this.detachToolStripButton.Click += new System.EventHandler(this.detachToolStripButton_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.ToolTipText = "Print this viewer.";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Text = "Close";
            this.closeToolStripButton.ToolTipText = "Close this viewer.";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // exitToolStripButton
            // 
            this.exitToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exitToolStripButton.Name = "exitToolStripButton";
            this.exitToolStripButton.Text = "Exit";
            this.exitToolStripButton.ToolTipText = "Exit LiveProject.";
            // 
            // windowsToolStripDropDownButton
            // 
            this.windowsToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.windowsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tileToolStripMenuItem,
            this.cascadeToolStripMenuItem});
            this.windowsToolStripDropDownButton.Name = "windowsToolStripDropDownButton";
            this.windowsToolStripDropDownButton.Text = "Windows";
            // 
            // tileToolStripMenuItem
            // 
            this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
            this.tileToolStripMenuItem.Text = "Tile Viewer Windows";
            this.tileToolStripMenuItem.Click += new System.EventHandler(this.tileToolStripMenuItem_Click);
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Text = "Cascade Viewer Windows";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // MonitorContainer
            // 
            this.Controls.Add(this.toolStrip1);
            this.Name = "MonitorContainer";
            this.Size = new System.Drawing.Size(600, 400);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties
        public MonitorControlBase Monitor
        {
            get { return monitor; }
        }

        public string MonitorName
        {
            get { return monitor != null ? monitor.MonitorMenuName : string.Empty; }
        }

        public bool IsProjectMonitor
        {
            get { return monitor is MonitorControlProjectBase; }
        }

        public bool IsBugzillaMonitor
        {
            get { return monitor != null && monitor.MonitorType == "Bugzilla"; }
        }

        public bool IsAccountNeeded
        {
            get { return monitor != null && monitor.IsAccountNeeded; }
        }

        /// <summary>
        /// True once the viewer's data has arrived.
        /// </summary>
        public bool IsMonitorReady
        {
            get { return isMonitorReady; }
        }

        /// <summary>
        /// The window holding this container, or null while it sits in the main window.
        /// </summary>
        public MonitorForm OwnerMonitorForm
        {
            get { return ownerMonitorForm; }
            set
            {
                ownerMonitorForm = value;
                UpdateToolStripButtons();
            }
        }
        #endregion

        private void SetMonitor(MonitorControlBase newMonitor)
        {
            monitor = newMonitor;
            monitor.Dock = DockStyle.Fill;
            Controls.Add(monitor);
            // In front of the tool strip, so it docks last and fills what the strip leaves.
            monitor.BringToFront();
        }

        /// <summary>
        /// The viewer anchors itself when it initializes, which undocks it; it fills the container
        /// again at each layout, in a tab or a window of its own.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            if (monitor != null)
                monitor.Dock = DockStyle.Fill;
            base.OnLayout(e);
        }

        internal void SetMonitorReady()
        {
            isMonitorReady = true;
            if (MonitorReadyEvent != null)
                MonitorReadyEvent(this);
        }

        /// <summary>
        /// The viewer sets the text to its title; listeners update tab and window names.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (MonitorChangedEvent != null)
                MonitorChangedEvent(this);
        }

        public void AttachExitHandlerFunction(EventHandler exitHandler)
        {
            exitToolStripButton.Click += exitHandler;
        }

        #region Closing
        /// <summary>
        /// Closes the viewer. A window of its own goes with it.
        /// </summary>
        public new void Close()
        {
            MonitorForm form = ownerMonitorForm;
            if (MonitorClosingEvent != null)
                MonitorClosingEvent(this);
            if (form != null && !form.IsDisposed)
                form.Dispose();
        }

        /// <summary>
        /// Releases the viewer's data before the container is disposed.
        /// </summary>
        public void Cleanup()
        {
            if (monitor != null)
                monitor.Cleanup();
        }

        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Attach and detach
        private void detachToolStripButton_Click(object sender, EventArgs e)
        {
            if (ownerMonitorForm == null)
                Detach();
            else
                Attach();
        }

        /// <summary>
        /// Moves the container from its tab to a window of its own.
        /// </summary>
        public void Detach()
        {
            if (ownerMonitorForm != null)
                return;
            if (DetachMonitorEvent != null)
                DetachMonitorEvent(this);
            if (Parent != null)
                Parent.Controls.Remove(this);
            ShowToolStrip();
            MonitorForm form = new MonitorForm(this);
            form.StartupVisible = true;
            form.ShowMonitor();
        }

        /// <summary>
        /// Moves the container from its window back to a tab of the main window.
        /// </summary>
        public void Attach()
        {
            MonitorForm form = ownerMonitorForm;
            if (form == null)
                return;
            form.Controls.Remove(this);
            OwnerMonitorForm = null;
            if (AttachMonitorEvent != null)
                AttachMonitorEvent(this);
            form.Dispose();
        }

        /// <summary>
        /// Lines the viewer windows up from this one down and across the screen.
        /// </summary>
        private void tileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DashboardController.TileMonitorsMenu(this);
        }

        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DashboardController.CascadeMonitorsMenu(this);
        }

        private void UpdateToolStripButtons()
        {
            bool detached = ownerMonitorForm != null;
            detachToolStripButton.Text = detached ? "Attach" : "Detach";
            detachToolStripButton.ToolTipText = detached ? "Show this viewer in a tab of the main window." : "Show this viewer in a window of its own.";
            closeToolStripButton.Visible = detached;
            windowsToolStripDropDownButton.Visible = detached;
            exitToolStripButton.Visible = detached;
            printToolStripButton.Visible = detached;
        }
        #endregion

        #region Tool strips and menus
        /// <summary>
        /// Adds a viewer item to the container's toolbar.
        /// </summary>
        public void AddToolStrip(ToolStripItem item)
        {
            toolStrip1.Items.Add(item);
        }

        /// <summary>
        /// Moves the toolbar items into the main window's toolbar, in order.
        /// </summary>
        public void AddToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
        {
            if (mergedToolStripItems != null)
                return;
            mergedToolStripItems = new List<ToolStripItem>();
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                mergedToolStripItems.Add(item);
            }
            // Removed before adding: an item belongs to one strip, and Mono does not take it out
            // of the old one by itself.
            foreach (ToolStripItem item in mergedToolStripItems)
            {
                toolStrip1.Items.Remove(item);
                toolStrip.Items.Add(item);
            }
        }

        /// <summary>
        /// Moves the items back from the main window's toolbar.
        /// </summary>
        public void RemoveToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
        {
            if (mergedToolStripItems == null)
                return;
            foreach (ToolStripItem item in mergedToolStripItems)
            {
                toolStrip.Items.Remove(item);
                if (!item.IsDisposed)
                    toolStrip1.Items.Add(item);
            }
            mergedToolStripItems = null;
        }

        public void HideToolStrip()
        {
            toolStrip1.Visible = false;
        }

        public void ShowToolStrip()
        {
            toolStrip1.Visible = true;
        }

        /// <summary>
        /// Shows the viewer's menu items inside a main window menu while it is open.
        /// </summary>
        public void AddMonitorToolStripItems(ToolStripMenuItem menuItem)
        {
            ContextMenuStrip menu = monitor != null ? monitor.MonitorMenus : null;
            if (menu == null || mergedMenuItems != null)
                return;
            mergedMenuItem = menuItem;
            mergedMenuItems = new List<ToolStripItem>();
            foreach (ToolStripItem item in menu.Items)
            {
                mergedMenuItems.Add(item);
            }
            if (mergedMenuItems.Count > 0 && menuItem.DropDownItems.Count > 0)
            {
                mergedSeparator = new ToolStripSeparator();
                menuItem.DropDownItems.Add(mergedSeparator);
            }
            foreach (ToolStripItem item in mergedMenuItems)
            {
                menu.Items.Remove(item);
                menuItem.DropDownItems.Add(item);
            }
        }

        public void RemoveMonitorToolStripItems(ToolStripMenuItem menuItem)
        {
            if (mergedMenuItems == null)
                return;
            if (mergedSeparator != null)
            {
                menuItem.DropDownItems.Remove(mergedSeparator);
                mergedSeparator.Dispose();
                mergedSeparator = null;
            }
            ContextMenuStrip menu = monitor.MonitorMenus;
            foreach (ToolStripItem item in mergedMenuItems)
            {
                menuItem.DropDownItems.Remove(item);
                menu.Items.Add(item);
            }
            // Mono closes the menu (and so comes here) from inside a mouse click on one of these
            // items and then reads the item's Parent, which a move leaves empty until the new strip
            // is laid out.
            menu.PerformLayout();
            mergedMenuItems = null;
            mergedMenuItem = null;
        }

        public void MonitorMenuOpening()
        {
            if (monitor != null)
                monitor.ContextMenuOpening(false);
        }

        public void MonitorMenuClosed()
        {
            if (monitor != null)
                monitor.ContextMenuClosed(false);
        }

        internal void CloseMonitorMenu()
        {
            if (mergedMenuItem != null)
                mergedMenuItem.HideDropDown();
        }
        #endregion

        #region Viewer commands
        public void Print()
        {
            if (monitor != null)
                monitor.Print();
        }

        public void PrintPreview()
        {
            if (monitor != null)
                monitor.PrintPreview();
        }

        public void PrintPageSetup()
        {
            if (monitor != null)
                monitor.PrintPageSetup();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            if (FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                Print();
        }

        public void Search()
        {
            if (monitor != null)
                monitor.Search();
        }
        #endregion

        #region Window sizes and options
        public Size GetMinimumSize()
        {
            return monitor != null ? monitor.MinimumSize : Size.Empty;
        }

        public Size GetMaximumSize()
        {
            return monitor != null ? monitor.MaximumSize : Size.Empty;
        }

        /// <summary>
        /// The viewer's wished size plus the toolbar.
        /// </summary>
        public Size GetInitialSize()
        {
            Size size = monitor != null ? monitor.InitialSize : Size;
            return new Size(size.Width, size.Height + toolStrip1.Height);
        }

        /// <summary>
        /// The window options page, only while the container has a window of its own.
        /// </summary>
        public MonitorFormSetupControl GetOptionTab()
        {
            if (ownerMonitorForm == null)
                return null;
            return ownerMonitorForm.GetOptionTab();
        }

        public void HandleOptionOK(MonitorFormSetupControl optionTab)
        {
            if (ownerMonitorForm != null && optionTab != null)
                ownerMonitorForm.HandleOptionOK(optionTab);
        }
        #endregion

        #region Store and restore
        /// <summary>
        /// Appends this container's record: the type name, the window's record when it has one,
        /// then the viewer's record.
        /// </summary>
        public void StoreMonitorForm(ArrayList AL)
        {
            AL.Add(GetType().ToString());
            if (ownerMonitorForm != null)
                ownerMonitorForm.StoreMonitorForm(AL);
            monitor.StoreMonitor(AL);
        }

        /// <summary>
        /// Reads a record written by StoreMonitorForm and creates the viewer of the stored type;
        /// the caller starts loading the viewers it keeps. Returns the index after the record, or
        /// index when the record is not a container's.
        /// </summary>
        public int RestoreMonitorContainer(ArrayList AL, int index)
        {
            int i = index;
            if (AL[i++].ToString() != GetType().ToString())
                return index;

            MonitorForm form = null;
            if (AL[i].ToString() == typeof(MonitorForm).ToString())
            {
                form = new MonitorForm(null);
                i = form.RestoreMonitorForm(AL, i);
            }

            Type monitorType = Type.GetType(AL[i].ToString(), true);
            MonitorControlBase newMonitor = (MonitorControlBase)Activator.CreateInstance(monitorType);
            i = newMonitor.RestoreMonitor(AL, i);
            SetMonitor(newMonitor);
            if (form != null)
                form.AddMonitor(this);
            return i;
        }
        #endregion
    }
}
