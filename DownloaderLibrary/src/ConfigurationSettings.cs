using System.Collections.Specialized;
using System.Drawing;
using System.Net;

namespace DownloaderLibrary
{
    /// <summary>
    /// Process-wide settings shared through static fields. The program fills them from its own
    /// settings when it starts and copies AcceptedCertificates back before it saves them.
    /// </summary>
    public class ConfigurationSettings
    {
        /// <summary>
        /// The icon of the dialogs in this library; the program sets it when it starts.
        /// </summary>
        public static Icon Icon;

        /// <summary>
        /// Server certificates the user chose to accept although they did not validate, kept by
        /// their hash strings.
        /// </summary>
        public static StringCollection AcceptedCertificates = new StringCollection();

        /// <summary>
        /// The proxy downloads go through; null means a direct connection.
        /// </summary>
        public static IWebProxy Proxy;
    }
}
