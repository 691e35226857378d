/*
 * Asks the Windows shell, through SHGetFileInfo, for the icon, display name and type name of a
 * path, of any file with a given extension, or of a folder. All public entry points funnel into
 * GetFileInfo, which adds the icon and name flags, copies the icon into a managed Icon and frees
 * the native handle. Callers own the returned icons and should dispose them.
 */
using System;
using MelnoTia.Windows.PInvokes;
using System.Drawing;
using System.IO;

namespace ObraRo
{
	public class SystemFileInfo
	{
		/// <summary>
		/// Small and Large are aliases of the upper-case members with the same values.
		/// </summary>
		public enum IconSize : int
		{
			SMALL_ICON = 0,
			LARGE_ICON = 1,
			Small = SMALL_ICON,
			Large = LARGE_ICON,
		};

		public enum FolderState : int
		{
			OPEN_FOLDER = 0,
			CLOSED_FOLDER = 1,
			Open = OPEN_FOLDER,
			Closed = CLOSED_FOLDER,
		};

		/// <summary>
		/// Path used only to fetch the generic folder icon and names.
		/// </summary>
		public static String FolderDefaultPath = "C:\\Windows";

		public static SystemFileInfo.FileInfo GetSystemFileInfoByExtension(String fileName)
		{
			return SystemFileInfo.GetSystemFileInfoByExtension(fileName, IconSize.SMALL_ICON);
		}

		public static SystemFileInfo.FileInfo GetSystemFileInfoByExtension(String fileName, IconSize iconSize)
		{
			Win32.FILE_INFO_FLAGS fileInfoFlags = 0;
			Win32.FILE_ATTRIBUTES fileAttributes = Win32.FILE_ATTRIBUTES.NORMAL;

			return GetFileInfoByExtension(fileName, fileInfoFlags, fileAttributes, iconSize);
		}

		public static SystemFileInfo.FileInfo GetSystemFileInfo(String path)
		{
			return GetSystemFileInfo(path, IconSize.SMALL_ICON);
		}

		public static SystemFileInfo.FileInfo GetSystemFileInfo(String path, IconSize iconSize)
		{
			Win32.FILE_INFO_FLAGS fileInfoFlags = 0;
			Win32.FILE_ATTRIBUTES fileAttributes = Win32.FILE_ATTRIBUTES.NORMAL;

			return GetFileInfo(path, fileInfoFlags, fileAttributes, iconSize);
		}

		public static Icon GetSystemFileExtIcon(String fileName, IconSize iconSize)
		{
			Win32.FILE_INFO_FLAGS fileInfoFlags = 0;
			Win32.FILE_ATTRIBUTES fileAttributes = Win32.FILE_ATTRIBUTES.NORMAL;

			SystemFileInfo.FileInfo fInfo = GetFileInfoByExtension(fileName, fileInfoFlags, fileAttributes, iconSize);
			// The caller owns this icon; the other fields of the FileInfo are dropped.
			return fInfo.icon;
		}

		public static Icon GetSystemFolderIcon(SystemFileInfo.FolderState folderState, IconSize iconSize)
		{
			SystemFileInfo.FileInfo fInfo = GetSystemFolderInfo(folderState, iconSize);
			return fInfo.icon;
		}

		public static SystemFileInfo.FileInfo GetSystemFolderInfo(SystemFileInfo.FolderState folderState, IconSize iconSize)
		{
			Win32.FILE_INFO_FLAGS fileInfoFlags = 0;
			if (FolderState.OPEN_FOLDER == folderState)
			{
				// Only the open state adds a flag; closed uses the shell's default folder icon.
				fileInfoFlags |= Win32.FILE_INFO_FLAGS.SHGFI_OPENICON;
			}
			Win32.FILE_ATTRIBUTES fileAttributes = Win32.FILE_ATTRIBUTES.DIRECTORY;

			return GetFileInfo(FolderDefaultPath, fileInfoFlags, fileAttributes, iconSize);
		}

		static private SystemFileInfo.FileInfo GetFileInfoByExtension(String fileName, Win32.FILE_INFO_FLAGS fileInfoFlags, Win32.FILE_ATTRIBUTES fileAttributes, IconSize iconSize)
		{
			// With this flag the shell works from the extension and attributes alone, so the file
			// need not exist.
			fileInfoFlags |= Win32.FILE_INFO_FLAGS.SHGFI_USEFILEATTRIBUTES;

			String ext = IOServices.GetExtension(fileName);

			return GetFileInfo(ext, fileInfoFlags, fileAttributes, iconSize);
		}

		static private SystemFileInfo.FileInfo GetFileInfo(String path, Win32.FILE_INFO_FLAGS fileInfoFlags, Win32.FILE_ATTRIBUTES fileAttributes, IconSize iconSize)
		{
			SystemFileInfo.FileInfo fInfo = new SystemFileInfo.FileInfo();

			fileInfoFlags |= Win32.FILE_INFO_FLAGS.SHGFI_ICON;
			fileInfoFlags |= Win32.FILE_INFO_FLAGS.SHGFI_ADDOVERLAYS;
			fileInfoFlags |= Win32.FILE_INFO_FLAGS.SHGFI_TYPENAME;
			fileInfoFlags |= Win32.FILE_INFO_FLAGS.SHGFI_DISPLAYNAME;

			// Large icons need no flag because they are the shell's default.
			if (IconSize.SMALL_ICON == iconSize)
			{
				fileInfoFlags |= Win32.FILE_INFO_FLAGS.SHGFI_SMALLICON;
			}
			else
			{
				fileInfoFlags = fileInfoFlags;
			}

            Win32.ShellFileInfo shellInfo = new Win32.ShellFileInfo();
			Win32.SHGetFileInfo(path, (UInt32)fileAttributes, ref shellInfo, (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(shellInfo), (UInt32)fileInfoFlags);

			if (shellInfo.hIcon != IntPtr.Zero)
			{
				Icon icon = null;
				try
				{
					// Icon.FromHandle does not own the handle, so it is cloned before DestroyIcon
					// frees the native icon; if cloning fails the icon stays null but the handle
					// is still destroyed.
					icon = (Icon)Icon.FromHandle(shellInfo.hIcon).Clone();
				}
				catch (Exception x)
				{
					KSLLogging.Log(x);
				}
				fInfo.icon = icon;
				Win32.DestroyIcon(shellInfo.hIcon);
			}

			fInfo.displayName = shellInfo.szDisplayName;
			fInfo.typeName = shellInfo.szTypeName;

			return fInfo;
		}

		/// <summary>
		/// As a struct, Dispose on a copy clears only that copy's field, though the shared Icon
		/// object is disposed.
		/// </summary>
		public struct FileInfo : IDisposable
		{
			public Icon icon;
			public String displayName;
			public String typeName;

#region IDisposable implementation
			public void Dispose()
			{
				if (this.icon != null)
				{
					this.icon.Dispose();
					this.icon = null;
				}
			}
#endregion
		}
	}
}
