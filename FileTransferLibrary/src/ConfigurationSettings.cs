/*
 * Holds remembered size, location and window state for the file transfer status form, plus one
 * icon shared through a static field. Instance is a single shared object that callers read and
 * write. The properties are plain pass-throughs with no checks.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Windows.Forms;

using Melnotia.ByteUtilities;

namespace FileTransferLibrary
{
    public class ConfigurationSettings
    {
        /// <summary>
        /// Public and writable, so a caller can swap in another object, for example one loaded from
        /// saved settings.
        /// </summary>
        public static ConfigurationSettings Instance = new ConfigurationSettings();

        public static Icon Icon = null;

        private Size fileTransferStatusFormSize = new Size();
        public Size FileTransferStatusFormSize
        {
            get { return fileTransferStatusFormSize; }
            set { fileTransferStatusFormSize = value; }
        }

        private Point fileTransferStatusFormLocation = new Point();
        public Point FileTransferStatusFormLocation
        {
            get { return fileTransferStatusFormLocation; }
            set { fileTransferStatusFormLocation = value; }
        }

        /// <summary>
        /// Defaults to FormWindowState.Normal, the enum's zero value, until set.
        /// </summary>
        private FormWindowState fileTransferStatusFormWindowState;
        public FormWindowState FileTransferStatusFormWindowState
        {
            get { return fileTransferStatusFormWindowState; }
            set { fileTransferStatusFormWindowState = value; }
        }
    }
}
