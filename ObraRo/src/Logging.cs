using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ObraRo
{
	/// <summary>
	/// The program's main log.
	/// </summary>
	public class Logging
	{
		/// <summary>
		/// Why a logged failure happened, written in front of the message.
		/// </summary>
		public enum ExceptionReason
		{
			FileOpenFailed,
			PossibleCorruption,
		}

		public static string LogFileName = Path.Combine(Application.UserAppDataPath, "LPLog.log");

		private static object LogLock = new object();

		/// <summary>
		/// A null obj writes nothing. Each entry is the version, a timestamp, the text and a blank
		/// line. Write failures are swallowed so logging never throws.
		/// </summary>
		public static void Log(object obj)
		{
			if (obj == null)
				return;

			try
			{
				lock (LogLock)
				{
					using (StreamWriter sw = new StreamWriter(LogFileName, true))
					{
						sw.WriteLine(Assembly.GetEntryAssembly() != null ? Assembly.GetEntryAssembly().GetName().Version.ToString() : Assembly.GetExecutingAssembly().GetName().Version.ToString());
						sw.WriteLine(DateTime.Now.ToString());
						sw.WriteLine(obj.ToString());
						sw.WriteLine();
					}
				}
			}
			catch (Exception) { }
		}

		public static void Log(ExceptionReason reason, string message)
		{
			Log(string.Format("{0}: {1}", reason, message));
		}
	}
}
