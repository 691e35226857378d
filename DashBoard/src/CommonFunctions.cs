/*
 * Static helpers for the dashboard's WinForms, file, registry, network and mail work. Tool strips
 * are torn down by ClearToolStrip and DisposeToolStrip calling each other, so nested drop-downs
 * are emptied before their owners and items are handed to
 * UnhookSystemEventUserPreferenceChangedEvent.UnhookObject and disposed. File-type registration
 * and removal go through RegistryManagement, and on a true result NotifyOfChange tells the Windows
 * shell that associations changed. Display names resolve through a chain of GetDisplayName
 * overloads that ends in a DisplayNameAttribute lookup by reflection. State kept between calls
 * sits in static fields: the cached command-line arguments, one shared Ping object, and SMTP
 * credentials placed on MailServices for the span of a single send.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Collections.Generic;
using ObraRo;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.InteropServices;
using LiveProjectClassLibrary;

namespace DashBoard
{
    static class CommonFunctions
    {
        /// <summary>
        /// Padding source for GetTruncatedString; fillToMax only works while maxLength minus the
        /// string length is no larger than this string's length, otherwise Substring throws.
        /// </summary>
        const string fillString =
		"                                                                 ";

        /// <summary>
        /// Open-dialog filter in description|pattern pairs with All files first, so it is the
        /// default choice; the second pair also matches the .lpsec variant of each extension.
        /// </summary>
        public const string MSProjectFileFilter1 =
            "All files|*.*|" +
            "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;" +
            "*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;";

        /// <summary>
        /// Same patterns as MSProjectFileFilter1, but with the MS Project entry first and All files
        /// last.
        /// </summary>
        public const string MSProjectFileFilter2 =
            "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;" +
            "*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;|" +
            "All files|*.*";

        /// <summary>
        /// Save dialog filter that offers only the .xml and .mpx formats.
        /// </summary>
        public const string MSProjectSaveAsFileFilter =
            "MS Project Xml file (*.xml)|*.xml" +
            "|MS Project Exchange file (*mpx;)|*.mpx;";

        /// <summary>
        /// These hold wildcard patterns with the leading asterisk rather than bare extensions; the
        /// NoXml set leaves out *.xml.
        /// </summary>
        public static string[] MSProjectExtensions          = new string[] { "*.mpp", "*.mpt", "*.mpx", "*.xml" };
        public static string[] MSProjectExtensionsNoXml     = new string[] { "*.mpp", "*.mpt", "*.mpx" };

        /// <summary>
        /// Windows shell call used by NotifyOfChange to announce that file associations changed.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Empties a collection by repeatedly disposing the item at index 0, so the loop depends on
        /// disposing a ToolStripItem removing it from its owner's collection. Menu items are
        /// emptied recursively first because the DisposeToolStrip call here binds to the
        /// ToolStripItem overload, which does not touch drop-downs.
        /// </summary>
        public static void ClearToolStripItemCollection(ToolStripItemCollection toolStripItemCollection)
        {
            while (toolStripItemCollection.Count > 0)
            {
                if (toolStripItemCollection[0] is ToolStripMenuItem)
                    ClearToolStripItemCollection(((ToolStripMenuItem)toolStripItemCollection[0]).DropDownItems);
                DisposeToolStrip(toolStripItemCollection[0]);
            }
            toolStripItemCollection.Clear();
        }

        /// <summary>
        /// Same pattern for a tool strip's top-level items: nested menus are emptied before each
        /// item is disposed.
        /// </summary>
        public static void ClearToolStrip(ToolStrip toolStrip)
        {
            while (toolStrip.Items.Count > 0)
            {
                if (toolStrip.Items[0] is ToolStripMenuItem)
                    ClearToolStripItemCollection(((ToolStripMenuItem)toolStrip.Items[0]).DropDownItems);
                DisposeToolStrip(toolStrip.Items[0]);
            }
            toolStrip.Items.Clear();
        }

        /// <summary>
        /// Disposes each drop-down item through the ToolStripItem overload; unlike
        /// ClearToolStripItemCollection, the nested drop-downs of those items are not emptied
        /// first.
        /// </summary>
        public static void ClearToolStrip(ToolStripMenuItem toolStrip)
        {
            while (toolStrip.DropDownItems.Count > 0)
            {
                DisposeToolStrip(toolStrip.DropDownItems[0]);
            }
            toolStrip.DropDownItems.Clear();
        }

        /// <summary>
        /// Combo box items can be any object, so each one is disposed as a ToolStripItem or
        /// IDisposable when it is one and then removed explicitly; plain values such as strings are
        /// only removed.
        /// </summary>
        public static void ClearToolStrip(ToolStripComboBox toolStrip)
        {
            while (toolStrip.Items.Count > 0)
            {
                object o = toolStrip.Items[0];
                if (o is ToolStripItem)
                    DisposeToolStrip((ToolStripItem)o);
				else if (o is IDisposable)
                    ((IDisposable)o).Dispose();

                toolStrip.Items.Remove(o);
            }
            toolStrip.Items.Clear();
        }

        /// <summary>
        /// Full teardown of a tool strip: the overflow button is unhooked, disabled, hidden and
        /// disposed first, then all items are cleared, and finally the strip is hidden, loses its
        /// Tag, is unhooked and disposed.
        /// </summary>
        public static void DisposeToolStrip(ToolStrip toolStrip)
        {
            if (toolStrip.OverflowButton != null)
            {
                UnhookSystemEventUserPreferenceChangedEvent.UnhookObject(toolStrip.OverflowButton);
                toolStrip.CanOverflow = false;
                toolStrip.OverflowButton.Visible = false;
                toolStrip.OverflowButton.Dispose();
            }
            CommonFunctions.ClearToolStrip(toolStrip);
            toolStrip.Visible = false;
            toolStrip.Tag = null;
            UnhookSystemEventUserPreferenceChangedEvent.UnhookObject(toolStrip);
            toolStrip.Dispose();
        }

		/// <summary>
		/// Chosen when the argument's static type is ToolStripDropDownItem; nested items are
		/// disposed recursively before the item itself.
		/// </summary>
		public static void DisposeToolStrip(ToolStripDropDownItem toolStrip)
		{
			CommonFunctions.ClearToolStripItemCollection(toolStrip.DropDownItems);
			toolStrip.Visible = false;
            toolStrip.Tag = null;
            UnhookSystemEventUserPreferenceChangedEvent.UnhookObject(toolStrip);
            toolStrip.Dispose();
		}

		/// <summary>
		/// Overload resolution picks this one for ToolStripMenuItem arguments; the steps match the
		/// ToolStripDropDownItem overload.
		/// </summary>
		public static void DisposeToolStrip(ToolStripMenuItem toolStrip)
		{
			CommonFunctions.ClearToolStripItemCollection(toolStrip.DropDownItems);
			toolStrip.Visible = false;
            toolStrip.Tag = null;
            UnhookSystemEventUserPreferenceChangedEvent.UnhookObject(toolStrip);
            toolStrip.Dispose();
		}

		/// <summary>
		/// Leaf teardown used by the clearing loops and for plain items; it leaves nested
		/// drop-downs alone, so callers empty those first.
		/// </summary>
		public static void DisposeToolStrip(ToolStripItem toolStrip)
		{
			toolStrip.Visible = false;
            toolStrip.Tag = null;
            UnhookSystemEventUserPreferenceChangedEvent.UnhookObject(toolStrip);
            toolStrip.Dispose();
		}

        /// <summary>
        /// True only when the Mono.Runtime type can be resolved, which happens under the Mono
        /// runtime.
        /// </summary>
        internal static bool IsRunningMono
        {
            get
	        {
		        Type type = Type.GetType("Mono.Runtime");
		        return (type != null);
	        }
        }

        /// <summary>
        /// Unix and MacOSX platform IDs count as Unix, and so does a raw platform value of 128.
        /// </summary>
        internal static bool IsRunningUnix
        {
            get
            {
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Unix:
                    case PlatformID.MacOSX:
                        return true;
                    default:
                        return (int)Environment.OSVersion.Platform == 128;
                }
            }
        }

        /// <summary>
        /// One Ping object shared by every call to Ping(string, ref IPStatus).
        /// </summary>
        static Ping ping = new Ping();

        /// <summary>
        /// Shell change-event flags for SHChangeNotify; within this class only SHCNE_ASSOCCHANGED
        /// is used, by NotifyOfChange.
        /// </summary>
        [Flags]
        enum ShellChangeNotificationEvents : uint
		{
			SHCNE_RENAMEITEM = 0x00000001,
			SHCNE_CREATE = 0x00000002,
			SHCNE_DELETE = 0x00000004,
			SHCNE_MKDIR = 0x00000008,
			SHCNE_RMDIR = 0x00000010,
			SHCNE_MEDIAINSERTED = 0x00000020,
			SHCNE_MEDIAREMOVED = 0x00000040,
			SHCNE_DRIVEREMOVED = 0x00000080,
			SHCNE_DRIVEADD = 0x00000100,
			SHCNE_NETSHARE = 0x00000200,
			SHCNE_NETUNSHARE = 0x00000400,
			SHCNE_ATTRIBUTES = 0x00000800,
			SHCNE_UPDATEDIR = 0x00001000,
			SHCNE_UPDATEITEM = 0x00002000,
			SHCNE_SERVERDISCONNECT = 0x00004000,
			SHCNE_UPDATEIMAGE = 0x00008000,
			SHCNE_DRIVEADDGUI = 0x00010000,
			SHCNE_RENAMEFOLDER = 0x00020000,
			SHCNE_FREESPACE = 0x00040000,
			SHCNE_EXTENDED_EVENT = 0x04000000,
			SHCNE_ASSOCCHANGED = 0x08000000,
			SHCNE_DISKEVENTS = 0x0002381F,
			SHCNE_GLOBALEVENTS = 0x0C0581E0,
			SHCNE_ALLEVENTS = 0x7FFFFFFF,
			SHCNE_INTERRUPT = 0x80000000
		}

		/// <summary>
		/// Values for the uFlags argument of SHChangeNotify; NotifyOfChange passes
		/// SHCNF_FLUSHNOWAIT.
		/// </summary>
		enum ShellChangeNotificationFlags
		{
			SHCNF_IDLIST = 0x0000,
			SHCNF_PATHA = 0x0001,
			SHCNF_PRINTERA = 0x0002,
			SHCNF_DWORD = 0x0003,
			SHCNF_PATHW = 0x0005,
			SHCNF_PRINTERW = 0x0006,
			SHCNF_TYPE = 0x00FF,
			SHCNF_FLUSH = 0x1000,
			SHCNF_FLUSHNOWAIT = 0x2000
		}

        /// <summary>
        /// Selects which corner GetMonitorCornerIconPath draws; the values run from 0 to 3 in
        /// declaration order.
        /// </summary>
        public enum Corners
        {
            TOPLEFT = 0,
            TOPRIGHT,
            BOTTOMLEFT,
            BOTTOMRIGHT
        }

		/// <summary>
		/// Always true, with no check behind it.
		/// </summary>
		internal static bool IsWseAvailable
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Returns false for a null or empty name, and also when File.Delete throws, in which case
        /// the exception is logged. File.Delete does not throw for a missing file in an existing
        /// folder, so that case returns true.
        /// </summary>
        public static bool DeleteFileSafe(string filename)
        {
            if (filename == null || filename == string.Empty)
                return false;

            try
            {
                File.Delete(filename);
            }
            catch (Exception eek)
            {
                Logging.Log(eek);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Whole kilobytes rounded down by integer division, with any non-zero size under 1024
        /// shown as 1 KB: 1536 gives 1 KB, 500 gives 1 KB, 0 gives 0 KB.
        /// </summary>
        public static string GetSizeString(long bytes)
        {
            if (bytes == 0)
                return "0 KB";

            long kbs = bytes / 1024;
            if (kbs == 0)
                kbs = 1;

            return kbs.ToString() + " KB";
        }

        public static string GetSizeStringMBs(long bytes)
        {
            if (bytes == 0)
                return "0 MB";

            //1,048,576 bytes equal 1 megabyte 
            double mb = (double)bytes / 1048576;

            // The "F" format uses the current culture's default number of decimals, so 1,572,864
            // bytes gives 1.50 MB where that default is two.
            return mb.ToString("F") + " MB";
        }

        /// <summary>
        /// Returns the same Font instance when the factor is exactly 1 and a new one otherwise, so
        /// callers should dispose the result only when it differs from oldFont. The new font is
        /// sized in points; for example, a 10 pt font scaled by 1.5 becomes 15 pt.
        /// </summary>
        public static Font ScaleFont(Font oldFont, float scaleFactor)
        {
            if (scaleFactor != 1)
            {
                float fontSize = oldFont.SizeInPoints * scaleFactor;
                return new Font(oldFont.FontFamily, fontSize, oldFont.Style);
            }
            return oldFont;
        }

        public static string GetTruncatedString(string s, int maxLength)
        {
            return GetTruncatedString(s, maxLength, false);
        }

        /// <summary>
        /// Cuts long strings to maxLength including a trailing "...", so "Hello World" with
        /// maxLength 8 becomes "Hello...". When maxLength is 3 or less nothing is cut, null is
        /// returned unchanged, and fillToMax right-pads shorter results with spaces up to
        /// maxLength.
        /// </summary>
        public static string GetTruncatedString(string s, int maxLength, bool fillToMax)
        {
            if (s != null)
            {
                if (s.Length > maxLength && maxLength > 3)
                    s = s.Substring(0, maxLength - 3) + "...";

                if (fillToMax && s.Length < maxLength)
                    //fill to MaxLength
                    s = s + fillString.Substring(0, maxLength - s.Length);
            }

            return s;
        }

        /// <summary>
        /// Keeps the end of the string instead: "abcdefghij" with maxLength 6 takes Substring(7)
        /// and becomes "...hij". Null yields an empty string here, unlike GetTruncatedString.
        /// </summary>
        public static string GetFrontTruncatedString(string s, int maxLength)
        {
            if (s == null)
                return string.Empty;

            if (s.Length > maxLength && maxLength > 3)
                s = "..." + s.Substring(s.Length - maxLength + 3);

            return s;
        }

        /// <summary>
        /// Outline whose top two corners and bottom-left corner are arcs of diameter CornerSize,
        /// taken from settings. GraphicsPath joins consecutive segments with straight lines, which
        /// forms the top and bottom edges, while the bottom-right corner stays square and
        /// CloseFigure adds the left edge back to the start.
        /// </summary>
        public static GraphicsPath GetMonitorRoundedBoxPath(int x, int y, int width, int height)
        {
            GraphicsPath path = new GraphicsPath();

            int SIZE = Properties.Settings.Default.CornerSize;

            path.StartFigure();
            // Top left arc
            path.AddArc(x, y, SIZE, SIZE, 180, 90);
            // Top right arc
            path.AddArc(x + width - (SIZE), y, SIZE, SIZE, 270, 90);
            // Right edge
            path.AddLine(x + width, y + SIZE, x + width, y + height);
            // Bottom left arc
            path.AddArc(x, y + height - SIZE, SIZE, SIZE, 90, 90);
            // Close
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Small corner marker inside a CornerSize square, where ARCSIZE is CornerSize minus 8, hs
        /// is half of ARCSIZE and m is a 2-pixel margin. With CornerSize 16, TOPLEFT draws an arc
        /// in (2,2,8,8) from (2,6) to (6,2), then a line down to (6,6), and CloseFigure returns to
        /// (2,6). The other three corners mirror this shape and are then shifted by hs left, up, or
        /// both, as their matrices show.
        /// </summary>
        public static GraphicsPath GetMonitorCornerIconPath(Corners corner)
        {
            GraphicsPath path = new GraphicsPath();

            int x0 = 0;
            int y0 = 0;
            int WIDTH = Properties.Settings.Default.CornerSize;
            int HEIGHT = Properties.Settings.Default.CornerSize;
            int ARCSIZE = Properties.Settings.Default.CornerSize - 8;
            int hs = ARCSIZE / 2;
            int m = 2;

            path.StartFigure();

            switch (corner)
            {
                case Corners.TOPLEFT:
                    path.AddArc(x0 + m, y0 + m, ARCSIZE, ARCSIZE, 180, 90);
                    path.AddLine(x0 + m + hs, y0 + m, x0 + m + hs, y0 + m + hs);
                    break;
                case Corners.TOPRIGHT:
                    path.AddArc(x0 + (WIDTH) - m - ARCSIZE, y0 + m, ARCSIZE, ARCSIZE, 270, 90);
                    path.AddLine(x0 + WIDTH - m, y0 + m + hs, x0 + (WIDTH) - m - hs, y0 + m + hs);
                    //translate left
                    Matrix matrix1 = new Matrix();
                    matrix1.Translate(-hs, 0);
                    path.Transform(matrix1);
                    break;
                case Corners.BOTTOMRIGHT:
                    {
                        path.AddArc(x0 + (WIDTH) - m - ARCSIZE, y0 + (HEIGHT) - m - ARCSIZE, ARCSIZE, ARCSIZE, 0, 90);
                        path.AddLine(x0 + WIDTH - m - hs, y0 + HEIGHT - m, x0 + WIDTH - m - hs, y0 + HEIGHT - m - hs);
                        //translate left & up
                        Matrix matrix2 = new Matrix();
                        matrix2.Translate(-hs, -hs);
                        path.Transform(matrix2);
                        break;
                    }
                case Corners.BOTTOMLEFT:
                    {
                        path.AddArc(x0 + m, y0 + HEIGHT - m - ARCSIZE, ARCSIZE, ARCSIZE, 90, 90);
                        path.AddLine(x0 + m, y0 + HEIGHT - m - hs, x0 + m + hs, y0 + HEIGHT - m - hs);
                        //translate up
                        Matrix matrix4 = new Matrix();
                        matrix4.Translate(0, -hs);
                        path.Transform(matrix4);
                        break;
                    }
            }
            // Close
            path.CloseFigure();

            return path;
        }

        #region Assembly Attribute Accessors

        /// <summary>
        /// Returns the title attribute when it is present and non-empty; otherwise falls back to
        /// the assembly's CodeBase file name without extension, via IOServices.
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return IOServices.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// This accessor and the ones after it return an empty string when the attribute is absent.
        /// </summary>
        public static string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public static string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// The command registered for project file types and passed to the 32-bit converter; it is
        /// the running executable's path.
        /// </summary>
        static string applicationToLaunch
        {
            get { return Application.ExecutablePath; }
        }

        /// <summary>
        /// Returns true whenever no exception escapes, even if RegistryManagement reports no
        /// change; the shell is notified only when it reports true.
        /// </summary>
        public static bool RegisterFileTypes(bool force)
        {
            try
            {
                if (RegistryManagement.RegisterFileTypes(
                    force,
                    null,//iconLocationNoIndex,
                    applicationToLaunch,//appCommand,
                    null,//preCommand,
                    Application.ExecutablePath,//appPath,
                    Properties.Settings.Default.ProjectFileTypeInfoTip))
                {
                    NotifyOfChange();
                }
            }
            catch (Exception eek)
            {
                Logging.Log(eek);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same shape as RegisterFileTypes: the shell is notified only on a true result, and false
        /// comes back only on an exception.
        /// </summary>
        public static bool RemoveFileAssociations()
        {
            try
            {
                if (RegistryManagement.RemoveFileAssociations(false))
                {
                    NotifyOfChange();
                }
            }
            catch (Exception eek)
            {
                Logging.Log(eek);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cache of the process arguments without the program path; null means they have not been
        /// read yet or were dropped by GetCommandLineArgs(true).
        /// </summary>
        static List<string> CmdlineArgs = null;

        /// <summary>
        /// Each call returns a fresh copy, so callers may change it without touching the cache.
        /// deleteArgs only drops the cache; a later call rebuilds it from
        /// Environment.GetCommandLineArgs, which yields the same arguments again.
        /// </summary>
        public static List<string> GetCommandLineArgs(bool deleteArgs)
        {
            if (CmdlineArgs == null)
            {
                CmdlineArgs = new List<string>();
                //DO NOT alter the string's in the comdline--
                // otherwise registering apis don't work
                string[] args = Environment.GetCommandLineArgs();
                // Starts at 1 to skip the program path that Environment.GetCommandLineArgs puts
                // first.
                for (int i = 1; i < args.Length; i++)
                    CmdlineArgs.Add(args[i]);
            }

            List<string> args2;
            if (CmdlineArgs != null)
                args2 = new List<string>(CmdlineArgs);
            else
                args2 = new List<string>();

            if (deleteArgs)
                CmdlineArgs = null;

            return args2;
        }

        /// <summary>
        /// Case-sensitive whole-argument match, so "/LimitStartupUI" or "limitstartupui" do not
        /// count.
        /// </summary>
        public static bool LimitStartupUI()
        {
            List<string> args = GetCommandLineArgs(false);

            if (args.Count == 0)
                return false;

            return args.Contains("LimitStartupUI");
        }

        /// <summary>
        /// Counts MS Project as installed when the MSProject.Application key exists under
        /// HKEY_CLASSES_ROOT; registry errors are logged and count as not installed.
        /// </summary>
        public static bool IsMSProjectInstalled()
        {
            try
            {
                using (RegistryKey clsdRoot = Registry.ClassesRoot)
                {
                    RegistryKey key = clsdRoot.OpenSubKey("MSProject.Application", false);
                    if (key != null)
                    {
                        key.Close();
                        return true;
                    }
                }
            }
            catch (Exception eek)
            {
                Logging.Log(eek);
            }
            return false;
        }

        public static bool IsMPPFileTypeRegistered(ref string appName)
        {
            string progID = ".mpp";

            return IsFileTypeRegistered (progID, ref appName);
        }

        /// <summary>
        /// Reads the extension key's default value as the ProgID. The result is true when that
        /// value is non-null and, if it is a string, non-empty. For a string ProgID whose key
        /// exists, appName receives that key's default value; otherwise appName keeps whatever the
        /// caller passed. Registry errors are logged and return false.
        /// </summary>
        public static bool IsFileTypeRegistered(string fileExt, ref string appName)
        {
            using (RegistryKey clsdRoot = Registry.ClassesRoot)
            {
                try
                {
                    RegistryKey key = clsdRoot.OpenSubKey(fileExt, false);

                    if (key == null)
                        return false;

                    object progID = key.GetValue(string.Empty);
                    bool fileTypeExt = ((progID != null) && ((!(progID is string)) || (((string)progID) != string.Empty)));

                    if ((fileTypeExt) && (progID is string))
                    {
                        RegistryKey progIDKey = clsdRoot.OpenSubKey((string)progID, false);

                        if (progIDKey == null)
                        {
                            key.Close();
                            return fileTypeExt;
                        }

                        appName = (string)progIDKey.GetValue(string.Empty);

                        progIDKey.Close();
                    }
                    key.Close();
                    return fileTypeExt;
                }
                catch (Exception eek)
                {
                    Logging.Log(eek);
                    return false;
                }
            }
        }

        /// <summary>
        /// SHCNE_ASSOCCHANGED tells the Windows shell that file associations changed so it
        /// refreshes icons; FLUSHNOWAIT returns without waiting for the notification to be
        /// processed.
        /// </summary>
        public static void NotifyOfChange()
        {
            SHChangeNotify((UInt32)ShellChangeNotificationEvents.SHCNE_ASSOCCHANGED,
                (UInt32)ShellChangeNotificationFlags.SHCNF_FLUSHNOWAIT, IntPtr.Zero, IntPtr.Zero);
        }

        public static bool IsEmail(string email)
        {
            if (email == null || email == string.Empty)
                return false;

            return Regex.IsMatch(email, @"^((([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,6}))$");
        }

        /// <summary>
        /// Whitespace-only input is rejected; otherwise any run of six or more non-whitespace
        /// characters passes. So "abcdef" and " abcdefg " pass, but "abc def" does not.
        /// </summary>
        public static bool IsPassword(string password)
        {
            if (password == null || password.Trim() == string.Empty)
                return false;

            Regex regex = new Regex(@"(\S{6,})");

            return regex.IsMatch(password);
        }

        /// <summary>
        /// Waits up to 4000 ms for a reply. status receives the reply status, or IPStatus.Unknown
        /// when Send throws, and failed replies are logged together with their status.
        /// </summary>
        public static bool Ping(string URL, ref IPStatus status)
        {
            bool succeeded = false;
            try
            {
                int timeout = 4000; //awhile
                PingReply reply = ping.Send(URL, timeout);
                succeeded = (reply.Status == IPStatus.Success);
                status = reply.Status;
                if (!succeeded)
                {
                    Logging.Log(reply);
                    Logging.Log(reply.Status);
                    Logging.Log(reply.Status.ToString());
                }
            }
            catch (Exception eek)
            {
                status = IPStatus.Unknown;
                Logging.Log(eek);
            }
            return succeeded;
        }

        public static bool Ping(string URL)
        {
            IPStatus status = IPStatus.Unknown;
            return Ping(URL, ref status);
        }

        /// <summary>
        /// Converts text to target_type by three rules in order. Types implementing an interface
        /// named IServerPackUnpack are created with their parameterless constructor and fill
        /// themselves through UnpackString. Strings are returned as they are. Any other type needs
        /// a public Parse(string) method, invoked as static, so typeof(int) with "42" gives a boxed
        /// 42. A null input or type, or no Parse method, gives null, and an exception thrown by
        /// Parse reaches the caller wrapped in a TargetInvocationException.
        /// </summary>
        public static object String2Object(string original, Type target_type, object OptionalSource)
        {
            if (original == null || target_type == null)
                return null;

            if (target_type.GetInterface("IServerPackUnpack") != null)
            {
                //object to unpack into
                object o = target_type.GetConstructor(Type.EmptyTypes).Invoke(null);

                //is IServerPackUnpack
                ((IServerPackUnpack)o).UnpackString(original, OptionalSource);
                return o;
            }

            if (target_type == typeof(string))
                return original;

            Type[] paramType = new Type[] { typeof(string) };
            MethodInfo mi = target_type.GetMethod("Parse", paramType);
            if (mi == null)
                return null;

            object[] parameters = new object[] { original };

            return mi.Invoke(null, parameters);
        }

        /// <summary>
        /// Widens the drop-down to the widest item text plus 4 pixels, measured by a temporary
        /// auto-sized label placed on parent; the width never shrinks below its current value. An
        /// empty list resets it to the combo box width.
        /// </summary>
        public static void SetComboBoxDropDownSize(Control parent, ComboBox comboBox)
        {
            if (comboBox.Items.Count > 0)
            {
                using (Label label = new Label())
                {
                    label.AutoSize = true;
                    parent.Controls.Add(label);
                    for (int i = 0; i < comboBox.Items.Count; i++)
                    {
                        label.Text = comboBox.Items[i].ToString();
                        if (label.Width > comboBox.DropDownWidth)
                        {
                            comboBox.DropDownWidth = label.Width + 4;
                        }
                    }
                    parent.Controls.Remove(label);
                }
            }
            else
            {
                comboBox.DropDownWidth = comboBox.Width;
            }
        }

        /// <summary>
        /// Tries the project's own names first. For DMPTask objects these are timephased task
        /// properties, then assignment properties, then custom task column headers; for DMPResource
        /// objects they are custom resource column headers. When DMP is null or these give null, it
        /// falls back to the DisplayName attribute on the object's property.
        /// </summary>
        public static string GetDisplayName(DataManagerProject DMP, object obj, string property)
        {
            if (string.IsNullOrEmpty(property))
                return null;

            if (DMP != null)
            {
                string a = null;

                if (obj is DMPTask)
                {
                    if (DMPTask.IsTimephasedTaskProperty(property))
                        a = DMPTask.GetDisplayName(property);

                    else if (DMPAssignment.IsAssignmentProperty(property))
                        a = DMPAssignment.GetDisplayName(property);
                        
                    else
                        a = DMP.GetCustomTaskColumnHeader(property, null);
                }
                else if (obj is DMPResource)
                {
                    a = DMP.GetCustomResourceColumnHeader(property, null);
                }

                if (a != null)
                    return a;
            }

            return GetDisplayName(obj, property);
        }

        public static string GetDisplayName(object obj, string property)
        {
            if (string.IsNullOrEmpty(property))
                return null;

			Type type = obj.GetType();
            return GetDisplayName(type, property);
        }

        /// <summary>
        /// Returns null when the type has no public property of that name, or when the property
        /// lacks a DisplayNameAttribute.
        /// </summary>
        public static string GetDisplayName(Type type, string property)
        {
            PropertyInfo objProp = type.GetProperty(property);
            if (objProp != null)
            {
                DisplayNameAttribute d = (DisplayNameAttribute)Attribute.GetCustomAttribute(objProp, new DisplayNameAttribute().GetType());

                if (d != null)
                    return d.DisplayName;
            }
            return null;
        }

        /// <summary>
        /// Computes an offset inside parent from parent's outer Bounds size. A 300x200 parent and a
        /// 100x50 control put the control at (100, 75), and a control larger than parent gets
        /// negative coordinates.
        /// </summary>
        public static void CenterControl(Control parent, Control control)
        {
            if (parent == null)
                return;

            Rectangle rect = parent.Bounds;
            Rectangle rect2 = control.Bounds;

            int x = (rect.Width - rect2.Width) / 2;
            int y = (rect.Height - rect2.Height) / 2;

            control.Location = new Point(x, y);
        }

        /// <summary>
        /// Opens a mailto: link with the desktop's mail handler (ProcessServices.LaunchProcess);
        /// every part is appended exactly as given.
        /// </summary>
        public static void SendMail(string email)
        {
            ProcessServices.LaunchProcess("mailto:" + email);
        }

        public static void SendMail(string email, string subject)
        {
            ProcessServices.LaunchProcess("mailto:" + email + "?" + "subject=" + subject);
        }

        public static void SendMail(string email, string subject, string body)
        {
            ProcessServices.LaunchProcess("mailto:" + email + "?" + "subject=" + subject + "&" + "body=" + body);
        }

        public static void SendMail(string email, string subject, string body, string attachment)
        {
            // The attachment path is wrapped in doubled quote pairs inside an attachments
            // parameter.
            ProcessServices.LaunchProcess("mailto:" + email + "?" + "subject=" + subject + "&" + "body=" + body + "&" + "attachments=" + "\"\"" + attachment + "\"\"");
        }

        public static void LaunchURL(string URL)
        {
            ProcessServices.LaunchProcessInSeperateThread(URL);
        }

        /// <summary>
        /// Runs the converter at ApplicationPaths.Convert64BitTo32BitFile with two quoted
        /// arguments, both of which are the running executable's path.
        /// </summary>
        public static void ConvertTo32Bit()
        {
            string args = string.Format("\"{0}\" \"{1}\"", applicationToLaunch, Application.ExecutablePath);

            ProcessServices.RunCommand(ApplicationPaths.Convert64BitTo32BitFile, args, false, false);
        }

        /// <summary>
        /// If Application.Exit throws, pending messages are pumped and the error is logged; after a
        /// two-second pause the process is killed.
        /// </summary>
        public static void ApplicationExit()
        {
            try
            {
                Application.Exit();
            }
            catch (Exception eek)
            {
                //try forcefully application exit
                Application.DoEvents();
                Logging.Log(eek);
                Thread.Sleep(2000);
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Writes the last entry of the run; the log files are opened only while an entry is
        /// written, so nothing stays open.
        /// </summary>
        public static void ShutdownLogging()
        {
            Logging.Log("LiveProject exited");
        }

        public static string UserConfigBackupFilename = "UCBackup.config";
        public static string UserConfigTokenIndicatorFilename = "FirstStatup.lp";
        
        /// <summary>
        /// Loads host and port from settings and decrypts the stored e-mail and password with
        /// SmtpKey into MailServices' static fields for this one send. The credentials are set back
        /// to null after SendMail returns, while host and port stay set, and a false result logs
        /// MailServices.Error.
        /// </summary>
        public static bool SendMailSmtp(string to, string from, string subject, string body, string[] attachments)
        {
            MailServices.SmtpHost = Properties.Settings.Default.SmtpHost;
            MailServices.SmtpPort = Properties.Settings.Default.SmtpPort;
            MailServices.SmtpEmail = EncryptionServices.DecryptToString(Properties.Settings.Default.SmtpEmail, Properties.Settings.Default.SmtpKey);
            MailServices.SmtpPassword = EncryptionServices.DecryptToString(Properties.Settings.Default.SmtpPassword, Properties.Settings.Default.SmtpKey);
            
            bool success = MailServices.SendMail(to, from, subject, body, attachments);
            
            MailServices.SmtpEmail = null;
            MailServices.SmtpPassword = null;

            if (!success)
                Logging.Log(MailServices.Error);

            return success;
        }
    }
}
