/*
 * Shows the bugs that one Bugzilla filter finds in one account as a read-only grid, with the
 * fields of a chosen bug in a second grid below it. A shared DataManagerBugzilla fetches the list;
 * when it reports new data, refresh copies the table, rewrites its dates to fit the account's
 * settings, and loads the copy into the grid. Double-clicking a row or using the menu fetches that
 * bug's details on a pool thread and hands them back to the UI thread. Column choices go to the
 * data manager, so Bugzilla is asked for exactly the shown columns. The account, filter and
 * columns are saved as tagged pairs in an ArrayList and read back the same way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ObraRo;
using MelnoTia.LiveProject.UI;
using TimeZoneInfo = ObraRo.TimeZoneInfo;

namespace DashBoard
{
    /// <summary>
    /// The Bugzilla viewer: the bugs one filter finds in one account, as a table coloured by bug
    /// status, with the details of the selected bug below it. The bug list comes from a shared
    /// DataManagerBugzilla, which asks Bugzilla for the columns shown here.
    /// </summary>
    public class MonitorControlBugzilla : MonitorControlBase
    {
        /// <summary>
        /// Tags for the saved state: ACCOUNT, FILTER and COLUMNS each come before one value, and
        /// ENDLIST (1000, far from the others) ends the record.
        /// </summary>
        private enum StoreEnumerations { ACCOUNT, FILTER, COLUMNS, ENDLIST = 1000 };

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer;
        private QuickDataGridViewBugzillaControl bugzillaGrid;
        private DataGridView bugDetailsGrid;
        private Label bugDetailsLabel;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem bugDetailsToolStripMenuItem;
        private ToolStripMenuItem configureToolStripMenuItem;
        private ToolStripMenuItem legendToolStripMenuItem;
        private ToolStripButton legendToolStripButton;
        private PrintDocument printDoc;
        private BugzillaPrinter bugzillaPrinter;

        private BugzillaAccount account;
        private BugzillaFilter filter;
        /// <summary>
        /// Starts with the default columns and is replaced when the user picks columns or a saved
        /// viewer is restored; it is always the list last passed to the data manager.
        /// </summary>
        private List<string> currentColumns = new List<string>(DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_BUGZILLA_COLUMNS));

        #region Constructors
        /// <summary>
        /// For a viewer restored by RestoreMonitor.
        /// </summary>
        public MonitorControlBugzilla()
        {
            // Leaves account, filter and data manager unset; RestoreMonitor fills them in and
            // builds the data manager once it reaches ENDLIST.
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor receives the data manager for this account and filter, so DMB is
        /// ready before the column set is sent to it.
        /// </summary>
        public MonitorControlBugzilla(BugzillaAccount account, BugzillaFilter filter)
            : base(DataManagerBugzilla.Creator(account, filter))
        {
            InitializeComponent();
            this.account = account;
            this.filter = filter;
            // Tells the data manager which columns to request from Bugzilla for this viewer.
            DMB.SetColumns(this, currentColumns);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.bugzillaGrid = new QuickDataGridViewBugzillaControl();
            this.bugDetailsGrid = new System.Windows.Forms.DataGridView();
            this.bugDetailsLabel = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bugDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.legendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.legendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printDoc = new System.Drawing.Printing.PrintDocument();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // bugzillaGrid
            // 
            this.bugzillaGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bugzillaGrid.Name = "bugzillaGrid";
            this.bugzillaGrid.ReadOnly = true;
            this.bugzillaGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.bugzillaGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.bugzillaGrid_CellDoubleClick);
            // 
            // bugDetailsLabel
            // 
            this.bugDetailsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bugDetailsLabel.Height = 20;
            this.bugDetailsLabel.Name = "bugDetailsLabel";
            this.bugDetailsLabel.Text = "Double-click a bug to see its details.";
            this.bugDetailsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bugDetailsGrid
            // 
            this.bugDetailsGrid.AllowUserToAddRows = false;
            this.bugDetailsGrid.AllowUserToDeleteRows = false;
            this.bugDetailsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.bugDetailsGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.bugDetailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bugDetailsGrid.Name = "bugDetailsGrid";
            this.bugDetailsGrid.ReadOnly = true;
            this.bugDetailsGrid.RowHeadersVisible = false;
            this.bugDetailsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.bugDetailsGrid_CellClick);
            this.bugDetailsGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.bugDetailsGrid_CellClick);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.bugzillaGrid);
            this.splitContainer.Panel2.Controls.Add(this.bugDetailsGrid);
            this.splitContainer.Panel2.Controls.Add(this.bugDetailsLabel);
            this.splitContainer.Size = new System.Drawing.Size(600, 400);
            this.splitContainer.SplitterDistance = 260;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bugDetailsToolStripMenuItem,
            this.configureToolStripMenuItem,
            this.legendToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // bugDetailsToolStripMenuItem
            // 
            this.bugDetailsToolStripMenuItem.Name = "bugDetailsToolStripMenuItem";
            this.bugDetailsToolStripMenuItem.Text = "Show bug &details";
            this.bugDetailsToolStripMenuItem.Click += new System.EventHandler(this.bugDetailsToolStripMenuItem_Click);
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.Text = "&Configure...";
            this.configureToolStripMenuItem.Click += new System.EventHandler(this.configureToolStripMenuItem_Click);
            // 
            // legendToolStripMenuItem
            // 
            this.legendToolStripMenuItem.Name = "legendToolStripMenuItem";
            this.legendToolStripMenuItem.Text = "&Legend...";
            this.legendToolStripMenuItem.Click += new System.EventHandler(this.legendToolStripButton_Click);
            // 
            // legendToolStripButton
            // 
            this.legendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.legendToolStripButton.Name = "legendToolStripButton";
            this.legendToolStripButton.Text = "Legend";
            this.legendToolStripButton.ToolTipText = "What the colours of the bugs mean.";
            this.legendToolStripButton.Click += new System.EventHandler(this.legendToolStripButton_Click);
            // 
            // printDoc
            // 
            this.printDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDoc_BeginPrint);
            this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
            // 
            // MonitorControlBugzilla
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "MonitorControlBugzilla";
            this.Size = new System.Drawing.Size(600, 400);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.errorPanel, 0);
            this.Controls.SetChildIndex(this.progressOverlayControl, 0);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

            this.bugzillaGrid.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_BUGZILLA_COLUMNS, currentColumns);
            this.InitialSize = new System.Drawing.Size(800, 600);
        }

        /// <summary>
        /// Clears contextMenuStrip1 after disposing it, so a second Dispose call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (contextMenuStrip1 != null)
                {
                    CommonFunctions.DisposeToolStrip(contextMenuStrip1);
                    contextMenuStrip1 = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Static Method
        /// <summary>
        /// Asks for the account and the filter of a new viewer; null when the user cancelled.
        /// </summary>
        public static List<MonitorControlBase> Setup()
        {
            // The using block disposes the dialog once the account and filter have been read from
            // it.
            using (SelectAccountAndFilterDialog dlg = new SelectAccountAndFilterDialog())
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return null;
                List<MonitorControlBase> monitors = new List<MonitorControlBase>();
                // Always a single viewer; the list form fits the shared Setup pattern of the
                // monitor types.
                monitors.Add(new MonitorControlBugzilla(dlg.Account, dlg.Filter));
                return monitors;
            }
        }
        #endregion

        #region Public Properties
        public override string MonitorType
        {
            get { return "Bugzilla"; }
        }

        public override bool IsSupported
        {
            get { return FeatureController.IsAllowed(FeatureController.FeatureType.BUGZILLA_FEATURE, false); }
        }

        public override string MonitorMenuName
        {
            get
            {
                // With no data manager (a viewer that failed to restore) the fixed name is shown
                // instead.
                if (DMB != null)
                    return DMB.MonitorName;
                return "Bugzilla viewer";
            }
        }

        /// <summary>
        /// The first data manager in DMBs, or null when there is none or it is not a
        /// DataManagerBugzilla.
        /// </summary>
        protected DataManagerBugzilla DMB
        {
            get
            {
                if (DMBs == null || DMBs.Count == 0)
                    return null;
                return DMBs[0] as DataManagerBugzilla;
            }
        }

        protected override ContextMenuStrip MyMenus
        {
            get { return contextMenuStrip1; }
        }

        /// <summary>
        /// The ID of the selected bug, or null when no bug is selected.
        /// </summary>
        public string SelectedBugID
        {
            get
            {
                DataGridViewCell cell = bugzillaGrid.CurrentCell;
                if (cell == null)
                    return null;
                // Reads the ID from the DataRow behind the current cell, so the bug is found even
                // when the rows are sorted or filtered.
                DataRow row = bugzillaGrid.GetRowItem(cell.RowIndex) as DataRow;
                if (row == null)
                    return null;
                // Depends on the BGZID column, which configureToolStripMenuItem_Click always keeps
                // in the column list.
                return row["BGZID"].ToString();
            }
        }
        #endregion

        #region Initialization
        public override void Initialize(MonitorContainer owner)
        {
            // The message is built before base.Initialize so it is already set if the base marks
            // the viewer invalid; it names the account's URL only when an account exists.
            MonitorNotValid = "This viewer is not valid." + Environment.NewLine + Environment.NewLine +
                "LiveProject could not get the bug list from Bugzilla" + (account != null ? " at " + account.BugzillaURL : string.Empty) + "." + Environment.NewLine +
                "Please check the address, login and password of the account, and the filter," + Environment.NewLine +
                "then press Refresh.";
            base.Initialize(owner);
        }

        public override void AddToolStrips()
        {
            // Adds the Legend button to the owner's toolbar before the base class adds its own
            // strips.
            OwnerMonitorContainer.AddToolStrip(legendToolStripButton);
            base.AddToolStrips();
        }

        protected override void RegisterToDMBEventsPreInitialization(DataManagerBase DMB)
        {
            // Subscribed before the data manager starts, so the first download's completion is not
            // missed.
            DMB.DownloadCompletedEvent += new DataManagerBase.DataManagerEventHandler(DMB_DownloadCompletedEvent);
            base.RegisterToDMBEventsPreInitialization(DMB);
        }

        protected override void UnRegisterFromDMBEvents(DataManagerBase DMB)
        {
            // Removes the same handler the Pre-Initialization registration added, so a closed
            // viewer no longer receives events.
            DMB.DownloadCompletedEvent -= new DataManagerBase.DataManagerEventHandler(DMB_DownloadCompletedEvent);
            base.UnRegisterFromDMBEvents(DMB);
        }

        /// <summary>
        /// A refresh that failed or brought nothing new loads nothing, so the progress box of its
        /// download is taken away here.
        /// </summary>
        private void DMB_DownloadCompletedEvent(DataManagerBase DM)
        {
            // The completion event can arrive from a worker thread after the viewer has closed;
            // BeginInvoke needs a live window handle, so the handler stops first.
            if (IsDisposed || !IsHandleCreated)
                return;
            try
            {
                // Moves the work to the UI thread, since the overlay is a control and may only be
                // touched there.
                BeginInvoke((MethodInvoker)delegate
                {
                    if (DM.IsDataLoaded)
                        progressOverlayControl.Visible = false;
                });
            }
            catch (InvalidOperationException)
            {
            }
        }
        #endregion

        #region Refresh
        public override void refresh()
        {
            DataManagerBugzilla dmb = DMB;
            // The grid is reloaded only while the viewer is valid and the data manager holds a bug
            // list; otherwise the invalid panel is shown.
            if (IsMonitorValid && dmb.BugzillaBugz != null)
            {
                SetMonitorValid();
                // A copy with the account's date settings is loaded, so the data manager's own
                // table keeps its original values.
                bugzillaGrid.LoadData(ApplySettings(dmb.BugzillaBugz, account != null ? account.Settings : null));
            }
            else
            {
                SetMonitorInvalid();
            }
        }

        /// <summary>
        /// A copy of the bug list with the dates the account's settings say: moved from the
        /// Bugzilla time zone into the local one when UpdateBugzillaTimestamps is set, and written
        /// in the chosen date format.
        /// </summary>
        public static DataTable ApplySettings(DataTable bugs, BugzillaSettings settings)
        {
            // Without a table or settings the original table is returned unchanged, not a copy.
            if (bugs == null || settings == null)
                return bugs;
            // Works on a copy so the shared table in the data manager keeps Bugzilla's own text
            // and can be reformatted again later.
            DataTable table = bugs.Copy();
            foreach (DataRow row in table.Rows)
            {
                foreach (string column in new string[] { "BGZOpened", "BGZChanged" })
                {
                    DateTime date;
                    // Dates that cannot be parsed (empty cells, for example) are left as they are.
                    if (!DateTimeServices.ParseDateTime(row[column].ToString(), out date))
                        continue;
                    if (settings.UpdateBugzillaTimestamps)
                    {
                        TimeZoneInfo local = settings.UseLocalTimeZone ? TimeZoneInfo.CurrentTimeZone : settings.LocalTimeZone;
                        // Shifts by the difference of the two Bias values in minutes: for example,
                        // with a Bugzilla bias of 0 and a local bias of -120, 0 - (-120) = 120
                        // minutes are added.
                        date = date.AddMinutes(settings.BugzillaTimeZone.Bias - local.Bias);
                    }
                    // A custom format is used only when turned on and not empty; if it throws
                    // FormatException the code falls through to the standard formats below.
                    if (settings.UseCustomDateFormat && settings.CustomDateFormat.Length > 0)
                    {
                        try
                        {
                            row[column] = date.ToString(settings.CustomDateFormat);
                            // Skips the standard formatting, since the custom text has already
                            // been written.
                            continue;
                        }
                        catch (FormatException)
                        {
                        }
                    }
                    // The long form is the long date plus the short time; otherwise "g", the
                    // general short date and short time of the current culture.
                    row[column] = settings.UseLongDateFormat ? date.ToLongDateString() + " " + date.ToShortTimeString() : date.ToString("g");
                }
            }
            return table;
        }
        #endregion

        #region Bug details
        private void bugzillaGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header (row -1) opens nothing.
            if (e.RowIndex >= 0)
                ShowBugDetails(SelectedBugID);
        }

        private void bugDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseContextMenu();
            ShowBugDetails(SelectedBugID);
        }

        /// <summary>
        /// Fetches the bug from Bugzilla on a worker thread and shows its fields below the list.
        /// </summary>
        public void ShowBugDetails(string bugID)
        {
            DataManagerBugzilla dmb = DMB;
            // Needs a data manager and a bug ID; a right-click with no selected row does nothing.
            if (dmb == null || string.IsNullOrEmpty(bugID))
                return;
            bugDetailsLabel.Text = "Loading the details of bug " + bugID + "...";
            // Bugzilla is queried on a pool thread so the UI stays responsive; the label shows
            // progress in the meantime.
            ThreadPool.QueueUserWorkItem(delegate
            {
                DataTable details = null;
                try
                {
                    // GetBugDetails fills the data manager's BugzillaBugDetails, which is read
                    // immediately after it on the same thread.
                    dmb.GetBugDetails(bugID);
                    details = dmb.BugzillaBugDetails;
                }
                catch (Exception ex)
                {
                    // Any failure is logged and leaves details null, which the UI side reports as
                    // "could not be loaded".
                    Logging.Log(ex);
                }
                // The viewer may have closed while Bugzilla was answering; BeginInvoke would then
                // fail without a handle.
                if (IsDisposed || !IsHandleCreated)
                    return;
                try
                {
                    // Calls the overload with two arguments on the UI thread, since only it may
                    // set the grid's DataSource.
                    BeginInvoke((MethodInvoker)delegate { ShowBugDetails(bugID, details); });
                }
                catch (InvalidOperationException)
                {
                }
            });
        }

        /// <summary>
        /// Runs on the UI thread; a null table clears the grid and shows the failure in the label.
        /// </summary>
        private void ShowBugDetails(string bugID, DataTable details)
        {
            if (details == null)
            {
                bugDetailsLabel.Text = "The details of bug " + bugID + " could not be loaded.";
                bugDetailsGrid.DataSource = null;
                return;
            }
            bugDetailsLabel.Text = "Bug " + bugID;
            bugDetailsGrid.DataSource = details;
            // These two columns stay in the table for bugDetailsGrid_CellClick but are hidden from
            // view; if a details table lacks them, nothing is hidden.
            foreach (string hidden in new string[] { "Attachment", "Filename" })
            {
                if (bugDetailsGrid.Columns.Contains(hidden))
                    bugDetailsGrid.Columns[hidden].Visible = false;
            }
        }

        /// <summary>
        /// An attachment row opens the attachment: the saved copy goes to the temp folder under its
        /// own name and is opened with the program registered for it.
        /// </summary>
        private void bugDetailsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataTable details = bugDetailsGrid.DataSource as DataTable;
            // Ignores header clicks (row -1) and any row outside the table, and does nothing when
            // no details are loaded.
            if (details == null || e.RowIndex < 0 || e.RowIndex >= details.Rows.Count)
                return;
            // "as string" yields null for DBNull cells, so rows without an attachment stop at the
            // check below.
            string attachment = details.Rows[e.RowIndex]["Attachment"] as string;
            string fileName = details.Rows[e.RowIndex]["Filename"] as string;
            if (string.IsNullOrEmpty(attachment) || string.IsNullOrEmpty(fileName) || !File.Exists(attachment))
                return;
            try
            {
                // Copies the saved file to the path in Filename, overwriting an earlier copy, and
                // opens that copy.
                File.Copy(attachment, fileName, true);
                ProcessServices.LaunchProcess(fileName);
            }
            catch (Exception ex)
            {
                // A failed copy or launch is only logged; the user sees no message.
                Logging.Log(ex);
            }
        }
        #endregion

        #region Toolbar and menus
        private void legendToolStripButton_Click(object sender, EventArgs e)
        {
            // Closes the context menu first, because the legend can also be opened from it.
            CloseContextMenu();
            using (BugzillaLegendDialog dlg = new BugzillaLegendDialog())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Lets the user choose the columns; new columns are asked from Bugzilla at once.
        /// </summary>
        protected override void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseContextMenu();
            using (SetupMonitorDialog popup = new SetupMonitorDialog())
            {
                // BGZID is removed from the choices so the user cannot turn off the ID column.
                List<string> available = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.ALL_BUGZILLA_COLUMNS);
                available.Remove("BGZID");
                MonitorColumnsSetupControl columnsControl = new MonitorColumnsSetupControl(null,
                    DGVColumnsHelper.DefaultColumnSets.DEFAULT_BUGZILLA_COLUMNS, available, currentColumns);
                popup.AddTabPage(columnsControl.tabPage1, columnsControl);
                // The owner's option pages are added as extra tabs, so one dialog sets the columns
                // and the container options together.
                MonitorFormSetupControl optionTab = OwnerMonitorContainer != null ? OwnerMonitorContainer.GetOptionTab() : null;
                if (optionTab != null)
                {
                    foreach (TabPage page in optionTab.tabControl1.TabPages)
                    {
                        popup.AddTabPage(page, null);
                    }
                }
                if (popup.ShowDialog() != DialogResult.OK)
                    return;
                // The owner applies its option pages only after OK; Cancel returns before anything
                // changes.
                if (OwnerMonitorContainer != null)
                    OwnerMonitorContainer.HandleOptionOK(optionTab);
                List<string> columns = columnsControl.GetSelectedColumns();
                // BGZID goes back in at the front, so the ID is always the first column and
                // SelectedBugID can read it.
                columns.Insert(0, "BGZID");
                SetColumns(columns);
            }
        }

        /// <summary>
        /// The order matters: the grid shows the new columns at once, the data manager is told to
        /// request them and starts downloading, and refresh redraws from the list already held
        /// until the new download arrives.
        /// </summary>
        private void SetColumns(List<string> columns)
        {
            currentColumns = columns;
            bugzillaGrid.SetVisibleColumns(columns, true);
            if (DMB != null)
            {
                DMB.SetColumns(this, columns);
                DMB.RefreshAsync(this, true, null);
            }
            refresh();
        }
        #endregion

        #region Printing
        /// <summary>
        /// Prints the bug list with its colours and the legend of the colours.
        /// </summary>
        protected override void Print(PrintAction action)
        {
            // An invalid viewer has no bug list to print, so every print action is ignored.
            if (!IsMonitorValid)
                return;
            try
            {
                switch (action)
                {
                    case PrintAction.PRINT:
                        using (PrintDialog dlg = new PrintDialog())
                        {
                            dlg.Document = printDoc;
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                                printDoc.Print();
                        }
                        break;
                    case PrintAction.PREVIEW:
                        using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                        {
                            dlg.Document = printDoc;
                            // The preview covers three quarters of the primary screen but at least
                            // 800 x 600: on 1920 x 1080 it is 1440 x 810, on 1024 x 768 it is 800
                            // x 600.
                            dlg.Width = (int)Math.Max(SystemInformation.PrimaryMonitorSize.Width * .75, 800);
                            dlg.Height = (int)Math.Max(SystemInformation.PrimaryMonitorSize.Height * .75, 600);
                            PrinterBase.ShowPreview(dlg, this);
                        }
                        break;
                    case PrintAction.PAGESETUP:
                        using (PageSetupDialog dlg = new PageSetupDialog())
                        {
                            dlg.Document = printDoc;
                            dlg.ShowDialog(this);
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                Logging.Log(exp);
                MessageBoxes.PrintingFailed(this, exp.Message);
            }
        }

        private void printDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            // Clears the printer left from an earlier print or preview, so each job builds a new
            // one and starts again at page one.
            bugzillaPrinter = null;
        }

        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrinterBase.SetPrinterPageUnit(sender, e);
            if (bugzillaPrinter == null)
            {
                // Built on the first page of a job and kept between pages, since it holds the
                // paging state; it prints the grid with its colours and the legend.
                bugzillaPrinter = new BugzillaPrinter(bugzillaGrid, printDoc, MonitorMenuName);
                bugzillaPrinter.PrintWhiteBackground = false;
                bugzillaPrinter.PrintTableLegend = true;
            }
            // PrintPage returns whether rows remain, which tells the framework to ask for another
            // page.
            e.HasMorePages = bugzillaPrinter.PrintPage(e.Graphics);
        }
        #endregion

        #region Maintain monitor
        /// <summary>
        /// Writes: the type name, the base data, then ACCOUNT with its ID and FILTER with its ID
        /// when set, COLUMNS with a string array, and ENDLIST.
        /// </summary>
        public override void StoreMonitor(ArrayList AL)
        {
            AL.Add(GetType().ToString());
            base.StoreMonitor(AL);
            if (account != null)
            {
                AL.Add(StoreEnumerations.ACCOUNT);
                AL.Add(account.UniqueID);
            }
            if (filter != null)
            {
                AL.Add(StoreEnumerations.FILTER);
                AL.Add(filter.UniqueID);
            }
            AL.Add(StoreEnumerations.COLUMNS);
            AL.Add(currentColumns.ToArray());
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// A viewer whose account or filter was deleted meanwhile comes back invalid.
        /// </summary>
        public override int RestoreMonitor(ArrayList AL, int index)
        {
            int i = index;
            // When the type name does not match, the original index is returned, so nothing counts
            // as read.
            if (AL[i++].ToString() != GetType().ToString())
                return index;
            i = base.RestoreMonitor(AL, i);
            // Reads tag and value pairs until ENDLIST; the tags may come in any order.
            while (true)
            {
                switch ((StoreEnumerations)AL[i++])
                {
                    // GetAccount and GetFilter look up the saved ID among current entries; an
                    // entry deleted in the meantime leaves the field null.
                    case StoreEnumerations.ACCOUNT: account = BugzillaOrganizer.GetAccount((int)AL[i++]); break;
                    case StoreEnumerations.FILTER: filter = BugzillaOrganizer.GetFilter((int)AL[i++]); break;
                    case StoreEnumerations.COLUMNS:
                        currentColumns = new List<string>((string[])AL[i++]);
                        bugzillaGrid.SetVisibleColumns(currentColumns, true);
                        break;
                    case StoreEnumerations.ENDLIST:
                        // The data manager is built only after all pairs are read, so it gets both
                        // the account and filter and the saved columns.
                        if (account != null && filter != null)
                        {
                            DMBs = new List<DataManagerBase>(new DataManagerBase[] { DataManagerBugzilla.Creator(account, filter) });
                            DMB.SetColumns(this, currentColumns);
                            SendRestoringMonitorEvent(this, DMB.MonitorName, false);
                        }
                        else
                        {
                            // Without an account or filter the viewer has no data manager and
                            // shows this message instead of a bug list.
                            IsMonitorValid = false;
                            MonitorNotValid = "This viewer is no longer valid. Its Bugzilla account or filter" + Environment.NewLine +
                                "was deleted. Please close this viewer and open a new one.";
                        }
                        // Returns the index just past ENDLIST, where the next saved monitor
                        // begins.
                        return i;
                }
            }
        }
        #endregion

        /// <summary>
        /// Asks for the account and the filter of a new viewer. Both lists can be edited from here.
        /// </summary>
        private class SelectAccountAndFilterDialog : Form
        {
            private ComboBox accountComboBox = new ComboBox();
            private ComboBox filterComboBox = new ComboBox();
            private Button OKButton = new Button();

            /// <summary>
            /// The layout is built in code; each AddRow places a label, a drop-down and an edit
            /// button on one row 30 pixels high.
            /// </summary>
            public SelectAccountAndFilterDialog()
            {
                Text = "Open a Bugzilla viewer";
                Icon = ApplicationIcons.favicon;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MinimizeBox = MaximizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(430, 110);
                // The edit button opens the organizer's setup dialog and refills the list with
                // what it returns highlighted, so an account added there is selected at once.
                AddRow(0, "Account:", accountComboBox, "Accounts...", delegate { Fill(accountComboBox, BugzillaOrganizer.Accounts, BugzillaOrganizer.SetupAccounts()); });
                AddRow(1, "Filter:", filterComboBox, "Filters...", delegate { Fill(filterComboBox, BugzillaOrganizer.Filters, BugzillaOrganizer.SetupFilters()); });
                Button cancelButton = new Button();
                cancelButton.Text = "Cancel";
                cancelButton.DialogResult = DialogResult.Cancel;
                cancelButton.Location = new Point(343, 78);
                OKButton.Text = "OK";
                OKButton.DialogResult = DialogResult.OK;
                OKButton.Location = new Point(262, 78);
                Controls.Add(OKButton);
                Controls.Add(cancelButton);
                AcceptButton = OKButton;
                CancelButton = cancelButton;
                // The first fill selects the first entry, if there is one, so OK is enabled only
                // when both lists have entries.
                Fill(accountComboBox, BugzillaOrganizer.Accounts, null);
                Fill(filterComboBox, BugzillaOrganizer.Filters, null);
            }

            public BugzillaAccount Account
            {
                // A plain cast, so null when nothing is selected; the OK button stays disabled in
                // that case.
                get { return (BugzillaAccount)accountComboBox.SelectedItem; }
            }

            public BugzillaFilter Filter
            {
                get { return (BugzillaFilter)filterComboBox.SelectedItem; }
            }

            private void AddRow(int row, string label, ComboBox comboBox, string buttonText, EventHandler edit)
            {
                Label text = new Label();
                text.Text = label;
                text.AutoSize = true;
                text.Location = new Point(12, 15 + row * 30);
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Location = new Point(70, 12 + row * 30);
                comboBox.Width = 267;
                // Any change of selection in either list re-evaluates whether OK can be pressed.
                comboBox.SelectedIndexChanged += delegate { OKButton.Enabled = Account != null && Filter != null; };
                Button button = new Button();
                button.Text = buttonText;
                button.Location = new Point(343, 11 + row * 30);
                button.Click += edit;
                Controls.Add(text);
                Controls.Add(comboBox);
                Controls.Add(button);
            }

            /// <summary>
            /// Shows the list again, keeping the choice or taking the one just highlighted.
            /// </summary>
            private void Fill(ComboBox comboBox, ArrayList items, object highlighted)
            {
                // Keeps the highlighted entry, or else the current choice; if the entry is gone
                // after the edit, the first entry is taken, and an empty list leaves none
                // selected.
                object selected = highlighted ?? comboBox.SelectedItem;
                comboBox.Items.Clear();
                comboBox.Items.AddRange(items.ToArray());
                if (selected != null && items.Contains(selected))
                    comboBox.SelectedItem = selected;
                else if (comboBox.Items.Count > 0)
                    comboBox.SelectedIndex = 0;
                OKButton.Enabled = Account != null && Filter != null;
            }
        }
    }
}
