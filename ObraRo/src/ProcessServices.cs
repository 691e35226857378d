using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace ObraRo
{
	public static class ProcessServices
	{
		/// <summary>
		/// Counts the processes with this name (the current one included).
		/// </summary>
		public static bool IsProcessRunning(string processName, ref int count)
		{
			Process[] processes = Process.GetProcessesByName(processName);
			count = processes.Length;
			foreach (Process p in processes)
				p.Dispose();
			// Under Mono other instances are named after the runtime: count the processes running
			// <processName>.exe instead.
			if (Type.GetType("Mono.Runtime") != null && Directory.Exists("/proc"))
			{
				int running = 0;
				foreach (string dir in Directory.GetDirectories("/proc"))
				{
					try
					{
						foreach (string arg in File.ReadAllText(Path.Combine(dir, "cmdline")).Split('\0'))
							if (string.Equals(Path.GetFileName(arg), processName + ".exe", StringComparison.OrdinalIgnoreCase)) { running++; break; }
					}
					catch (Exception) { }
				}
				count = Math.Max(count, running);
			}
			return count > 0;
		}

		/// <summary>
		/// Opens a URL, document or program the way the desktop does. Failures are logged. Under
		/// Mono, whose shell execute cannot open web and mail links, xdg-open opens them.
		/// </summary>
		public static void LaunchProcess(string target)
		{
			try
			{
				if (Type.GetType("Mono.Runtime") != null && Regex.IsMatch(target, "^(https?|mailto):", RegexOptions.IgnoreCase))
					using (Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false })) { }
				else
					using (Process.Start(new ProcessStartInfo(target) { UseShellExecute = true })) { }
			}
			catch (Exception x)
			{
				Logging.Log(x);
			}
		}

		/// <summary>
		/// Starts LaunchProcess on a background thread, so a slow browser start does not hold the
		/// user interface.
		/// </summary>
		public static void LaunchProcessInSeperateThread(string target)
		{
			Thread thread = new Thread(delegate() { LaunchProcess(target); });
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Opens a file with the program associated with it, from the file's own folder.
		/// </summary>
		public static void LaunchFile(string fileName)
		{
			ProcessStartInfo info = new ProcessStartInfo(fileName);
			info.UseShellExecute = true;
			info.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
			using (Process.Start(info)) { }
		}

		public static void RunCommand(string command, string arguments)
		{
			RunCommand(command, arguments, false, false);
		}

		/// <summary>
		/// Runs a command, optionally without a window and optionally waiting until it ends.
		/// </summary>
		public static void RunCommand(string command, string arguments, bool waitForExit, bool hidden)
		{
			ProcessStartInfo info = new ProcessStartInfo(command, arguments);
			info.UseShellExecute = !hidden;
			info.CreateNoWindow = hidden;
			using (Process process = Process.Start(info))
			{
				if (waitForExit && process != null)
					process.WaitForExit();
			}
		}
	}
}
