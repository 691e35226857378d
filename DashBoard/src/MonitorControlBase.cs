using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObraRo;
using LiveProjectRemoteClientLibrary;

namespace DashBoard
{
    /// <summary>
    /// Base of every viewer (project, Bugzilla). A viewer shows the data of its data managers
    /// (DMBs) inside a MonitorContainer. It loads them through DMB_InitializeAsync, listens to
    /// their events, and refreshes itself on the UI thread whenever their data changes. While a
    /// manager loads or downloads, a progress box shows in the top right corner; a viewer whose
    /// data is not valid shows its MonitorNotValid text instead of its content.
    /// </summary>
    public abstract class MonitorControlBase : UserControl
    {
        public enum PrintAction { PRINT, PREVIEW, PAGESETUP };

        public delegate void RestoringMonitorDeleg(MonitorControlBase sender, string monitorName, bool done);
        /// <summary>
        /// Tells the start-up screen which viewer is being restored (done false) and when its data
        /// has arrived (done true).
        /// </summary>
        public static event RestoringMonitorDeleg RestoringMonitorEvent;

        public static void SendRestoringMonitorEvent(MonitorControlBase sender, string monitorName, bool done)
        {
            if (RestoringMonitorEvent != null)
                RestoringMonitorEvent(sender, monitorName, done);
        }

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel errorPanel;
        protected System.Windows.Forms.LinkLabel monitorNotValidLabel;
        protected ProgressOverlayControl progressOverlayControl;
        protected RefreshToolStripButton refreshButton;

        private List<DataManagerBase> dmbs;
        private List<DataManagerBase> registeredDMBs = new List<DataManagerBase>();
        private MonitorContainer ownerMonitorContainer;
        private bool isMonitorValid = true;
        private string monitorNotValid = string.Empty;
        private Size initialSize;
        private int paintFrozen = 0;
        private bool refreshQueued = false;
        private bool readySent = false;
        private int refreshesPending = 0;
        private object refreshLock = new object();

        #region Constructors
        public MonitorControlBase()
        {
            InitializeComponent();
        }

