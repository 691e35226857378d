// Stand-in for the registration and support service the program asks about its licence key (a
// vendor service that cannot be had here). It answers every request with a refusal: no licence
// key is registered and no trial is granted or extended.
using System;

namespace DashBoard
{
    internal class LicenseService
    {
        /// <summary>
        /// Whether licenseKey is registered and supported for this installation; a granted or
        /// extended premium viewer trial comes back in trialExpirationDate (DateTime.MinValue for
        /// none). This stand-in always refuses.
        /// </summary>
        public bool CheckSupport(string licenseKey, string installationGuid, out DateTime trialExpirationDate)
        {
            trialExpirationDate = DateTime.MinValue;
            return false;
        }
    }
}
