/*
 * Builds the absolute paths the dashboard uses. Each property works the path out again on every
 * read, starting from one of a few places: the folder the executable was started from, that
 * folder's drive root, the per-user or common application data folders, or the app domain base
 * directory. The helper programs and the help file are expected in a "resources" folder beside the
 * executable.
 */
using System;
using System.IO;

using ObraRo;

namespace DashBoard
{
    class ApplicationPaths
    {
		internal static String Root
		{
			// Keeps only the drive part of the startup folder, so a start from C:\Apps\Dash gives
			// C:\.
			get { return Path.GetPathRoot(System.Windows.Forms.Application.StartupPath); }
		}

		internal static String Projects
		{
			// Sits at the drive root and not under the install folder, so from the example above
			// this is C:\Projects.
			get { return Path.Combine(Root, "Projects"); }
		}

		internal static String Resources
		{
			get { return Path.Combine(System.Windows.Forms.Application.StartupPath, "resources"); }
		}

		internal static String UserAppDataPath
		{
			get { return System.Windows.Forms.Application.UserAppDataPath; }
		}

        internal static String LocalUserAppDataPath
        {
            get { return System.Windows.Forms.Application.LocalUserAppDataPath; }
        }

		internal static String CommonAppDataPath
		{
			get { return System.Windows.Forms.Application.CommonAppDataPath; }
		}

        public static String DashboardHelpfile
        {
            get { return Path.Combine(Resources, "dashboardhelpfile.chm"); }
        }

        internal static String LiveProjectLauncherFile
        {
            get { return Path.Combine(Resources, "LiveProject Launcher.exe"); }
        }

        internal static String Convert64BitTo32BitFile
        {
            get { return Path.Combine(Resources, "Convert64BitTo32Bit.exe"); }
        }

        internal static String CommandlineArgsFile
        {
            // Built on IOServices.UserAppDataPath, while FileAssociationLog below uses the
            // WinForms per-user folder directly.
            get { return Path.Combine(IOServices.UserAppDataPath, "CommandlineArgs.txt"); }
        }

        internal static String PrintTextOutputFile
        {
            get { return Path.Combine(System.Windows.Forms.Application.StartupPath, "PrintTextOutput.xml"); }
        }

        internal static String RemotingConfigurationFile
        {
            // Uses the app domain base directory and not the startup folder.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveProjectRemoteServerLibrary.dll.config"); }
        }

        internal static String FileAssociationLog
        {
            get { return Path.Combine(System.Windows.Forms.Application.UserAppDataPath, "FileAssociation.log"); }
        }
    }
}
