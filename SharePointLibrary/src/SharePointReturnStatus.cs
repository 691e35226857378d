using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace SharePointLibrary
{
    /// <summary>
    /// The outcome of one call to a SharePoint site: Result is true on success, otherwise
    /// ErrorMessage tells what went wrong.
    /// </summary>
    [Serializable]
    public class SharePointReturnStatus
    {
        public bool Result;
        public string ErrorMessage;

        public SharePointReturnStatus()
        {
        }

        public SharePointReturnStatus(bool result, string errorMessage)
        {
            Result = result;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// A failed call: the HTTP status the site answered, or the exception's message when no
        /// answer came.
        /// </summary>
        public static SharePointReturnStatus FromException(Exception e)
        {
            SPLogging.Log(e);
            WebException we = e as WebException;
            if (we != null && we.Response is HttpWebResponse)
            {
                HttpWebResponse response = (HttpWebResponse)we.Response;
                return new SharePointReturnStatus(false, string.Format("The site answered {0} ({1}).", (int)response.StatusCode, response.StatusDescription));
            }
            return new SharePointReturnStatus(false, e.Message);
        }

        public string GetErrorMessage()
        {
            if (!string.IsNullOrEmpty(ErrorMessage))
                return ErrorMessage;
            return Result ? string.Empty : "Unknown error.";
        }

        /// <summary>
        /// A failed call is logged when logError is set and shown to the user unless silentMode
        /// is set; a successful one shows nothing.
        /// </summary>
        public void ShowErrorMessage(bool silentMode, bool logError)
        {
            if (Result)
                return;
            if (logError)
                SPLogging.Log(GetErrorMessage());
            if (silentMode)
                return;
            // Called from worker threads too: the message box would leave its window context on a
            // pool thread, where asynchronous network calls would then wait for it in vain.
            SynchronizationContext context = SynchronizationContext.Current;
            MessageBox.Show(GetErrorMessage(), "SharePoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            SynchronizationContext.SetSynchronizationContext(context);
        }
    }
}
