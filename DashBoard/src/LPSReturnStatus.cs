using System;
using System.Windows.Forms;

using ObraRo;

using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The outcome of a LiveProject server call: the server's ReturnStatus, or one made here
    /// when the call could not be made (no connection, no credentials).
    /// </summary>
    [Serializable]
    public class LPSReturnStatus
    {
        public ReturnStatus data = new ReturnStatus();

        /// <summary>
        /// Set by the caller for a result that did not come from the server, e.g. "Offline" for a
        /// suggestion kept to be sent later.
        /// </summary>
        public string CustomStatusCode = string.Empty;

        public LPSReturnStatus()
        {
        }

        public LPSReturnStatus(ReturnStatus data)
        {
            if (data != null)
                this.data = data;
        }

        /// <summary>
        /// A failed call: the exception's message is what the user is shown.
        /// </summary>
        public LPSReturnStatus(Exception e)
        {
            data.status = STATUS_TYPES.GENERAL_ERROR;
            data.UserError = string.Format("{0}\n{1}", strings.exceptionMessageConnectionToServerFailedWithError, e.Message);
            Logging.Log(e);
        }

        public bool Success
        {
            get { return data.status == STATUS_TYPES.SUCCESS; }
        }

        /// <summary>
        /// Tells the user what went wrong and returns whether to go on: with question, a session
        /// of the account on another computer is asked to be ended (retry) or told to have ended
        /// this one; otherwise an error is shown, with Retry and Cancel when retry is true. A
        /// wrong e-mail or password gets the login error. Returns false on success.
        /// </summary>
        public bool ShowErrorMessage(bool question, bool retry)
        {
            if (Success)
                return false;

            Log();
            if (question && data.status == STATUS_TYPES.RECORD_ALREADY_EXISTS)
            {
                if (retry)
                {
                    return MessageBoxPlus.Show(ErrorText + "\n\nDo you wish to log out the other session and continue here?",
                        strings.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
                MessageBoxPlus.Show(ErrorText + "\n\nYou have been logged out.", strings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (data.status == STATUS_TYPES.LOGIN_ERROR)
            {
                MessageBoxes.AccountLoginAuthenticationFailed();
                return false;
            }

            if (retry)
            {
                return MessageBoxPlus.Show(ErrorText, strings.ApplicationName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
            }
            MessageBoxPlus.Show(ErrorText, strings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private string ErrorText
        {
            get { return string.IsNullOrEmpty(data.UserError) ? strings.errorConnectionFailed : data.UserError; }
        }

        public void Log()
        {
            Logging.Log("LiveProject server: " + data.status + " " + data.UserError + " " + CustomStatusCode);
        }
    }
}
