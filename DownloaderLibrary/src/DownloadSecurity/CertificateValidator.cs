using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace DownloaderLibrary.DownloadSecurity
{
    /// <summary>
    /// Decides whether a server certificate that did not validate is trusted: it is when the user
    /// accepted it before (ConfigurationSettings.AcceptedCertificates), or accepts it now. In
    /// silent mode nobody is asked and such a certificate is refused.
    /// </summary>
    public class CertificateValidator
    {
        private readonly IWin32Window owner;
        private readonly bool silentMode;

        public CertificateValidator(IWin32Window owner, bool silentMode)
        {
            this.owner = owner;
            this.silentMode = silentMode;
        }

        public bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None)
                return true;
            if (certificate == null)
                return false;
            string hash = certificate.GetCertHashString();
            lock (ConfigurationSettings.AcceptedCertificates)
            {
                if (ConfigurationSettings.AcceptedCertificates.Contains(hash))
                    return true;
            }
            if (silentMode)
                return false;
            string text = "The security certificate of the server could not be verified (" + errors + ")." + Environment.NewLine +
                Environment.NewLine + "Issued to: " + certificate.Subject + Environment.NewLine + "Issued by: " + certificate.Issuer +
                Environment.NewLine + Environment.NewLine + "Do you want to trust this certificate from now on?";
            if (MessageBox.Show(owner, text, "Security alert", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return false;
            lock (ConfigurationSettings.AcceptedCertificates)
            {
                ConfigurationSettings.AcceptedCertificates.Add(hash);
            }
            return true;
        }
    }
}
