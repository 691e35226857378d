/*
 * A base form and four dialogs built on it for a server file or folder: properties, participants,
 * revision log and project settings kept by the program. The base builds the window and bottom
 * buttons from a height and a cancel flag, and places labelled controls through Add. On OK it
 * calls the virtual Save before closing. Each dialog overrides Save to compare its controls with
 * the cached server data and send only the differences through its facade. The log dialog requests
 * its data when it loads and fills its list when the facade answers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MelnoTia.LiveProject.UI;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// What the server explorer's dialogs share: a server file or folder, the facade their changes
    /// go through (the explorer is refreshed when a change is done), and OK/Cancel at the bottom;
    /// Save runs on OK.
    /// </summary>
    public class ServerResourceDialog : Form
    {
        protected LPSResource resource;
        /// <summary>
        /// Each dialog gets its own facade; RefreshAfterAction makes it refresh after each change
        /// it sends.
        /// </summary>
        protected DataManagerServerDataFacade facade = new DataManagerServerDataFacade();

        public ServerResourceDialog(LPSResource resource, string title, int height, bool cancel)
        {
            this.resource = resource;
            facade.RefreshAfterAction = true;
            this.Icon = ApplicationIcons.favicon;
            // resource must not be null, since its Name is used in the title.
            this.Text = title + " - " + resource.Name;
            this.ClientSize = new Size(420, height);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            Button okButton = new Button();
            okButton.Text = cancel ? "OK" : "Close";
            // The buttons sit 33 pixels above the bottom of the client area; height 110 puts them
            // at y 77. With Cancel, OK moves left to x 252 and Cancel takes x 333; without it, the
            // single Close button takes x 333.
            okButton.SetBounds(cancel ? 252 : 333, height - 33, 75, 23);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // DialogResult is set only after Save returns. The log dialog's Close button also goes
            // through here, calling the base Save, which does nothing.
            okButton.Click += delegate { Save(); DialogResult = DialogResult.OK; };
            Controls.Add(okButton);
            if (cancel)
            {
                Button cancelButton = new Button();
                cancelButton.Text = "Cancel";
                cancelButton.DialogResult = DialogResult.Cancel;
                cancelButton.SetBounds(333, height - 33, 75, 23);
                cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Controls.Add(cancelButton);
                // Escape closes the dialog with Cancel, and Save is not called.
                this.CancelButton = cancelButton;
            }
        }

        protected static ServerDataCache Cache
        {
            // Read on each use; the dialogs below need a loaded cache both when they are built and
            // when they save.
            get { return UserAccountServer.Cache; }
        }

        protected Control Add(Control control, string label, int y, int height)
        {
            if (label != null)
            {
                Label caption = new Label();
                caption.Text = label;
                caption.SetBounds(12, y + 3, 90, 17);
                Controls.Add(caption);
            }
            // With a label, the control starts at x 105 and is 303 wide; without one, it starts at
            // x 12 and is 396 wide. Both end at x 408, leaving a 12-pixel right margin in the
            // 420-wide client area.
            control.SetBounds(label == null ? 12 : 105, y, label == null ? 396 : 303, height);
            // Anchoring on all sides lets the control stretch with the form; callers that want a
            // fixed height reset Anchor on the returned control.
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Called by OK only; the base version does nothing.
        /// </summary>
        protected virtual void Save()
        {
        }
    }

    /// <summary>
    /// The name and the manager of a server file or folder (UpdateResource, ChangeManager).
    /// </summary>
    public class ResourcePropertiesDialog : ServerResourceDialog
    {
        private TextBox nameTextBox = new TextBox();
        private ComboBox managerComboBox = new ComboBox();

        public ResourcePropertiesDialog(LPSResource resource)
            : base(resource, "Properties", 110, true)
        {
            nameTextBox.Text = resource.Name;
            // Re-anchored without Bottom so the single-line box keeps its height.
            Add(nameTextBox, "Name:", 12, 20).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            managerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            managerComboBox.Items.AddRange(Cache.Users.ToArray());
            // When the cache knows no manager, or the manager is not among Users, nothing is
            // selected.
            managerComboBox.SelectedItem = Cache.GetResourceManager(resource);
            Add(managerComboBox, "Manager:", 42, 21).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Without edit rights both fields are disabled, so Save finds nothing changed.
            nameTextBox.Enabled = managerComboBox.Enabled = resource.HasEditAccessRights;
        }

        protected override void Save()
        {
            // An emptied name is not sent. The cached resource is renamed in place before
            // UpdateResource is called.
            if (nameTextBox.Text.Length > 0 && nameTextBox.Text != resource.resource_data.resource_name)
            {
                resource.resource_data.resource_name = nameTextBox.Text;
                facade.UpdateResource(resource);
            }
            LPSUser manager = Cache.GetResourceManager(resource);
            LPSUser chosen = managerComboBox.SelectedItem as LPSUser;
            // Only a chosen user who differs from the current manager triggers a change; manager
            // may be null when the cache knows none.
            if (chosen != null && !chosen.Equals(manager))
                facade.ChangeManager(manager, chosen, resource);
        }
    }

    /// <summary>
    /// The account's users, ticked where they take part in the folder (AddParticipants,
    /// RemoveParticipants). New participants get the account's default access; the manager
    /// stays.
    /// </summary>
    public class ResourceAccessRightsDialog : ServerResourceDialog
    {
        private CheckedListBox usersListBox = new CheckedListBox();

        public ResourceAccessRightsDialog(LPSResource resource)
            : base(resource, "Access rights", 220, true)
        {
            foreach (LPSUser user in Cache.Users)
                usersListBox.Items.Add(user, Cache.GetParticipantInfoByUser(user, resource) != null);
            usersListBox.CheckOnClick = true;
            usersListBox.ItemCheck += delegate(object sender, ItemCheckEventArgs e)
            {
                // Any attempt to untick the manager is turned back to checked, so the manager
                // always stays a participant.
                if (Cache.IsResourceManager((LPSUser)usersListBox.Items[e.Index], resource)) e.NewValue = CheckState.Checked;
            };
            Add(usersListBox, null, 12, 160);
        }

        protected override void Save()
        {
            // Each tick is compared with the cache: ticked with no participant entry means added,
            // unticked with an entry means removed, and unchanged users are skipped.
            List<LPSParticipant> added = new List<LPSParticipant>(), removed = new List<LPSParticipant>();
            for (int i = 0; i < usersListBox.Items.Count; i++)
            {
                LPSUser user = (LPSUser)usersListBox.Items[i];
                LPSParticipant participant = Cache.GetParticipantInfoByUser(user, resource);
                if (usersListBox.GetItemChecked(i) && participant == null)
                {
                    participant = new LPSParticipant();
                    participant.participant_data.resource_id = resource.resource_data.resource_id;
                    participant.participant_data.user_id = user.user_data.user_id;
                    // Access comes from the account default: write when
                    // allow_write_access_by_default is set, otherwise read, including when no
                    // account is cached.
                    participant.participant_data.access_rights = Cache.Account != null && Cache.Account.account_data.allow_write_access_by_default ? ACCESS_RIGHTS.WRITE : ACCESS_RIGHTS.READ;
                    added.Add(participant);
                }
                else if (!usersListBox.GetItemChecked(i) && participant != null)
                    removed.Add(participant);
            }
            // Each list is sent in one call and only when it is not empty; additions are sent
            // before removals.
            if (added.Count > 0) facade.AddParticipants(added);
            if (removed.Count > 0) facade.RemoveParticipants(removed);
        }
    }

    /// <summary>
    /// The log of a server file (GetResourceLog): one line a published revision.
    /// </summary>
    public class ResourceLogDialog : ServerResourceDialog
    {
        private ListView logListView = new ListView();

        public ResourceLogDialog(LPSResource resource)
            : base(resource, "Log", 260, false)
        {
            logListView.View = View.Details;
            logListView.FullRowSelect = true;
            logListView.Columns.Add("Revision", 60);
            logListView.Columns.Add("Date", 120);
            logListView.Columns.Add("User", 90);
            logListView.Columns.Add("Message", 200);
            Add(logListView, null, 12, 200);
            // Subscribed in the constructor so the handler is in place before OnLoad requests the
            // log.
            facade.GetResourceLogCompletedEvent += new DataManagerServerDataFacade.GetResourceLogCompletedDeleg(GetResourceLogCompleted);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Requested on load, after the form's handle exists, which BeginInvoke in the
            // completion handler needs.
            facade.GetResourceLog(resource);
        }

        private void GetResourceLogCompleted(List<LogEntry> logEntries, LPSReturnStatus result)
        {
            // The answer is ignored when the dialog is already disposed or the list is null; the
            // status is not checked.
            if (IsDisposed || logEntries == null) return;
            // The completion may arrive on another thread, so rows are added through BeginInvoke
            // on the form's thread.
            BeginInvoke(new MethodInvoker(delegate
            {
                foreach (LogEntry entry in logEntries)
                {
                    LPSUser user = Cache.GetUser(entry.user_id);
                    // Server times are shown in local time using the short date and time pattern;
                    // an unknown user leaves the User column blank.
                    logListView.Items.Add(new ListViewItem(new string[] { entry.revision.ToString(), entry.time.ToLocalTime().ToString("g"),
                        user == null ? string.Empty : user.FullName, entry.message }));
                }
            }));
        }
    }

    /// <summary>
    /// The settings the program keeps for a server plan (by its resource ID): whether a
    /// suggestion needs a comment, and the edit rules suggestions are checked against.
    /// </summary>
    public class ResourceSettingsDialog : ServerResourceDialog
    {
        /// <summary>
        /// edited is a clone of settings that the controls work on; Save applies it to settings
        /// with UpdateProjectSettings.
        /// </summary>
        private ProjectSettings settings, edited;
        private CheckBox commentRequiredCheckBox = new CheckBox();

        public ResourceSettingsDialog(LPSResource resource)
            : base(resource, "Project settings", 300, true)
        {
            settings = ProjectSettingsProvider.Instance.LoadSettings(resource.resource_data.resource_id);
            edited = (ProjectSettings)settings.Clone();
            commentRequiredCheckBox.Text = "A comment is required with each suggestion";
            commentRequiredCheckBox.Checked = edited.CommentRequired;
            Add(commentRequiredCheckBox, null, 12, 20).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ProjectEditRulesControl rules = new ProjectEditRulesControl();
            rules.Initialize(edited.EditRules);
            Add(rules, null, 40, 212);
        }

        protected override void Save()
        {
            // The checkbox is read only here, on OK. The provider's settings are then updated and
            // saved under the resource ID.
            edited.CommentRequired = commentRequiredCheckBox.Checked;
            settings.UpdateProjectSettings(edited);
            ProjectSettingsProvider.Instance.SaveSettings(resource.resource_data.resource_id);
        }
    }
}
