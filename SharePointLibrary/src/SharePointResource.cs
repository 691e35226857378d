/*
 * Represents one file or folder on a SharePoint site and carries out its WebDAV operations as
 * blocking HTTP requests, each turning success or any exception into a SharePointReturnStatus.
 * ReadChildren fills Children from a depth-1 listing; Upload walks a local folder recursively and
 * creates one child resource per entry; Download streams to a local file. The download events are
 * static, so one handler sees the transfers of every resource. Cancellation works through volatile
 * flags that another thread sets while a transfer loop runs, and each loop checks them once per
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;

namespace SharePointLibrary
{
    /// <summary>
    /// A file or folder of a SharePoint site's document libraries. The site is spoken to through
    /// its WebDAV interface: PROPFIND lists a folder, GET downloads, PUT uploads, MKCOL creates a
    /// folder and DELETE removes a file or folder.
    /// </summary>
    [Serializable]
    public class SharePointResource
    {
        public enum ResourceType { File, Directory }

        /// <summary>
        /// Reports a running upload: percentComplete is worked out from bytesSent and totalBytes,
        /// and fileName is the Name of the resource being sent.
        /// </summary>
        public delegate void ProgressUpdate(string fileName, int percentComplete, long bytesSent, long totalBytes);

        public class UploadArgs
        {
            public SharePointResource Resource;
            public string SourceFileName;
            /// <summary>
            /// Only copied into the arguments of the child uploads of a folder.
            /// </summary>
            public bool SilentMode;
            public ProgressUpdate ProgressUpdate;
        }

        public class DownloadArgs
        {
            public SharePointResource Resource;
            public string DestinationFileName;
            public long Revision;
            public bool Cancelled;
        }

        /// <summary>
        /// The three events below follow one download: Started before the request, Progress after
        /// each buffer written, and Completed once with the final status.
        /// </summary>
        public delegate void DownloadStartedDeleg(DownloadArgs args);
        public delegate void DownloadProgressDeleg(DownloadArgs args, int percentComplete, long bytesSent, long totalBytes);
        public delegate void DownloadCompletedDeleg(DownloadArgs args, SharePointReturnStatus result);

        /// <summary>
        /// Raised for every download of any resource, so a transfer window can follow them.
        /// </summary>
        public static event DownloadStartedDeleg DownloadStartedEvent;
        public static event DownloadProgressDeleg DownloadProgressEvent;
        public static event DownloadCompletedDeleg DownloadCompletedEvent;

        /// <summary>
        /// Each read and write in the upload and download loops moves at most 64 KiB, and
        /// cancellation is checked between these blocks.
        /// </summary>
        private const int BufferSize = 65536;

        public string Name;
        public string Url;
        public long Size;
        public DateTime LastModified = DateTime.MinValue;
        public SharePointSite Site;
        public SharePointResource Parent;
        /// <summary>
        /// The local file an uploaded resource came from.
        /// </summary>
        public string OriginalFileLocation;
        public ResourceType TypeOfResource = ResourceType.File;

        /// <summary>
        /// The folder's contents as read by the last refresh of its site.
        /// </summary>
        [NonSerialized]
        public List<SharePointResource> Children = new List<SharePointResource>();

        /// <summary>
        /// Set by UploadCancel and DownloadCancel, usually from another thread, and reset at the
        /// start of each transfer; volatile makes the loop see the change.
        /// </summary>
        [NonSerialized]
        private volatile bool uploadCancelled;
        [NonSerialized]
        private volatile bool downloadCancelled;

        /// <summary>
        /// Name, Url and the other fields are left for the caller or ReadChildren to fill in.
        /// </summary>
        public SharePointResource(SharePointSite site)
        {
            Site = site;
        }

        /// <summary>
        /// A resource without a Parent is taken to be the top of its tree.
        /// </summary>
        public bool IsRoot
        {
            get { return Parent == null; }
        }

        public override string ToString()
        {
            return Name;
        }

        private HttpWebRequest CreateRequest(string url, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // With no site the request goes out without credentials.
            if (Site != null)
                request.Credentials = Site.Credentials;
            // Uploads are not buffered, so they can't be sent again after an authentication
            // challenge: the credentials go with the first request.
            request.PreAuthenticate = true;
            return request;
        }

        /// <summary>
        /// Sends a request without a body and reads the status; any answer below 300 is a success.
        /// </summary>
        private SharePointReturnStatus Send(string method)
        {
            try
            {
                HttpWebRequest request = CreateRequest(Url, method);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // An error status makes GetResponse throw, so it arrives in the catch below
                    // instead of reaching this check.
                    return new SharePointReturnStatus((int)response.StatusCode < 300, null);
                }
            }
            catch (Exception e)
            {
                return SharePointReturnStatus.FromException(e);
            }
        }

        public SharePointReturnStatus CreateFolder()
        {
            // The type is set before the request, so it stays Directory even if MKCOL fails.
            TypeOfResource = ResourceType.Directory;
            return Send("MKCOL");
        }

        public SharePointReturnStatus Delete()
        {
            SharePointReturnStatus r = Send("DELETE");
            // The local tree changes only when the site confirmed the delete; Children is null on
            // a deserialized parent because it is not serialized.
            if (r.Result && Parent != null && Parent.Children != null)
                Parent.Children.Remove(this);
            return r;
        }

        public void UploadCancel()
        {
            uploadCancelled = true;
        }

        /// <summary>
        /// Writes the source file to the site under this resource's Url. A folder is created and
        /// its contents uploaded beneath it, each reporting progress under its own name.
        /// </summary>
        public SharePointReturnStatus Upload(UploadArgs args)
        {
            uploadCancelled = false;
            // A folder is created on the site and its local contents are sent one by one rather
            // than as a single body.
            if (TypeOfResource == ResourceType.Directory)
                return UploadDirectory(args);

            try
            {
                using (FileStream input = new FileStream(args.SourceFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    long total = input.Length;
                    HttpWebRequest request = CreateRequest(Url, "PUT");
                    // The exact length plus unbuffered, unchunked sending makes each Write go out
                    // on the wire, so progress follows the real transfer.
                    request.ContentLength = total;
                    request.AllowWriteStreamBuffering = false;
                    request.SendChunked = false;
                    long sent = 0;
                    using (Stream output = request.GetRequestStream())
                    {
                        byte[] buffer = new byte[BufferSize];
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // Aborting the request stops the PUT part way, so the site does not
                            // complete the file.
                            if (uploadCancelled)
                            {
                                request.Abort();
                                return new SharePointReturnStatus(false, "Cancelled.");
                            }
                            output.Write(buffer, 0, read);
                            sent += read;
                            // For example, 65536 of 262144 bytes sent gives 25 percent; an empty
                            // file never enters the loop, so no progress is reported for it.
                            if (args.ProgressUpdate != null)
                                args.ProgressUpdate(Name, total > 0 ? (int)(sent * 100 / total) : 100, sent, total);
                        }
                    }
                    // The reply is read only after the whole body is written; Size and
                    // LastModified are then updated, the date from the local clock.
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        Size = total;
                        LastModified = DateTime.Now;
                        return new SharePointReturnStatus((int)response.StatusCode < 300, null);
                    }
                }
            }
            catch (Exception e)
            {
                return SharePointReturnStatus.FromException(e);
            }
        }

        private SharePointReturnStatus UploadDirectory(UploadArgs args)
        {
            SharePointReturnStatus r = CreateFolder();
            // If MKCOL fails its status is returned; if the source is not an existing directory
            // the folder is still created, but left empty.
            if (!r.Result || args.SourceFileName == null || !Directory.Exists(args.SourceFileName))
                return r;

            // Subfolders come before files, and each subfolder is uploaded completely before the
            // next entry is started.
            List<string> entries = new List<string>(Directory.GetDirectories(args.SourceFileName));
            entries.AddRange(Directory.GetFiles(args.SourceFileName));
            foreach (string entry in entries)
            {
                if (uploadCancelled)
                    return new SharePointReturnStatus(false, "Cancelled.");
                SharePointResource child = new SharePointResource(Site);
                child.Name = Path.GetFileName(entry);
                child.Url = Url.TrimEnd('/') + "/" + Uri.EscapeDataString(child.Name);
                child.Parent = this;
                child.OriginalFileLocation = entry;
                child.TypeOfResource = Directory.Exists(entry) ? ResourceType.Directory : ResourceType.File;

                UploadArgs childArgs = new UploadArgs();
                childArgs.Resource = child;
                childArgs.SourceFileName = entry;
                childArgs.SilentMode = args.SilentMode;
                childArgs.ProgressUpdate = args.ProgressUpdate;
                // Recursion goes through Upload, which starts a folder again with UploadDirectory;
                // the first failure stops the whole folder and is returned.
                r = child.Upload(childArgs);
                if (!r.Result)
                    return r;
                // Only entries that uploaded successfully are added to the local tree.
                Children.Add(child);
            }
            return r;
        }

        public void DownloadCancel()
        {
            downloadCancelled = true;
        }

        /// <summary>
        /// Copies the resource to args.DestinationFileName; a cancelled or failed download leaves
        /// no partial file behind.
        /// </summary>
        public SharePointReturnStatus Download(DownloadArgs args)
        {
            downloadCancelled = false;
            args.Cancelled = false;
            // Lets callers reuse one DownloadArgs without naming the resource; event handlers can
            // then rely on args.Resource.
            if (args.Resource == null)
                args.Resource = this;
            if (DownloadStartedEvent != null)
                DownloadStartedEvent(args);

            SharePointReturnStatus r;
            try
            {
                HttpWebRequest request = CreateRequest(Url, "GET");
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(args.DestinationFileName, FileMode.Create, FileAccess.Write))
                {
                    // ContentLength is -1 when the site sends no length, and the size from the
                    // last listing is used instead; if that is 0 too, progress is reported as 100.
                    long total = response.ContentLength > 0 ? response.ContentLength : Size;
                    long received = 0;
                    byte[] buffer = new byte[BufferSize];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // The loop is left with the data received so far, and the partial file is
                        // deleted below.
                        if (downloadCancelled)
                        {
                            args.Cancelled = true;
                            break;
                        }
                        output.Write(buffer, 0, read);
                        received += read;
                        if (DownloadProgressEvent != null)
                            DownloadProgressEvent(args, total > 0 ? (int)(received * 100 / total) : 100, received, total);
                    }
                }
                // Leaving the using blocks first closes the output file, so it can be deleted when
                // the download was cancelled.
                r = args.Cancelled ? new SharePointReturnStatus(false, "Cancelled.") : new SharePointReturnStatus(true, null);
            }
            catch (Exception e)
            {
                r = SharePointReturnStatus.FromException(e);
            }
            // Covers cancellation and every exception, including one thrown after the file was
            // created; a delete that fails is ignored so the status still gets returned.
            if (!r.Result)
            {
                try { File.Delete(args.DestinationFileName); }
                catch (Exception) { }
            }
            // Raised in every case, so a transfer window can always close its entry.
            if (DownloadCompletedEvent != null)
                DownloadCompletedEvent(args, r);
            return r;
        }

        /// <summary>
        /// Reads the folder's contents from the site (PROPFIND, depth 1) into Children.
        /// </summary>
        public SharePointReturnStatus ReadChildren()
        {
            // Results go into a new list that replaces Children only after the whole reply is
            // read, so a failure leaves the earlier contents in place.
            List<SharePointResource> children = new List<SharePointResource>();
            try
            {
                // The trailing slash makes the folder the base for relative hrefs and gives a
                // consistent path for the self-entry check below.
                string folderUrl = Url.TrimEnd('/') + "/";
                // Without a body the site answers all properties (WebDAV allprop), which hold the
                // name, type, length and date read below.
                HttpWebRequest request = CreateRequest(folderUrl, "PROPFIND");
                // Depth 1 returns the folder itself plus its direct members, but nothing deeper.
                request.Headers["Depth"] = "1";
                request.ContentLength = 0;

                XmlDocument doc = new XmlDocument();
                // Without a resolver the parser does not fetch external DTDs or entities named in
                // the reply.
                doc.XmlResolver = null;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream s = response.GetResponseStream())
                    doc.Load(s);

                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("D", "DAV:");
                Uri folderUri = new Uri(folderUrl);
                foreach (XmlNode node in doc.SelectNodes("/D:multistatus/D:response", ns))
                {
                    XmlNode href = node.SelectSingleNode("D:href", ns);
                    if (href == null)
                        continue;
                    // An href can be relative or absolute; resolving it against the folder handles
                    // both.
                    Uri uri = new Uri(folderUri, href.InnerText.Trim());
                    // Skips the folder's own entry, which the listing also contains, with or
                    // without a trailing slash.
                    if (uri.AbsolutePath.TrimEnd('/') == folderUri.AbsolutePath.TrimEnd('/'))
                        continue;
                    XmlNode prop = node.SelectSingleNode("D:propstat/D:prop", ns);

                    SharePointResource child = new SharePointResource(Site);
                    child.Parent = this;
                    // The query and fragment are dropped along with any trailing slash, so
                    // children of child folders are built the same way.
                    child.Url = uri.GetLeftPart(UriPartial.Path).TrimEnd('/');
                    // Only members whose resourcetype holds a collection element are treated as
                    // folders; anything else is a file.
                    child.TypeOfResource = prop != null && prop.SelectSingleNode("D:resourcetype/D:collection", ns) != null ? ResourceType.Directory : ResourceType.File;
                    XmlNode name = prop == null ? null : prop.SelectSingleNode("D:displayname", ns);
                    // Without a display name the last path segment is unescaped:
                    // ".../Shared%20Documents/My%20Notes/" gives "My Notes".
                    child.Name = name != null && name.InnerText.Length > 0 ? name.InnerText : Uri.UnescapeDataString(uri.AbsolutePath.TrimEnd('/').Substring(uri.AbsolutePath.TrimEnd('/').LastIndexOf('/') + 1));
                    XmlNode length = prop == null ? null : prop.SelectSingleNode("D:getcontentlength", ns);
                    long size;
                    // A missing or unreadable length leaves Size at 0, and LastModified stays at
                    // DateTime.MinValue in the same way.
                    if (length != null && long.TryParse(length.InnerText, out size))
                        child.Size = size;
                    XmlNode modified = prop == null ? null : prop.SelectSingleNode("D:getlastmodified", ns);
                    DateTime date;
                    // The date is parsed independently of the user's culture and converted to UTC.
                    if (modified != null && DateTime.TryParse(modified.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out date))
                        child.LastModified = date;
                    children.Add(child);
                }
            }
            catch (Exception e)
            {
                return SharePointReturnStatus.FromException(e);
            }
            Children = children;
            return new SharePointReturnStatus(true, null);
        }
    }
}