        public MonitorControlBase(DataManagerBase DMB)
            : this()
        {
            if (DMB != null)
                DMBs = new List<DataManagerBase>(new DataManagerBase[] { DMB });
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.monitorNotValidLabel = new System.Windows.Forms.LinkLabel();
            this.progressOverlayControl = new ProgressOverlayControl();
            this.refreshButton = new RefreshToolStripButton();
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // monitorNotValidLabel
            // 
            this.monitorNotValidLabel.AutoSize = true;
            this.monitorNotValidLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.monitorNotValidLabel.Location = new System.Drawing.Point(10, 10);
            this.monitorNotValidLabel.Name = "monitorNotValidLabel";
            this.monitorNotValidLabel.TabIndex = 0;
            // 
            // errorPanel
            // 
            this.errorPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.errorPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.errorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorPanel.Controls.Add(this.monitorNotValidLabel);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.TabIndex = 0;
            this.errorPanel.Visible = false;
            // 
            // progressOverlayControl
            // 
            this.progressOverlayControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.progressOverlayControl.IsCancelAllowed = false;
            this.progressOverlayControl.Name = "progressOverlayControl";
            this.progressOverlayControl.TabIndex = 1;
            this.progressOverlayControl.Visible = false;
            // 
            // refreshButton
            // 
            this.refreshButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // MonitorControlBase
            // 
            this.Controls.Add(this.progressOverlayControl);
            this.Controls.Add(this.errorPanel);
            this.Name = "MonitorControlBase";
            this.Resize += new System.EventHandler(this.MonitorControlBase_Resize);
            this.errorPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnRegisterFromAllDMBs();
                if (refreshButton != null)
                {
                    refreshButton.Click -= new System.EventHandler(this.refreshButton_Click);
                    refreshButton.Dispose();
                    refreshButton = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        public abstract string MonitorType { get; }

        public virtual bool IsSupported
        {
            get { return true; }
        }

        /// <summary>
        /// The name the viewer goes by in tabs, window titles and menus.
        /// </summary>
        public virtual string MonitorMenuName
        {
            get
            {
                if (dmbs != null && dmbs.Count > 0 && dmbs[0] != null)
                    return dmbs[0].MonitorName;
                return string.Empty;
            }
        }

        /// <summary>
        /// The viewer's own menu items, merged into the main window's menu and shown as the
        /// context menu. Null when the viewer has none.
        /// </summary>
        protected virtual ContextMenuStrip MyMenus
        {
            get { return null; }
        }

        internal ContextMenuStrip MonitorMenus
        {
            get { return MyMenus; }
        }

        /// <summary>
        /// Setting a new list releases the managers of the old one (one reference each).
        /// </summary>
        protected List<DataManagerBase> DMBs
        {
            get { return dmbs; }
            set
            {
                if (dmbs != null && dmbs != value)
                {
                    foreach (DataManagerBase DMB in dmbs)
                    {
                        UnRegister(DMB);
                        DataManagerBase.Destuctor(DMB);
                    }
                }
                dmbs = value;
            }
        }

        public MonitorContainer OwnerMonitorContainer
        {
            get { return ownerMonitorContainer; }
        }

        /// <summary>
        /// Valid while it was not marked invalid and at least one manager holds valid data.
        /// </summary>
        public bool IsMonitorValid
        {
            get
            {
                if (!isMonitorValid || dmbs == null)
                    return false;
                foreach (DataManagerBase DMB in dmbs)
                {
                    if (DMB != null && DMB.IsValid)
                        return true;
                }
                return false;
            }
            set { isMonitorValid = value; }
        }

        /// <summary>
        /// The text shown while the viewer is not valid.
        /// </summary>
        protected string MonitorNotValid
        {
            get { return monitorNotValid; }
            set
            {
                monitorNotValid = value;
                monitorNotValidLabel.Text = value;
            }
        }

        public virtual bool IsAccountNeeded
        {
            get
            {
                if (dmbs != null)
                {
                    foreach (DataManagerBase DMB in dmbs)
                    {
                        if (DMB != null && DMB.IsAccountNeeded)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The size the viewer would like when it gets a window of its own.
        /// </summary>
        public Size InitialSize
        {
            get { return initialSize; }
            protected set { initialSize = value; }
        }

        /// <summary>
        /// Nesting counter for suppressing redraw. Only the first freeze turns redraw off and only
        /// the last unfreeze turns it back on and repaints.
        /// </summary>
        protected bool FreezePainting
        {
            get { return paintFrozen > 0; }
            set
            {
                if (value && IsHandleCreated && Visible)
                {
                    if (paintFrozen++ == 0)
                        MelnoTia.Windows.PInvokes.Win32.SetRedraw(Handle, false);
                }
                if (!value)
                {
                    if (paintFrozen == 0 || --paintFrozen != 0)
                        return;
                    MelnoTia.Windows.PInvokes.Win32.SetRedraw(Handle, true);
                    Invalidate(true);
                }
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Called once the viewer has its container: the toolbar items go to the container and the
        /// viewer's menu becomes its context menu.
        /// </summary>
        public virtual void Initialize(MonitorContainer owner)
        {
            ownerMonitorContainer = owner;
            // The handle lets the data managers' worker threads post to this control from now on.
            IntPtr handle = Handle;
            monitorNotValidLabel.Text = MonitorNotValid;
            if (owner != null)
                AddToolStrips();
            ContextMenuStrip menu = MyMenus;
            if (menu != null)
            {
                ContextMenuStrip = menu;
                menu.Opening += new System.ComponentModel.CancelEventHandler(menu_Opening);
                menu.Closed += new ToolStripDropDownClosedEventHandler(menu_Closed);
            }
        }

        /// <summary>
        /// Starts loading the data of every manager on worker threads. Managers that another
        /// viewer has loaded already are shown at once.
        /// </summary>
        public void DMB_InitializeAsync()
        {
            if (dmbs == null)
                return;
            readySent = false;
            foreach (DataManagerBase DMB in dmbs)
            {
                if (DMB == null || registeredDMBs.Contains(DMB))
                    continue;
                RegisterToDMBEventsPreInitialization(DMB);
                registeredDMBs.Add(DMB);
            }
            foreach (DataManagerBase DMB in dmbs)
            {
                if (DMB == null)
                    continue;
                if (DMB.IsDataLoaded)
                    QueueDataRefresh();
                else
                    DMB.InitializeAsync();
            }
        }

        protected virtual void RegisterToDMBEventsPreInitialization(DataManagerBase DMB)
        {
            DMB.DMDataModifiedEvent += new DataManagerBase.DMDataModifiedEventHandler(DMB_DMDataModifiedEvent);
            DMB.LoadingStartedEvent += new DataManagerBase.DataManagerEventHandler(DMB_LoadingStartedEvent);
            DMB.DownloadStartedEvent += new DataManagerBase.DataManagerEventHandler(DMB_DownloadStartedEvent);
            DMB.DownloadProgressEvent += new DataManagerBase.DownloadProgressEventHandler(DMB_DownloadProgressEvent);
            DMB.DataAvailabilityStatusEvent += new DataManagerBase.DataManagerEventHandler(DMB_DataAvailabilityStatusEvent);
        }

        protected virtual void UnRegisterFromDMBEvents(DataManagerBase DMB)
        {
            DMB.DMDataModifiedEvent -= new DataManagerBase.DMDataModifiedEventHandler(DMB_DMDataModifiedEvent);
            DMB.LoadingStartedEvent -= new DataManagerBase.DataManagerEventHandler(DMB_LoadingStartedEvent);
            DMB.DownloadStartedEvent -= new DataManagerBase.DataManagerEventHandler(DMB_DownloadStartedEvent);
            DMB.DownloadProgressEvent -= new DataManagerBase.DownloadProgressEventHandler(DMB_DownloadProgressEvent);
            DMB.DataAvailabilityStatusEvent -= new DataManagerBase.DataManagerEventHandler(DMB_DataAvailabilityStatusEvent);
        }

        private void UnRegister(DataManagerBase DMB)
        {
            if (DMB != null && registeredDMBs.Remove(DMB))
                UnRegisterFromDMBEvents(DMB);
        }

        private void UnRegisterFromAllDMBs()
        {
            foreach (DataManagerBase DMB in new List<DataManagerBase>(registeredDMBs))
            {
                UnRegister(DMB);
            }
        }

        /// <summary>
        /// Stops listening to the managers and releases them; the viewer is being closed.
        /// </summary>
        internal void Cleanup()
        {
            DMBs = null;
        }
        #endregion

        #region Data manager events
        /// <summary>
        /// Runs the call on the UI thread. Calls for a disposed viewer are dropped.
        /// </summary>
        private void OnUIThread(MethodInvoker call)
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(call);
                }
                catch (InvalidOperationException)
                {
                    // The handle went away while closing.
                }
            }
            else
                call();
        }

        private void DMB_LoadingStartedEvent(DataManagerBase DM)
        {
            OnUIThread(delegate { LoadingStarted(DM); });
        }

        private void DMB_DownloadStartedEvent(DataManagerBase DM)
        {
            OnUIThread(delegate { DownloadStarted(DM); });
        }

        private void DMB_DownloadProgressEvent(DataManagerBase sender, int percentComplete, long bytesTransferred, long bytesTotal)
        {
            OnUIThread(delegate
            {
                progressOverlayControl.SecondaryText = percentComplete + "% (" + CommonFunctions.GetSizeString(bytesTransferred) + ")";
            });
        }

        private void DMB_DataAvailabilityStatusEvent(DataManagerBase DM)
        {
            OnUIThread(delegate { refreshButton.OnDataAvailabilityStatusEvent(DM.Source); });
        }

        private void DMB_DMDataModifiedEvent(DataEncapsulator source)
        {
            QueueDataRefresh();
        }

        /// <summary>
        /// Several managers may report at once; one refresh on the UI thread covers them all.
        /// </summary>
        private void QueueDataRefresh()
        {
            lock (refreshLock)
            {
                if (refreshQueued)
                    return;
                refreshQueued = true;
            }
            OnUIThread(DataRefresh);
        }

        private void DataRefresh()
        {
            lock (refreshLock)
            {
                refreshQueued = false;
            }
            if (dmbs == null)
                return;
            bool allLoaded = true;
            foreach (DataManagerBase DMB in dmbs)
            {
                if (DMB != null && !DMB.IsDataLoaded && !DMB.Disposed)
                    allLoaded = false;
            }
            if (allLoaded)
                progressOverlayControl.Visible = false;
            refresh();
            if (allLoaded && !readySent)
            {
                readySent = true;
                SendRestoringMonitorEvent(this, MonitorMenuName, true);
                if (ownerMonitorContainer != null)
                    ownerMonitorContainer.SetMonitorReady();
            }
        }

        protected virtual void LoadingStarted(DataManagerBase DM)
        {
            ShowProgress(LoadDescriptor(DM));
        }

        protected virtual void DownloadStarted(DataManagerBase DM)
        {
            ShowProgress(DownloadDescriptor(DM));
        }

        protected virtual string LoadDescriptor(DataManagerBase DM)
        {
            return "Loading data for:" + Environment.NewLine + DM.MonitorName;
        }

        protected virtual string DownloadDescriptor(DataManagerBase DM)
        {
            return "Downloading data from:" + Environment.NewLine + DM.MonitorName;
        }

        private void ShowProgress(string text)
        {
            progressOverlayControl.MainText = text;
            progressOverlayControl.SecondaryText = string.Empty;
            progressOverlayControl.Location = new Point(ClientSize.Width - progressOverlayControl.Width, 0);
            progressOverlayControl.Visible = true;
            progressOverlayControl.BringToFront();
        }
        #endregion

        #region Validity
        /// <summary>
        /// Shows the viewer's content. Viewers override refresh and call the SetMonitor methods.
        /// </summary>
        public virtual void refresh()
        {
            if (IsMonitorValid)
                SetMonitorValid();
            else
                SetMonitorInvalid();
        }

        protected void SetMonitorValid()
        {
            errorPanel.Visible = false;
        }

        protected void SetMonitorInvalid()
        {
            monitorNotValidLabel.Text = MonitorNotValid;
            ShowErrorPanel();
        }

        protected void SetMonitorNotSupported()
        {
            monitorNotValidLabel.LinkArea = new LinkArea(0, 0);
            monitorNotValidLabel.Text = "This viewer is not supported by your current LiveProject license." + Environment.NewLine +
                "Please upgrade LiveProject to use it again.";
            ShowErrorPanel();
        }

        private void ShowErrorPanel()
        {
            errorPanel.Size = new Size(monitorNotValidLabel.Width + 20, monitorNotValidLabel.Height + 20);
            CommonFunctions.CenterControl(this, errorPanel);
            errorPanel.Visible = true;
            errorPanel.BringToFront();
        }

        private void MonitorControlBase_Resize(object sender, EventArgs e)
        {
            if (errorPanel != null && errorPanel.Visible)
                CommonFunctions.CenterControl(this, errorPanel);
        }
        #endregion

        #region Toolbar and menus
        /// <summary>
        /// Puts the viewer's toolbar items in its container. Viewers add their own first and then
        /// call this, so refresh comes last.
        /// </summary>
        public virtual void AddToolStrips()
        {
            OwnerMonitorContainer.AddToolStrip(refreshButton);
        }

        private void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuOpening(true);
        }

        private void menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ContextMenuClosed(true);
        }

        /// <summary>
        /// Called before the viewer's menu shows: context is true for the right-click menu and
        /// false when it shows inside the main window's menu.
        /// </summary>
        public virtual void ContextMenuOpening(bool context)
        {
        }

        public virtual void ContextMenuClosed(bool context)
        {
        }

        /// <summary>
        /// Closes the viewer's menu wherever it is showing, before a dialog opens from it.
        /// </summary>
        protected void CloseContextMenu()
        {
            if (ContextMenuStrip != null && ContextMenuStrip.Visible)
                ContextMenuStrip.Close();
            if (ownerMonitorContainer != null)
                ownerMonitorContainer.CloseMonitorMenu();
        }

        protected virtual void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        public virtual void Search()
        {
        }
        #endregion

        #region Refresh button
        private void refreshButton_Click(object sender, EventArgs e)
        {
            if (dmbs == null || dmbs.Count == 0)
                return;
            refreshButton.Enabled = false;
            List<DataManagerBase> list = new List<DataManagerBase>(dmbs);
            refreshesPending = list.Count;
            foreach (DataManagerBase DMB in list)
            {
                DMB.RefreshAsync(this, false, new DataManagerBase.RefreshCompletedEventHandler(DMB_RefreshCompleted));
            }
        }

        private void DMB_RefreshCompleted(DataManagerBase sender, bool result, bool dataChanged)
        {
            if (System.Threading.Interlocked.Decrement(ref refreshesPending) <= 0)
                refreshButton_RefreshCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Ends a refresh started with the refresh button; may be called from any thread.
        /// </summary>
        protected void refreshButton_RefreshCompleted(object sender, EventArgs e)
        {
            OnUIThread(delegate
            {
                if (refreshButton != null)
                    refreshButton.Enabled = true;
                refresh();
            });
        }
        #endregion

        #region Printing
        protected virtual void Print(PrintAction action)
        {
        }

        /// <summary>
        /// A print request from another program.
        /// </summary>
        public virtual void Print(PrintProjectRequestArgs args)
        {
        }

        public void Print()
        {
            Print(PrintAction.PRINT);
        }

        public void PrintPreview()
        {
            Print(PrintAction.PREVIEW);
        }

        public void PrintPageSetup()
        {
            Print(PrintAction.PAGESETUP);
        }
        #endregion

        #region Maintain monitor
        /// <summary>
        /// The base keeps nothing of its own; viewers write their type name and their settings.
        /// </summary>
        public virtual void StoreMonitor(ArrayList AL)
        {
        }

        public virtual int RestoreMonitor(ArrayList AL, int index)
        {
            return index;
        }
        #endregion

        /// <summary>
        /// The toolbar's refresh button. It shows whether the data came from its source, from a
        /// cached copy, or is not available.
        /// </summary>
        protected class RefreshToolStripButton : ToolStripButton
        {
            public RefreshToolStripButton()
            {
                Text = "Refresh";
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                Image = Properties.Resources.GreenLight;
                ToolTipText = "Reload the data shown in this viewer.";
            }

            public void DoClick()
            {
                PerformClick();
            }

            public void OnDataAvailabilityStatusEvent(DataEncapsulator source)
            {
                DataEncapsulator.DataAvailabilityStates state = source == null ? DataEncapsulator.DataAvailabilityStates.UNINITIALIZED : source.Availability;
                switch (state)
                {
                    case DataEncapsulator.DataAvailabilityStates.CACHED:
                        Image = Properties.Resources.YellowLight;
                        ToolTipText = "The source is not available: a cached copy of the data is shown." + Environment.NewLine + "Click to reload the data.";
                        break;
                    case DataEncapsulator.DataAvailabilityStates.UNAVAILABLE:
                        Image = Properties.Resources.RedLight;
                        ToolTipText = "The data is not available." + Environment.NewLine + "Click to try again.";
                        break;
                    default:
                        Image = Properties.Resources.GreenLight;
                        ToolTipText = "Reload the data shown in this viewer.";
                        break;
                }
            }
        }
    }
}
