using System;
using System.Collections.Generic;
using System.Net;

namespace SharePointLibrary
{
    /// <summary>
    /// A SharePoint site the user added: its root folder (Root.Url, Root.Name) and the account
    /// it is reached with. An empty user name means the user's own network login.
    /// </summary>
    [Serializable]
    public class SharePointSite
    {
        public SharePointResource Root;
        public string UserName = string.Empty;
        public string Password = string.Empty;

        /// <summary>
        /// Set when the last refresh of the site failed.
        /// </summary>
        [NonSerialized]
        public SharePointReturnStatus LastRefreshResult;

        public SharePointSite()
        {
            Root = new SharePointResource(this);
            Root.TypeOfResource = SharePointResource.ResourceType.Directory;
        }

        public SharePointSite(string name, string url, string userName, string password)
            : this()
        {
            Root.Name = name;
            Root.Url = url.TrimEnd('/');
            UserName = userName ?? string.Empty;
            Password = password ?? string.Empty;
        }

        public ICredentials Credentials
        {
            get
            {
                if (string.IsNullOrEmpty(UserName))
                    return CredentialCache.DefaultCredentials;
                return new NetworkCredential(UserName, Password);
            }
        }

        /// <summary>
        /// Reads the site's whole folder tree again. cancel is asked between folders; a
        /// cancelled refresh keeps what it had read.
        /// </summary>
        public SharePointReturnStatus Refresh(Func<bool> cancel)
        {
            SharePointReturnStatus r = Refresh(Root, cancel);
            LastRefreshResult = r;
            return r;
        }

        private SharePointReturnStatus Refresh(SharePointResource folder, Func<bool> cancel)
        {
            if (cancel != null && cancel())
                return new SharePointReturnStatus(false, "Cancelled.");
            SharePointReturnStatus r = folder.ReadChildren();
            if (!r.Result)
                return r;
            foreach (SharePointResource child in folder.Children)
            {
                if (child.TypeOfResource != SharePointResource.ResourceType.Directory)
                    continue;
                r = Refresh(child, cancel);
                if (!r.Result)
                    return r;
            }
            return r;
        }

        /// <summary>
        /// The root and every folder and file below it, as read by the last refresh.
        /// </summary>
        public List<SharePointResource> GetAllResources()
        {
            List<SharePointResource> list = new List<SharePointResource>();
            AddResources(Root, list);
            return list;
        }

        private static void AddResources(SharePointResource resource, List<SharePointResource> list)
        {
            list.Add(resource);
            if (resource.Children == null)
                return;
            foreach (SharePointResource child in resource.Children)
                AddResources(child, list);
        }

        public override string ToString()
        {
            return Root.Name;
        }
    }
}
