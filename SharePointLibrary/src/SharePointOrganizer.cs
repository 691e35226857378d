using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SharePointLibrary
{
    /// <summary>
    /// The user's SharePoint sites, kept in a file of their own in the user's data folder, and
    /// the refresh of their contents.
    /// </summary>
    public class SharePointOrganizer
    {
        [Flags]
        public enum SharePointDataType
        {
            ProjectData = 0x1,
            SharePointAsset = 0x2,
            SharePointAssetField = 0x4,
        }

        /// <summary>
        /// Where the sites are kept; the program's user data folder unless set otherwise.
        /// </summary>
        public static string SitesFileName = Path.Combine(Application.UserAppDataPath, "SharePointSites.xml");

        public event EventHandler SitesChangedEvent;

        private List<SharePointSite> sites = new List<SharePointSite>();
        private volatile bool cancelRefresh;

        public SharePointOrganizer()
        {
            Load();
        }

        public List<SharePointSite> Sites
        {
            get { return sites; }
        }

        /// <summary>
        /// Shows the site list to add, change or remove sites; the changes are kept when the user
        /// presses OK. Returns whether they did.
        /// </summary>
        public bool ManageSites()
        {
            using (ManageSitesDialog dlg = new ManageSitesDialog(sites))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                sites = dlg.Sites;
            }
            Save();
            if (SitesChangedEvent != null)
                SitesChangedEvent(this, EventArgs.Empty);
            return true;
        }

        public void CancelRefresh()
        {
            cancelRefresh = true;
        }

        /// <summary>
        /// Reads the folders and files of every site again. The sites themselves are the user's,
        /// so the other data types need no reading; the first site that failed gives the result.
        /// </summary>
        public SharePointReturnStatus Refresh(SharePointDataType types)
        {
            cancelRefresh = false;
            SharePointReturnStatus result = new SharePointReturnStatus(true, null);
            if ((types & SharePointDataType.ProjectData) != SharePointDataType.ProjectData)
                return result;
            foreach (SharePointSite site in new List<SharePointSite>(sites))
            {
                SharePointReturnStatus r = site.Refresh(delegate { return cancelRefresh; });
                if (!r.Result && result.Result)
                    result = new SharePointReturnStatus(false, site.Root.Name + ": " + r.GetErrorMessage());
            }
            return result;
        }

        public void Load()
        {
            sites = new List<SharePointSite>();
            if (!File.Exists(SitesFileName))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(SitesFileName);
                foreach (XmlElement e in doc.SelectNodes("/SharePointSites/Site"))
                {
                    sites.Add(new SharePointSite(e.GetAttribute("name"), e.GetAttribute("url"), e.GetAttribute("user"), Unprotect(e.GetAttribute("password"))));
                }
            }
            catch (Exception e)
            {
                SPLogging.Log(e);
            }
        }

        /// <summary>
        /// Passwords are kept encrypted for the current user.
        /// </summary>
        private static string Protect(string password)
        {
            if (string.IsNullOrEmpty(password))
                return string.Empty;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        private static string Unprotect(string stored)
        {
            if (string.IsNullOrEmpty(stored))
                return string.Empty;
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception e)
            {
                SPLogging.Log(e);
                return string.Empty;
            }
        }

        public void Save()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("SharePointSites");
                doc.AppendChild(root);
                foreach (SharePointSite site in sites)
                {
                    XmlElement e = doc.CreateElement("Site");
                    e.SetAttribute("name", site.Root.Name);
                    e.SetAttribute("url", site.Root.Url);
                    e.SetAttribute("user", site.UserName);
                    e.SetAttribute("password", Protect(site.Password));
                    root.AppendChild(e);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(SitesFileName)));
                doc.Save(SitesFileName);
            }
            catch (Exception e)
            {
                SPLogging.Log(e);
            }
        }
    }
}
