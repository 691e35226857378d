using System;
using System.IO;

namespace LiveProjectClassLibrary
{
	public static class StartupManagement
	{
		/// <summary>
		/// Shortcut file name used both in the startup folder and in the Start menu Programs\MelnoTia
		/// folder.
		/// </summary>
		public static string shortcutRef = "LiveProject.lnk";

		public static string startupAppRef()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), shortcutRef);
		}

		public static string originalAppRef()
		{
			string retVal = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
			retVal = Path.Combine(retVal, "MelnoTia");
			retVal = Path.Combine(retVal, shortcutRef);
			return retVal;
		}

		/// <summary>
		/// Check to see whether application is a startup application (is in the startup menu)
		/// </summary>
		/// <returns>true if application is configured to run at startup</returns>
		public static bool IsAStartupApplication()
		{
			string ref1 = startupAppRef();
			// The presence of the shortcut file is the only test. Its target is not checked.
			return File.Exists(ref1);
		}

		/// <summary>
		/// Register the application to run at startup
		/// </summary>
		public static void AddAsStartupApplication()
		{
			// The installed Start menu shortcut is copied over any existing one. If the source is
			// missing or the copy fails, nothing is reported, so callers must re-check
			// IsAStartupApplication.
			try
			{
				// copy shortcut to startup menu
				File.Copy(originalAppRef(), startupAppRef(), true);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Unregister the application to run at startup
		/// </summary>
		public static void RemoveAsStartupApplication()
		{
			try
			{
				if (IsAStartupApplication()) {
					File.Delete(startupAppRef());
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
