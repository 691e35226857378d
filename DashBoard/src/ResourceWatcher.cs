/*
 * Periodically compares the last-write times of local files behind server files the user manages
 * against stored times, and offers to publish the files that became newer. A WinForms timer runs
 * CheckForChanges on the UI thread every five minutes, and IsDue together with the login flag
 * decides whether a pass actually runs. State holds the paths, their parallel write times, the
 * ignored paths and the last check time. Save writes it as XML to isolated storage after changes,
 * and the constructor reads it once. Paths the program is writing are held in the disabled list
 * between DisableAutoQuery and EnableAutoQuery; EnableAutoQuery can record the new write time so
 * that write is not reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using ObraRo;

using MelnoTia.LiveProject.UI;

using DashBoard.Properties;

namespace DashBoard
{
    /// <summary>
    /// Watches the local files the logged-in user's server files were added from (those they
    /// manage). When one changes on this computer, the user is asked whether to publish it to the
    /// server. Files the program writes itself are left out while it writes (Disable/
    /// EnableAutoQuery); files the user chose to ignore stay ignored until cleared. Checks run
    /// every few minutes, only at startup, or at most every X days, as the settings say.
    /// </summary>
    public class ResourceWatcher
    {
        private const string FileName = "ResourceWatcher.xml";
        /// <summary>
        /// Milliseconds: 5 × 60 × 1000 = 300000, a timer period of five minutes.
        /// </summary>
        private const int CheckInterval = 5 * 60 * 1000;

        /// <summary>
        /// Set by the constructor and cleared by CloseResourceWatcher, so it refers to the most
        /// recently built watcher until it is closed.
        /// </summary>
        public static ResourceWatcher Instance;

        /// <summary>
        /// Serialized with XmlSerializer, so its public fields are what persists. Files and
        /// WriteTimes are parallel lists: the time at index i belongs to the path at index i, and
        /// Remember keeps both lists the same length.
        /// </summary>
        public class State
        {
            public List<string> Files = new List<string>();
            public List<DateTime> WriteTimes = new List<DateTime>();
            public List<string> Ignored = new List<string>();
            /// <summary>
            /// UTC time of the last pass; MinValue makes an every-X-days check due at once.
            /// </summary>
            public DateTime LastCheck = DateTime.MinValue;
        }

        private State state = new State();
        /// <summary>
        /// Kept in memory only and never saved. Each DisableAutoQuery call adds one entry and each
        /// Remove takes out one, so nested calls need matching EnableAutoQuery calls.
        /// </summary>
        private List<string> disabled = new List<string>();
        private Timer timer = new Timer();
        /// <summary>
        /// Set for the length of a pass, so a tick that arrives while a pass is still running, for
        /// example while a question is open, returns at once.
        /// </summary>
        private bool checking;
        /// <summary>
        /// Reset by each login event; IsDue uses it when checks run only at startup.
        /// </summary>
        private bool checkedSinceLogin;

        public ResourceWatcher()
        {
            Instance = this;
            Load();
            timer.Interval = CheckInterval;
            // The first pass comes only after the first interval, five minutes after construction.
            timer.Tick += delegate { CheckForChanges(); };
            AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            timer.Start();
        }

        private void AccountLogin_LoginEvent()
        {
            // Lets the startup-only mode check once more after each login.
            checkedSinceLogin = false;
        }

        private void Load()
        {
            try
            {
                using (FileStream file = IOServices.GetIsolatedStorageFile(FileName))
                {
                    // An empty storage file means nothing has been saved yet, so the default State
                    // is kept.
                    if (file.Length > 0)
                        state = (State)new XmlSerializer(typeof(State)).Deserialize(file);
                }
            }
            catch (Exception e)
            {
                // If the file cannot be read, the error is logged and the default state is kept,
                // so the watcher starts with no history.
                Logging.Log(e);
            }
        }

        private void Save()
        {
            try
            {
                using (FileStream file = IOServices.GetIsolatedStorageFile(FileName))
                {
                    // Truncates the file first so that a shorter XML document does not leave the
                    // tail of the previous one behind.
                    file.SetLength(0);
                    new XmlSerializer(typeof(State)).Serialize(file, state);
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        private void Remember(string path, DateTime writeTime)
        {
            // Paths are compared case-insensitively here.
            int index = state.Files.FindIndex(delegate(string f) { return string.Equals(f, path, StringComparison.OrdinalIgnoreCase); });
            if (index < 0)
            {
                state.Files.Add(path);
                state.WriteTimes.Add(writeTime);
            }
            else
            {
                state.WriteTimes[index] = writeTime;
            }
        }

        /// <summary>
        /// Stops watching path while the program writes it.
        /// </summary>
        public void DisableAutoQuery(string path)
        {
            if (!string.IsNullOrEmpty(path))
                disabled.Add(path);
        }

        public void EnableAutoQuery(string path)
        {
            EnableAutoQuery(path, true);
        }

        /// <summary>
        /// Watches path again; with updateLastChanged the program's own write does not count as a
        /// change.
        /// </summary>
        public void EnableAutoQuery(string path, bool updateLastChanged)
        {
            if (string.IsNullOrEmpty(path))
                return;
            disabled.Remove(path);
            // Recording the current write time makes the next GetChangedResources treat the file
            // as unchanged; with false, the program's own write is reported like a user edit.
            if (updateLastChanged && File.Exists(path))
            {
                Remember(path, File.GetLastWriteTimeUtc(path));
                Save();
            }
        }

        public void CheckForChangesEveryXDaysChanged()
        {
            // Resetting LastCheck to MinValue makes the next pass due at once under the new day
            // count.
            state.LastCheck = DateTime.MinValue;
            Save();
        }

        public void ClearIgnoredFiles()
        {
            // Cleared paths are asked about again only when they change after this, because their
            // write time was recorded when the user chose to ignore them.
            state.Ignored.Clear();
            Save();
        }

        public void CloseResourceWatcher()
        {
            timer.Stop();
            // Removing the handler works with a new delegate because delegates for the same method
            // and target compare equal.
            AccountLogin.LoginEvent -= new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            Save();
            Instance = null;
        }

        private bool IsDue()
        {
            // Startup-only mode takes precedence over every-X-days; with neither setting on, every
            // tick is due.
            if (Settings.Default.CheckLocalFileChangesOnlyAtStartup)
                return !checkedSinceLogin;
            if (Settings.Default.CheckLocalFileChangesOnlyEveryXDays)
                return state.LastCheck.AddDays(Settings.Default.CheckLocalFileChangesEveryXDays) <= DateTime.UtcNow;
            return true;
        }

        /// <summary>
        /// The managed server files whose local file is newer than when last seen. A file seen for
        /// the first time is only remembered.
        /// </summary>
        public List<LPSResource> GetChangedResources()
        {
            List<LPSResource> changed = new List<LPSResource>();
            ServerDataCache cache = UserAccountServer.Cache;
            if (cache == null || cache.Resources == null)
                return changed;
            foreach (LPSResource resource in cache.Resources)
            {
                string path = resource.resource_data.original_file_location;
                // Only file resources that have an existing local source, are managed by the
                // current user, are not being written by the program and are not ignored are
                // considered.
                if (resource.resource_data.resource_type != net.liveprojectserver.RESOURCE_TYPES.FILE || string.IsNullOrEmpty(path)
                    || !File.Exists(path) || !cache.IsResourceManager(resource) || disabled.Contains(path) || state.Ignored.Contains(path))
                    continue;
                DateTime writeTime = File.GetLastWriteTimeUtc(path);
                int index = state.Files.FindIndex(delegate(string f) { return string.Equals(f, path, StringComparison.OrdinalIgnoreCase); });
                // A stored time older than the file's means a change, and an equal or newer one
                // means no change. An unknown path is only recorded with its current time, so
                // edits made before it was first seen are not reported.
                if (index >= 0 && state.WriteTimes[index] < writeTime)
                    changed.Add(resource);
                else if (index < 0)
                    Remember(path, writeTime);
            }
            return changed;
        }

        private void CheckForChanges()
        {
            // A pass is skipped while another is running, while logged out, or when IsDue says no;
            // the tick five minutes later tries again.
            if (checking || !AccountLogin.LoggedIn || !IsDue())
                return;
            checking = true;
            try
            {
                // Both marks are set before scanning, so the pass counts even if it finds nothing
                // or the user answers No.
                checkedSinceLogin = true;
                state.LastCheck = DateTime.UtcNow;
                List<LPSResource> toPublish = new List<LPSResource>();
                foreach (LPSResource resource in GetChangedResources())
                {
                    string path = resource.resource_data.original_file_location;
                    // The new time is recorded before asking, so each change is asked about once;
                    // after No, the file is not reported until it changes again.
                    Remember(path, File.GetLastWriteTimeUtc(path));
                    // With the alert turned off, changes are still recorded but never published.
                    if (!Settings.Default.ShowLocalFileChangedAlert)
                        continue;
                    DialogResult answer = MessageBoxPlus.Show(path + " has changed on this computer.\n\nPublish it to the server as " + resource.resource_data.file_location
                        + "?\n(Cancel: do not ask again for this file.)", "LiveProject", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // Yes queues the file for publishing, No does nothing more, and Cancel adds
                    // the path to Ignored so later passes skip it.
                    if (answer == DialogResult.Yes)
                        toPublish.Add(resource);
                    else if (answer == DialogResult.Cancel)
                        state.Ignored.Add(path);
                }
                // One save stores the recorded times, the new ignores and LastCheck from this
                // pass.
                Save();
                if (toPublish.Count > 0)
                {
                    DataManagerServerDataFacade facade = new DataManagerServerDataFacade();
                    facade.RefreshAfterAction = true;
                    // All files answered Yes go out in one publish call, through a new facade that
                    // refreshes after the action.
                    facade.PublishResources(toPublish, false);
                }
            }
            finally
            {
                // Cleared in finally so that an exception does not block later passes.
                checking = false;
            }
        }
    }
}
