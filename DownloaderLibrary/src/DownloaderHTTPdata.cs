using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

using DownloaderLibrary.DownloadSecurity;

namespace DownloaderLibrary
{
    /// <summary>
    /// Downloads one web address over HTTP(S), optionally after logging in through a login
    /// address. The cookies the server sets (the login session) are kept by this downloader and
    /// sent with every later request, together with the extra Cookies the caller sets. Requests go
    /// through ConfigurationSettings.Proxy; certificates are checked by CertificateValidator. In
    /// silent mode nothing is shown to the user; otherwise failures are reported in a message box.
    /// </summary>
    public class DownloaderHTTPdata : IDisposable
    {
        public delegate void ProgressUpdate(int percentComplete, long bytesTransferred, long bytesTotal);

        private readonly IWin32Window owner;
        private readonly string url;
        private readonly string loginURL;
        private CookieContainer sessionCookies = new CookieContainer();
        private HttpWebRequest activeRequest;
        private volatile bool cancelled;

        /// <summary>
        /// Extra cookies sent with every request, besides the ones the server set.
        /// </summary>
        public CookieCollection Cookies = new CookieCollection();

        /// <summary>
        /// Milliseconds a request may take.
        /// </summary>
        public int Timeout = 100000;

        /// <param name="owner">The window message boxes belong to; may be null.</param>
        /// <param name="url">The address Download fetches.</param>
        /// <param name="loginURL">The address HTTPLogin calls; null when no login is needed.</param>
        public DownloaderHTTPdata(IWin32Window owner, string url, string loginURL)
        {
            this.owner = owner;
            this.url = url;
            this.loginURL = loginURL;
        }

        /// <summary>
        /// Calls the login address. The login succeeded when the server has set the expected
        /// cookie by then (any answer counts when expectedCookie is null).
        /// </summary>
        public DownloadStatus HTTPLogin(bool silentMode, string expectedCookie)
        {
            if (string.IsNullOrEmpty(loginURL))
                return DownloadStatus.SUCCESS;
            try
            {
                HttpWebRequest request = CreateRequest(loginURL, silentMode);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    stream.CopyTo(Stream.Null);
                    KeepCookies(response);
                }
            }
            catch (Exception e)
            {
                return Failed(e, silentMode, "log in to", loginURL);
            }
            finally
            {
                activeRequest = null;
            }
            if (expectedCookie == null || sessionCookies.GetCookies(new Uri(loginURL))[expectedCookie] != null)
                return DownloadStatus.SUCCESS;
            DLLogging.Log("Login refused by " + new Uri(loginURL).GetLeftPart(UriPartial.Authority));
            if (!silentMode)
            {
                MessageBox.Show(owner, "The login to " + new Uri(loginURL).GetLeftPart(UriPartial.Path) + " failed." + Environment.NewLine +
                    "Please check the login name and password of the account.", "Login failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return DownloadStatus.LOGIN_FAILED;
        }

        /// <summary>
        /// Fetches the address into fileName, reporting progress as it goes.
        /// </summary>
        public DownloadStatus Download(string fileName, bool silentMode, ProgressUpdate progress)
        {
            cancelled = false;
            try
            {
                HttpWebRequest request = CreateRequest(url, silentMode);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    KeepCookies(response);
                    long total = response.ContentLength;
                    long transferred = 0;
                    byte[] buffer = new byte[65536];
                    int read;
                    while (!cancelled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        transferred += read;
                        if (progress != null)
                            progress(total > 0 ? (int)(transferred * 100 / total) : 0, transferred, total);
                    }
                }
            }
            catch (Exception e)
            {
                if (cancelled)
                    return DownloadStatus.CANCELLED;
                return Failed(e, silentMode, "download", url);
            }
            finally
            {
                activeRequest = null;
            }
            return cancelled ? DownloadStatus.CANCELLED : DownloadStatus.SUCCESS;
        }

        public void Cancel()
        {
            cancelled = true;
            HttpWebRequest request = activeRequest;
            if (request != null)
                request.Abort();
        }

        public void Dispose()
        {
            Cancel();
            sessionCookies = new CookieContainer();
        }

        /// <summary>
        /// Each request gets the session cookies valid for its address plus the extra Cookies, so
        /// extra cookies removed since the last request are not sent again.
        /// </summary>
        private HttpWebRequest CreateRequest(string address, bool silentMode)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
            CookieContainer jar = new CookieContainer();
            jar.Add(sessionCookies.GetCookies(request.RequestUri));
            if (Cookies != null)
            {
                foreach (Cookie cookie in Cookies)
                {
                    if (cookie != null)
                        jar.Add(request.RequestUri, new Cookie(cookie.Name, cookie.Value, string.IsNullOrEmpty(cookie.Path) ? "/" : cookie.Path));
                }
            }
            request.CookieContainer = jar;
            if (ConfigurationSettings.Proxy != null)
                request.Proxy = ConfigurationSettings.Proxy;
            request.Timeout = Timeout;
            request.ServerCertificateValidationCallback = new CertificateValidator(owner, silentMode).Validate;
            activeRequest = request;
            return request;
        }

        private void KeepCookies(HttpWebResponse response)
        {
            foreach (Cookie cookie in response.Cookies)
            {
                try
                {
                    sessionCookies.Add(response.ResponseUri, new Cookie(cookie.Name, cookie.Value, string.IsNullOrEmpty(cookie.Path) ? "/" : cookie.Path));
                }
                catch (CookieException e)
                {
                    DLLogging.Log(e);
                }
            }
        }

        private DownloadStatus Failed(Exception e, bool silentMode, string action, string address)
        {
            DLLogging.Log(e);
            if (!silentMode)
            {
                MessageBox.Show(owner, "Could not " + action + " " + new Uri(address).GetLeftPart(UriPartial.Path) + "." +
                    Environment.NewLine + Environment.NewLine + e.Message, "Download failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return DownloadStatus.FAILED;
        }
    }
}
