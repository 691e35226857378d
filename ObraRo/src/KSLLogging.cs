/*
 * Appends entries to a log file in the per-user application data folder. Each entry holds the
 * assembly version, the current time, the object's ToString and a blank line.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ObraRo
{
    public class KSLLogging
    {
        static string LogFileName = Path.Combine(Application.UserAppDataPath, "KSLLog.log");

        public static void Log (object obj)
        {
            if (obj == null)
                return;

            try
            {
                // Opening with append set to true keeps earlier entries. Any I/O exception is
                // swallowed, so logging never throws to its caller.
                using (StreamWriter sw = new StreamWriter(LogFileName, true))
                {
                    sw.WriteLine(Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(obj.ToString());
                    sw.WriteLine();
                }
            }
            catch (Exception) { }
        }

        public static string GetLogFilename()
        {
            return LogFileName;
        }
    }
}
