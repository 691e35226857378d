/*
 * Keeps one process-wide store of remembered secure-file passwords, with separate case-insensitive
 * maps from file name to password for viewer and administrator passwords. The lock guards only the
 * maps, and SecureFile validation runs outside it. A validation that throws is logged and counts
 * as a rejection. Viewer passwords are added only by AddViewerCredentials, while administrator
 * passwords are remembered whenever one is accepted. A rejected password is not removed from
 * either map.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    /// <summary>
    /// Remembers, for this session, the passwords that opened secure (.lpsec) plans: the viewer
    /// password and the administrator password of each file. A remembered password is used only
    /// while the file still accepts it.
    /// </summary>
    public class SecureFileCredentialsOrganizer
    {
        private static SecureFileCredentialsOrganizer instance = new SecureFileCredentialsOrganizer();
        public static SecureFileCredentialsOrganizer Instance
        {
            get { return instance; }
        }

        private object credentialsLock = new object();
        /// <summary>
        /// Keys compare with current-culture case-insensitivity, so file names that differ only in
        /// case share one entry.
        /// </summary>
        private Dictionary<string, string> viewerCredentials = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
        private Dictionary<string, string> adminCredentials = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

        public void AddViewerCredentials(string filename, string password)
        {
            if (filename == null) return;
            lock (credentialsLock)
            {
                viewerCredentials[filename] = password;
            }
        }

        /// <summary>
        /// True, with the password, when one is remembered for the file and the file accepts it.
        /// </summary>
        public bool TryGetViewerCredentials(string filename, ref string password)
        {
            string stored;
            lock (credentialsLock)
            {
                // Only the dictionary lookup is locked; the file is checked after the lock is
                // released.
                if (filename == null || !viewerCredentials.TryGetValue(filename, out stored))
                    return false;
            }
            try
            {
                if (!SecureFile.ValidateParticipantPassword(filename, stored))
                    return false;
            }
            catch (Exception e)
            {
                Logging.Log(e);
                return false;
            }
            // On any false return, password is left as the caller passed it.
            password = stored;
            return true;
        }

        /// <summary>
        /// True when credentials, a remembered password or (with prompt) one the user types is the
        /// file's administrator password; credentials then holds it and it is remembered.
        /// </summary>
        public bool GetAdminCredentials(string filename, bool prompt, ref string credentials)
        {
            if (string.IsNullOrEmpty(filename)) return false;
            List<string> candidates = new List<string>();
            // The password passed in is tried before the remembered one. For example, if a stale
            // "old" is passed and "new" is stored, "old" fails, "new" is accepted, and credentials
            // becomes "new".
            if (!string.IsNullOrEmpty(credentials)) candidates.Add(credentials);
            lock (credentialsLock)
            {
                string stored;
                if (adminCredentials.TryGetValue(filename, out stored)) candidates.Add(stored);
            }
            foreach (string candidate in candidates)
            {
                if (IsAdminPassword(filename, candidate))
                {
                    // The accepted candidate replaces any password remembered earlier for the
                    // file.
                    Remember(filename, candidate);
                    credentials = candidate;
                    return true;
                }
            }
            // With prompt off, the user is never asked and the result is false.
            if (!prompt) return false;

            using (ProjectPasswordDialog dialog = new ProjectPasswordDialog())
            {
                dialog.Text = "Secure Project Administrator Password";
                dialog.ProjectName = IOServices.GetFileName(filename);
                // The dialog reopens after each wrong password, and it only ends with an accepted
                // password or when it is closed with anything but OK.
                while (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (IsAdminPassword(filename, dialog.Password))
                    {
                        Remember(filename, dialog.Password);
                        credentials = dialog.Password;
                        return true;
                    }
                    MessageBoxPlus.Show("The administrator password is not correct.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return false;
        }

        private void Remember(string filename, string password)
        {
            lock (credentialsLock)
            {
                adminCredentials[filename] = password;
            }
        }

        private static bool IsAdminPassword(string filename, string password)
        {
            try
            {
                return SecureFile.ValidateAdminPassword(filename, password);
            }
            catch (Exception e)
            {
                Logging.Log(e);
                return false;
            }
        }
    }
}
