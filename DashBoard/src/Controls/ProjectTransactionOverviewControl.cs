/*
 * Lets a reviewer work through the pending server transactions for one project resource, accept,
 * reject or clear them, and then write the chosen ones into the local project file. Initialize
 * records the resource and its transaction list, and LoadProject opens the local file into DMP.
 * SetTransactions then filters the list to this resource, widens the grids' columns and hands the
 * list to both grids. ReloadProject rebuilds the grids, with StoreSelections and RestoreSelections
 * carrying the user's choices across each rebuild. UpdateProject sets UpdateInProgress, which
 * makes reloads, clears and refreshes return early until UpdateCompleted runs. Events from DMP,
 * the server facade, the updater and login may arrive on other threads and are re-posted with
 * BeginInvoke; the control also feeds the embedded usage control through the usage-source
 * interfaces.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;
using ObraRo;
using MileMex;
using MessageBoxPlus = MileMex.MessageBoxPlus;
using MelnoTia.LiveProject.UI;
using System;
using System.ComponentModel;
using MelnoTia.Windows.PInvokes;
using DashBoard.net.liveprojectserver;

namespace DashBoard.Controls
{
	/// <summary>
	/// Besides being the review panel, this type supplies the auto-filter tool strip button through
	/// IToolStripSharer. It also serves as the data source that taskUsageControl1 queries for the
	/// project, columns, details and calendar.
	/// </summary>
	public class ProjectTransactionOverviewControl : UserControl, IToolStripSharer, ITaskUsageSource, IBaseUsageSource
	{
		#region Initialize

		/// <summary>
		/// Holds the designer-created components such as the context menu. It is disposed only when
		/// Dispose is called with disposing set.
		/// </summary>
		private IContainer components;
		private Button SelectWithoutConflictButton;
		private Button ClearAllSelectedButton;
		private GroupBox groupBox1;
        private RadioButton ShowChangesValuesButton;
        private RadioButton ShowAllValuesRadioButton;
        private Label label3;
		private Button RefreshButton;
		private Button SelectCurrentValuesButton;

		private HelpProvider helpProvider1;
		private Label ProjectNameLabel;
        internal Button CancelButton1;
        internal Button UpdateButton;
        private Button LegendButton;
        private GroupBox groupBox2;
        private Button OrphanButton;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem showChangesToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem acceptToolStripMenuItem;
		private ToolStripMenuItem rejectToolStripMenuItem;
		private ToolStripMenuItem clearAllToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem showAllToolStripMenuItem;
		private ToolStripMenuItem showOnlyChangesToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem showLegendToolStripMenuItem;
		private ToolStripMenuItem clearTaskToolStripMenuItem;
		private ToolStripMenuItem acceptTaskToolStripMenuItem;
		private ToolStripMenuItem rejectTaskToolStripMenuItem;
		private ToolStripSeparator changeToolStripSeparator;
		private ToolStripMenuItem acceptChangeToolStripMenuItem;
		private ToolStripMenuItem rejectChangeToolStripMenuItem;
		private ToolStripMenuItem clearChangeToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private GroupBox groupBox3;
        private RadioButton showSuggestedValuesRadioButton;
        private RadioButton showCurrentValuesRadioButton;
        private ToolStripMenuItem configureToolStripMenuItem;

		private TabControl tabControl1;
		private TabPage tasksTabPage;
		private TabPage resourcesTabPage;
		private QuickDataGridViewProjectResourceControl QDVResource;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem showOnlyChangedAssignmentsToolStripMenuItem;
		private ToolStripMenuItem taskUsageSettingsToolStripMenuItem;
		private ToolStripMenuItem taskUsageWorkToolStripMenuItem;
		private ToolStripMenuItem taskUsageActualWorkToolStripMenuItem;
		private ToolStripMenuItem taskUsageCumulativeWorkToolStripMenuItem;
		private ToolStripMenuItem taskUsageCostToolStripMenuItem;
		private ToolStripMenuItem taskUsageActualCostToolStripMenuItem;
		private ToolStripSeparator taskUsageToolStripSeparator;
		private TaskUsageControl taskUsageControl1;
        /// <summary>
        /// Nesting depth of FreezePainting. Zero means painting is live; each counted freeze adds
        /// one and each release subtracts one.
        /// </summary>
        private int paintFrozen;

        /// <summary>
        /// Transactions whose resource_id differs from this value are dropped in Initialize and in
        /// SetTransactions.
        /// </summary>
        private uint resource_id;
		/// <summary>
		/// Kept so UpdateProject can pass the server record of the project to the updater.
		/// </summary>
		private LPSResource serverResource;
        /// <summary>
        /// Project data manager for the open file. LoadProject creates it, and Dispose and
        /// ClearAllData detach its events and destroy it; null means no project is loaded, and most
        /// methods return early in that case.
        /// </summary>
        private DataManagerProject DMP;
		/// <summary>
		/// Orphan transactions waiting to be sent to the server. ShowOrphans fills and empties it,
		/// and UpdateCompleted replaces it with the updater's list.
		/// </summary>
		private List<LPSTransaction> Orphans = new List<LPSTransaction>();

        /// <summary>
        /// Set through ProjectTransactionStatusStrip. Initialize, SetTransactions and
        /// UpdateCompleted call it without a null check, so the host must assign it before loading
        /// a project.
        /// </summary>
        private StatusStripPlusControl statusStrip;
        /// <summary>
        /// Created with the control and released in Dispose. Each server refresh attaches
        /// RefreshServerData_After and the callback detaches it again.
        /// </summary>
        private DataManagerServerDataFacade serverDataFacade = new DataManagerServerDataFacade();
        /// <summary>
        /// The list given to Initialize. LoadProject and ShowConfiguration pass it back to
        /// SetTransactions; a server refresh hands the cache list straight to SetTransactions
        /// without storing it here.
        /// </summary>
        private List<LPSTransaction> transactions;
        /// <summary>
        /// One settings object shared by both grids, so the flags set in Initialize and by the
        /// value radio buttons apply to tasks and resources alike.
        /// </summary>
        private ProjectTransactionHelper TransactionSettings = new ProjectTransactionHelper();
		private ToolStripMenuItem showAssignmentSheetToolStripMenuItem;
		private Button interactiveUpdateButton;
		private ToolStripSeparator configureToolStripSeparator;
		private ToolStripMenuItem saveColumnsToolStripMenuItem;

		/// <summary>
		/// Task grid column names. They are refreshed from the grid before each change and are
		/// returned to the usage control through ITaskUsageSource.GetVisibleColumns.
		/// </summary>
		private List<string> CurrentColumns = new List<string>();
		/// <summary>
		/// Resource grid column names, used the same way for the resource grid and the
		/// configuration dialog.
		/// </summary>
		private List<string> CurrentResourceColumns = new List<string>();

		/// <summary>
		/// Timephased detail rows used when the assignment sheet is hidden. The menu items edit
		/// only the full list, so this one keeps its constructor contents.
		/// </summary>
		private List<string> TaskUsageDetails_limited = new List<string>();

		/// <summary>
		/// Timephased detail rows shown with the assignment sheet. The task usage menu items add
		/// and remove names here.
		/// </summary>
		private List<string> TaskUsageDetails = new List<string>();

		/// <summary>
		/// The designer text of ProjectNameLabel, put back by ClearAllData after Initialize
		/// replaced it with the resource name.
		/// </summary>
		private string projectNameLabelOriginalText;
		/// <summary>
		/// Exists only for the duration of one update: created in UpdateProject and released in
		/// UpdateCompleted, ClearAllData or Dispose.
		/// </summary>
		private ProjectUpdater Updater;
		/// <summary>
		/// True from the start of UpdateProject until UpdateCompleted. Reload, clear, server
		/// refresh and SetTransactions all return early while it is set.
		/// </summary>
		private bool UpdateInProgress;

		/// <summary>
		/// Menu texts from the resources, taken before any opening of the menu, because each
		/// opening replaces the #taskname# placeholder on a fresh copy of these.
		/// </summary>
		private string OriginalEditTaskMenuText;
		private string OriginalShowChangesTaskMenuText;
		private string OriginalAcceptTaskMenuText;
		private string OriginalRejectTaskMenuText;
		private string OriginalClearTaskMenuText;

		/// <summary>
		/// The task under the cursor when the context menu opened. At most one of task and resource
		/// is non-null, and the menu handlers act on whichever is set.
		/// </summary>
		private DMPTask task;
		private DMPResource resource;
		/// <summary>
		/// The cell under the cursor when the menu opened. The per-change menu actions use it to
		/// find which change to accept, reject or clear.
		/// </summary>
		private DataGridViewCell currentCell;
		/// <summary>
		/// The grid of the active tab, either the usage control's grid or QDVResource, through
		/// which the menu handlers apply their actions.
		/// </summary>
		private QuickDataGridViewProjectBaseControl QDVPB;

        protected override void Dispose(bool disposing)
        {
            // AccountLogin events are static. Without removing the handlers, the disposed control
            // would stay referenced and still receive login calls.
            AccountLogin.LoginEvent -= new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent -= new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);

			// A refresh may still be running, so its completion handler is detached before the
			// facade reference is dropped.
			if (serverDataFacade != null)
			{
				serverDataFacade.RefreshServerData_After -= new DataManagerServerDataFacade.RefreshServerData_AfterDeleg(RefreshServerData_After);
				serverDataFacade = null;
			}

            // The completion handler is removed so an update that finishes after disposal does not
            // call into this control.
            if (Updater != null)
            {
                Updater.UpdateCompleted -= new EventHandler(Updater_UpdateCompleted);
				Updater = null;
			}

            if (DMP != null)
            {
                DMP.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                DMP.DMDataModifiedEvent -= new DataManagerBase.DMDataModifiedEventHandler(DMP_DMDataModifiedEvent);
                // The project data manager is released here and in ClearAllData. Its events are
                // detached first so no callback reaches this control.
                DataManagerProject.Destructor(DMP);
				DMP = null;
			}

            // Managed components are released only on an explicit Dispose, not from a finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their layout and texts from the resource file, and wires
        /// each button, radio button and menu item to its handler below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectTransactionOverviewControl));
            DashBoard.ProjectTransactionHelper projectTransactionHelper1 = new DashBoard.ProjectTransactionHelper();
            this.SelectWithoutConflictButton = new System.Windows.Forms.Button();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.ClearAllSelectedButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ShowChangesValuesButton = new System.Windows.Forms.RadioButton();
            this.ShowAllValuesRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.SelectCurrentValuesButton = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ProjectNameLabel = new System.Windows.Forms.Label();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.LegendButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.OrphanButton = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.acceptChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rejectChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acceptTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rejectTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.acceptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rejectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOnlyChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.showOnlyChangedAssignmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAssignmentSheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.taskUsageSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageActualWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageCumulativeWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageActualCostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskUsageToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.showLegendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.showSuggestedValuesRadioButton = new System.Windows.Forms.RadioButton();
            this.showCurrentValuesRadioButton = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tasksTabPage = new System.Windows.Forms.TabPage();
            this.taskUsageControl1 = new DashBoard.Controls.TaskUsageControl();
            this.resourcesTabPage = new System.Windows.Forms.TabPage();
            this.QDVResource = new DashBoard.QuickDataGridViewProjectResourceControl();
            this.interactiveUpdateButton = new System.Windows.Forms.Button();
            this.saveColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tasksTabPage.SuspendLayout();
            this.resourcesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QDVResource)).BeginInit();
            this.SuspendLayout();
            // 
            // SelectWithoutConflictButton
            // 
            resources.ApplyResources(this.SelectWithoutConflictButton, "SelectWithoutConflictButton");
            this.SelectWithoutConflictButton.Name = "SelectWithoutConflictButton";
            this.helpProvider1.SetShowHelp(this.SelectWithoutConflictButton, ((bool)(resources.GetObject("SelectWithoutConflictButton.ShowHelp"))));
            this.SelectWithoutConflictButton.UseVisualStyleBackColor = true;
            this.SelectWithoutConflictButton.Click += new System.EventHandler(this.SelectWithoutConflictButton_Click);
            // 
            // UpdateButton
            // 
            resources.ApplyResources(this.UpdateButton, "UpdateButton");
            this.UpdateButton.Name = "UpdateButton";
            this.helpProvider1.SetShowHelp(this.UpdateButton, ((bool)(resources.GetObject("UpdateButton.ShowHelp"))));
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // ClearAllSelectedButton
            // 
            resources.ApplyResources(this.ClearAllSelectedButton, "ClearAllSelectedButton");
            this.ClearAllSelectedButton.Name = "ClearAllSelectedButton";
            this.helpProvider1.SetShowHelp(this.ClearAllSelectedButton, ((bool)(resources.GetObject("ClearAllSelectedButton.ShowHelp"))));
            this.ClearAllSelectedButton.UseVisualStyleBackColor = true;
            this.ClearAllSelectedButton.Click += new System.EventHandler(this.ClearAllSelectedButton_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.ShowChangesValuesButton);
            this.groupBox1.Controls.Add(this.ShowAllValuesRadioButton);
            this.groupBox1.Name = "groupBox1";
            this.helpProvider1.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // ShowChangesValuesButton
            // 
            resources.ApplyResources(this.ShowChangesValuesButton, "ShowChangesValuesButton");
            this.ShowChangesValuesButton.Checked = true;
            this.ShowChangesValuesButton.Name = "ShowChangesValuesButton";
            this.helpProvider1.SetShowHelp(this.ShowChangesValuesButton, ((bool)(resources.GetObject("ShowChangesValuesButton.ShowHelp"))));
            this.ShowChangesValuesButton.TabStop = true;
            this.ShowChangesValuesButton.UseVisualStyleBackColor = true;
            this.ShowChangesValuesButton.CheckedChanged += new System.EventHandler(this.ShowChangesValuesButton_CheckedChanged);
            // 
            // ShowAllValuesRadioButton
            // 
            resources.ApplyResources(this.ShowAllValuesRadioButton, "ShowAllValuesRadioButton");
            this.ShowAllValuesRadioButton.Name = "ShowAllValuesRadioButton";
            this.helpProvider1.SetShowHelp(this.ShowAllValuesRadioButton, ((bool)(resources.GetObject("ShowAllValuesRadioButton.ShowHelp"))));
            this.ShowAllValuesRadioButton.UseVisualStyleBackColor = true;
            this.ShowAllValuesRadioButton.CheckedChanged += new System.EventHandler(this.ShowAllValuesRadioButton_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // RefreshButton
            // 
            resources.ApplyResources(this.RefreshButton, "RefreshButton");
            this.RefreshButton.Name = "RefreshButton";
            this.helpProvider1.SetShowHelp(this.RefreshButton, ((bool)(resources.GetObject("RefreshButton.ShowHelp"))));
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // SelectCurrentValuesButton
            // 
            resources.ApplyResources(this.SelectCurrentValuesButton, "SelectCurrentValuesButton");
            this.SelectCurrentValuesButton.Name = "SelectCurrentValuesButton";
            this.helpProvider1.SetShowHelp(this.SelectCurrentValuesButton, ((bool)(resources.GetObject("SelectCurrentValuesButton.ShowHelp"))));
            this.SelectCurrentValuesButton.UseVisualStyleBackColor = true;
            this.SelectCurrentValuesButton.Click += new System.EventHandler(this.RejectAllButton_Click);
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // ProjectNameLabel
            // 
            resources.ApplyResources(this.ProjectNameLabel, "ProjectNameLabel");
            this.ProjectNameLabel.MaximumSize = new System.Drawing.Size(559, 20);
            this.ProjectNameLabel.Name = "ProjectNameLabel";
            this.helpProvider1.SetShowHelp(this.ProjectNameLabel, ((bool)(resources.GetObject("ProjectNameLabel.ShowHelp"))));
            // 
            // CancelButton1
            // 
            resources.ApplyResources(this.CancelButton1, "CancelButton1");
            this.CancelButton1.Name = "CancelButton1";
            this.helpProvider1.SetShowHelp(this.CancelButton1, ((bool)(resources.GetObject("CancelButton1.ShowHelp"))));
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton1_Click);
            // 
            // LegendButton
            // 
            resources.ApplyResources(this.LegendButton, "LegendButton");
            this.LegendButton.Name = "LegendButton";
            this.helpProvider1.SetShowHelp(this.LegendButton, ((bool)(resources.GetObject("LegendButton.ShowHelp"))));
            this.LegendButton.UseVisualStyleBackColor = true;
            this.LegendButton.Click += new System.EventHandler(this.LegendButton_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.SelectCurrentValuesButton);
            this.groupBox2.Controls.Add(this.LegendButton);
            this.groupBox2.Controls.Add(this.ClearAllSelectedButton);
            this.groupBox2.Controls.Add(this.SelectWithoutConflictButton);
            this.groupBox2.Name = "groupBox2";
            this.helpProvider1.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // OrphanButton
            // 
            resources.ApplyResources(this.OrphanButton, "OrphanButton");
            this.OrphanButton.Name = "OrphanButton";
            this.helpProvider1.SetShowHelp(this.OrphanButton, ((bool)(resources.GetObject("OrphanButton.ShowHelp"))));
            this.OrphanButton.UseVisualStyleBackColor = true;
            this.OrphanButton.Click += new System.EventHandler(this.OrphanButton_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showChangesToolStripMenuItem,
            this.editToolStripMenuItem,
            this.changeToolStripSeparator,
            this.acceptChangeToolStripMenuItem,
            this.rejectChangeToolStripMenuItem,
            this.clearChangeToolStripMenuItem,
            this.acceptTaskToolStripMenuItem,
            this.rejectTaskToolStripMenuItem,
            this.clearTaskToolStripMenuItem,
            this.toolStripSeparator1,
            this.acceptToolStripMenuItem,
            this.rejectToolStripMenuItem,
            this.clearAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.showAllToolStripMenuItem,
            this.showOnlyChangesToolStripMenuItem,
            this.toolStripSeparator5,
            this.showOnlyChangedAssignmentsToolStripMenuItem,
            this.showAssignmentSheetToolStripMenuItem,
            this.toolStripSeparator3,
            this.configureToolStripMenuItem,
            this.configureToolStripSeparator,
            this.saveColumnsToolStripMenuItem,
            this.toolStripSeparator4,
            this.taskUsageSettingsToolStripMenuItem,
            this.taskUsageToolStripSeparator,
            this.showLegendToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.helpProvider1.SetShowHelp(this.contextMenuStrip, ((bool)(resources.GetObject("contextMenuStrip.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // showChangesToolStripMenuItem
            // 
            this.showChangesToolStripMenuItem.Name = "showChangesToolStripMenuItem";
            resources.ApplyResources(this.showChangesToolStripMenuItem, "showChangesToolStripMenuItem");
            this.showChangesToolStripMenuItem.Click += new System.EventHandler(this.showChangesToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // changeToolStripSeparator
            // 
            this.changeToolStripSeparator.Name = "changeToolStripSeparator";
            resources.ApplyResources(this.changeToolStripSeparator, "changeToolStripSeparator");
            // 
            // acceptChangeToolStripMenuItem
            // 
            this.acceptChangeToolStripMenuItem.Name = "acceptChangeToolStripMenuItem";
            resources.ApplyResources(this.acceptChangeToolStripMenuItem, "acceptChangeToolStripMenuItem");
            this.acceptChangeToolStripMenuItem.Click += new System.EventHandler(this.acceptChangeToolStripMenuItem_Click);
            // 
            // rejectChangeToolStripMenuItem
            // 
            this.rejectChangeToolStripMenuItem.Name = "rejectChangeToolStripMenuItem";
            resources.ApplyResources(this.rejectChangeToolStripMenuItem, "rejectChangeToolStripMenuItem");
            this.rejectChangeToolStripMenuItem.Click += new System.EventHandler(this.rejectChangeToolStripMenuItem_Click);
            // 
            // clearChangeToolStripMenuItem
            // 
            this.clearChangeToolStripMenuItem.Name = "clearChangeToolStripMenuItem";
            resources.ApplyResources(this.clearChangeToolStripMenuItem, "clearChangeToolStripMenuItem");
            this.clearChangeToolStripMenuItem.Click += new System.EventHandler(this.clearChangeToolStripMenuItem_Click);
            // 
            // acceptTaskToolStripMenuItem
            // 
            this.acceptTaskToolStripMenuItem.Name = "acceptTaskToolStripMenuItem";
            resources.ApplyResources(this.acceptTaskToolStripMenuItem, "acceptTaskToolStripMenuItem");
            this.acceptTaskToolStripMenuItem.Click += new System.EventHandler(this.acceptTaskToolStripMenuItem_Click);
            // 
            // rejectTaskToolStripMenuItem
            // 
            this.rejectTaskToolStripMenuItem.Name = "rejectTaskToolStripMenuItem";
            resources.ApplyResources(this.rejectTaskToolStripMenuItem, "rejectTaskToolStripMenuItem");
            this.rejectTaskToolStripMenuItem.Click += new System.EventHandler(this.rejectTaskToolStripMenuItem_Click);
            // 
            // clearTaskToolStripMenuItem
            // 
            this.clearTaskToolStripMenuItem.Name = "clearTaskToolStripMenuItem";
            resources.ApplyResources(this.clearTaskToolStripMenuItem, "clearTaskToolStripMenuItem");
            this.clearTaskToolStripMenuItem.Click += new System.EventHandler(this.clearTaskToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // acceptToolStripMenuItem
            // 
            this.acceptToolStripMenuItem.Name = "acceptToolStripMenuItem";
            resources.ApplyResources(this.acceptToolStripMenuItem, "acceptToolStripMenuItem");
            this.acceptToolStripMenuItem.Click += new System.EventHandler(this.acceptToolStripMenuItem_Click);
            // 
            // rejectToolStripMenuItem
            // 
            this.rejectToolStripMenuItem.Name = "rejectToolStripMenuItem";
            resources.ApplyResources(this.rejectToolStripMenuItem, "rejectToolStripMenuItem");
            this.rejectToolStripMenuItem.Click += new System.EventHandler(this.rejectToolStripMenuItem_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            resources.ApplyResources(this.clearAllToolStripMenuItem, "clearAllToolStripMenuItem");
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // showAllToolStripMenuItem
            // 
            this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            resources.ApplyResources(this.showAllToolStripMenuItem, "showAllToolStripMenuItem");
            this.showAllToolStripMenuItem.Click += new System.EventHandler(this.showAllToolStripMenuItem_Click);
            // 
            // showOnlyChangesToolStripMenuItem
            // 
            this.showOnlyChangesToolStripMenuItem.Name = "showOnlyChangesToolStripMenuItem";
            resources.ApplyResources(this.showOnlyChangesToolStripMenuItem, "showOnlyChangesToolStripMenuItem");
            this.showOnlyChangesToolStripMenuItem.Click += new System.EventHandler(this.showOnlyChangesToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // showOnlyChangedAssignmentsToolStripMenuItem
            // 
            this.showOnlyChangedAssignmentsToolStripMenuItem.Checked = true;
            this.showOnlyChangedAssignmentsToolStripMenuItem.CheckOnClick = true;
            this.showOnlyChangedAssignmentsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showOnlyChangedAssignmentsToolStripMenuItem.Name = "showOnlyChangedAssignmentsToolStripMenuItem";
            resources.ApplyResources(this.showOnlyChangedAssignmentsToolStripMenuItem, "showOnlyChangedAssignmentsToolStripMenuItem");
            this.showOnlyChangedAssignmentsToolStripMenuItem.Click += new System.EventHandler(this.showOnlyChangedAssignmentsToolStripMenuItem_Click);
            // 
            // showAssignmentSheetToolStripMenuItem
            // 
            this.showAssignmentSheetToolStripMenuItem.CheckOnClick = true;
            this.showAssignmentSheetToolStripMenuItem.Name = "showAssignmentSheetToolStripMenuItem";
            resources.ApplyResources(this.showAssignmentSheetToolStripMenuItem, "showAssignmentSheetToolStripMenuItem");
            this.showAssignmentSheetToolStripMenuItem.Click += new System.EventHandler(this.showAssignmentSheetToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            resources.ApplyResources(this.configureToolStripMenuItem, "configureToolStripMenuItem");
            this.configureToolStripMenuItem.Click += new System.EventHandler(this.configureToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // taskUsageSettingsToolStripMenuItem
            // 
            this.taskUsageSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.taskUsageWorkToolStripMenuItem,
            this.taskUsageActualWorkToolStripMenuItem,
            this.taskUsageCumulativeWorkToolStripMenuItem,
            this.taskUsageCostToolStripMenuItem,
            this.taskUsageActualCostToolStripMenuItem});
            this.taskUsageSettingsToolStripMenuItem.Name = "taskUsageSettingsToolStripMenuItem";
            resources.ApplyResources(this.taskUsageSettingsToolStripMenuItem, "taskUsageSettingsToolStripMenuItem");
            // 
            // taskUsageWorkToolStripMenuItem
            // 
            this.taskUsageWorkToolStripMenuItem.CheckOnClick = true;
            this.taskUsageWorkToolStripMenuItem.Name = "taskUsageWorkToolStripMenuItem";
            resources.ApplyResources(this.taskUsageWorkToolStripMenuItem, "taskUsageWorkToolStripMenuItem");
            this.taskUsageWorkToolStripMenuItem.Click += new System.EventHandler(this.taskUsageWorkToolStripMenuItem_Click);
            // 
            // taskUsageActualWorkToolStripMenuItem
            // 
            this.taskUsageActualWorkToolStripMenuItem.CheckOnClick = true;
            this.taskUsageActualWorkToolStripMenuItem.Name = "taskUsageActualWorkToolStripMenuItem";
            resources.ApplyResources(this.taskUsageActualWorkToolStripMenuItem, "taskUsageActualWorkToolStripMenuItem");
            this.taskUsageActualWorkToolStripMenuItem.Click += new System.EventHandler(this.taskUsageActualWorkToolStripMenuItem_Click);
            // 
            // taskUsageCumulativeWorkToolStripMenuItem
            // 
            this.taskUsageCumulativeWorkToolStripMenuItem.CheckOnClick = true;
            this.taskUsageCumulativeWorkToolStripMenuItem.Name = "taskUsageCumulativeWorkToolStripMenuItem";
            resources.ApplyResources(this.taskUsageCumulativeWorkToolStripMenuItem, "taskUsageCumulativeWorkToolStripMenuItem");
            this.taskUsageCumulativeWorkToolStripMenuItem.Click += new System.EventHandler(this.taskUsageCumulativeWorkToolStripMenuItem_Click);
            // 
            // taskUsageCostToolStripMenuItem
            // 
            this.taskUsageCostToolStripMenuItem.CheckOnClick = true;
            this.taskUsageCostToolStripMenuItem.Name = "taskUsageCostToolStripMenuItem";
            resources.ApplyResources(this.taskUsageCostToolStripMenuItem, "taskUsageCostToolStripMenuItem");
            this.taskUsageCostToolStripMenuItem.Click += new System.EventHandler(this.taskUsageCostToolStripMenuItem_Click);
            // 
            // taskUsageActualCostToolStripMenuItem
            // 
            this.taskUsageActualCostToolStripMenuItem.CheckOnClick = true;
            this.taskUsageActualCostToolStripMenuItem.Name = "taskUsageActualCostToolStripMenuItem";
            resources.ApplyResources(this.taskUsageActualCostToolStripMenuItem, "taskUsageActualCostToolStripMenuItem");
            this.taskUsageActualCostToolStripMenuItem.Click += new System.EventHandler(this.taskUsageActualCostToolStripMenuItem_Click);
            // 
            // taskUsageToolStripSeparator
            // 
            this.taskUsageToolStripSeparator.Name = "taskUsageToolStripSeparator";
            resources.ApplyResources(this.taskUsageToolStripSeparator, "taskUsageToolStripSeparator");
            // 
            // showLegendToolStripMenuItem
            // 
            this.showLegendToolStripMenuItem.Name = "showLegendToolStripMenuItem";
            resources.ApplyResources(this.showLegendToolStripMenuItem, "showLegendToolStripMenuItem");
            this.showLegendToolStripMenuItem.Click += new System.EventHandler(this.showLegendToolStripMenuItem_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.showSuggestedValuesRadioButton);
            this.groupBox3.Controls.Add(this.showCurrentValuesRadioButton);
            this.groupBox3.Name = "groupBox3";
            this.helpProvider1.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            // 
            // showSuggestedValuesRadioButton
            // 
            resources.ApplyResources(this.showSuggestedValuesRadioButton, "showSuggestedValuesRadioButton");
            this.showSuggestedValuesRadioButton.Name = "showSuggestedValuesRadioButton";
            this.helpProvider1.SetShowHelp(this.showSuggestedValuesRadioButton, ((bool)(resources.GetObject("showSuggestedValuesRadioButton.ShowHelp"))));
            this.showSuggestedValuesRadioButton.UseVisualStyleBackColor = true;
            this.showSuggestedValuesRadioButton.Click += new System.EventHandler(this.showSuggestedValuesRadioButton_Click);
            // 
            // showCurrentValuesRadioButton
            // 
            resources.ApplyResources(this.showCurrentValuesRadioButton, "showCurrentValuesRadioButton");
            this.showCurrentValuesRadioButton.Checked = true;
            this.showCurrentValuesRadioButton.Name = "showCurrentValuesRadioButton";
            this.helpProvider1.SetShowHelp(this.showCurrentValuesRadioButton, ((bool)(resources.GetObject("showCurrentValuesRadioButton.ShowHelp"))));
            this.showCurrentValuesRadioButton.TabStop = true;
            this.showCurrentValuesRadioButton.UseVisualStyleBackColor = true;
            this.showCurrentValuesRadioButton.Click += new System.EventHandler(this.showCurrentValuesRadioButton_Click);
            this.showCurrentValuesRadioButton.CheckedChanged += new System.EventHandler(this.showCurrentValuesRadioButton_CheckedChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tasksTabPage);
            this.tabControl1.Controls.Add(this.resourcesTabPage);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            // 
            // tasksTabPage
            // 
            this.tasksTabPage.Controls.Add(this.taskUsageControl1);
            resources.ApplyResources(this.tasksTabPage, "tasksTabPage");
            this.tasksTabPage.Name = "tasksTabPage";
            this.helpProvider1.SetShowHelp(this.tasksTabPage, ((bool)(resources.GetObject("tasksTabPage.ShowHelp"))));
            this.tasksTabPage.UseVisualStyleBackColor = true;
            // 
            // taskUsageControl1
            // 
            resources.ApplyResources(this.taskUsageControl1, "taskUsageControl1");
            this.taskUsageControl1.Name = "taskUsageControl1";
            this.taskUsageControl1.SelectedTask = null;
            this.taskUsageControl1.ShowAssignmentSheet = true;
            this.helpProvider1.SetShowHelp(this.taskUsageControl1, ((bool)(resources.GetObject("taskUsageControl1.ShowHelp"))));
            // 
            // resourcesTabPage
            // 
            this.resourcesTabPage.Controls.Add(this.QDVResource);
            resources.ApplyResources(this.resourcesTabPage, "resourcesTabPage");
            this.resourcesTabPage.Name = "resourcesTabPage";
            this.helpProvider1.SetShowHelp(this.resourcesTabPage, ((bool)(resources.GetObject("resourcesTabPage.ShowHelp"))));
            this.resourcesTabPage.UseVisualStyleBackColor = true;
            // 
            // QDVResource
            // 
            this.QDVResource.AllowAcceptance = true;
            this.QDVResource.AllowEdit = false;
            this.QDVResource.AllowRowMove = false;
            this.QDVResource.AllowTransactions = true;
            this.QDVResource.AllowUserToAddRows = false;
            this.QDVResource.AllowUserToDeleteRows = false;
            this.QDVResource.AllowUserToOrderColumns = true;
            this.QDVResource.AllowUserToResizeRows = false;
            this.QDVResource.AutoFilterEnable = false;
            this.QDVResource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.QDVResource, "QDVResource");
            this.QDVResource.editedResource = null;
            this.QDVResource.FirstDisplayedRowItem = null;
            this.QDVResource.MultiSelect = false;
            this.QDVResource.Name = "QDVResource";
            this.QDVResource.ReadOnly = true;
            this.QDVResource.RowHeadersVisible = false;
            this.QDVResource.SelectedResource = null;
            this.QDVResource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.QDVResource.ShowCellToolTips = false;
            this.QDVResource.ShowChangedBorder = true;
            this.helpProvider1.SetShowHelp(this.QDVResource, ((bool)(resources.GetObject("QDVResource.ShowHelp"))));
            this.QDVResource.Transactions = null;
            this.QDVResource.TransactionSettings = projectTransactionHelper1;
            this.QDVResource.VirtualMode = true;
            // 
            // interactiveUpdateButton
            // 
            resources.ApplyResources(this.interactiveUpdateButton, "interactiveUpdateButton");
            this.interactiveUpdateButton.Name = "interactiveUpdateButton";
            this.interactiveUpdateButton.UseVisualStyleBackColor = true;
            this.interactiveUpdateButton.Click += new System.EventHandler(this.interactiveUpdateButton_Click);
            // 
            // saveColumnsToolStripMenuItem
            // 
            this.saveColumnsToolStripMenuItem.Name = "saveColumnsToolStripMenuItem";
            resources.ApplyResources(this.saveColumnsToolStripMenuItem, "saveColumnsToolStripMenuItem");
            this.saveColumnsToolStripMenuItem.Click += new System.EventHandler(this.saveColumnsToolStripMenuItem_Click);
            // 
            // configureToolStripSeparator
            // 
            this.configureToolStripSeparator.Name = "configureToolStripSeparator";
            resources.ApplyResources(this.configureToolStripSeparator, "configureToolStripSeparator");
            // 
            // ProjectTransactionOverviewControl
            // 
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.interactiveUpdateButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.ProjectNameLabel);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OrphanButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.RefreshButton);
            this.Controls.Add(this.UpdateButton);
            this.Name = "ProjectTransactionOverviewControl";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tasksTabPage.ResumeLayout(false);
            this.resourcesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QDVResource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Wraps Win32.SetRedraw so a long rebuild of the grids shows no flicker. Every set to true
		/// must be paired with a set to false on every path.
		/// </summary>
		protected bool FreezePainting
		{
			// Reads true while at least one counted freeze is outstanding.
			get { return paintFrozen > 0; }
			set
			{
				// This is a nesting counter. Only the first freeze stops redrawing, and only when
				// there is a visible window handle. Otherwise the counter is not raised, and the
				// matching unfreeze returns early. For example, true, true, false keeps painting
				// off, and the next false redraws.
				if (value && IsHandleCreated && Visible && paintFrozen++ == 0)
					Win32.SetRedraw(Handle, false);

				if (!value)
				{
					if (paintFrozen == 0)
						return;
					// Redrawing resumes only when the last nested freeze is released.
					// Invalidate(true) then repaints the children that were skipped while frozen.
					if (--paintFrozen == 0)
					{
						Win32.SetRedraw(Handle, true);
						Invalidate(true);
					}
				}
			}
		}

		/// <summary>
		/// Write-only. The same strip is shared with the server data facade, so refresh progress
		/// and local load progress appear in one place.
		/// </summary>
		public StatusStripPlusControl ProjectTransactionStatusStrip
		{
            set
            {
                // The server data refresh reports its progress in this status strip.
                statusStrip = value;
                serverDataFacade.StatusProvider = statusStrip;
            }
		}

		/// <summary>
		/// Lets the host hide the manual refresh button; the refresh also runs after transactions
		/// are sent.
		/// </summary>
		public bool ShowRefreshButton
		{
			set { RefreshButton.Visible = value; }
		}

        /// <summary>
        /// Raised after the updater has accepted the work, not when the update button is pressed,
        /// so a refused start raises nothing.
        /// </summary>
        public event EventHandler UpdateStartedEvent;
        /// <summary>
        /// Raised after an update has been reloaded and after orphan transactions have been sent,
        /// so the host can refresh its own views.
        /// </summary>
        public event EventHandler UpdateCompletedEvent;
        /// <summary>
        /// Raised when the cancel button is clicked; the host decides what cancelling means.
        /// </summary>
        public event EventHandler CancelEvent;
        /// <summary>
        /// Raised from LoadProject when the requested local file was found.
        /// </summary>
        public event EventHandler ResourceUpdatedEvent;

        /// <summary>
        /// InitializeComponent must run first, because the grids and menu items used below are
        /// created there.
        /// </summary>
        public ProjectTransactionOverviewControl()
        {
            InitializeComponent();

            // add handler for login changed
            AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);

            // These texts still hold the #taskname# placeholder here, since the menu has not been
            // opened yet.
            OriginalEditTaskMenuText = editToolStripMenuItem.Text;
            OriginalShowChangesTaskMenuText = showChangesToolStripMenuItem.Text;

			OriginalAcceptTaskMenuText = acceptTaskToolStripMenuItem.Text;
			OriginalRejectTaskMenuText = rejectTaskToolStripMenuItem.Text;
			OriginalClearTaskMenuText = clearTaskToolStripMenuItem.Text;

            // The last view choices are restored from user settings.
            showSuggestedValuesRadioButton.Checked = Properties.Settings.Default.ManageSuggestionsShowSuggestedValues;
            // Setting Checked here does not raise Click, so the grid is given the matching value
            // in Initialize instead.
            showOnlyChangedAssignmentsToolStripMenuItem.Checked = Properties.Settings.Default.ShowOnlyChangedAssignments;
            showAssignmentSheetToolStripMenuItem.Checked = Properties.Settings.Default.ShowAssignmentSheet;
            // The usage control is told before the change handler is attached, so restoring the
            // setting does not echo back through taskUsageControl1_ShowAssignmentSheetChanged.
            taskUsageControl1.ShowAssignmentSheet = showAssignmentSheetToolStripMenuItem.Checked;
            taskUsageControl1.ShowAssignmentSheetChanged += new EventHandler(taskUsageControl1_ShowAssignmentSheetChanged);

            // QDVTU and QDVTUS are grids owned by taskUsageControl1 and reached through properties
            // below.
            QDVTU.ShowGraphicalIndicators = false;
            QDVResource.ShowGraphicalIndicators = false;

			// Both grids report task updates, and each handler restyles the task in the other
			// grid.
			QDVTU.TaskUpdatedEvent += new QuickDataGridViewTaskUsageControl.TaskUpdatedDeleg(QDVTU_TaskUpdatedEvent);
            QDVTUS.TaskUpdatedEvent += new TaskUsageSheetDataGridViewControl.TaskUpdatedDeleg(QDVTUS_TaskUpdatedEvent);

            // these grids are readonly
			QDVTU.AllowEdit = false;
            QDVTUS.AllowEdit = false;

			// Kept so ClearAllData can restore the label after a project is closed.
			projectNameLabelOriginalText = ProjectNameLabel.Text;

			// These start from the default column sets. SetTransactions later adds the columns
			// needed by pending changes.
			CurrentColumns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_COLUMNS);
			CurrentResourceColumns = DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_RESOURCE_COLUMNS);
			// The resource grid is set up once with its default set and current columns; later
			// calls only adjust which columns show.
			QDVResource.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_RESOURCE_COLUMNS, CurrentResourceColumns);

            // The full sheet starts with Work and Actual Work. The limited list, used when the
            // sheet is hidden, has only Work.
            if (this.TaskUsageDetails.Count == 0)
			{
				this.TaskUsageDetails.Add("TaskWork");
				this.TaskUsageDetails.Add("TaskActualWork");
			}

            if (this.TaskUsageDetails_limited.Count == 0)
			{
				this.TaskUsageDetails_limited.Add("TaskWork");
			}

			// Menu checks follow the detail lists built just above.
			UpdateTaskUsageDetailsMenus();

			// The usage control reads its project, columns and details through this control's
			// interface members.
			taskUsageControl1.SetITaskUsageSource(this);
        }

        /// <summary>
        /// Each grid restyles the same task in the other view, so both show the same acceptance
        /// state.
        /// </summary>
        void QDVTU_TaskUpdatedEvent(DMPTask task)
        {
			// Restyling shows the acceptance state chosen in the usage grid on the assignment
			// sheet as well.
			QDVTUS.SetTaskStyle(task);
			// refresh timephased data
			taskUsageControl1.Refresh();
        }

        /// <summary>
        /// Mirror of QDVTU_TaskUpdatedEvent for changes made on the assignment sheet.
        /// </summary>
        void QDVTUS_TaskUpdatedEvent(DMPTask task)
        {
            QDVTU.SetTaskStyle(task);
            // refresh timephased data
            taskUsageControl1.Refresh();
        }

        /// <summary>
        /// The menu check and the saved setting are kept in line with the sheet toggled inside the
        /// usage control.
        /// </summary>
        void taskUsageControl1_ShowAssignmentSheetChanged(object sender, EventArgs e)
        {
            // The saved setting is updated with the menu, so the next session opens the same view.
            showAssignmentSheetToolStripMenuItem.Checked = taskUsageControl1.ShowAssignmentSheet;
            Properties.Settings.Default.ShowAssignmentSheet = taskUsageControl1.ShowAssignmentSheet;
            taskUsageControl1.OnDataIsReady();
        }

		/// <summary>
		/// Called by the host when this view becomes active. The license and the saved filter
		/// setting are read again each time.
		/// </summary>
		public void Activated()
		{
			UpdateAutoFiltersButton();
		}

        /// <summary>
        /// Loads the local project for resource and shows its transactions. Returns false when the
        /// file is missing or cannot be opened, after clearing all data; returns true once the
        /// grids are filled.
        /// </summary>
        internal bool Initialize(LPSResource resource, List<LPSTransaction> transactions)
        {
            // Every exit path must set FreezePainting back to false, or the panel stays unpainted.
            FreezePainting = true;

            // Only open suggestions are shown: errored and orphaned ones are visible, while
            // accepted, rejected and changed ones are hidden.
            TransactionSettings.ShowErrorChanges = true;
            TransactionSettings.ShowOrphanChanges = true;
            TransactionSettings.ShowAcceptedChanges = false;
            TransactionSettings.ShowRejectedChanges = false;
            TransactionSettings.ShowChangedChanges = false;
            TransactionSettings.ShowSuggestedValue = showSuggestedValuesRadioButton.Checked;

            // A fresh list is used so orphans from a previously shown project are not carried
            // over.
            Orphans = new List<LPSTransaction>();

            // resource_id must be set before LoadProject, because SetTransactions, reached from
            // there, filters by it.
            resource_id = resource.resource_data.resource_id;
            serverResource = resource;

            // Stored so ShowConfiguration can rebuild the columns from the same list later.
            this.transactions = transactions;

            ProjectNameLabel.Text = resource.resource_data.resource_name;

            // The grids are read-only for values but still let the user accept or reject changes.
            QDVResource.AllowEdit = false;
            QDVTU.AllowEdit = false;
            QDVTUS.AllowEdit = false;

            QDVTU.AllowAcceptance = true;
            QDVTUS.AllowAcceptance = true;

            // Auto-filter and the changed-assignments filter come from saved settings on every
            // load.
            QDVResource.AutoFilterEnable = Properties.Settings.Default.ManageSuggestionsAutoFilterEnable;
            QDVTU.AutoFilterEnable = Properties.Settings.Default.ManageSuggestionsAutoFilterEnable;
            QDVTU.ShowOnlyAssignmentsWithChanges = Properties.Settings.Default.ShowOnlyChangedAssignments;

            statusStrip.SetStatus("Loading project file...", null, true, true);
            statusStrip.Refresh();

			// LoadProject sets this to tell a missing file apart from one that failed to open.
			bool fileFound = false;
			if (!LoadProject(resource, ref fileFound))
            {
				// The message is shown only when a file exists but could not be opened. A missing
				// file fails silently.
				if (fileFound == true)
					MessageBoxPlus.Show("Failed to open Project file. Please make sure it is a valid MS Project file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                statusStrip.SetStatus(null, null, false, false);
                statusStrip.Refresh();
                // ClearAllData releases any DMP that LoadProject created but could not use, and
                // leaves the control disabled.
                ClearAllData();
                FreezePainting = false;
                return false;
            }

            // open the appropriate tab to show changes
            List<LPSTransaction> listTasks = transactions.FindAll(delegate(LPSTransaction T) { return T.transaction_data.resource_id == resource_id; });
            if (listTasks.Exists(delegate(LPSTransaction T) { return (T.IsTaskChange || T.IsNewTask || T.IsDeleteTask) && T.transaction_data.details.Length > 0; }))
            {
                tabControl1.SelectedTab = tasksTabPage;
            }
            else if (listTasks.Exists(delegate(LPSTransaction T) { return (T.IsResourceChange || T.IsNewResource || T.IsDeleteResource) && T.transaction_data.details.Length > 0; }))
            {
                tabControl1.SelectedTab = resourcesTabPage;
            }

            // Clears the loading message set before LoadProject.
            statusStrip.SetStatus(null, null, false, false);
            statusStrip.Refresh();

            FreezePainting = false;

            return true;
        }

		/// <summary>
		/// Also reached from a non-UI thread, so it re-posts itself first.
		/// </summary>
		private void AccountLogin_LoginEvent()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(AccountLogin_LoginEvent));
				return;
			}

			// This is posted to the UI thread. Logging in re-enables the control that logging out
			// disabled.
			Enabled = true;
		}

		/// <summary>
		/// Runs before logout completes, so the data is gone while the account is still active.
		/// </summary>
		private void AccountLogin_PreLogoutEvent()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(AccountLogin_PreLogoutEvent));
				return;
			}

			// Data is cleared before logout, so nothing from the previous account stays on screen.
			Enabled = false;
			ClearAllData();
		}

		/// <summary>
		/// Public entry to close the shown project: restores the label, drops orphans and the
		/// updater, empties both grids and destroys DMP.
		/// </summary>
		public void ClearAllData()
		{
            // Callers on other threads are re-posted to the UI thread, and this call returns
            // before the clear has run.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate()
                {
                    ClearAllData();
                });

                return;
            }

            // Clearing is skipped during an update. UpdateCompleted still needs DMP and Updater
            // when the update finishes.
            if (UpdateInProgress == true)
                return;

            FreezePainting = true;

			// Restoring the label keeps the previous project's name from showing on an empty
			// panel.
			ProjectNameLabel.Text = projectNameLabelOriginalText;

			Orphans.Clear();

            // The updater is dropped only when no update is running, since the guard above returns
            // first in that case.
            if (Updater != null)
            {
                Updater.UpdateCompleted -= new EventHandler(Updater_UpdateCompleted);
                Updater = null;
            }

			// Both grid areas are emptied before DMP is destroyed, so they no longer hold items
			// from the old project.
			taskUsageControl1.ClearAllData();
			QDVResource.ClearData();

            // get rid of our project DMP
            if (DMP != null)
            {
                DMP.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                DMP.DMDataModifiedEvent -= new DataManagerBase.DMDataModifiedEventHandler(DMP_DMDataModifiedEvent);
                DataManagerProject.Destructor(DMP);
                DMP = null;
            }

            // The strip may not be set yet when a logout arrives before any project was loaded.
            if (statusStrip != null)
            {
                statusStrip.SetStatus(null, null, false, false);
            }

            // The control stays disabled after clearing. Only a login or a completed update
            // enables it again.
            Enabled = false;
            FreezePainting = false;
		}

        /// <summary>
        /// Returns true only when a valid project was opened and the grids were filled. fileFound
        /// reports whether a local file name was known at all.
        /// </summary>
        private bool LoadProject(LPSResource resource, ref bool fileFound)
        {
            // get the single ServerResource for this user (for the given project file)
            bool RequestedFileFound = false;
            bool ServerOnlyProject = false;

			// This returns null when no local file is known. fileFound is then false and the
			// caller shows no error.
			string file = resource.GetNonSecureFileName(out RequestedFileFound, out ServerOnlyProject);

			if (file != null)
			{
				// RequestedFileFound and fileFound differ: the first says the requested file was
				// present, the second that some file name was returned.
				if (RequestedFileFound == true)
				{
					// Listeners are told when the file was found, so they can refresh the resource
					// record.
					if (ResourceUpdatedEvent != null)
					{
						ResourceUpdatedEvent(this, EventArgs.Empty);
					}
				}

				// Set before opening, so a file that exists but fails to open produces the error
				// message in Initialize.
				fileFound = true;

				// DMP is assigned even if the file proves invalid; Initialize then calls
				// ClearAllData, which destroys it.
				DMP = DataManagerProject.Creator(file, UserAccountServer.CurrentUser);
				// The server resource is attached before DMP.Initialize is called.
				DMP.RepresentativeServerResource = resource;
				DMP.Initialize();

                if (DMP.IsValid)
                {
                    // Events are attached only for a valid project, matching the detach steps in
                    // ClearAllData and Dispose.
                    DMP.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                    DMP.DMDataModifiedEvent += new DataManagerBase.DMDataModifiedEventHandler(DMP_DMDataModifiedEvent);

                    // Transactions are reset before SetTransactions attaches the current list.
                    DMP.ResetTransactions();

                    List<DataManagerProject> projList = new List<DataManagerProject>();
                    projList.Add(DMP);

					// In changes-only mode the resource grid loads through ShowResource; in
					// show-all mode it loads every resource.
					if (ShowChangesValuesButton.Checked)
					{
                        QDVResource.LoadProject(projList, new QuickDataGridViewProjectResourceControl.ResourceCompare(ShowResource));
					}
					else
					{
                        QDVResource.LoadProject(projList, null);
                    }

					// The usage control reads DMP back through IBaseUsageSource.DMPs to rebuild
					// its task view.
					taskUsageControl1.OnDataIsReady();

                    // This uses the list given to Initialize, not the server cache.
                    SetTransactions(transactions);

					return true;
                }
			}
			else
				fileFound = false;

            return false;
        }

		/// <summary>
		/// In "changes only" mode only items with changes pass. In "show all" mode every item
		/// passes.
		/// </summary>
		private bool ShowTask(DMPTask X)
		{
			// For example, with changes-only checked a task whose HasChanges is false is hidden;
			// with show-all checked it passes.
			return !ShowChangesValuesButton.Checked || X.HasChanges;
		}

		/// <summary>
		/// Same rule as ShowTask, for resources.
		/// </summary>
		private bool ShowResource(DMPResource X)
		{
			return !ShowChangesValuesButton.Checked || X.HasChanges;
		}

		/// <summary>
		/// Any local data change rebuilds the grids, keeping the user's selections.
		/// </summary>
		private void DMP_DMDataModifiedEvent(DataEncapsulator source)
		{
            if (InvokeRequired)
            {
                // Events may come from other threads. The call is re-posted to the UI thread and
                // does not wait.
                BeginInvoke(new DataManagerBase.DMDataModifiedEventHandler(DMP_DMDataModifiedEvent), new object[] { source });
                return;
            }

            // A posted call can arrive after the control has been disposed.
            if (IsDisposed == true)
                return;

            // ignore updates while we're updating
            if (UpdateInProgress == true)
                return;

            ReloadProject();
		}

		private delegate void TransactionsUpdated(List<LPSTransaction> transactions);

		void DMP_TransactionsSentEvent(DataManagerProject sender, LPSReturnStatus R)
		{
			if (InvokeRequired)
			{
				// After transactions are sent, the server holds new state, so all server data is
				// fetched again instead of reloading only the local project.
				BeginInvoke((MethodInvoker)ReloadDataFromServer);
				return;
			}

            // On the UI thread the refresh starts directly.
            ReloadDataFromServer();
        }

		private void RefreshButton_Click(object sender, EventArgs e)
		{
			// Refreshes resources and transactions from the server, then reapplies them through
			// SetTransactions.
			ReloadDataFromServer();
		}

        private void ClearAllSelectedButton_Click(object sender, EventArgs e)
        {
            // May prompt for the hidden tab; see ClearAllSelected.
            ClearAllSelected();
        }

        private void SelectWithoutConflictButton_Click(object sender, EventArgs e)
        {
            // May prompt for the hidden tab; see AcceptAllWithoutConflict.
            AcceptAllWithoutConflict();
        }

        /// <summary>
        /// The designer wires this to SelectCurrentValuesButton: keeping the current values is done
        /// by rejecting every suggestion.
        /// </summary>
        private void RejectAllButton_Click(object sender, EventArgs e)
        {
            RejectAll();
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
			// Runs the update without interactive review.
			UpdateProject(false);
        }

		private void interactiveUpdateButton_Click(object sender, EventArgs e)
		{
			// Same update with the updater's interactive review turned on.
			UpdateProject(true);
		}

		private void ShowAllValuesRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Both buttons route here; ShowChangesOrAll reads which one is checked.
			ShowChangesOrAll();
		}

		private void ShowChangesValuesButton_CheckedChanged(object sender, EventArgs e)
		{
			ShowChangesOrAll();
		}

        /// <summary>
        /// Only the "current" radio button has this handler, but it fires on every switch between
        /// the pair. The suggested button's state is read so both directions are covered.
        /// </summary>
        private void showCurrentValuesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The choice is saved and copied into the shared settings that both grids read.
            if (showSuggestedValuesRadioButton.Checked)
            {
                TransactionSettings.ShowSuggestedValue = true;
                Properties.Settings.Default.ManageSuggestionsShowSuggestedValues = true;
            }
            else
            {
                TransactionSettings.ShowSuggestedValue = false;
                Properties.Settings.Default.ManageSuggestionsShowSuggestedValues = false;
            }

            // Cells show either current or suggested values, so the grids are rebuilt after the
            // source changes.
            ReloadProject();
        }

        private void showCurrentValuesRadioButton_Click(object sender, EventArgs e)
		{
			// Records a usage counter only; the value change itself is handled in
			// showCurrentValuesRadioButton_CheckedChanged.
			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJTRANSMGR_SHOWCURRENTVALUESBUTTON);
		}

		private void showSuggestedValuesRadioButton_Click(object sender, EventArgs e)
		{
			// Usage counter for the suggested-values button.
			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJTRANSMGR_SHOWSUGGESTEDVALUESBUTTON);
		}

        private void LegendButton_Click(object sender, EventArgs e)
        {
            // Same legend as the context menu entry.
            ShowLegend();
        }

        private void CancelButton1_Click(object sender, EventArgs e)
        {
            // The click arguments are passed on as they came.
            if (CancelEvent != null)
                CancelEvent(this, e);
        }

        private void OrphanButton_Click(object sender, EventArgs e)
        {
            // Opens the orphan dialog, then sends whatever the user chose.
            ShowOrphans();
        }

        /// <summary>
        /// Public so the host can request a refresh. It returns without work while updating, when
        /// nobody is signed in, or when the server check fails.
        /// </summary>
        public void ReloadDataFromServer()
        {
            // A server refresh during an update would rebuild the grids the updater is reading.
            if (UpdateInProgress == true)
            {
                return;
            }

			// Without a current account there is no server data to fetch.
			if (UserAccountServer.CurrentAccount == null)
			{
				return;
			}

            // The refresh runs only while signed in and with a working server connection.
            if (LiveProjectServer.CheckConnection(true).data.status != STATUS_TYPES.SUCCESS)
            {
                return;
            }

            // Cursor and button are restored in RefreshServerData_After when the server answers.
            Cursor = Cursors.WaitCursor;
            RefreshButton.Enabled = false;

            // ask for a refresh of all the resource and transaction data
			serverDataFacade.RefreshServerData_After += new DataManagerServerDataFacade.RefreshServerData_AfterDeleg(RefreshServerData_After);
			serverDataFacade.RefreshServerData(ServerDataCache.ServerDataType.RESOURCE | ServerDataCache.ServerDataType.TRANSACTION);
        }

		/// <summary>
		/// Runs when the facade finishes a refresh, on any thread; types and result are not
		/// inspected.
		/// </summary>
		private void RefreshServerData_After(ServerDataCache.ServerDataType types, LPSReturnStatus result)
		{
            if (InvokeRequired)
            {
                // The arguments are packed so the same method can be re-posted on the UI thread.
                object[] oo = new object[] { types, result };
                BeginInvoke(new DataManagerServerDataFacade.RefreshServerData_AfterDeleg(RefreshServerData_After), oo);
                return;
            }

			Cursor = Cursors.Default;
			RefreshButton.Enabled = true;
			// The handler is detached so the next refresh does not run it twice.
			serverDataFacade.RefreshServerData_After -= new DataManagerServerDataFacade.RefreshServerData_AfterDeleg(RefreshServerData_After);

			// An empty or missing cache leaves the current view unchanged.
			if (UserAccountServer.CurrentDataManager != null && UserAccountServer.CurrentDataManager.Cache.Transactions != null && UserAccountServer.CurrentDataManager.Cache.Transactions.Count > 0)
			{
				// The cache list is passed in but not stored in the transactions field.
				SetTransactions(UserAccountServer.CurrentDataManager.Cache.Transactions);
			}
		}

        /// <summary>
        /// Applies a transaction list to both grids. It returns early when disposed, while
        /// updating, for a null list, or without a valid project; otherwise it adds needed columns,
        /// reloads and restores selections.
        /// </summary>
        public void SetTransactions(List<LPSTransaction> transactions)
        {
            // A BeginInvoke posted earlier can still arrive after the control is gone.
            if (IsDisposed == true)
                return;

            // ignore updates while we're updating
            if (UpdateInProgress == true)
                return;

            // Nothing happens until a valid project has been loaded.
            if (transactions == null || DMP == null || !DMP.IsValid)
                return;

			// Only transactions for this project resource are shown. Both grids receive the same
			// filtered list.
			List<LPSTransaction> transactionList = transactions.FindAll(T => T.transaction_data.resource_id == resource_id);

            // Selections are taken before the grids reload and restored afterwards. Otherwise a
            // refresh would discard the reviewer's unsaved accept and reject choices.
            List<DMPTask> oldTasks = StoreSelections();
            List<DMPResource> oldResources = StoreResourceSelections();

			// The columns are read from the grids, so columns the user hid or added since the last
			// pass are respected.
			CurrentColumns = QDVTU.GetVisibleColumns();
			CurrentResourceColumns = QDVResource.GetVisibleColumns();

			// Columns are only added to what is visible now, never removed. Every field with a
			// pending change stays visible on top of the user's choice.
			List<string> newColumns = new List<string>(CurrentColumns);
			List<string> newResourceColumns = new List<string>(CurrentResourceColumns);

			// Set by the first pending or errored timephased detail; later details do not need the
			// check.
			bool timephasedTransactionFound = false;

            foreach (LPSTransaction transaction in transactionList)
            {
                foreach (ServerTransactionDetail detail in transaction.transaction_data.details)
                {
                    // A detail without a property names no field to show.
                    if (string.IsNullOrEmpty(detail.property))
						continue;

                    // Only pending or errored details can still be accepted or rejected. Details
                    // that are already settled add no columns.
                    if (detail.status != TD_STATUS.PENDING && detail.status != TD_STATUS.ERROR)
						continue;

					string property = detail.property;

					if (!timephasedTransactionFound)
					{
						// if there is a change (not new) that's timephased
						// then enable assignment sheet because you can't do it from within MSP anyway
						if (DMPTask.IsTimephasedTaskProperty(property) || DMPAssignment.IsTimephasedAssignmentProperty(property))
						{
							timephasedTransactionFound = true;
						}
					}

					// Assignment properties are shown in the task grid, so they are mapped to the
					// task column of the same meaning.
					if (DMPAssignment.IsAssignmentProperty(property))
					{
						property = DMPAssignment.MapToTaskProperty(property);
					}

					// These are link and parent identifiers, not displayable fields, so they never
					// become columns.
					if (property == "TaskPreTaskUniqueID" || property == "TaskPostTaskUniqueID" || property == "TaskPreTransactionUniqueID" || property == "TaskPostTransactionUniqueID" || property == "TaskParentUniqueID" || property == "ResourcePreResourceUniqueID")
					{
						continue;
					}

					// The name prefix decides which grid gets the column. A property with neither
					// prefix is ignored.
					if (property.StartsWith("Task"))
					{
						if (!newColumns.Contains(property))
						{
							newColumns.Add(property);
						}
					}
					else if (property.StartsWith("Resource"))
					{
						if (!newResourceColumns.Contains(property))
						{
							newResourceColumns.Add(property);
						}
					}
                }
            }

			// The grids now show the widened column sets.
			DGVColumnsHelper.AdjustColumns(newColumns, QDVTU);
			DGVColumnsHelper.AdjustColumns(newResourceColumns, QDVResource);

			// CurrentColumns is what the usage control reads through
			// ITaskUsageSource.GetVisibleColumns.
			CurrentColumns = new List<string>(newColumns);

			// Both grids get the same filtered list and the same settings, so each can mark its
			// own changes.
			QDVTU.Transactions = transactionList;
			QDVTU.TransactionSettings = TransactionSettings;

			QDVResource.Transactions = transactionList;
			QDVResource.TransactionSettings = TransactionSettings;

            // ReloadProject also takes its own snapshot, but that one reflects the grids after the
            // new transactions were attached.
            ReloadProject();

            statusStrip.SetStatus(null, null, false, false);
            statusStrip.Refresh();

			// The snapshot taken before the columns and transactions changed is reapplied last.
			RestoreSelections(oldTasks);
            RestoreResourceSelections(oldResources);

            if (DMP != null)
            {
                // The orphan button shows only while DMP has orphan transactions.
                OrphanButton.Visible = DMP.OrphanTransactions.Count > 0;
            }

			// filter changes if specified
            ShowChangesOrAll();

            // no real way to restore the old Assignment Sheet selections, especially since they change every ReloadProject

			if (timephasedTransactionFound && !taskUsageControl1.ShowAssignmentSheet)
			{
				taskUsageControl1.ShowAssignmentSheet = true;
				taskUsageControl1.OnDataIsReady();
			}

			// to refresh icons
			Refresh();
        }

        /// <summary>
        /// Only tasks with changes are kept. They are cloned because the reload that follows
        /// replaces or alters the grid's objects.
        /// </summary>
        private List<DMPTask> StoreSelections()
        {
            // Stays empty when the grid has no tasks yet, so nothing is restored.
            List<DMPTask> tasksWithChanges = new List<DMPTask>();

            List<DMPTask> allTasks = QDVTU.GetAllTasks();
            if (allTasks != null)
            {
                // Tasks with no changes carry no selections, so they are left out.
                tasksWithChanges = allTasks.FindAll(delegate(DMPTask T) { return T.changes.Count > 0; });
            }

            List<DMPTask> clone = new List<DMPTask>(tasksWithChanges.Count);
            foreach (DMPTask t in tasksWithChanges)
            {
                // Each clone keeps its change list with the selected values as they are at this
                // moment.
                clone.Add((DMPTask)t.Clone());
            }

            return clone;
        }

        /// <summary>
        /// The resource grid uses the same snapshot rule: only items with changes, cloned before
        /// the reload.
        /// </summary>
        private List<DMPResource> StoreResourceSelections()
        {
            // Empty when the resource grid holds no data yet.
            List<DMPResource> resourcesWithChanges = new List<DMPResource>();

            List<DMPResource> allResources = QDVResource.GetAllResources();
            if (allResources != null)
            {
                resourcesWithChanges = allResources.FindAll(delegate(DMPResource R) { return R.changes.Count > 0; });
            }

            List<DMPResource> clone = new List<DMPResource>(resourcesWithChanges.Count);
            foreach (DMPResource r in resourcesWithChanges)
            {
                clone.Add((DMPResource)r.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Matches each saved task against the reloaded grid and copies its selections to the new
        /// object, then restyles the rows that changed.
        /// </summary>
        private void RestoreSelections(List<DMPTask> oldTasks)
        {
            List<DMPTask> newTasks = QDVTU.GetAllTasks();

            foreach (DMPTask oldTask in oldTasks)
            {
                // find the task
                DMPTask newTask = newTasks.Find(delegate(DMPTask T)
                {
                    // A new task has no stable unique ID yet, so it is matched by its transaction
                    // ID. A zero ID never matches, which keeps unrelated new tasks from pairing
                    // up.
                    if (oldTask.isNew == true)
                    {
                        // hm.. there's a chance the new task got commited
                        // so match on transaction id
                        if (T.isNew == true && T.TransactionID != 0 && T.TransactionID == oldTask.TransactionID)
                        {
                            return true;
                        }

                        return false;
                    }

                    // Existing tasks are matched by TaskUniqueID.
                    if (T.TaskUniqueID == oldTask.TaskUniqueID)
                        return true;
                    else
                        return false;
                });

                if (newTask != null)
                {
                    bool paintThis = false;

                    // iterate through all the changes and copy selections from oldTask to newTask
                    // note that tasks could have different number of changes!

                    if (newTask.isNew == false)
                    {
                        // For example, if the old task chose 5 for change A and also had change B,
                        // and the new task has A and C, A gets 5 back only if 5 is still in its
                        // suggested list, B is dropped and C keeps its default.
                        foreach (ChangeListDescriptor oldCLD in oldTask.changes)
                        {
							// find this property (if still there)
							ChangeListDescriptor newCLD = newTask.changes.Find(C => C.PropertyName == oldCLD.PropertyName);

                            if (newCLD != null)
                            {
                                // try to select same value
                                if (oldCLD.SelectedValue == null || newCLD.SuggestedList.Contains(oldCLD.SelectedValue))
                                {
                                    newCLD.SelectedValue = oldCLD.SelectedValue;
                                    newCLD.UserMadeSelection = oldCLD.UserMadeSelection;
                                    paintThis = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // new task case
                        bool anyUserMadeSelections = false;
                        bool anyNonNullSelections = false;
                        foreach (ChangeListDescriptor oldCLD in oldTask.changes)
                        {
                            if (!anyUserMadeSelections)
                            {
                                anyUserMadeSelections = oldCLD.UserMadeSelection;
                            }

                            if (oldCLD.SelectedValue != null)
                            {
                                if (anyUserMadeSelections)
                                {
                                    anyNonNullSelections = true;
                                }
                            }
                        }

                        // A new task is treated as a whole: every reloaded change gets the same
                        // user-made flag and either no value or its first suggestion.
                        if (anyUserMadeSelections)
                        {
                            paintThis = true;

                            // clear all the selections but copy the userMadeSelection flag from the old task
                            foreach (ChangeListDescriptor newCLD in newTask.changes)
                            {
                                newCLD.SelectedValue = null;

                                // restore old values whenever possible
                                if (anyNonNullSelections)
                                {
                                    // This relies on every change of a new task having at least
                                    // one suggested value.
                                    newCLD.SelectedValue = newCLD.SuggestedList[0];
                                }

                                newCLD.UserMadeSelection = anyUserMadeSelections;
                            }
                        }
                    }

                    if (paintThis == true)
                    {
                        // Only tasks whose selections were restored are restyled.
                        QDVTU.SetTaskStyle(newTask);
                    }
                }
            }
        }

        /// <summary>
        /// Resource counterpart of RestoreSelections, with the same matching and copying rules.
        /// </summary>
        private void RestoreResourceSelections(List<DMPResource> oldResources)
        {
            List<DMPResource> newResources = QDVResource.GetAllResources();

            foreach (DMPResource oldResource in oldResources)
            {
                // find the resource
                DMPResource newResource = newResources.Find(delegate(DMPResource R)
                {
                    // A new resource is matched by a non-zero transaction ID for the same reason
                    // as new tasks.
                    if (oldResource.isNew == true)
                    {
                        // hm.. there's a chance the new resource got commited
                        // so match on transaction id
                        if (R.isNew == true && R.TransactionID != 0 && R.TransactionID == oldResource.TransactionID)
                        {
                            return true;
                        }

                        return false;
                    }

                    // Existing resources are matched by ResourceUniqueID.
                    if (R.ResourceUniqueID == oldResource.ResourceUniqueID)
                        return true;
                    else
                        return false;
                });

                if (newResource != null)
                {
                    bool paintThis = false;

                    // iterate through all the changes and copy selections from oldResource to newResource
                    // note that resources could have different number of changes!

                    if (newResource.isNew == false)
                    {
                        foreach (ChangeListDescriptor oldCLD in oldResource.changes)
                        {
							// A property that is no longer pending has no match and its old
							// selection is dropped.
							ChangeListDescriptor newCLD = newResource.changes.Find(C => C.PropertyName == oldCLD.PropertyName);

                            if (newCLD != null)
                            {
                                // try to select same value
                                if (oldCLD.SelectedValue == null || newCLD.SuggestedList.Contains(oldCLD.SelectedValue))
                                {
                                    newCLD.SelectedValue = oldCLD.SelectedValue;
                                    newCLD.UserMadeSelection = oldCLD.UserMadeSelection;
                                    paintThis = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // new resource case
                        bool anyUserMadeSelections = false;
                        bool anyNonNullSelections = false;
                        foreach (ChangeListDescriptor oldCLD in oldResource.changes)
                        {
                            if (!anyUserMadeSelections)
                            {
                                anyUserMadeSelections = oldCLD.UserMadeSelection;
                            }

                            if (oldCLD.SelectedValue != null)
                            {
                                if (anyUserMadeSelections)
                                {
                                    anyNonNullSelections = true;
                                }
                            }
                        }

                        // As with new tasks, one user-made choice in the old resource carries to
                        // every reloaded change.
                        if (anyUserMadeSelections)
                        {
                            paintThis = true;

                            // clear all the selections but copy the userMadeSelection flag from the old resource
                            foreach (ChangeListDescriptor newCLD in newResource.changes)
                            {
                                newCLD.SelectedValue = null;

                                // restore old values whenever possible
                                if (anyNonNullSelections)
                                {
                                    // This relies on every change of a new resource having at
                                    // least one suggested value.
                                    newCLD.SelectedValue = newCLD.SuggestedList[0];
                                }

                                newCLD.UserMadeSelection = anyUserMadeSelections;
                            }
                        }
                    }

                    if (paintThis == true)
                    {
                        // Repaints only the resources whose selections came back.
                        QDVResource.SetResourceStyle(newResource);
                    }
                }
            }
        }

		/// <summary>
		/// Starts an update of the local project from the grids' current selections. If either grid
		/// has no data, nothing happens.
		/// </summary>
		private void UpdateProject(bool useInteractiveUpdate)
		{
			// Both grids must have loaded data before an update can run.
			if (QDVTU.GetAllTasks() != null && QDVResource.GetAllResources() != null)
			{
                // While UpdateInProgress is set, reloads, clears and transaction refreshes are
                // ignored, so the grids cannot change under the updater.
                Enabled = false;
                UpdateInProgress = true;

                // A new updater is made for each update; UpdateCompleted releases it.
                Updater = new ProjectUpdater();

				Updater.InteractiveUpdate = useInteractiveUpdate;

                // The completion handler is attached before Update is called, so it is in place
                // for any completion event.
                Updater.UpdateCompleted += new EventHandler(Updater_UpdateCompleted);

                // Update progress appears in the same strip as loading and refreshing.
                Updater.StatusStrip = statusStrip;

				// These are copies of the grid lists, so a later grid reload does not change what
				// the updater is working on.
				List<DMPTask> tasks = new List<DMPTask>(QDVTU.GetAllTasks());
				List<DMPResource> resources = new List<DMPResource>(QDVResource.GetAllResources());

                // A false result means the update never started and UpdateCompleted will not fire,
                // so the state is restored here.
                if (Updater.Update(serverResource, DMP, tasks, resources) == false)
                {
                    UpdateInProgress = false;
                    Enabled = true;
                    return;
                }

                // Raised only once the updater has accepted the work.
                if (UpdateStartedEvent != null)
                {
					Logging.Log("UpdateStartedEvent");
					UpdateStartedEvent(this, EventArgs.Empty);
                }
			}
		}

        /// <summary>
        /// May arrive from the updater's thread, so the work is re-posted to the UI thread.
        /// </summary>
        void Updater_UpdateCompleted(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateCompleted);
                return;
            }

            UpdateCompleted();
        }

        /// <summary>
        /// Finishes an update: clears the flag, reloads the written project, sends new
        /// transactions, raises the completed event, and releases the updater.
        /// </summary>
        private void UpdateCompleted()
        {
            // This is cleared first so the reload below and any later data or transaction events
            // are processed again.
            UpdateInProgress = false;

            // ClearAllSelected may ask about the hidden tab, as when the user clicks the button.
            if (Updater.Result != ProjectUpdater.SUBMITRESULT.SUCCESS)
            {
                // On any result other than success, the reviewer's selections are dropped rather
                // than carried into the reloaded data.
                ClearAllSelected();
            }

			statusStrip.SetStatus("Loading project file...", null, true, true);
			statusStrip.Refresh();

            // we just committed one or more tasks or resources
            // get the latest
            DMP.Refresh(true, true);
            // The grids are rebuilt from the refreshed project.
            ReloadProject();

			statusStrip.SetStatus(null, null, false, false);

            // New transactions are sent only after the reload. Their TransactionsSentEvent then
            // pulls fresh server data.
            Updater.SendNewTransactions();

            if (UpdateCompletedEvent != null)
            {
				// Logged so the completion can be traced.
				Logging.Log("UpdateCompletedEvent");
				UpdateCompletedEvent(this, EventArgs.Empty);
            }

			// The updater's orphan list is taken before the updater is released below.
			Orphans = Updater.Orphans;

            // The handler is detached before the reference is dropped, so this updater cannot call
            // back again.
            Updater.UpdateCompleted -= new EventHandler(Updater_UpdateCompleted);
            Updater = null;

            // Re-enables the control that UpdateProject disabled.
            Enabled = true;
        }

        /// <summary>
        /// Rebuilds both grids from DMP without fetching from the server, keeping the user's
        /// selections. Returns at once when no project is loaded.
        /// </summary>
        private void ReloadProject()
        {
            if (DMP == null)
                return;

            // The grid reload rebuilds the items, so selections are saved here and reapplied to
            // the new objects below.
            List<DMPTask> oldTasks = StoreSelections();
            List<DMPResource> oldResources = StoreResourceSelections();

            // The saved auto-filter setting is reapplied on each reload.
            QDVResource.AutoFilterEnable = Properties.Settings.Default.ManageSuggestionsAutoFilterEnable;
            QDVTU.AutoFilterEnable = Properties.Settings.Default.ManageSuggestionsAutoFilterEnable;

            // reload the tasks and resources provided there's no conflict
            List<DataManagerProject> projList = new List<DataManagerProject>();
            projList.Add(DMP);

            // The resource grid is loaded with the current filter; the task side is rebuilt by the
            // usage control's OnDataIsReady.
            if (ShowChangesValuesButton.Checked)
			{
				QDVResource.LoadProject(projList, new QuickDataGridViewProjectResourceControl.ResourceCompare(ShowResource));
			}
			else
			{
				QDVResource.LoadProject(projList, null);
			}

			taskUsageControl1.OnDataIsReady();

            // Selections are put back on the newly built items.
            RestoreSelections(oldTasks);
            RestoreResourceSelections(oldResources);

            // Refreshes both areas so restored selections are drawn.
            taskUsageControl1.Refresh();
            QDVResource.Refresh();
        }
        
        /// <summary>
        /// Both radio buttons raise CheckedChanged when the choice switches, so this runs twice per
        /// switch. Passing a null filter shows every row.
        /// </summary>
        private void ShowChangesOrAll()
        {
			// Checks show-all first; if neither button is checked, no filter changes.
			if (ShowAllValuesRadioButton.Checked)
			{
				QDVTU.ShowSubset(null, true, true);
				QDVResource.ShowSubset(null, true);
                taskUsageControl1.OnVisibleTasksChanged();
			}
			else if (ShowChangesValuesButton.Checked)
			{
				// Both grids get the same rule through ShowTask and ShowResource, and the usage
				// control is told its visible tasks changed.
				QDVTU.ShowSubset(new QuickDataGridViewTaskUsageControl.TaskCompare(ShowTask), true, true);
                taskUsageControl1.OnVisibleTasksChanged();
				QDVResource.ShowSubset(new QuickDataGridViewProjectResourceControl.ResourceCompare(ShowResource), true);
			}
        }

        /// <summary>
        /// Lets the user pick orphan transactions in a dialog and sends the picked ones to the
        /// server, retrying on request, then updates the orphan button.
        /// </summary>
        private void ShowOrphans()
        {
            // DMP must be loaded here; it is read without a null check.
            if (DMP.OrphanTransactions.Count > 0)
            {
                // The dialog is given the project and its current orphan list.
                TransactionOrphanManagementDialog f = new TransactionOrphanManagementDialog(DMP, DMP.OrphanTransactions);

                // The dialog result is not checked; only the orphans it marked are used.
                f.ShowDialog();
                // The orphans chosen in the dialog are appended to the list that is sent to the
                // server below.
                f.AddChangedOrphans(Orphans);

                if (Orphans != null && Orphans.Count > 0)
                {
                    // The control is disabled while the server call runs and re-enabled
                    // afterwards.
                    Enabled = false;

                    statusStrip.SetStatus("Rejecting selected orphan transactions...", null, true, true);
                    statusStrip.Refresh();

                    LiveProjectServer server = new LiveProjectServer();

                    bool tryAgain = true;
                    // The call is repeated for as long as the error box reports that the user
                    // chose to retry.
                    while (tryAgain)
                    {
                        var Retval = server.ActionOnTransaction(Orphans);
                        tryAgain = Retval.ShowErrorMessage(false, true);
                    }

                    // After sending, the project's orphan list is tidied and the local list starts
                    // empty.
                    DMP.CleanupOrphanList();
                    Orphans = new List<LPSTransaction>();

                    statusStrip.SetStatus(null, null, false, false);
                    statusStrip.Refresh();

                    if (UpdateCompletedEvent != null)
                    {
                        // The host is told that transaction state changed, as after an update.
                        UpdateCompletedEvent(this, EventArgs.Empty);
                    }

                    Enabled = true;
                }
            }

            // The button stays visible only while orphan transactions remain.
            OrphanButton.Visible = DMP.OrphanTransactions.Count > 0;
        }

        private void ShowLegend()
        {
            // The dialog is disposed when the block ends.
            using (TransactionLegendDialog f = new TransactionLegendDialog())
            {
                if (DMP != null)
                {
                    // Without a project, the legend opens without bar styles.
                    f.Initialize(DMP.GanttData.DefaultGanttView.BarStyles);
                }

                f.ShowDialog();
            }
        }

        /// <summary>
        /// The visible tab is acted on directly. For the hidden tab the user is asked, unless a
        /// remembered answer exists. That answer is then applied without asking.
        /// </summary>
        private void AcceptAllWithoutConflict()
        {
            // Sums the conflicts left behind in both grids; the message below reports the total.
            int conflictCount = 0;

			if (IsTaskViewActive())
			{
				// Returns how many changes were left because of conflicts.
				conflictCount += QDVTU.AcceptWithoutConflict(false);
			}
            else
            {
                // With no changes in the hidden grid there is nothing to ask about.
                if (QDVTU.NumberOfChanges() > 0)
                {
                    // A remembered answer skips the dialog.
                    if (Properties.Settings.Default.RememberAcceptAllTaskChanges == false)
                    {
                        // The dialog has Yes, No and a remember check box.
                        using (MessageCheckBox C = MessageCheckBox.CreateYesNoAndRememberCheckBox(ApplicationIcons.favicon))
                        {
                            C.Message = strings.questionAcceptAllTaskSuggestionsAsWell;

                            DialogResult R = C.ShowDialog(this);
                            if (R == DialogResult.OK)
                            {
                                conflictCount += QDVTU.AcceptWithoutConflict(false);
                            }

                            // The answer is remembered only when the box is ticked, whether it was
                            // Yes or No.
                            if (C.IsChecked)
                            {
                                Properties.Settings.Default.RememberAcceptAllTaskChanges = true;
                                // Yes maps to DialogResult.OK. A remembered No means later runs
                                // skip the hidden tab without asking.
                                Properties.Settings.Default.AcceptAllTaskChanges = (R == DialogResult.OK);
                            }
                        }
                    }
                    else if (Properties.Settings.Default.AcceptAllTaskChanges == true)
                    {
                        conflictCount += QDVTU.AcceptWithoutConflict(false);
                    }
                }
            }

            // Same rule for the resource grid: act directly when visible, ask or use the
            // remembered answer when hidden.
            if (IsResourceViewActive())
			{
				conflictCount += QDVResource.AcceptWithoutConflict(false);
			}
			else
            {
				if (QDVResource.NumberOfChanges() > 0)
				{
					if (Properties.Settings.Default.RememberAcceptAllResourceChanges == false)
					{
						using (MessageCheckBox C = MessageCheckBox.CreateYesNoAndRememberCheckBox(ApplicationIcons.favicon))
						{
							C.Message = strings.questionAcceptAllResourceSuggestionsAsWell;

							DialogResult R = C.ShowDialog(this);
							if (R == DialogResult.OK)
							{
								conflictCount += QDVResource.AcceptWithoutConflict(false);
							}

							if (C.IsChecked)
							{
								Properties.Settings.Default.RememberAcceptAllResourceChanges = true;
								// As for tasks, OK means Yes.
								Properties.Settings.Default.AcceptAllResourceChanges = (R == DialogResult.OK);
							}
						}
					}
					else if (Properties.Settings.Default.AcceptAllResourceChanges == true)
					{
						conflictCount += QDVResource.AcceptWithoutConflict(false);
					}
				}
			}

			// The usage view is refreshed so accepted values show.
			taskUsageControl1.Refresh();

			// The count covers both grids. For example, 1 gives "1 pending change with a conflict
			// remains."; 3 gives the plural wording.
			if (conflictCount > 0)
			{
				string Message = "Note: " + conflictCount.ToString();
				if (conflictCount == 1)
					Message += " pending change with a conflict remains.";
				else
					Message += " pending changes with conflicts remain.";

				Message = Message + Environment.NewLine + Environment.NewLine + "Please review each conflicted change individually.";

				MessageBoxPlus.Show(this, Message, "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
        }

        /// <summary>
        /// This follows the same rule as accepting: act on the visible tab directly, and ask or use
        /// the remembered answer for the other.
        /// </summary>
        private void ClearAllSelected()
        {
            // The visible grid is cleared without asking.
            if (IsTaskViewActive())
			{
				QDVTU.ClearAllSelections();
			}
			else
            {
				if (QDVTU.NumberOfChanges() > 0)
				{
					// Uses the clear-specific remembered answer, kept apart from the accept and
					// reject ones.
					if (Properties.Settings.Default.RememberClearAllTaskChanges == false)
					{
						using (MessageCheckBox C = MessageCheckBox.CreateYesNoAndRememberCheckBox(ApplicationIcons.favicon))
						{
							C.Message = strings.questionClearAllTaskSuggestionsAsWell;

							DialogResult R = C.ShowDialog(this);
							if (R == DialogResult.OK)
							{
								QDVTU.ClearAllSelections();
							}

							if (C.IsChecked)
							{
								Properties.Settings.Default.RememberClearAllTaskChanges = true;
								// OK means Yes, as in the accept prompts.
								Properties.Settings.Default.ClearAllTaskChanges = (R == DialogResult.OK);
							}
						}
					}
					else if (Properties.Settings.Default.ClearAllTaskChanges == true)
					{
						QDVTU.ClearAllSelections();
					}
				}
			}
            
            if (IsResourceViewActive())
			{
				QDVResource.ClearAllSelections();
			}
			else
            {
                // With no changes in the hidden resource grid there is nothing to ask about.
                if (QDVResource.NumberOfChanges() > 0)
                {
					if (!Properties.Settings.Default.RememberClearAllResourceChanges)
					{
						using (MessageCheckBox C = MessageCheckBox.CreateYesNoAndRememberCheckBox(ApplicationIcons.favicon))
						{
							C.Message = strings.questionClearAllResourceSuggestionsAsWell;

							DialogResult R = C.ShowDialog(this);
							if (R == DialogResult.OK)
							{
								QDVResource.ClearAllSelections();
							}

							if (C.IsChecked)
							{
								Properties.Settings.Default.RememberClearAllResourceChanges = true;
								Properties.Settings.Default.ClearAllResourceChanges = (R == DialogResult.OK);
							}
						}
					}
					else if (Properties.Settings.Default.ClearAllResourceChanges == true)
					{
						QDVResource.ClearAllSelections();
					}
				}
			}

			// The usage view is refreshed so the cleared selections show.
			taskUsageControl1.Refresh();
		}

        /// <summary>
        /// This follows the same rule again: act on the visible tab directly, and ask or use the
        /// remembered answer for the hidden one.
        /// </summary>
        private void RejectAll()
        {
            if (IsTaskViewActive())
			{
				// Rejecting on the visible grid needs no confirmation.
				QDVTU.RejectAllChanges(false);
			}
            else
            {
                if (QDVTU.NumberOfChanges() > 0)
                {
                    if (Properties.Settings.Default.RememberRejectAllTaskChanges == false)
                    {
                        // This dialog is built field by field: OK carries the Yes text and Cancel
                        // the No text, so OK is checked for Yes as elsewhere.
                        using (MessageCheckBox C = new MessageCheckBox())
                        {
                            C.Message = strings.questionRejectAllTaskSuggestionsAsWell;
                            C.MessageBoxTitle = strings.ApplicationName;
                            C.CheckBoxText = strings.questionRemember;
                            C.OKButtonText = strings.buttonYes;
                            C.CancelButtonText = strings.buttonNo;

                            DialogResult R = C.ShowDialog(this);
                            if (R == DialogResult.OK)
                            {
                                QDVTU.RejectAllChanges(false);
                            }

                            if (C.IsChecked)
                            {
                                Properties.Settings.Default.RememberRejectAllTaskChanges = true;
                                // The answer is remembered only when the box is ticked.
                                Properties.Settings.Default.RejectAllTaskChanges = (R == DialogResult.OK);
                            }
                        }
                    }
                    else if (Properties.Settings.Default.RejectAllTaskChanges == true)
                    {
                        QDVTU.RejectAllChanges(false);
                    }
                }
			}

			if (IsResourceViewActive())
			{
				QDVResource.RejectAllChanges(false);
			}
			else
            {
				if (QDVResource.NumberOfChanges() > 0)
				{
					// Resource branch uses the factory-built yes/no dialog.
					if (!Properties.Settings.Default.RememberRejectAllResourceChanges)
					{
						using (MessageCheckBox C = MessageCheckBox.CreateYesNoAndRememberCheckBox(ApplicationIcons.favicon))
						{
							C.Message = strings.questionRejectAllResourceSuggestionsAsWell;

							DialogResult R = C.ShowDialog(this);
							if (R == DialogResult.OK)
							{
								QDVResource.RejectAllChanges(false);
							}

							if (C.IsChecked)
							{
								Properties.Settings.Default.RememberRejectAllResourceChanges = true;
								Properties.Settings.Default.RejectAllResourceChanges = (R == DialogResult.OK);
							}
						}
					}
                    else if (Properties.Settings.Default.RejectAllResourceChanges == true)
                    {
                        QDVResource.RejectAllChanges(false);
                    }
                }
			}

			// The usage view is refreshed so rejected changes show.
			taskUsageControl1.Refresh();
		}

		private bool IsTaskViewActive()
		{
			// The tasks tab holds the usage control; every other tab counts as not the task view.
			return tabControl1.SelectedTab == tasksTabPage;
		}

		private bool IsResourceViewActive()
		{
			// True only when the resources tab is shown.
			return tabControl1.SelectedTab == resourcesTabPage;
		}

		private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// The clicked item is recorded here, and the menu handlers act on it. Both are cleared
			// first so a stale item is never used.
			task = null;
			resource = null;

			if (IsTaskViewActive())
			{
				// If no current task can be read, this leaves task null, and only the general menu
				// entries are shown.
				try
				{
					QDVPB = taskUsageControl1.QDVPB;
					task = taskUsageControl1.GetCurrentTask();
				}
				catch
				{
					task = null;
				}
			}
			else
			{
				try
				{
					QDVPB = QDVResource;
					resource = QDVResource.GetCurrentResource();
				}
				catch
				{
					resource = null;
				}
			}

			// QDVPB is set in both branches above, so the grid of the active tab supplies the
			// cell.
			currentCell = QDVPB.GetCurrentCell();

			// All item-specific entries are hidden first, then only those fitting the clicked item
			// are shown again; the general entries stay visible.
			editToolStripMenuItem.Visible = false;
			showChangesToolStripMenuItem.Visible = false;
			acceptTaskToolStripMenuItem.Visible = false;
			rejectTaskToolStripMenuItem.Visible = false;
			clearTaskToolStripMenuItem.Visible = false;
			acceptChangeToolStripMenuItem.Visible = false;
			rejectChangeToolStripMenuItem.Visible = false;
			clearChangeToolStripMenuItem.Visible = false;
			changeToolStripSeparator.Visible = false;

			if (task != null)
			{
				string taskName = task.TaskName;
				// Names over 22 characters are cut to 19 plus "...", which is 22 in all. A
				// 31-character name shows its first 19 characters followed by "...".
				if (taskName.Length > 22)
				{
					taskName = taskName.Substring(0, 19) + "...";
				}

				// The resource text carries the #taskname# placeholder, replaced with the cut
				// name.
				editToolStripMenuItem.Text = OriginalEditTaskMenuText.Replace("#taskname#", taskName);
				editToolStripMenuItem.Visible = true;

                showChangesToolStripMenuItem.Text = OriginalShowChangesTaskMenuText.Replace("#taskname#", taskName);
                showChangesToolStripMenuItem.Visible = true;

				// A new task or a suggested deletion is accepted or rejected as a whole. Otherwise
				// per-change entries appear only when the clicked cell holds a change.
				if (task.isNew == true)
				{
					changeToolStripSeparator.Visible = true;

					acceptTaskToolStripMenuItem.Text = OriginalAcceptTaskMenuText.Replace("#taskname#", taskName);
					acceptTaskToolStripMenuItem.Visible = true;

					rejectTaskToolStripMenuItem.Text = OriginalRejectTaskMenuText.Replace("#taskname#", taskName);
					rejectTaskToolStripMenuItem.Visible = true;

					clearTaskToolStripMenuItem.Text = OriginalClearTaskMenuText.Replace("#taskname#", taskName);
					clearTaskToolStripMenuItem.Visible = true;

					acceptTaskToolStripMenuItem.ToolTipText = "Accept this new pending task.";
					rejectTaskToolStripMenuItem.ToolTipText = "Reject this new pending task.";
					clearTaskToolStripMenuItem.ToolTipText = "Clear any selections (accept/reject) for this task";
				}
				else if (task.isDeleteSuggested(false) == true)
				{
					changeToolStripSeparator.Visible = true;

					acceptTaskToolStripMenuItem.Text = "Accept task '" + taskName + "' deletion.";
					acceptTaskToolStripMenuItem.Visible = true;

					rejectTaskToolStripMenuItem.Text = "Reject task '" + taskName + "' deletion.";
					rejectTaskToolStripMenuItem.Visible = true;

					clearTaskToolStripMenuItem.Text = OriginalClearTaskMenuText.Replace("#taskname#", taskName);
					clearTaskToolStripMenuItem.Visible = true;

					acceptTaskToolStripMenuItem.ToolTipText =  "Accept this pending task deletion.";
                    rejectTaskToolStripMenuItem.ToolTipText = "Reject this pending task deletion.";
					clearTaskToolStripMenuItem.ToolTipText = "Clear any selections (accept/reject) for this task";
				}
				else
				{
					if (currentCell != null)
					{
						// This returns null when the clicked cell holds no change, so the
						// per-change entries stay hidden.
						ChangeListDescriptor CLD = QDVPB.GetChangesForCell(task, currentCell);
						if (CLD != null)
						{
							// show change accept/reject/clear menu
							changeToolStripSeparator.Visible = true;

							acceptChangeToolStripMenuItem.Visible = true;
							rejectChangeToolStripMenuItem.Visible = true;
							clearChangeToolStripMenuItem.Visible = true;
						}
					}
				}
			}
			else if (resource != null)
			{
				// The resource grid's own current cell replaces the one read above.
				currentCell = QDVResource.GetCurrentCell();

				// Resource names are cut by the same rule as task names: over 22 characters
				// becomes the first 19 plus "...".
				string resourceName = resource.ResourceName;
				if (resourceName.Length > 22)
				{
					resourceName = resourceName.Substring(0, 19) + "...";
				}

                // The edit entry stays hidden for resources; only showing changes is offered.
                showChangesToolStripMenuItem.Text = "Show changes to resource '" + resourceName + "'.";
                showChangesToolStripMenuItem.Visible = true;

				// Resources reuse the task menu items, with the resource name in place of
				// #taskname#.
				if (resource.isNew == true)
				{
					changeToolStripSeparator.Visible = true;

					acceptTaskToolStripMenuItem.Text = OriginalAcceptTaskMenuText.Replace("#taskname#", resourceName);
					acceptTaskToolStripMenuItem.Visible = true;

					rejectTaskToolStripMenuItem.Text = OriginalRejectTaskMenuText.Replace("#taskname#", resourceName);
					rejectTaskToolStripMenuItem.Visible = true;

					clearTaskToolStripMenuItem.Text = OriginalClearTaskMenuText.Replace("#taskname#", resourceName);
					clearTaskToolStripMenuItem.Visible = true;

					acceptTaskToolStripMenuItem.ToolTipText = "Accept this new pending resource.";
					rejectTaskToolStripMenuItem.ToolTipText = "Reject this new pending resource.";
					clearTaskToolStripMenuItem.ToolTipText = "Clear any selections (accept/reject) for this resource";
				}
				else if (resource.isDeleteSuggested(false) == true)
				{
					changeToolStripSeparator.Visible = true;

					acceptTaskToolStripMenuItem.Text = "Accept resource '" + resourceName + "' deletion.";
					acceptTaskToolStripMenuItem.Visible = true;

					rejectTaskToolStripMenuItem.Text = "Reject resource '" + resourceName + "' deletion.";
					rejectTaskToolStripMenuItem.Visible = true;

					clearTaskToolStripMenuItem.Text = OriginalClearTaskMenuText.Replace("#taskname#", resourceName);
					clearTaskToolStripMenuItem.Visible = true;

					acceptTaskToolStripMenuItem.ToolTipText = "Accept this pending resource deletion.";
					rejectTaskToolStripMenuItem.ToolTipText = "Reject this pending resource deletion.";
					clearTaskToolStripMenuItem.ToolTipText = "Clear any selections (accept/reject) for this resource";
				}
				else
				{
					if (currentCell != null)
					{
						// The resource grid looks up the change under the resource grid's cell.
						ChangeListDescriptor CLD = QDVPB.GetChangesForCell(resource, currentCell);
						if (CLD != null)
						{
							// show change accept/reject/clear menu
							changeToolStripSeparator.Visible = true;

							acceptChangeToolStripMenuItem.Visible = true;
							rejectChangeToolStripMenuItem.Visible = true;
							clearChangeToolStripMenuItem.Visible = true;
						}
					}
				}
			}
		}
        
		private void showOnlyChangedAssignmentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // The choice is saved and applied to the grid at once. CheckOnClick has already
            // flipped Checked.
            Properties.Settings.Default.ShowOnlyChangedAssignments = showOnlyChangedAssignmentsToolStripMenuItem.Checked;
			QDVTU.ShowOnlyAssignmentsWithChanges = showOnlyChangedAssignmentsToolStripMenuItem.Checked;

		}

        /// <summary>
        /// Acts on the item recorded when the menu opened, in the grid it came from.
        /// </summary>
        private void showChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (task != null)
			{
				QDVTU.ShowChanges(task);
			}
			else if (resource != null)
			{
				QDVResource.ShowChanges(resource);
			}
		}

        /// <summary>
        /// Shown only for tasks, so a resource click never reaches an edit.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (task != null)
			{
				QDVTU.EditTask(task);
			}
        }

        // the user is responsible for pairing each function with the corresponding menu item
        #region Menu Function Region
        private QuickDataGridViewTaskUsageControl QDVTU
        {
            get
            {
                return taskUsageControl1.QDVTU;
            }
        }

        /// <summary>
        /// The assignment sheet grid, also owned by the usage control.
        /// </summary>
        private TaskUsageSheetDataGridViewControl QDVTUS
        {
            get
            {
                return taskUsageControl1.TUSDGV;
            }
        }

		/// <summary>
		/// The task and resource here are the ones recorded when the menu opened. Timephased data
		/// is refreshed only for tasks.
		/// </summary>
		private void acceptChangeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (task != null && currentCell != null)
			{
				QDVPB.AcceptCurrentChange(task, currentCell);
				taskUsageControl1.Refresh();
			}
			else if (resource != null && currentCell != null)
			{
				QDVPB.AcceptCurrentChange(resource, currentCell);
			}
		}

		private void rejectChangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// A task is acted on only with a recorded cell; the resource branch passes currentCell
			// as recorded.
			if (task != null && currentCell != null)
			{
				QDVPB.RejectCurrentChange(task, currentCell);
				taskUsageControl1.Refresh();
			}
			else if (resource != null)
			{
				QDVPB.RejectCurrentChange(resource, currentCell);
			}
		}

		private void clearChangeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (task != null && currentCell != null)
			{
				// Clearing removes the selection for that one change.
				QDVPB.ClearCurrentChange(task, currentCell);
				taskUsageControl1.Refresh();
			}
			else if (resource != null)
			{
				QDVPB.ClearCurrentChange(resource, currentCell);
			}
		}

        private void acceptTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (task != null)
			{
				// For tasks the usage view is refreshed too; the resource grid refreshes itself.
				QDVPB.AcceptCurrentTask(task);
				taskUsageControl1.Refresh();
			}
			else if (resource != null)
			{
				// QDVPB is QDVResource here, so the same method acts on the resource.
				QDVPB.AcceptCurrentTask(resource);
			}
        }

        private void rejectTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (task != null)
			{
				// Rejects the task as a whole, as offered for new tasks and suggested deletions.
				QDVPB.RejectCurrentTask(task);
				taskUsageControl1.Refresh();
			}
			else if (resource != null)
			{
				QDVPB.RejectCurrentTask(resource);
			}
        }

        private void clearTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (task != null)
			{
				// Removes any accept or reject choice for the whole item.
				QDVPB.ClearCurrentTask(task);
				taskUsageControl1.Refresh();
			}
			else if (resource != null)
			{
				QDVPB.ClearCurrentTask(resource);
			}
		}

		private void acceptToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same as the accept button, including the hidden-tab prompt.
			AcceptAllWithoutConflict();
		}

		private void rejectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same as the button that keeps current values.
			RejectAll();
		}

		private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same as the clear button.
			ClearAllSelected();
		}

		private void showAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checking the radio button raises CheckedChanged, which applies the filter.
            ShowAllValuesRadioButton.Checked = true;
        }

        private void showOnlyChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same route for changes-only.
            ShowChangesValuesButton.Checked = true;
        }

        private void showLegendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared with the legend button.
            ShowLegend();
        }

        private void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the column and update settings dialog.
            ShowConfiguration();
        }

        private void showAssignmentSheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu flips Checked itself. The usage control and the setting follow it, and the
            // view is rebuilt.
            taskUsageControl1.ShowAssignmentSheet = showAssignmentSheetToolStripMenuItem.Checked;
            Properties.Settings.Default.ShowAssignmentSheet = taskUsageControl1.ShowAssignmentSheet;
            taskUsageControl1.OnDataIsReady();
        }
        #endregion

        /// <summary>
        /// Builds a settings dialog with task columns, resource columns and the two project update
        /// tabs, and on OK applies the chosen columns and rebuilds the grids.
        /// </summary>
        private void ShowConfiguration()
        {
            using (SetupSuggestionManagementDialog f = new SetupSuggestionManagementDialog())
            {
				Statistics.Increment(Statistics.STATISTICS_FIELDS.PROJTRANSMGR_SHOWCONFIGURATIONDIALOG);

				// The dialog starts from the columns currently shown, including any added for
				// pending changes.
				CurrentColumns = QDVTU.GetVisibleColumns();
				CurrentResourceColumns = QDVResource.GetVisibleColumns();

				// The column tab resolves custom column headers through DMP, so it needs a loaded
				// project.
				MonitorColumnsSetupControl columnsSetupControl = new MonitorColumnsSetupControl(DMP.GetCustomTaskColumnHeader, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_COLUMNS, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS), CurrentColumns);
                columnsSetupControl.tabPage1.Text = "Task Columns";
                f.AddTabPage(columnsSetupControl.tabPage1, columnsSetupControl);

				MonitorColumnsSetupControl resourceColumnsSetupControl = new MonitorColumnsSetupControl(DMP.GetCustomResourceColumnHeader, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_RESOURCE_COLUMNS, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS), CurrentResourceColumns);
				resourceColumnsSetupControl.tabPage1.Text = "Resource Columns";
				f.AddTabPage(resourceColumnsSetupControl.tabPage1, resourceColumnsSetupControl);

                // One setup control supplies both update tabs.
                ProjectUpdateSetupControl projectUpdateControl = new ProjectUpdateSetupControl();
                f.AddTabPage(projectUpdateControl.projectSettingsTabPage, projectUpdateControl);
                f.AddTabPage(projectUpdateControl.interactiveReviewTabPage, projectUpdateControl);

                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
					if (CurrentColumns.Count == 0 || CurrentResourceColumns.Count == 0)
                    {
                        MessageBoxPlus.Show("Please select at least 1 column", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
                    }

					// The selections are read only after the dialog closed with OK.
					CurrentColumns = columnsSetupControl.GetSelectedColumns();
					CurrentResourceColumns = resourceColumnsSetupControl.GetSelectedColumns();

					SetVisibleColumns(CurrentColumns);
					SetVisibleResourceColumns(CurrentResourceColumns);

                    // The grids are reloaded, and SetTransactions then re-adds any column a
                    // pending change needs.
                    ReloadProject();

                    // The list from Initialize is applied again, so columns needed by pending
                    // changes return after the user's choice.
                    SetTransactions(transactions);
                }
            }
        }

		/// <summary>
		/// Shows exactly the given column names in the task grid.
		/// </summary>
		private void SetVisibleColumns(List<string> Columns)
		{
			DGVColumnsHelper.AdjustColumns(Columns, QDVTU);
		}

		/// <summary>
		/// Same for the resource grid.
		/// </summary>
		private void SetVisibleResourceColumns(List<string> Columns)
		{
			DGVColumnsHelper.AdjustColumns(Columns, QDVResource);
		}

		/// <summary>
		/// The visible columns are saved as the user's defaults for both column sets.
		/// </summary>
		private void saveColumnsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The task set is saved under the default project transaction columns, which the
			// constructor loads next time.
			CurrentColumns = QDVTU.GetVisibleColumns();
			DGVColumnsHelper.SetUserColumns(CurrentColumns, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_COLUMNS);

			CurrentResourceColumns = QDVResource.GetVisibleColumns();
			DGVColumnsHelper.SetUserColumns(CurrentResourceColumns, DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_RESOURCE_COLUMNS);
		}

		/// <summary>
		/// Without a premium license the button is disabled and shown unchecked.
		/// </summary>
		private void UpdateAutoFiltersButton()
		{
			// Auto-filters are available only with a premium license, and the saved setting is
			// applied only then.
			autoFilterButton.Enabled = LicenseController.IsPremium();
			autoFilterButton.Checked = LicenseController.IsPremium() && Properties.Settings.Default.ManageSuggestionsAutoFilterEnable;
        }

		private void autoFilterButton_Click(object sender, EventArgs e)
		{
			// toggle
			autoFilterButton.Checked = !autoFilterButton.Checked;
			Properties.Settings.Default.ManageSuggestionsAutoFilterEnable = autoFilterButton.Checked;

			// Both grids follow at once, with no reload.
			QDVTU.AutoFilterEnable = Properties.Settings.Default.ManageSuggestionsAutoFilterEnable;
			QDVResource.AutoFilterEnable = Properties.Settings.Default.ManageSuggestionsAutoFilterEnable;
		}

		/// <summary>
		/// Created on the first AddToolStripItems call; null until the host shares a tool strip.
		/// </summary>
		ToolStripButton autoFilterButton = null;
        
		/// <summary>
		/// Adds the auto-filter button to the host's tool strip.
		/// </summary>
		public void AddToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
		{
			// The button is created once and reused each time the tool strip is shared.
			if (autoFilterButton == null)
			{
				autoFilterButton = new ToolStripButton();
				autoFilterButton.Text = string.Empty;
				autoFilterButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
				autoFilterButton.Image = Properties.Resources.autofilter;
				autoFilterButton.Alignment = ToolStripItemAlignment.Left;
				autoFilterButton.Click += new EventHandler(autoFilterButton_Click);
                autoFilterButton.ToolTipText = "Click here to toggle auto-filters on/off for this viewer.";

				UpdateAutoFiltersButton();
			}

			// The same button instance is added on each share.
			toolStrip.Items.Add(autoFilterButton);
		}

		/// <summary>
		/// Removes the button but keeps it for the next share.
		/// </summary>
		public void RemoveToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
		{
			toolStrip.Items.Remove(autoFilterButton);
		}
        
		public void HideToolStrip()
		{
		}

		public void ShowToolStrip()
		{
		}

		/// <summary>
		/// The menu checks mirror TaskUsageDetails. They are set here once and afterwards by
		/// CheckOnClick.
		/// </summary>
		private void UpdateTaskUsageDetailsMenus()
		{
			// Each item reflects whether its detail name is in the full list.
			taskUsageWorkToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskWork");
			taskUsageActualWorkToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskActualWork");
			taskUsageCumulativeWorkToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskCumulativeWork");
			taskUsageCostToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskCost");
			taskUsageActualCostToolStripMenuItem.Checked = TaskUsageDetails.Contains("TaskActualCost");
		}

		/// <summary>
		/// No duplicates are added, and the view is rebuilt only when the list actually changes.
		/// </summary>
		private void AddTaskUsageDetail(string detail)
		{
			// For example, checking Cost twice adds "TaskCost" once and rebuilds once.
			if (!TaskUsageDetails.Contains(detail))
			{
				TaskUsageDetails.Add(detail);
                taskUsageControl1.OnDataIsReady();
			}
		}

		private void RemoveTaskUsageDetail(string detail)
		{
			// Removing a name that is not present does nothing and skips the rebuild.
			if (TaskUsageDetails.Contains(detail))
			{
				TaskUsageDetails.Remove(detail);
                taskUsageControl1.OnDataIsReady();
			}
		}

		/// <summary>
		/// Checked has already been flipped by CheckOnClick. Unchecking Work removes "TaskWork"
		/// from the full list only; the limited list keeps it.
		/// </summary>
		private void taskUsageWorkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string work = "TaskWork";
			if (taskUsageWorkToolStripMenuItem.Checked)
			{
				AddTaskUsageDetail(work);
			}
			else
			{
				RemoveTaskUsageDetail(work);
			}
		}

		private void taskUsageActualWorkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string work = "TaskActualWork";
			if (taskUsageActualWorkToolStripMenuItem.Checked)
			{
				AddTaskUsageDetail(work);
			}
			else
			{
				RemoveTaskUsageDetail(work);
			}
		}

		private void taskUsageCumulativeWorkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string work = "TaskCumulativeWork";
			if (taskUsageCumulativeWorkToolStripMenuItem.Checked)
			{
				AddTaskUsageDetail(work);
			}
			else
			{
				RemoveTaskUsageDetail(work);
			}
		}

		private void taskUsageCostToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string work = "TaskCost";
			if (taskUsageCostToolStripMenuItem.Checked)
			{
				AddTaskUsageDetail(work);
			}
			else
			{
				RemoveTaskUsageDetail(work);
			}
		}

		private void taskUsageActualCostToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string work = "TaskActualCost";
			if (taskUsageActualCostToolStripMenuItem.Checked)
			{
				AddTaskUsageDetail(work);
			}
			else
			{
				RemoveTaskUsageDetail(work);
			}
		}

		#region ITaskUsageSource and IBaseUsageSource Members

		/// <summary>
		/// Always one entry, which is null when no project is loaded.
		/// </summary>
		List<DataManagerProject> IBaseUsageSource.DMPs
		{
			get
			{
                return new List<DataManagerProject>
                {
                    DMP
                };
			}
		}

		/// <summary>
		/// The usage control filters its tasks with the same rule as the grids.
		/// </summary>
		bool ITaskUsageSource.ShowTask(DMPTask task)
		{
			return ShowTask(task);
		}

		/// <summary>
		/// Returns the list itself, not a copy.
		/// </summary>
		List<string> ITaskUsageSource.GetVisibleColumns()
		{
			return CurrentColumns;
		}

		/// <summary>
		/// With the assignment sheet hidden, only the limited detail list is used.
		/// </summary>
		List<string> ITaskUsageSource.GetDetails()
		{
			// Chooses the list by whether the assignment sheet is shown.
			if (taskUsageControl1.ShowAssignmentSheet)
			{
				return TaskUsageDetails;
			}
			else
			{
				return TaskUsageDetails_limited;
			}
		}

		/// <summary>
		/// Without a loaded project, every date range falls back to today.
		/// </summary>
		DateTime IBaseUsageSource.GetVisibleStartDate()
		{
			// The visible range equals the project's own start and end dates.
			if (DMP != null)
			{
				return DMP.GetProjectStartDate();
			}
			else
			{
				return DateTime.Today;
			}
		}

		DateTime IBaseUsageSource.GetVisibleEndDate()
		{
            if (DMP != null)
            {
                return DMP.GetProjectEndDate();
            }
            else
            {
                return DateTime.Today;
            }
		}

		/// <summary>
		/// Same source as the visible start.
		/// </summary>
		DateTime IBaseUsageSource.GetProjectStartDate()
		{
			if (DMP != null)
			{
				return DMP.GetProjectStartDate();
			}
			else
			{
				return DateTime.Today;
			}
		}

		DateTime IBaseUsageSource.GetProjectEndDate()
		{
            if (DMP != null)
            {
                return DMP.GetProjectEndDate();
            }
            else
            {
                return DateTime.Today;
            }
		}

        /// <summary>
        /// This returns null when no project or calendar is loaded.
        /// </summary>
        List<DayOfWeek> IBaseUsageSource.GetNonWorkDays()
        {
            // Non-work days come from the project calendar.
            if (DMP != null && DMP.GetProject() != null && DMP.GetProject().ProjectCalendar != null)
            {
                return DMP.GetProject().ProjectCalendar.GetNonWorkDays();
            }

            return null;
        }

        List<GanttInterfaceHelperClass.StartStopDate> IBaseUsageSource.GetNonWorkDayExceptions()
        {
            // Calendar exceptions come from the same calendar; null when unavailable.
            if (DMP != null && DMP.GetProject() != null && DMP.GetProject().ProjectCalendar != null)
            {
                return DMP.GetProject().ProjectCalendar.GetNonWorkDaysExceptions();
            }

            return null;
        }

		#endregion
	}
}
