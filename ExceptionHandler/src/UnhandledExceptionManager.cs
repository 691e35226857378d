using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ExceptionHandler
{
    /// <summary>
    /// Catches exceptions nothing else handled, on the UI thread and on any other thread, writes
    /// a report to the log, optionally with a screenshot and an email, and tells the user.
    /// </summary>
    public class UnhandledExceptionManager
    {
        /// <summary>
        /// Attach a screenshot to the email report.
        /// </summary>
        public static bool EmailScreenshot = false;

        /// <summary>
        /// Save a screenshot of the screen beside the log when an exception is caught.
        /// </summary>
        public static bool TakeScreenshot = false;

        /// <summary>
        /// Email the report to AppSettings.EmailTo.
        /// </summary>
        public static bool SendEmail = false;

        /// <summary>
        /// The report log; the screenshot is saved beside it. Unset, it is
        /// UnhandledExceptionLog.txt in the program's user data folder.
        /// </summary>
        public static string LogFileName;

        private static bool consoleApp = false;
        private static bool handlerAdded = false;

        /// <summary>
        /// Hooks the handlers once. A console program gets the report on the error stream instead
        /// of a message box.
        /// </summary>
        public static void AddHandler(bool blnConsoleApp)
        {
            consoleApp = blnConsoleApp;
            if (handlerAdded)
                return;
            handlerAdded = true;

            Application.ThreadException += new ThreadExceptionEventHandler(ThreadExceptionHandler);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
        }

        private static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            GenericExceptionHandler(e.Exception);
        }

        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            GenericExceptionHandler(e.ExceptionObject as Exception);
        }

        private static void GenericExceptionHandler(Exception ex)
        {
            string report = ExceptionToString(ex);
            string screenshot = null;

            WriteLog(report);

            if (TakeScreenshot)
                screenshot = SaveScreenshot();

            if (SendEmail)
                SendReport(report, EmailScreenshot ? screenshot : null);

            string message = "An unexpected error occurred: " + (ex == null ? "unknown error" : ex.Message) +
                Environment.NewLine + Environment.NewLine + "The details were written to " + LogFile + ".";
            if (!string.IsNullOrEmpty(AppSettings.ContactInfo))
                message += Environment.NewLine + Environment.NewLine + AppSettings.ContactInfo;

            if (consoleApp)
            {
                Console.Error.WriteLine(message);
            }
            else
            {
                try
                {
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception) { }
            }
        }

        private static string LogFile
        {
            get
            {
                if (string.IsNullOrEmpty(LogFileName))
                    LogFileName = Path.Combine(Application.UserAppDataPath, "UnhandledExceptionLog.txt");
                return LogFileName;
            }
        }

        private static string ExceptionToString(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Date and time:  " + DateTime.Now.ToString());
            sb.AppendLine("Application:    " + Application.ProductName + " " + Application.ProductVersion);
            sb.AppendLine("Operating system: " + Environment.OSVersion.ToString());
            sb.AppendLine("User:           " + Environment.UserName);
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null)
                sb.AppendLine("Assembly:       " + entry.FullName);
            sb.AppendLine();
            sb.AppendLine(ex == null ? "(no exception object)" : ex.ToString());
            return sb.ToString();
        }

        private static void WriteLog(string report)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(LogFile, true))
                {
                    sw.WriteLine(report);
                }
            }
            catch (Exception) { }
        }

        private static string SaveScreenshot()
        {
            try
            {
                Rectangle bounds = SystemInformation.VirtualScreen;
                string file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(LogFile)), "UnhandledExceptionScreenshot.png");
                using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                    }
                    bitmap.Save(file, ImageFormat.Png);
                }
                return file;
            }
            catch (Exception e)
            {
                WriteLog("Screenshot failed: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends through the mail server at AppSettings.SmtpHost and SmtpPort, without SSL or login.
        /// </summary>
        private static void SendReport(string report, string screenshot)
        {
            try
            {
                using (MailMessage mail = new MailMessage(AppSettings.EmailFrom, AppSettings.EmailTo))
                {
                    mail.Subject = "Unhandled exception in " + Application.ProductName;
                    mail.Body = report;
                    if (screenshot != null)
                        mail.Attachments.Add(new Attachment(screenshot));
                    new SmtpClient(AppSettings.SmtpHost, AppSettings.SmtpPort).Send(mail);
                }
            }
            catch (Exception e)
            {
                WriteLog("Email of the report failed: " + e.Message);
            }
        }
    }
}
