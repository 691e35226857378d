/*
 * Appends entries to a log file in the per-user application data folder, stamping each with the
 * assembly version and local time, and reports that file's path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LiveProjectRemoteServerLibrary
{
	public class ServerLogging
	{
		private static string LogFileName = Application.UserAppDataPath + @"\LPServerLog.log";

		public static void Log(object obj)
		{
			if (obj == null)
				return;
			// Any open or write error is caught and ignored, so the entry is lost.
			try {
				using (StreamWriter f = new StreamWriter(LogFileName, true)) {
					f.WriteLine(Assembly.GetExecutingAssembly().GetName().Version.ToString());
					f.WriteLine(DateTime.Now);
					f.WriteLine(obj);
					f.WriteLine();
				}
			} catch (Exception) { }
		}

		public static string GetLogFilename()
		{
			return LogFileName;
		}
	}
}
