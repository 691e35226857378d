using System;
using System.Net;
using System.Text;

namespace MileMex.WebBrowser
{
    /// <summary>
    /// A web browser that signs in to the pages it shows with the Credentials given to it, and
    /// that can put off loading a page until it is first shown (a browser in a hidden tab loads
    /// nothing until the user opens that tab).
    /// </summary>
    public class WebBrowserPlus : System.Windows.Forms.WebBrowser
    {
        private string pendingUrl;

        /// <summary>
        /// The account the pages are fetched with; null for none.
        /// </summary>
        public ICredentials Credentials;

        /// <summary>
        /// Shows url. With whenShown set and the browser not yet visible, the page loads when the
        /// browser is first shown, with the Credentials set by then.
        /// </summary>
        public void Navigate(string url, bool whenShown)
        {
            if (whenShown && !(IsHandleCreated && Visible))
            {
                pendingUrl = url;
                return;
            }
            pendingUrl = null;
            Navigate(new Uri(url), null, null, GetAuthorizationHeader(url));
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            NavigatePending();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            NavigatePending();
        }

        private void NavigatePending()
        {
            if (pendingUrl != null && IsHandleCreated && Visible)
                Navigate(pendingUrl, false);
        }

        /// <summary>
        /// A Basic authorization header for a named account; null leaves the sign-in to the
        /// browser (the user's own network login).
        /// </summary>
        private string GetAuthorizationHeader(string url)
        {
            NetworkCredential credential = Credentials == null ? null : Credentials.GetCredential(new Uri(url), "Basic");
            if (credential == null || string.IsNullOrEmpty(credential.UserName))
                return null;
            string account = credential.UserName + ":" + credential.Password;
            return "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(account)) + "\r\n";
        }
    }
}
