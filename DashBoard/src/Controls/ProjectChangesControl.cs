/*
 * Lists the server projects that have open change transactions managed by the logged-in user, and
 * passes the project the user activates to the embedded ProjectTransactionOverviewControl. The
 * list is rebuilt from the shared server cache on login, after every successful server refresh,
 * when the tab is activated and when an update finishes; logout empties it. While the embedded
 * control reports an update, the list is disabled, activation is ignored and the tab cannot be
 * left. Tool strip handling is shared with the host: this control adds its own Refresh button and
 * passes every other call on to the embedded control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MileMex;

namespace DashBoard.Controls
{
	/// <summary>
	/// The Suggestions tab: the server projects the current user manages that have open change
	/// suggestions, and the suggestions of the chosen project, to accept, reject and write into
	/// its plan (ProjectTransactionOverviewControl).
	/// </summary>
	public class ProjectChangesControl : UserControl, IToolStripSharer
	{
		private IContainer components;
		private SplitContainer splitContainer;
		private ListView projectsListView;
		private ColumnHeader projectColumnHeader;
		private ColumnHeader suggestionsColumnHeader;
		private ColumnHeader lastChangeColumnHeader;
		private ProjectTransactionOverviewControl projectTransactionOverviewControl;
		private ToolStripButton refreshToolStripButton;

		private StatusStripPlusControl statusStrip;
		/// <summary>
		/// The data manager whose refresh event is subscribed; it is kept so the same instance can
		/// be unsubscribed on logout and on disposal.
		/// </summary>
		private DataManagerServerData serverData;
		/// <summary>
		/// True between the embedded control's update started and update completed events.
		/// </summary>
		private bool updateInProgress;

		public ProjectChangesControl()
		{
			InitializeComponent();

			AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
			AccountLogin.PreLogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);

			// A login that happened before this control existed raises no event.
			if (AccountLogin.LoggedIn)
				AccountLogin_LoginEvent();
		}

		/// <summary>
		/// The strip the loading and update progress is shown in.
		/// </summary>
		public StatusStripPlusControl StatusStrip
		{
			set
			{
				statusStrip = value;
				// The embedded control reports its progress on the same strip.
				projectTransactionOverviewControl.ProjectTransactionStatusStrip = value;
			}
		}

		public void Activated()
		{
			FillProjectList();
			projectTransactionOverviewControl.Activated();
		}

		/// <summary>
		/// The tab can't be left while the chosen plan is being updated.
		/// </summary>
		public void DeActivating(CancelEventArgs e)
		{
			if (updateInProgress)
				e.Cancel = true;
		}

		public void AddToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
		{
			toolStrip.Items.Add(refreshToolStripButton);
			projectTransactionOverviewControl.AddToolStripItems(menuStrip, toolStrip);
		}

		public void RemoveToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
		{
			toolStrip.Items.Remove(refreshToolStripButton);
			projectTransactionOverviewControl.RemoveToolStripItems(menuStrip, toolStrip);
		}

		public void HideToolStrip()
		{
			projectTransactionOverviewControl.HideToolStrip();
		}

		public void ShowToolStrip()
		{
			projectTransactionOverviewControl.ShowToolStrip();
		}

		private void AccountLogin_LoginEvent()
		{
			// Login can be raised off the UI thread, so the call is queued to the control's own
			// thread before any list or event work.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(AccountLogin_LoginEvent));
				return;
			}
			serverData = UserAccountServer.CurrentDataManager;
			if (serverData != null)
				serverData.ServerDataRefreshCompletedEvent += new DataManagerServerData.ServerDataRefreshCompletedEventHandler(ServerDataRefreshCompleted);
			FillProjectList();
		}

		private void AccountLogin_PreLogoutEvent()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(AccountLogin_PreLogoutEvent));
				return;
			}
			if (serverData != null)
			{
				// Removing with a new delegate works because delegates with the same target and
				// method compare equal.
				serverData.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(ServerDataRefreshCompleted);
				serverData = null;
			}
			projectsListView.Items.Clear();
		}

		private void ServerDataRefreshCompleted(DataManagerServerData sender, LPSReturnStatus result, ServerDataCache.ServerDataType types)
		{
			if (InvokeRequired)
			{
				// The same arguments are passed on when the call is queued to the UI thread.
				BeginInvoke(new DataManagerServerData.ServerDataRefreshCompletedEventHandler(ServerDataRefreshCompleted), new object[] { sender, result, types });
				return;
			}
			// The disposal check matters because a queued call can run after the control is gone;
			// a failed refresh leaves the list as it was.
			if (result.Success && !IsDisposed)
				FillProjectList();
		}

		/// <summary>
		/// One row a project with open suggestions the current user manages; the chosen project
		/// stays chosen when it is still listed.
		/// </summary>
		private void FillProjectList()
		{
			ServerDataCache cache = UserAccountServer.Cache;
			// The current selection is read before the list is cleared, so it can be restored
			// afterwards by project ID.
			uint selectedId = SelectedResource == null ? 0 : SelectedResource.resource_data.resource_id;

			Dictionary<uint, List<LPSTransaction>> byProject = new Dictionary<uint, List<LPSTransaction>>();
			if (cache != null && cache.Transactions != null)
			{
				foreach (LPSTransaction T in cache.Transactions)
				{
					// Completed transactions, those without a resource and those the user does not
					// manage are left out, so a project whose transactions are all skipped gets no
					// row.
					if (T.IsCompleted || T.Resource == null || !T.IsCurrentUserManager)
						continue;
					if (!byProject.ContainsKey(T.transaction_data.resource_id))
						byProject.Add(T.transaction_data.resource_id, new List<LPSTransaction>());
					byProject[T.transaction_data.resource_id].Add(T);
				}
			}

			projectsListView.BeginUpdate();
			projectsListView.Items.Clear();
			// Rows come in the dictionary's order and are not sorted. Example: three open
			// transactions for one project give a row with the count 3 and the latest of their
			// modified times.
			foreach (KeyValuePair<uint, List<LPSTransaction>> project in byProject)
			{
				LPSResource resource = project.Value[0].Resource;
				DateTime lastChange = DateTime.MinValue;
				foreach (LPSTransaction T in project.Value)
				{
					if (T.GetModifiedTime() > lastChange)
						lastChange = T.GetModifiedTime();
				}
				ListViewItem item = new ListViewItem(resource.resource_data.resource_name);
				item.SubItems.Add(project.Value.Count.ToString());
				item.SubItems.Add(lastChange.ToLocalTime().ToString());
				// The tag holds the resource, which SelectedResource reads back.
				item.Tag = resource;
				projectsListView.Items.Add(item);
				if (project.Key == selectedId)
					item.Selected = true;
			}
			projectsListView.EndUpdate();
		}

		private LPSResource SelectedResource
		{
			// The list allows only one selection, so the first selected item is the only one.
			get { return projectsListView.SelectedItems.Count == 0 ? null : (LPSResource)projectsListView.SelectedItems[0].Tag; }
		}

		/// <summary>
		/// Opens the chosen project's plan with its suggestions.
		/// </summary>
		private void projectsListView_ItemActivate(object sender, EventArgs e)
		{
			LPSResource resource = SelectedResource;
			ServerDataCache cache = UserAccountServer.Cache;
			// Activation is ignored while an update is running.
			if (resource == null || cache == null || updateInProgress)
				return;

			Cursor = Cursors.WaitCursor;
			// Old data is cleared first; the embedded control is enabled only when Initialize
			// succeeds, and it receives the cache's full transaction list.
			projectTransactionOverviewControl.ClearAllData();
			if (projectTransactionOverviewControl.Initialize(resource, cache.Transactions))
				projectTransactionOverviewControl.Enabled = true;
			Cursor = Cursors.Default;
		}

		private void refreshToolStripButton_Click(object sender, EventArgs e)
		{
			projectTransactionOverviewControl.ReloadDataFromServer();
		}

		private void projectTransactionOverviewControl_UpdateStartedEvent(object sender, EventArgs e)
		{
			updateInProgress = true;
			projectsListView.Enabled = false;
		}

		private void projectTransactionOverviewControl_UpdateCompletedEvent(object sender, EventArgs e)
		{
			updateInProgress = false;
			projectsListView.Enabled = true;
			// Refilling makes the counts reflect the cache after the update.
			FillProjectList();
		}

		private void projectTransactionOverviewControl_CancelEvent(object sender, EventArgs e)
		{
			projectTransactionOverviewControl.ClearAllData();
			projectsListView.SelectedItems.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			// The login events are static, so they would keep this control referenced if they
			// stayed subscribed.
			AccountLogin.LoginEvent -= new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
			AccountLogin.PreLogoutEvent -= new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);
			if (serverData != null)
			{
				serverData.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(ServerDataRefreshCompleted);
				serverData = null;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The embedded overview control starts disabled until a project is activated; the project
		/// list allows a single, full-row selection.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.projectsListView = new System.Windows.Forms.ListView();
			this.projectColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.suggestionsColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.lastChangeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.projectTransactionOverviewControl = new DashBoard.Controls.ProjectTransactionOverviewControl();
			this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer.Panel1.Controls.Add(this.projectsListView);
			this.splitContainer.Panel2.Controls.Add(this.projectTransactionOverviewControl);
			this.splitContainer.Size = new System.Drawing.Size(976, 565);
			this.splitContainer.SplitterDistance = 110;
			this.splitContainer.TabIndex = 0;
			// 
			// projectsListView
			// 
			this.projectsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.projectColumnHeader,
			this.suggestionsColumnHeader,
			this.lastChangeColumnHeader});
			this.projectsListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.projectsListView.FullRowSelect = true;
			this.projectsListView.HideSelection = false;
			this.projectsListView.MultiSelect = false;
			this.projectsListView.Name = "projectsListView";
			this.projectsListView.TabIndex = 0;
			this.projectsListView.UseCompatibleStateImageBehavior = false;
			this.projectsListView.View = System.Windows.Forms.View.Details;
			this.projectsListView.ItemActivate += new System.EventHandler(this.projectsListView_ItemActivate);
			// 
			// projectColumnHeader
			// 
			this.projectColumnHeader.Text = "Project";
			this.projectColumnHeader.Width = 400;
			// 
			// suggestionsColumnHeader
			// 
			this.suggestionsColumnHeader.Text = "Open suggestions";
			this.suggestionsColumnHeader.Width = 120;
			// 
			// lastChangeColumnHeader
			// 
			this.lastChangeColumnHeader.Text = "Last change";
			this.lastChangeColumnHeader.Width = 160;
			// 
			// projectTransactionOverviewControl
			// 
			this.projectTransactionOverviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.projectTransactionOverviewControl.Enabled = false;
			this.projectTransactionOverviewControl.Name = "projectTransactionOverviewControl";
			this.projectTransactionOverviewControl.TabIndex = 0;
			this.projectTransactionOverviewControl.UpdateStartedEvent += new System.EventHandler(this.projectTransactionOverviewControl_UpdateStartedEvent);
			this.projectTransactionOverviewControl.UpdateCompletedEvent += new System.EventHandler(this.projectTransactionOverviewControl_UpdateCompletedEvent);
			this.projectTransactionOverviewControl.CancelEvent += new System.EventHandler(this.projectTransactionOverviewControl_CancelEvent);
			// 
			// refreshToolStripButton
			// 
			this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.Text = "Refresh";
			this.refreshToolStripButton.ToolTipText = "Fetch the latest suggestions from the server.";
			this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// ProjectChangesControl
			// 
			this.Controls.Add(this.splitContainer);
			this.Name = "ProjectChangesControl";
			this.Size = new System.Drawing.Size(976, 565);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
