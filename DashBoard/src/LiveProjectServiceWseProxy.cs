/*
 * Builds a web service client aimed at the server location currently selected in
 * ServerLocationCache. The static properties read that location on every access. The constructor
 * takes its URL, and LoginToLPServer adds a username token, proxy, policy, timeout and network
 * credentials. GetWebRequest stops requests from reusing pooled connections.
 */
using System;
using System.Net;


namespace DashBoard
{
    /// <summary>
    /// Creates a version of the LPS service that accounts for credentials and proxies.
    /// </summary>
    public class LiveProjectServiceWseProxy : DashBoard.net.liveprojectserver.LiveProjectServiceWse
    {
        public static System.Net.NetworkCredential ServerCredentials
        {
            // A new credential object is built on each read. Null means either no location is
            // selected or the location does not need credentials.
            get 
            {
                ServerLocation loc = ServerLocationCache.Instance.SelectedServerLocation;
                if (loc != null && loc.CredentialsNeeded)
                {
                   return new System.Net.NetworkCredential(loc.Username, loc.Password);
                }
                return null;
            }
        }

        public static string ServerUrl
        {
            get
            {
                // Null when no location is selected, so the client then starts with no URL.
                ServerLocation loc = ServerLocationCache.Instance.SelectedServerLocation;
                if (loc != null) 
                {
                    return loc.LiveProjectServerURL;          
                }
                return null;
            }
        }

        public LiveProjectServiceWseProxy()
        {
            this.Url = LiveProjectServiceWseProxy.ServerUrl;
        }

        protected override System.Net.WebRequest GetWebRequest(
        System.Uri uri)
        {

            System.Net.WebRequest req = base.GetWebRequest(uri);
            if (req is System.Net.HttpWebRequest)
            {
                System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)req;
                // Turning off keep-alive and giving each request a fresh connection group name
                // keeps every request on its own connection.
                httpRequest.KeepAlive = false;
                httpRequest.ConnectionGroupName = Guid.NewGuid().ToString();
            }

            return req;
        }


        static public LiveProjectServiceWseProxy LoginToLPServer(LPSUser user)
        {
            LiveProjectServiceWseProxy ws = new LiveProjectServiceWseProxy();

            // A null argument falls back to the current user.
            if (user == null)
                user = UserAccountServer.CurrentUser;

            Microsoft.Web.Services3.Security.Tokens.UsernameToken authtoken;
            // A missing user, or an empty email or password, returns null before any token or
            // setting is applied.
            if (user != null && user.user_data.email != String.Empty && user.user_data.password != String.Empty)
            {
                authtoken = new Microsoft.Web.Services3.Security.Tokens.UsernameToken(user.user_data.email, user.user_data.password,
                    Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendPlainText);
            }
            else
            {
                return null;
            }

            ws.Proxy = LiveProjectProxy.Proxy;
            ws.SetClientCredential<Microsoft.Web.Services3.Security.Tokens.UsernameToken>(authtoken);
            ws.SetPolicy("LiveProjectClientPolicy");

            ws.Timeout = Properties.Settings.Default.ServerTimeout;
            ws.Credentials = LiveProjectServiceWseProxy.ServerCredentials;
            return ws;
        }
    }
}
