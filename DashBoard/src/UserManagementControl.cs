/*
 * Shows the account's users in a list beside a property grid for editing the selected one, and
 * sends invitations, password resets, deletions and queued edits to the server through lps. Server
 * reads go through serverDataFacade: RefreshServerData disables the controls, and when the data
 * manager raises its refresh-completed event the handler moves onto the UI thread, re-enables the
 * controls and rebuilds the list from UserAccountServer.Cache. Login and pre-logout events attach
 * and detach that handler and clear the view. Edits live in UserManagementObj wrappers kept in
 * each ListViewItem.Tag until OnApplyChangesEvent sends them, and DeActivating offers to save them
 * when the control is left. The toolbar buttons can be lent to a host's strips and taken back.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ObraRo;
using MileMex;
using GlobalConstants;

namespace DashBoard
{
	public partial class UserManagementControl : SetupBaseControl, IToolStripSharer
	{
		/// <summary>
		/// Write-only. Setting null clears the status the previous strip shows before the reference
		/// is dropped. The same value is handed to serverDataFacade as its status provider, so
		/// refresh progress appears on whichever strip is current.
		/// </summary>
		public StatusStripPlusControl StatusStrip
		{
			set
			{
				if(value == null && statusStrip != null)
				{
					statusStrip.SetStatus(null, null, false, false);
				}
				statusStrip = value;
				serverDataFacade.StatusProvider = value;
			}
		}

		/// <summary>
		/// Kept so that logout and detaching can clear it; null when no strip is attached.
		/// </summary>
		private StatusStripPlusControl statusStrip;
        /// <summary>
        /// Used for every write to the server: removing users, password resets, root changes, user
        /// updates and the default write access setting.
        /// </summary>
        private LiveProjectServer lps = new LiveProjectServer();
        /// <summary>
        /// Starts server data refreshes; their completion arrives through the data manager's event,
        /// not as a return value.
        /// </summary>
        private DataManagerServerDataFacade serverDataFacade = new DataManagerServerDataFacade();

        /// <summary>
        /// Mirrors the last ToggleComponentAccess call. Activated and DeActivating do nothing while
        /// it is false, that is before login, after logout and while a refresh is running.
        /// </summary>
        private bool componentAccessEnabled = false;
		public UserManagementControl()
		{
			InitializeComponent();
			// Lets help requested on this control open the ManageUsers topic in the help file set
			// in InitializeComponent.
			helpProvider1.SetHelpKeyword(this, "ManageUsers.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // Subscribed through the type, so the handlers stay registered until Dispose removes
            // them.
            AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);

            // A login that happened before this control was created has already raised its event,
            // so the handler is run directly to hook the refresh event and enable the controls.
            if (AccountLogin.LoggedIn == true)
            {
                AccountLogin_LoginEvent();
            }			
		}

		private void AccountLogin_LoginEvent()
		{
			// Login can be raised off the UI thread; the call is re-posted to the control's thread
			// and this invocation ends.
			if(this.InvokeRequired== true)
			{
				this.BeginInvoke(new MethodInvoker(AccountLogin_LoginEvent));
				return;
			}
            // Without a data manager nothing is attached here, and completed refreshes will not
            // reach this control until a later login attaches the handler.
            if (UserAccountServer.CurrentDataManager != null)
            {
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent += new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent);
            }
			// Enables the buttons, but the list stays empty until Activated or a completed refresh
			// calls refresh.
			ToggleComponentAccess(true);
		}

        private void AccountLogin_PreLogoutEvent()
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_PreLogoutEvent));
                return;
            }
            if (UserAccountServer.CurrentDataManager != null)
            {
                // Removing a new delegate with the same target and method detaches the handler
                // that was added at login.
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent);
            }
			// The selection and list are then cleared so no user of the old account stays visible
			// or editable.
			ToggleComponentAccess(false);
            this.propertyGrid.SelectedObject = null;
			listView.Items.Clear();
			if(statusStrip != null)
			{
				statusStrip.SetStatus(null, null, false, false);
			}
		}

		/// <summary>
		/// Rebuilds the view from the cache each time the control is shown, but only while logged
		/// in and not mid-refresh; it does not fetch from the server.
		/// </summary>
		public void Activated()
		{
			if(componentAccessEnabled == true)
			{
                this.refresh();
			}			
		}

		/// <summary>
		/// Lets the host stop a switch away. Pending user edits are checked first, then a changed
		/// default write access. Yes applies all changes, Cancel sets e.Cancel, and No leaves
		/// without saving, so the edits are dropped when the next Activated rebuilds the list.
		/// </summary>
		public void DeActivating(CancelEventArgs e)
		{
			if(componentAccessEnabled == true)
			{
                // first, check to see if any of the users have pending changes...
				foreach(ListViewItem item in this.listView.Items)
				{
					// Items without a Tag are skipped; every item built by refresh carries one.
					if(item.Tag != null)
					{
						UserManagementObj obj = (UserManagementObj) item.Tag;

						if(obj.IsChanged == true)
						{
                            // user has pending changes
                            DialogResult result1 = MessageBox.Show(this, "There are unsaved changes left. Do you wish to save them now?", "Apply changes?", MessageBoxButtons.YesNoCancel);
                            if (result1 == System.Windows.Forms.DialogResult.Yes)
                            {
                                // OnApplyChangesEvent sends every changed user and the write
                                // access setting, not only this user.
                                this.OnApplyChangesEvent();
                            }
                            else if (result1 == System.Windows.Forms.DialogResult.Cancel)
                            {
                                e.Cancel = true;
                            }

                            // get out of here, no need to check the rest of the users
							return;
						}
					}
				}

                // Reached only when no user has pending edits, so the default write access is
                // checked on its own.
                ServerDataCache cache = UserAccountServer.Cache;
                if (cache != null && cache.Account != null)
                {
                    // The checkbox holds the possibly unsaved value; the cached account holds what
                    // the server last returned.
                    if (this.writeAccessCheckBox.Checked != cache.Account.account_data.allow_write_access_by_default)
                    {
                        DialogResult result1 = MessageBox.Show(this, "There are unsaved changes left. Do you wish to save them now?", "Apply changes?", MessageBoxButtons.YesNoCancel);
                        if (result1 == System.Windows.Forms.DialogResult.Yes)
                        {
                            this.OnApplyChangesEvent();
                        }
                        else if (result1 == System.Windows.Forms.DialogResult.Cancel)
                        {
                            e.Cancel = true;
                        }
                    }
                }
			}
		}

        /// <summary>
        /// Only when the dialog returns OK is the invite counter increased and a refresh started,
        /// so new users appear; cancelling changes nothing.
        /// </summary>
        public void InviteUsers()
		{
            using (CreateInvitationDialog c = new CreateInvitationDialog())
            {
                if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.NUM_INVITE_SENT);
                    // Unlike the parameterless RefreshServerData, this also asks for PARTICIPANT
                    // data.
                    this.RefreshServerData(ServerDataCache.ServerDataType.ACCOUNT | ServerDataCache.ServerDataType.USER | ServerDataCache.ServerDataType.PARTICIPANT | ServerDataCache.ServerDataType.ROOTS);
                }
            }

		}

		/// <summary>
		/// Rebuilds the list and grid from the cache with no server call, keeping the selected user
		/// by id across the rebuild. Button and grid enable states come from the current user's
		/// rights; the license line and write access box apply only when the cache reports a root;
		/// the first listed user is selected when the old one is gone.
		/// </summary>
		public void refresh() 
		{
			listView.Items.Clear();

			// 0 stands for no prior selection.
			UInt32 selected_user_id = 0;
			if(this.propertyGrid.SelectedObject != null)
			{
				// The id is read from OriginalUser, the server copy, and the grid is cleared
				// because the wrapper it shows is about to be replaced.
				selected_user_id = ((UserManagementObj)this.propertyGrid.SelectedObject).OriginalUser.user_data.user_id;
                this.propertyGrid.SelectedObject = null;
			}

            // With no signed-in user the whole control is disabled and the list stays empty.
            if(UserAccountServer.CurrentUser == null)
			{
				this.Enabled = false;
				return;
			}
			else
			{
				this.Enabled = true;
			}
			// Grid editing and password reset follow can_edit_users and deletion follows
			// can_delete_users; these override the states ToggleComponentAccess set.
			this.propertyGrid.Enabled = UserAccountServer.CurrentUser.user_data.can_edit_users == true?true:false;
            this.resetPasswordToolStripButton.Enabled = UserAccountServer.CurrentUser.user_data.can_edit_users == true ? true : false;
            this.deleteUserToolStripButton.Enabled = UserAccountServer.CurrentUser.user_data.can_delete_users == true ? true : false;
            this.updateUserToolStripButton.Enabled = UserAccountServer.CurrentUser.user_data.can_edit_users == true ? true : false;
			// Stays disabled unless the root branch below enables it.
			addLicensesToolStripButton.Enabled = false;

            if (UserAccountServer.CurrentDataManager == null)
            {
                // don't repopulate the whole thing if we don't even have server data
                return;
            }

            ServerDataCache cache = UserAccountServer.Cache;
			// Returning here keeps the button states set above but leaves the list empty.
			if(cache == null || cache.Users == null)
			{
				return;
			}

            // Only when cache.IsRoot() is true are the license counts shown and the write access
            // default made editable.
            if (cache.IsRoot() == true)
            {
                addLicensesToolStripButton.Text = "Add Licenses";
                addLicensesToolStripButton.ToolTipText = "Click here to visit www.melnotia.com to add more licenses to your account.";

                if (cache.Account != null)
                {
                    LPSAccount account = cache.Account;
                    // Counts use the cached users' stored license types; viewers are counted but
                    // left out of the label, and other types are not counted at all.
                    int num_viewer = 0, num_total_viewer = (int)account.account_data.total_viewer_licenses;
                    int num_team = 0, num_total_team = (int)account.account_data.total_team_licenses;
                    int num_collab = 0, num_total_collab = (int)account.account_data.total_collaboration_licenses;
                    foreach (LPSUser u in cache.Users)
                    {
                        switch (u.user_data.license_type)
                        {
                            case (int)LPConstants.USER_LICENSE_TYPE.VIEWER:
                                num_viewer++;
                                break;

                            case (int)LPConstants.USER_LICENSE_TYPE.TEAM:
                                num_team++;
                                break;

                            case (int)LPConstants.USER_LICENSE_TYPE.COLLABORATION:
                                num_collab++;
                                break;

                        }
                    }

                    // With 3 team users of 3 licenses and 4 collaboration users of 8, this gives
                    // "Licenses:    Team (3/3)    Collaboration (4/8)".
                    string license_string = "Licenses:    Team (" + num_team.ToString() + "/" + num_total_team.ToString() + ")    Collaboration (" + num_collab.ToString() + "/" + num_total_collab.ToString() + ")";

                    this.licensesLabel.Text = license_string;
                    this.licensesLabel.Enabled = true;

                    // If this changes the checkbox it raises CheckedChanged and so
                    // SomethingChanged, though the value now matches the server.
                    this.writeAccessCheckBox.Checked = account.account_data.allow_write_access_by_default;
                }
                addLicensesToolStripButton.Enabled = true;

                this.writeAccessCheckBox.Enabled = true;
            }
            else
            {
                this.licensesLabel.Text = "Not available.";
                this.licensesLabel.Enabled = false;

                this.writeAccessCheckBox.Enabled = false;
            }

			// A fresh UserManagementObj wraps each cached user, so any unapplied edits held by the
			// previous items are gone from here on.
			foreach(LPSUser o in cache.Users)
			{
				UserManagementObj obj = new UserManagementObj();
				obj.OriginalUser = o;
                // Administrator starts from whether this user is a root in the cache;
                // OnApplyChangesEvent compares it with IsRoot again to choose promotion or
                // demotion.
                obj.Administrator = cache.IsRoot(o);

                ListViewItem item = new ListViewItem();
                item.Tag = obj;
                // The listView sorts ascending on Text, so items appear ordered by email, not in
                // cache order.
                item.Text = obj.Email;
                this.listView.Items.Add(item);

                if (selected_user_id == o.user_data.user_id)
                {
                    this.propertyGrid.SelectedObject = obj;
                }
			}

			// Run after the list is filled because it counts the wrappers in the list, not the
			// cache.
			this.UpdateLicenseWarning();

            // Falls back to the first item in sorted order when the previous selection no longer
            // exists.
            if (this.propertyGrid.SelectedObject == null && this.listView.Items.Count > 0)
            {
                this.propertyGrid.SelectedObject = listView.Items[0].Tag;
            }

            // Control.Refresh forces an immediate repaint; it is not the lower-case refresh
            // method.
            this.Refresh();
		}

        /// <summary>
        /// Counts license use from the wrappers' current, possibly unsaved UserLicenseType, so the
        /// warning reacts to grid edits before they are applied. Any type other than TEAM counts as
        /// collaboration. Example: 5 team users against 3 team licenses and 9 others against 8
        /// collaboration licenses give "Warning: 2 team license(s) over limit, 1 collaboration
        /// license(s) over limit".
        /// </summary>
        private void UpdateLicenseWarning()
        {
            ServerDataCache cache = UserAccountServer.Cache;
            if (cache != null && cache.IsRoot() == true && cache.Account != null)
            {
                LPSAccount account = cache.Account;
                int num_team = 0, num_total_team = (int)account.account_data.total_team_licenses;
                int num_collab = 0, num_total_collab = (int)account.account_data.total_collaboration_licenses;

                foreach (ListViewItem item in this.listView.Items)
                {
                    if (item.Tag != null)
                    {
                        UserManagementObj obj = (UserManagementObj)item.Tag;

                        switch (obj.UserLicenseType)
                        {
                            case UserManagementObj.USER_LICENSE_TYPE.TEAM:
                                num_team++;
                                break;

                            default:
                                num_collab++;
                                break;
                        }
                       
                    }
                }

                if (num_collab > num_total_collab ||
                    num_team > num_total_team)
                {
                    string warning_label = string.Empty;
                    if (num_team > num_total_team)
                    {
                        int num_over = num_team - num_total_team;
                        warning_label += num_over.ToString() + " team license(s) over limit";
                    }
                    if (num_collab > num_total_collab)
                    {
                        // The comma goes in only when a team part is already there.
                        if (string.IsNullOrEmpty(warning_label) == false)
                        {
                            warning_label += ", ";
                        }
                        int num_over = num_collab - num_total_collab;
                        warning_label += num_over.ToString() + " collaboration license(s) over limit";
                    }
                    this.warningLabel.Text = "Warning: " + warning_label;
                    this.warningLabel.Visible = true;
                }
                else
                {
                    this.warningLabel.Visible = false;
                }
            }
            else
            {
                // Without a root in the cache or without a cached account, the warning stays
                // hidden.
                this.warningLabel.Visible = false;
            }
        }

        /// <summary>
        /// Covers a control loaded before anyone has logged in; ToggleComponentAccess(true) on
        /// login enables it again.
        /// </summary>
        private void UserManagementControl_Load(object sender, EventArgs e)
        {

            if (UserAccountServer.CurrentUser == null)
            {
                this.Enabled = false;
            }
        }

		/// <summary>
		/// Only the grid follows the list, and deselecting leaves the grid on the last user;
		/// MultiSelect is off, so at most one item is selected.
		/// </summary>
		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.listView.SelectedItems.Count > 0)
			{
				this.propertyGrid.SelectedObject = this.listView.SelectedItems[0].Tag;
			}
		}

		/// <summary>
		/// Deletes the selected list item if there is one, otherwise the user shown in the grid.
		/// Each deletion is confirmed inside deleteUser, and a server refresh follows in either
		/// case.
		/// </summary>
		private void deleteUserToolStripButton_Click(object sender, EventArgs e)
		{
			if(this.listView.SelectedItems.Count == 0 && this.propertyGrid.SelectedObject == null)
			{
				return;
			}
            // The repaint lets the wait cursor show before the blocking server calls.
            this.UseWaitCursor = true;
            this.Refresh();

            LPSUser user = null;
            if (this.listView.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.listView.SelectedItems)
                {
                    if (item.Tag != null)
                    {
                        user = ((UserManagementObj)item.Tag).OriginalUser;
                        // The grid is cleared only when it shows the user just deleted.
                        if (this.deleteUser(user) == true && this.propertyGrid.SelectedObject == item.Tag)
                        {
                            this.propertyGrid.SelectedObject = null;
                        }
                    }
                }
            }
            else
            {
                user = ((UserManagementObj)this.propertyGrid.SelectedObject).OriginalUser;
                if (this.deleteUser(user) == true)
                {
                    this.propertyGrid.SelectedObject = null;
                }
            }
            this.UseWaitCursor = false;
			this.Refresh();
            // The deleted user's list item is not removed here; it disappears when the refresh
            // completes and refresh rebuilds the list.
            this.RefreshServerData();
		}

		/// <summary>
		/// Returns true only when the server removal succeeded; deleting one's own account,
		/// cancelling the prompt or a failed call all return false.
		/// </summary>
		private bool deleteUser(LPSUser user)
		{
			if(UserAccountServer.CurrentUser.user_data.user_id == user.user_data.user_id)
			{
                MelnoTia.LiveProject.UI.MessageBoxPlus.Show("You're not allowed to delete your user account.", "Delete failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			string msg = "User '" + user.user_data.email + "' will be permanently deleted from the server." + Environment.NewLine + Environment.NewLine + 
					     "Any transactions associated with the user (if any) will be removed and " + Environment.NewLine + "resources managed by the user (if any) will be left without a manager.";
			
            DialogResult result = MelnoTia.LiveProject.UI.MessageBoxPlus.Show(msg, "Are you sure?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if(result != DialogResult.OK)
			{
				return false;
			}

			bool ret_val = false;
			LPSReturnStatus status = lps.RemoveUser(user);
			status.ShowErrorMessage(false, false);
			if(status.Success)
			{
                ret_val = true;

                // The cached user list drops the user at once, so the cache matches the server
                // before the follow-up refresh arrives.
                UserAccountServer.Cache.Users.Remove(user);
			}
			return ret_val;
		}

		/// <summary>
		/// Uses the same selection rule as delete. The results of the resets are not used, and the
		/// refresh runs whether or not anything was reset.
		/// </summary>
		private void resetPasswordToolStripButton_Click(object sender, EventArgs e)
		{
			if(this.listView.SelectedItems.Count == 0 && this.propertyGrid.SelectedObject == null)
			{
				return;
			}

            this.UseWaitCursor = true;

            LPSUser user = null;
            if (this.listView.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.listView.SelectedItems)
                {
                    if (item.Tag != null)
                    {
                        user = ((UserManagementObj)item.Tag).OriginalUser;
                        this.resetUserPassword(user);
                    }
                }
            }
            else
            {
                user = ((UserManagementObj)this.propertyGrid.SelectedObject).OriginalUser;
                this.resetUserPassword(user);
            }
            this.RefreshServerData();
			// The control's wait cursor goes off as soon as the refresh starts; the parent's wait
			// cursor set in RefreshServerData lasts until it completes.
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// Confirms first, then asks the server for the reset; true only when the user chose OK and
		/// the call succeeded.
		/// </summary>
		private bool resetUserPassword(LPSUser user)
		{
            DialogResult result = MelnoTia.LiveProject.UI.MessageBoxPlus.Show("User '" + user.user_data.email + "' will receive their new password via Email.", "Continue?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if(result != DialogResult.OK)
			{
				return false;
			}
			bool ret_val = false;
			LPSReturnStatus status = lps.ResetUserPassword(user);
			status.ShowErrorMessage(false, false);
			if(status.Success)
			{
				ret_val = true;
            }
			return ret_val;
		}

		/// <summary>
		/// Sends every pending edit: changed wrappers are collected and sorted, and for each one
		/// any root promotion or demotion is sent before the user update. The write access default
		/// is sent after all users, and a refresh then rebuilds the view.
		/// </summary>
		protected override void OnApplyChangesEvent()
		{
            // Enabled is false during a refresh and with no signed-in user, when the wrappers are
            // about to be replaced.
            if (this.Enabled == false)
            {
                // if the control is busy cannot click apply
                return;
            }
            this.UseWaitCursor = true;

            ServerDataCache cache = UserAccountServer.Cache;

            // first get a list of changed users, then call update method in order by the users license type
            List<UserManagementObj> changed_users = new List<UserManagementObj>();
            foreach (ListViewItem item in this.listView.Items)
            {
                if (item.Tag != null)
                {
                    UserManagementObj obj = (UserManagementObj)item.Tag;

                    if (obj.IsChanged == true)
                    {
                        // ApplyChanges is called once per changed wrapper, before any server call;
                        // the requests below send obj.User.
                        obj.ApplyChanges();
                        changed_users.Add(obj);
                    }
                }
            }
            // Wrappers whose license type is not COLLABORATION are placed ahead of COLLABORATION
            // ones; equal types compare as 0.
            changed_users.Sort(delegate(UserManagementObj u1, UserManagementObj u2)
            {
                if (u1.UserLicenseType == u2.UserLicenseType)
                {
                    return 0;
                }
                else if (u1.UserLicenseType != UserManagementObj.USER_LICENSE_TYPE.COLLABORATION)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }); //  so that an unlicensed user get upgraded from collaboration to team first and is only added to the root list then

            foreach (UserManagementObj obj in changed_users)
            {
                LPSReturnStatus status = null;

                // With no cached account the Administrator flag is not acted on and only the user
                // update is sent.
                if (cache != null && cache.Account != null)
                {
                    // When the server accepts the promotion, the user is added to the cached roots.
                    // When it fails, Administrator is reset so the grid matches the server. Either
                    // way the update below runs, so the user's other edits are sent too.
                    if (cache.IsRoot(obj.User) == false && obj.Administrator == true)
                    {
                        status = lps.AddRootUser(cache.Account, obj.User);
                        status.ShowErrorMessage(false, false);

                        if (status.Success)
                        {
                            // The cache's root list is changed directly so IsRoot answers
                            // correctly for the rest of this loop and until the refresh.
                            cache.Roots.Add(obj.User);
                        }
                        else
                        {
                            obj.Administrator = false;
                        }
                    }
                    else if (cache.IsRoot(obj.User) == true && obj.Administrator == false)
                    {
                        status = lps.RemoveRootUser(cache.Account, obj.User);
                        status.ShowErrorMessage(false, false);

                        if (status.Success)
                        {
                            cache.Roots.Remove(obj.User);
                        }
                        else
                        {
                            obj.Administrator = true;
                        }
                    }
                }

                // Sent for every changed user, even when a root change above failed.
                status = lps.UpdateUser(obj.User);
                status.ShowErrorMessage(false, false);

                if (status.Success)
                {
                    // On success OriginalUser takes the sent values, so the wrapper matches the
                    // server until refresh replaces it.
                    obj.OriginalUser.CopyUserFrom(obj.User);
                }
                else
                {
                    obj.OriginalUser = obj.OriginalUser;
                }
            }

            // check if the write default access option has changed
            if (cache != null && cache.Account != null)
            {
                // The refresh below reloads the account, so the checkbox then shows whatever value
                // the server holds.
                if (this.writeAccessCheckBox.Checked != cache.Account.account_data.allow_write_access_by_default)
                {
                    lps.UpdateDefaultWriteAccess(cache.Account, this.writeAccessCheckBox.Checked);
                }
            }

            // Disables the control until the refresh completes, so Apply cannot run again in the
            // meantime.
            this.RefreshServerData();
            this.UseWaitCursor = false;
		}

		/// <summary>
		/// Runs after the grid has written the new value into the wrapper. A non-root changing
		/// Administrator gets it set back from e.OldValue and nothing is flagged; any other edit
		/// updates the license warning and marks both the wrapper and this control as changed.
		/// </summary>
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			PropertyGrid grid = (PropertyGrid) s;
			UserManagementObj obj = (UserManagementObj) grid.SelectedObject;
			// make sure that the administrator property of the object can only be changed by a root...
			if(e.ChangedItem != null && e.ChangedItem.Label == "Administrator")
			{
                ServerDataCache cache = UserAccountServer.Cache;
                // The signed-in user's own root status decides, not that of the edited user.
                if (cache.IsRoot(UserAccountServer.CurrentUser) == false)
                {
                    obj.Administrator = ((bool)e.OldValue);
                    return;
                }
			}
			this.UpdateLicenseWarning();
			obj.SomethingChanged();
			this.SomethingChanged();
		}

		public void RefreshServerData()
		{
            // The default set is account, users and roots, the data this control shows.
            this.RefreshServerData(ServerDataCache.ServerDataType.ACCOUNT | ServerDataCache.ServerDataType.USER | ServerDataCache.ServerDataType.ROOTS);
		}

        /// <summary>
        /// Only starts the refresh; the control stays disabled and the parent shows a wait cursor
        /// until ServerDataRefreshed undoes both.
        /// </summary>
        public void RefreshServerData(ServerDataCache.ServerDataType types)
        {
            if (this.Parent != null)
            {
                this.Parent.Cursor = Cursors.WaitCursor;
            }
            this.ToggleComponentAccess(false);
            this.serverDataFacade.RefreshServerData(types);
        }

        /// <summary>
        /// Ignores refreshes of kinds this control does not show; one counts if it includes
        /// account, users, roots or all.
        /// </summary>
        private void OnServerDataRefreshCompletedEvent(DataManagerServerData sender, LPSReturnStatus result, ServerDataCache.ServerDataType types)
        {
            if ((types & ServerDataCache.ServerDataType.ACCOUNT) != ServerDataCache.ServerDataType.ACCOUNT &&
                (types & ServerDataCache.ServerDataType.USER) != ServerDataCache.ServerDataType.USER &&
                (types & ServerDataCache.ServerDataType.ROOTS) != ServerDataCache.ServerDataType.ROOTS &&
                (types & ServerDataCache.ServerDataType.ALL) != ServerDataCache.ServerDataType.ALL)
            {
                return;
            }
            if (this.InvokeRequired == true)
            {
                // make sure that it is handled by the same thread
                this.BeginInvoke(new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent), new object[] { sender, result, types });
            }
            else
            {
                // The posted call can run after the control was disposed, so a disposed control is
                // left alone.
                if (this.IsDisposed == true)
                {
                    return;
                }
                this.ServerDataRefreshed();
            }
        }

		private delegate void DataUpdated();
		/// <summary>
		/// Re-enables and rebuilds only with a current account; without one the controls stay
		/// disabled, but the parent's cursor is still reset.
		/// </summary>
		private void ServerDataRefreshed()
		{
			if(this.InvokeRequired == true)
			{
				// make sure that it is handled by the same thread
				DataUpdated u = new DataUpdated(this.ServerDataRefreshed);
				this.BeginInvoke(u);
			}
			else
			{
                if (UserAccountServer.CurrentAccount != null)
                {
                    ToggleComponentAccess(true);
                    refresh();
                }

                if (this.Parent != null)
                {
                    this.Parent.Cursor = Cursors.Default;
                }
			}
		}

		/// <summary>
		/// Disabling the control disables its children, but the buttons get explicit states because
		/// AddToolStripItems can move them onto strips outside this control.
		/// </summary>
		private void ToggleComponentAccess(bool enabled)
		{
			this.componentAccessEnabled = enabled;
			this.Enabled = enabled;
            this.inviteUsersToolStripButton.Enabled = enabled;
			this.updateUserToolStripButton.Enabled = enabled;
			this.resetPasswordToolStripButton.Enabled = enabled;
			this.deleteUserToolStripButton.Enabled = enabled;
			this.refreshToolStripButton.Enabled = enabled;
		}

		private void refreshToolStripButton_Click(object sender, EventArgs e)
		{
			this.RefreshServerData();
		}

        private void inviteUsersToolStripButton_Click(object sender, EventArgs e)
        {
            this.InviteUsers();
        }

        private void updateUserToolStripButton_Click(object sender, EventArgs e)
        {
            this.OnApplyChangesEvent();
        }

        /// <summary>
        /// The buttons are moved, not copied, onto the host's strips: refresh goes to menuStrip,
        /// the rest in toolbar order to toolStrip. RemoveToolStripItems reverses this.
        /// </summary>
        public void AddToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
        {
            // A ToolStripItem belongs to one strip only; they are taken off toolStrip1 first, as
            // Mono keeps a moved item drawn by its old (hidden) strip.
            this.toolStrip1.Items.Clear();
            menuStrip.Items.Add(this.refreshToolStripButton);
            toolStrip.Items.Add(this.inviteUsersToolStripButton);
            toolStrip.Items.Add(this.resetPasswordToolStripButton);
            toolStrip.Items.Add(this.deleteUserToolStripButton);
            toolStrip.Items.Add(this.updateUserToolStripButton);
            toolStrip.Items.Add(this.toolStripSeparator1);
            toolStrip.Items.Add(this.addLicensesToolStripButton);
        }

        public void RemoveToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
        {
            menuStrip.Items.Remove(this.refreshToolStripButton);
            toolStrip.Items.Remove(this.inviteUsersToolStripButton);
            toolStrip.Items.Remove(this.resetPasswordToolStripButton);
            toolStrip.Items.Remove(this.deleteUserToolStripButton);
            toolStrip.Items.Remove(this.updateUserToolStripButton);
            toolStrip.Items.Remove(this.toolStripSeparator1);
            toolStrip.Items.Remove(this.addLicensesToolStripButton);

            // The items return in a new order with refresh last; its Right alignment keeps it at
            // the right end of the strip.
            this.toolStrip1.Items.Add(this.inviteUsersToolStripButton);
            this.toolStrip1.Items.Add(this.resetPasswordToolStripButton);
            this.toolStrip1.Items.Add(this.deleteUserToolStripButton);
            this.toolStrip1.Items.Add(this.updateUserToolStripButton);
            this.toolStrip1.Items.Add(this.toolStripSeparator1);
            this.toolStrip1.Items.Add(this.addLicensesToolStripButton);
            this.toolStrip1.Items.Add(this.refreshToolStripButton);
        }

        /// <summary>
        /// Hides only this control's own strip; the buttons keep their enabled states.
        /// </summary>
        public void HideToolStrip()
        {
            if (this.toolStrip1.Visible == true)
            {
                this.toolStrip1.Hide();
            }
        }

        public void ShowToolStrip()
        {
            if (this.toolStrip1.Visible == false)
            {
                this.toolStrip1.Show();
            }
        }

		private void addLicensesToolStripButton_Click(object sender, EventArgs e)
		{
			// The button is enabled by refresh only when cache.IsRoot() is true.
			LicenseController.Purchase("usermanagementdialog");
		}

        /// <summary>
        /// Any toggle marks the control as changed; DeActivating and OnApplyChangesEvent compare
        /// the box with the cached account value to decide whether to prompt or send.
        /// </summary>
        private void writeAccessCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        /// <summary>
        /// Detaches the handlers added at construction and login so the login events and the
        /// current data manager no longer call into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(UserAccountServer.CurrentDataManager != null)
            {
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent);
            }
            AccountLogin.LoginEvent -= new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent -= new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
