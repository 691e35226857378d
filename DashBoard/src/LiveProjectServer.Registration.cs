// Stand-in for the vendor's registration and licence service (account sign-up, support codes,
// product registration, evaluation licences, newsletter), which cannot be had here. Every request
// is refused: no account, licence, support code or trial is granted.
using System;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    public partial class LiveProjectServer
    {
        /// <summary>
        /// Builds a new status object on each call, so a caller that changes the returned status
        /// does not affect later refusals.
        /// </summary>
        private static LPSReturnStatus Refused()
        {
            LPSReturnStatus R = new LPSReturnStatus();
            // GENERAL_ERROR is the outcome callers can test; the message set below is the only
            // detail given.
            R.data.status = STATUS_TYPES.GENERAL_ERROR;
            R.data.UserError = "The registration service is not available. Nothing was registered.";
            return R;
        }

        /// <summary>
        /// The address is never read, so a null or empty email gets the same refusal as any other.
        /// </summary>
        public LPSReturnStatus IsEmailAvailable(string email)
        {
            return Refused();
        }

        public LPSReturnStatus AddAccount(string accountName, string email, string password, string question, string answer)
        {
            return Refused();
        }

        public LPSReturnStatus RegisterForNewsLetter(LPSUser lpsUser, string company, string phonenumber)
        {
            return Refused();
        }

        /// <summary>
        /// Here and in the two methods below, the support record passed by ref is left as it was,
        /// with no field filled in or changed.
        /// </summary>
        public LPSReturnStatus ActivateSupportByCode(ref LPSSupport support)
        {
            return Refused();
        }

        public LPSReturnStatus GetSupportByCode(ref LPSSupport support)
        {
            return Refused();
        }

        public LPSReturnStatus DeactivateSupportByCode(ref LPSSupport support)
        {
            return Refused();
        }

        /// <summary>
        /// No argument is read, including the newsletter flag, so nothing is stored or sent.
        /// </summary>
        public LPSReturnStatus Register(LPSUser lpsUser, string company, string phonenumber, string title, string fields, string action, bool newsletter)
        {
            return Refused();
        }

        public LPSReturnStatus RequestEvalLicense(LPSUser lpsUser, string company, string phonenumber, string title, string fields, string action, string source, bool newsletter)
        {
            return Refused();
        }
    }
}
