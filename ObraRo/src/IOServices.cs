using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ObraRo
{
	public static class IOServices
	{
		/// <summary>
		/// Both separators are taken, so Windows paths, server URLs and local paths split alike
		/// on every platform.
		/// </summary>
		static readonly char[] Separators = new char[] { '\\', '/' };

		static readonly string[] MSProjectExtensions = new string[] { ".mpp", ".mpt", ".mpx", ".xml" };

		/// <summary>
		/// Per user and, unlike Application.UserAppDataPath, the same for every version.
		/// </summary>
		public static string UserAppDataPath
		{
			get
			{
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					Path.Combine(Application.CompanyName, Application.ProductName));
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// The program's own temporary folder, emptied by CleanupLiveProjectTempFolder.
		/// </summary>
		static string LiveProjectTempFolder
		{
			get { return Path.Combine(Path.GetTempPath(), "LiveProject"); }
		}

		public static string GetFileName(string path)
		{
			if (path == null)
				return null;
			return path.Substring(path.LastIndexOfAny(Separators) + 1);
		}

		public static string GetFileNameWithoutExtension(string path)
		{
			string fileName = GetFileName(path);
			if (fileName == null)
				return null;
			int dot = fileName.LastIndexOf('.');
			return dot < 0 ? fileName : fileName.Substring(0, dot);
		}

		/// <summary>
		/// The last extension with its dot, in lower case; empty when there is none.
		/// </summary>
		public static string GetExtension(string path)
		{
			// A secure file (name.xml.lpsec) has the extension of the plan it holds.
			string fileName = GetFileName(SecureFile.GetFilename(path ?? string.Empty));
			if (string.IsNullOrEmpty(fileName))
				return string.Empty;
			int dot = fileName.LastIndexOf('.');
			return dot < 0 ? string.Empty : fileName.Substring(dot).ToLowerInvariant();
		}

		public static bool IsMppFile(string extension)
		{
			string ext = GetExtension(extension);
			return ext == ".mpp" || ext == ".mpt";
		}

		public static bool IsMpxFile(string extension)
		{
			return GetExtension(extension) == ".mpx";
		}

		/// <summary>
		/// Microsoft Project XML (MSPDI) files.
		/// </summary>
		public static bool IsMsdpiFile(string extension)
		{
			return GetExtension(extension) == ".xml";
		}

		/// <summary>
		/// True for a project file name, also when it is held in a secure file (name.mpp.lpsec).
		/// </summary>
		public static bool IsMSProjectExtension(string fileName)
		{
			return Array.IndexOf(MSProjectExtensions, GetExtension(SecureFile.GetFilename(fileName))) >= 0;
		}

		/// <summary>
		/// The extensions the viewer opens, secure files included.
		/// </summary>
		public static List<string> GetProjectExtensions()
		{
			List<string> extensions = new List<string>(MSProjectExtensions);
			extensions.Add(SecureFile.SecureFileExtension);
			return extensions;
		}

		/// <summary>
		/// Drops the characters that may not stand in a path; null gives an empty string.
		/// </summary>
		public static string MakeValidPath(string path)
		{
			if (path == null)
				return string.Empty;
			StringBuilder b = new StringBuilder(path.Length);
			foreach (char c in path)
			{
				if (Array.IndexOf(Path.GetInvalidPathChars(), c) < 0)
					b.Append(c);
			}
			return b.ToString();
		}

		[DllImport("mpr.dll", CharSet = CharSet.Unicode)]
		static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

		/// <summary>
		/// The UNC form of a path on a mapped network drive (Windows), the path itself when it is
		/// already UNC, else null.
		/// </summary>
		public static string ConvertLocalPathToUnc(string path)
		{
			if (string.IsNullOrEmpty(path))
				return null;
			if (path.StartsWith(@"\\"))
				return path;
			if (Environment.OSVersion.Platform != PlatformID.Win32NT || path.Length < 2 || path[1] != ':')
				return null;

			StringBuilder remote = new StringBuilder(512);
			int length = remote.Capacity;
			if (WNetGetConnection(path.Substring(0, 2), remote, ref length) != 0)
				return null;
			return remote.ToString().TrimEnd('\\') + path.Substring(2);
		}

		/// <summary>
		/// Opens (or creates) a file in the user's isolated storage for reading and writing.
		/// </summary>
		public static FileStream GetIsolatedStorageFile(string fileName)
		{
			IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly();
			return new IsolatedStorageFileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, store);
		}

		/// <summary>
		/// A new empty file in the program's temporary folder.
		/// </summary>
		public static string GetTempFileName()
		{
			Directory.CreateDirectory(LiveProjectTempFolder);
			string fileName = Path.Combine(LiveProjectTempFolder, Guid.NewGuid().ToString("N") + ".tmp");
			using (File.Create(fileName)) { }
			return fileName;
		}

		/// <summary>
		/// Deletes what is left in the program's temporary folder; files still in use stay.
		/// </summary>
		public static void CleanupLiveProjectTempFolder()
		{
			if (!Directory.Exists(LiveProjectTempFolder))
				return;
			foreach (string file in Directory.GetFiles(LiveProjectTempFolder))
				DeleteFileSafe(file);
		}

		/// <summary>
		/// Deletes the file, read-only or not; failures are logged, never thrown.
		/// </summary>
		public static bool DeleteFileSafe(string fileName)
		{
			try
			{
				if (File.Exists(fileName))
				{
					File.SetAttributes(fileName, FileAttributes.Normal);
					File.Delete(fileName);
				}
				return true;
			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				return false;
			}
		}

		/// <summary>
		/// Deletes the folder with everything in it.
		/// </summary>
		public static void DeleteDirectory(string path)
		{
			if (!Directory.Exists(path))
				return;
			foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
				File.SetAttributes(file, FileAttributes.Normal);
			Directory.Delete(path, true);
		}

		/// <summary>
		/// Runs a program and waits for it to end; a timeout of 0 or less waits as long as it
		/// takes. Returns the exit code, or -1 when it was still running at the timeout.
		/// </summary>
		public static int RunProgram(string program, string arguments, int timeout)
		{
			ProcessStartInfo info = new ProcessStartInfo(program, arguments);
			info.UseShellExecute = false;
			info.WorkingDirectory = Path.GetDirectoryName(program);
			using (Process process = Process.Start(info))
			{
				if (timeout <= 0)
					process.WaitForExit();
				else if (!process.WaitForExit(timeout))
					return -1;
				return process.ExitCode;
			}
		}
	}
}
