/*
 * Reads and writes the product's machine-wide settings, and registers or removes its file-type
 * associations. Boolean settings are stored as the strings "True" and "False", and TriState
 * settings as the same strings or as an absent value. Integer settings are stored as decimal
 * strings. The association half works on the Software\Classes subtree of either the current user
 * or the local machine: each extension's default value names the DocumentType ProgID, and that
 * ProgID key carries the open command, the icon and the description. GetSubKey is the shared
 * helper that opens a key for writing, or creates it when it is absent.
 */
using System;
using Microsoft.Win32;

namespace LiveProjectClassLibrary
{
	/// <summary>
	/// Static helpers for the tool's machine-wide settings under HKLM\SOFTWARE\MelnoTia\LiveProject
	/// and for its file associations. Every getter swallows exceptions and returns its default, so
	/// a missing key, a missing value and a denied read all look the same. Setters catch nothing.
	/// They write only when the key already exists and never create it, so on a machine without the
	/// key a set is silently dropped.
	/// </summary>
	public static class RegistryManagement
	{
		/// <summary>
		/// ProgID name. It is written as the default value of each registered extension, used as
		/// the name of the class key under Software\Classes, and also created as a subkey under
		/// each extension key, which RemoveFileAssociation deletes again.
		/// </summary>
		private static string DocumentType = "MelnoTia.LiveProject";

		/// <summary>
		/// The getter compares case-sensitively with "True", and the setter's bool.ToString()
		/// writes exactly "True" or "False", so a round trip holds. A value entered by hand as
		/// "true", or stored as DWORD 1 (read back as "1"), reads as false.
		/// </summary>
		public static bool DisableUpdateUI
		{
			get
			{
				bool retVal = false;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						// The key is opened read-only, so the getter needs only read access to
						// HKLM.
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("DisableUpdateUI");
								if (o != null)
								{
									retVal = "True".Equals(o.ToString());
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					// Opening with writable=true needs write access to HKLM. If that access is
					// missing, the open throws, and the exception reaches the caller.
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							key.SetValue("DisableUpdateUI", value.ToString());
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same string encoding as DisableUpdateUI, under the value name ShowCustomerTab.
		/// </summary>
		public static bool ShowCustomerTab
		{
			get
			{
				bool retVal = false;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("ShowCustomerTab");
								if (o != null)
								{
									retVal = "True".Equals(o.ToString());
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							key.SetValue("ShowCustomerTab", value.ToString());
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the value is absent, unlike DefaultConfiguration, which returns an
		/// empty string.
		/// </summary>
		public static string CustomerTabName
		{
			get
			{
				string retVal = null;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("CustomerTabName");
								if (o != null)
								{
									retVal = o.ToString();
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							// RegistryKey.SetValue throws ArgumentNullException for a null value,
							// so assigning null throws instead of clearing the setting.
							key.SetValue("CustomerTabName", value);
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// -1 means not configured. It results from an absent value, an empty string or an
		/// unparsable string. Note that the value name RestoreXProjects differs from the property
		/// name.
		/// </summary>
		public static int RestoreOnlyXProjectsDuringStartup
		{
			get
			{
				int retVal = -1;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("RestoreXProjects");
								if (o != null)
								{
									if (o.ToString() != string.Empty)
									{
										// On failure TryParse writes 0 into retVal, so the reset
										// below is needed. Without it, "abc" would read as 0
										// instead of -1. "5" reads as 5.
										if (!Int32.TryParse(o.ToString(), out retVal))
										{
											retVal = -1;
										}
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							// Stored as a decimal string. Writing -1 stores "-1", which reads back
							// as the same "not configured" value.
							key.SetValue("RestoreXProjects", value.ToString());
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Defaults to an empty string rather than null, so an absent value and an empty stored
		/// value look the same to callers.
		/// </summary>
		public static string DefaultConfiguration
		{
			get
			{
				string retVal = string.Empty;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("DefaultConfiguration");
								if (o != null)
								{
									retVal = o.ToString();
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							// A null value deletes the registry value, and the getter then returns
							// an empty string. Passing false to DeleteValue avoids an exception
							// when the value is already absent.
							if (value != null)
							{
								key.SetValue("DefaultConfiguration", value.ToString());
							}
							else
							{
								key.DeleteValue("DefaultConfiguration", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// NOT_SET means the value is absent from the registry. Setting it deletes the value rather
		/// than writing a third string. The program reads the same state as NOT_FOUND.
		/// </summary>
		public enum TriState : int
		{
			/// <summary>
			/// NOT_FOUND shares the number 2 with NOT_SET, so comparisons cannot tell them apart,
			/// and a switch cannot list both as cases.
			/// </summary>
			FALSE = 0,
			TRUE,
			NOT_SET,
			NOT_FOUND = NOT_SET
		};

		/// <summary>
		/// A value present but not exactly "True" reads as FALSE. The cast to string throws
		/// InvalidCastException for a non-string value such as a DWORD, and the catch then leaves
		/// NOT_SET.
		/// </summary>
		public static TriState SimplifiedLookAndFeel
		{
			get
			{
				TriState retVal = TriState.NOT_SET;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("SimplifiedLookAndFeel");
								if (o != null)
								{
									if ("True".Equals((string)o))
									{
										retVal = TriState.TRUE;
									}
									else
									{
										retVal = TriState.FALSE;
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							// TRUE writes "True" and NOT_SET deletes the value. Any other number,
							// FALSE or an out-of-range cast such as (TriState)5, writes "False".
							if (value != TriState.NOT_SET)
							{
								bool tmp = false;
								if (value == TriState.TRUE)
								{
									tmp = true;
								}
								key.SetValue("SimplifiedLookAndFeel", tmp.ToString());
							}
							else
							{
								key.DeleteValue("SimplifiedLookAndFeel", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// The setter writes only "True" or "False". The getter's extra "0" case and its
		/// default-to-TRUE case therefore apply only to values placed there by other means.
		/// </summary>
		public static TriState ShowProjectStatusBarByDefault
		{
			get
			{
				TriState retVal = TriState.NOT_SET;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("ShowProjectStatusBarByDefault");
								if (o != null)
								{
									// This reader differs from the other TriState readers. The
									// string "0" or "False" gives FALSE, and any other string
									// gives TRUE.
									if ("0".Equals((string)o) || "False".Equals((string)o))
									{
										// As in the other readers, a non-string value makes the
										// cast throw, so the result stays NOT_SET.
										retVal = TriState.FALSE;
									}
									else
									{
										retVal = TriState.TRUE;
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							if (value != TriState.NOT_SET)
							{
								bool tmp = false;
								if (value == TriState.TRUE)
								{
									tmp = true;
								}
								key.SetValue("ShowProjectStatusBarByDefault", tmp.ToString());
							}
							else
							{
								key.DeleteValue("ShowProjectStatusBarByDefault", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same TriState encoding as SimplifiedLookAndFeel, under the value name
		/// HideCollaborationMenus.
		/// </summary>
		public static TriState HideCollaborationMenus
		{
			get
			{
				TriState retVal = TriState.NOT_SET;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("HideCollaborationMenus");
								if (o != null)
								{
									if ("True".Equals((string)o))
									{
										retVal = TriState.TRUE;
									}
									else
									{
										retVal = TriState.FALSE;
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							if (value != TriState.NOT_SET)
							{
								bool tmp = false;
								if (value == TriState.TRUE)
								{
									tmp = true;
								}
								key.SetValue("HideCollaborationMenus", tmp.ToString());
							}
							else
							{
								key.DeleteValue("HideCollaborationMenus", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same TriState encoding as SimplifiedLookAndFeel, under the value name HideBugzillaMenus.
		/// </summary>
		public static TriState HideBugzillaMenus
		{
			get
			{
				TriState retVal = TriState.NOT_SET;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("HideBugzillaMenus");
								if (o != null)
								{
									if ("True".Equals((string)o))
									{
										retVal = TriState.TRUE;
									}
									else
									{
										retVal = TriState.FALSE;
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							if (value != TriState.NOT_SET)
							{
								bool tmp = false;
								if (value == TriState.TRUE)
								{
									tmp = true;
								}
								key.SetValue("HideBugzillaMenus", tmp.ToString());
							}
							else
							{
								key.DeleteValue("HideBugzillaMenus", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same TriState encoding as SimplifiedLookAndFeel, under the value name
		/// HideSharePointMenus.
		/// </summary>
		public static TriState HideSharePointMenus
		{
			get
			{
				TriState retVal = TriState.NOT_SET;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("HideSharePointMenus");
								if (o != null)
								{
									if ("True".Equals((string)o))
									{
										retVal = TriState.TRUE;
									}
									else
									{
										retVal = TriState.FALSE;
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							if (value != TriState.NOT_SET)
							{
								bool tmp = false;
								if (value == TriState.TRUE)
								{
									tmp = true;
								}
								key.SetValue("HideSharePointMenus", tmp.ToString());
							}
							else
							{
								key.DeleteValue("HideSharePointMenus", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same TriState encoding as SimplifiedLookAndFeel, under the value name
		/// HidePortfolioMenus.
		/// </summary>
		public static TriState HidePortfolioMenus
		{
			get
			{
				TriState retVal = TriState.NOT_SET;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("HidePortfolioMenus");
								if (o != null)
								{
									if ("True".Equals((string)o))
									{
										retVal = TriState.TRUE;
									}
									else
									{
										retVal = TriState.FALSE;
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							if (value != TriState.NOT_SET)
							{
								bool tmp = false;
								if (value == TriState.TRUE)
								{
									tmp = true;
								}
								key.SetValue("HidePortfolioMenus", tmp.ToString());
							}
							else
							{
								key.DeleteValue("HidePortfolioMenus", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		public static TriState DisableFeatureUsageStatistics
		{
			get
			{
				TriState retVal = TriState.NOT_SET;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("DisableFeatureUsageStatistics");
								if (o != null)
								{
									// This reader uses ToString() instead of a cast, so a DWORD
									// value does not throw. DWORD 1 becomes "1" and reads as FALSE
									// rather than NOT_SET.
									if ("True".Equals(o.ToString()))
									{
										retVal = TriState.TRUE;
									}
									else
									{
										retVal = TriState.FALSE;
									}
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							if (value != TriState.NOT_SET)
							{
								bool tmp = false;
								if (value == TriState.TRUE)
								{
									tmp = true;
								}
								key.SetValue("DisableFeatureUsageStatistics", tmp.ToString());
							}
							else
							{
								key.DeleteValue("DisableFeatureUsageStatistics", false);
							}
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same "True"/"False" string encoding as DisableUpdateUI.
		/// </summary>
		public static bool DisableLoginPrompt
		{
			get
			{
				bool retVal = false;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("DisableLoginPrompt");
								if (o != null)
								{
									retVal = "True".Equals(o.ToString());
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							key.SetValue("DisableLoginPrompt", value.ToString());
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same "True"/"False" string encoding as DisableUpdateUI.
		/// </summary>
		public static bool DataDrillLiveProject
		{
			get
			{
				bool retVal = false;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("DataDrillLiveProject");
								if (o != null)
								{
									retVal = "True".Equals(o.ToString());
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							key.SetValue("DataDrillLiveProject", value.ToString());
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Stored under the value name RemoteServer, not the property name.
		/// </summary>
		public static bool LiveProjectRemoteServer
		{
			get
			{
				bool retVal = false;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("RemoteServer");
								if (o != null)
								{
									retVal = "True".Equals(o.ToString());
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							key.SetValue("RemoteServer", value.ToString());
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the value is absent. Assigning null throws in SetValue, as with
		/// CustomerTabName.
		/// </summary>
		public static string LiveProjectLicenseKey
		{
			get
			{
				string retVal = null;
				try
				{
					using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
					{
						using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", false))
						{
							if (key != null)
							{
								object o = key.GetValue("LiveProjectLicenseKey");
								if (o != null)
								{
									retVal = o.ToString();
								}
								key.Close();
							}
						}
					}
				}
				catch (Exception)
				{
				}
				return retVal;
			}
			set
			{
				using (RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine)
				{
					using (RegistryKey key = LocalMachine.OpenSubKey("SOFTWARE\\MelnoTia\\LiveProject", true))
					{
						if (key != null)
						{
							key.SetValue("LiveProjectLicenseKey", value);
							key.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when it rewrites the extension's default value. GetSubKey creates the
		/// extension key first when it is missing, and a newly created key has no default, so that
		/// case always registers. The registration check runs against the given classes key, not
		/// the merged HKCR view.
		/// </summary>
		private static bool RegisterFileAssociation(RegistryKey parentKey, string fileExt, bool force)
		{
			bool exists = false;
			RegistryKey key = GetSubKey(parentKey, fileExt, out exists);

			if (!IsFileTypeRegistered(parentKey, fileExt) || force)
			{
				// Deletes the per-user Explorer UserChoice key for the extension, because Explorer
				// gives that choice precedence over the class default. DeleteSubKey throws when
				// the key is absent or has subkeys, and the empty catch ignores that.
				ClearUserChoice(fileExt);
				key.SetValue(string.Empty, DocumentType);
				// The ProgID subkey under the extension is ensured in both branches, so
				// RemoveFileAssociation always finds something to delete.
				RegistryKey subkey = GetSubKey(key, DocumentType, out exists);
				subkey.Close();
				key.Close();
				return true;
			}
			else
			{
				RegistryKey subkey = GetSubKey(key, DocumentType, out exists);
				subkey.Close();
				key.Close();
				return false;
			}
		}

		private static void ClearUserChoice(string fileExt)
		{
			string keyName = string.Format(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\{0}\UserChoice", fileExt);
			try
			{
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(keyName);
			}
			catch
			{
			}
		}

		public static bool IsFileTypeRegistered(string fileExt)
		{
			string appName = null;
			return IsFileTypeRegistered(fileExt, ref appName);
		}

		public static bool IsFileTypeRegistered(RegistryKey classesRoot, string fileExt)
		{
			string appName = null;
			return IsFileTypeRegistered(classesRoot, fileExt, ref appName);
		}

		/// <summary>
		/// Registry.ClassesRoot is the merged view of per-user and machine classes, so a
		/// registration in either hive counts.
		/// </summary>
		public static bool IsFileTypeRegistered(string fileExt, ref string appName)
		{
			using (RegistryKey k = Microsoft.Win32.Registry.ClassesRoot)
			{
				return IsFileTypeRegistered(k, fileExt, ref appName);
			}
		}

		/// <summary>
		/// The result is true when the extension key has a default value that is not an empty
		/// string. A non-string default counts as registered. Any exception gives false.
		/// </summary>
		public static bool IsFileTypeRegistered(RegistryKey classesRoot, string fileExt, ref string appName)
		{
			try
			{
				RegistryKey fileKey = classesRoot.OpenSubKey(fileExt, false);
				if (fileKey == null)
				{
					return false;
				}
				else
				{
					object exeKey = fileKey.GetValue(string.Empty);
					bool retVal = (exeKey != null && (!(exeKey is string) || (string)exeKey != string.Empty));
					// The ref parameter also acts as a flag: null on entry skips the name lookup.
					// Callers must pass a non-null string, such as an empty one, to receive the
					// name.
					if (appName == null)
					{
						fileKey.Close();
						return retVal;
					}
					// Follows the ProgID to its class key and reads that key's default value. For
					// example, ".mpp" pointing to DocumentType yields the infoTip that
					// RegisterFileTypes stores there. If that default is absent, appName becomes
					// null.
					if (retVal && exeKey is string)
					{
						RegistryKey appKey = classesRoot.OpenSubKey((string)exeKey, false);
						if (appKey == null)
						{
							fileKey.Close();
							return retVal;
						}
						appName = (string)appKey.GetValue(string.Empty);
						appKey.Close();
					}
					fileKey.Close();
					return retVal;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Registers in the current user's classes.
		/// </summary>
		public static bool RegisterFileTypes(bool force, string fileAssociationHelper, string applicationToLaunch, string cmdlineFile, string executablePath, string infoTip)
		{
			return RegisterFileTypes(force, fileAssociationHelper, applicationToLaunch, cmdlineFile, executablePath, infoTip, false);
		}

		/// <summary>
		/// .lpx and .lpsec are registered only when they are unregistered, whatever the value of
		/// force, while .mpp, .mpt and .mpx honour force. The method then builds the ProgID key
		/// with its command, icon and description. The return value reports whether anything was
		/// changed, or whether force was given.
		/// </summary>
		public static bool RegisterFileTypes(bool force, string fileAssociationHelper, string applicationToLaunch, string cmdlineFile, string executablePath, string infoTip, bool localMachine)
		{
			bool modifications = false;

			bool exists = false;

			RegistryKey k = null;

			if (!localMachine)
			{
				k = Microsoft.Win32.Registry.CurrentUser;
			}
			else
			{
				k = Microsoft.Win32.Registry.LocalMachine;
			}

			// GetSubKey creates Software\Classes if it is missing, opened for writing. With
			// localMachine=true this needs write access to HKLM.
			RegistryKey softwareClassesKey = GetSubKey(k, @"Software\Classes", out exists);

			string fileExt = ".lpx";
			if (RegisterFileAssociation(softwareClassesKey, fileExt, false))
			{
				modifications = true;
			}

			fileExt = ".lpsec";
			if (RegisterFileAssociation(softwareClassesKey, fileExt, false))
			{
				modifications = true;
			}

			fileExt = ".mpp";
			if (RegisterFileAssociation(softwareClassesKey, fileExt, force))
			{
				modifications = true;
			}

			fileExt = ".mpt";
			if (RegisterFileAssociation(softwareClassesKey, fileExt, force))
			{
				modifications = true;
			}

			fileExt = ".mpx";
			if (RegisterFileAssociation(softwareClassesKey, fileExt, force))
			{
				modifications = true;
			}

			RegistryKey appKey = GetSubKey(softwareClassesKey, DocumentType, out exists);

			// A newly created ProgID key, or force, counts as a modification even if no value
			// below differs.
			modifications = modifications || !exists || force;

			if (!ValueExists(appKey, "DoNotOpenWith"))
			{
				appKey.SetValue("DoNotOpenWith", "");
			}

			string command;
			// The helper form is used only when both the helper and cmdlineFile are given. For
			// example, helper C:\h.exe, app C:\a.exe and cmdline c.txt give "C:\h.exe" "C:\a.exe"
			// "c.txt", each part quoted. Otherwise the command is just the quoted application
			// path.
			if (fileAssociationHelper != null && cmdlineFile != null)
			{
				command = string.Format(@"""{0}"" ""{1}"" ""{2}""", fileAssociationHelper, applicationToLaunch, cmdlineFile);
			}
			else
			{
				command = string.Format(@"""{0}""", applicationToLaunch);
			}

			RegistryKey shellKey = GetSubKey(appKey, "shell", out exists);

			RegistryKey openKey = GetSubKey(shellKey, "Open", out exists);

			RegistryKey commandKey = GetSubKey(openKey, "Command", out exists);

			if ((string)commandKey.GetValue(string.Empty) != command)
			{
				modifications = true;

				// Launch keeps the bare command. The default value gets a quoted %1 appended,
				// which the shell replaces with the opened file's path.
				commandKey.SetValue("Launch", command);

				command += " \"%1\"";

				commandKey.SetValue(string.Empty, command);
			}

			// DefaultIcon's default is set to executablePath, so the icon is taken from the
			// executable itself.
			RegistryKey defIconKey = GetSubKey(appKey, "DefaultIcon", out exists);
			if ((string)defIconKey.GetValue(string.Empty) != executablePath)
			{
				modifications = true;

				defIconKey.SetValue(string.Empty, executablePath);
			}

			// The ProgID's default value holds infoTip. This is what IsFileTypeRegistered reports
			// through appName.
			if ((string)appKey.GetValue(string.Empty) != infoTip)
			{
				modifications = true;

				appKey.SetValue(string.Empty, infoTip);
			}

			shellKey.Close();
			commandKey.Close();
			defIconKey.Close();
			appKey.Close();
			softwareClassesKey.Close();
			k.Close();

			return modifications;
		}

		/// <summary>
		/// Clears the extension's default value only when it names DocumentType, so associations
		/// that point to another program keep their target. It returns true whenever the extension
		/// key exists, even if nothing was removed, and false on any exception, such as a denied
		/// writable open.
		/// </summary>
		private static bool RemoveFileAssociation(RegistryKey parentKey, string fileExt)
		{
			try
			{
				RegistryKey key = parentKey.OpenSubKey(fileExt, true);
				if (key != null)
				{
					if ((string)key.GetValue(string.Empty) == DocumentType)
					{
						key.DeleteValue(string.Empty);
					}
					key.DeleteSubKey(DocumentType, false);
					key.Close();
					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		public static bool RemoveFileAssociations(bool fullRemove)
		{
			bool retVal = false;
			bool exists = false;
			RegistryKey top;

			// The current user's classes are processed without a try, so failures there reach the
			// caller.
			using (RegistryKey RootKey = Microsoft.Win32.Registry.CurrentUser)
			{
				top = GetSubKey(RootKey, @"Software\Classes", out exists);
				retVal = RemoveFileAssociations(fullRemove, top);
				top.Close();
			}
			using (RegistryKey RootKey = Microsoft.Win32.Registry.LocalMachine)
			{
				// Local-machine removal is wrapped so that a missing write access to HKLM does not
				// stop the method. The current-user result is still returned.
				try
				{
					top = GetSubKey(RootKey, @"Software\Classes", out exists);
					// The call stands on the left of the ||, so it runs even when retVal is
					// already true.
					retVal = RemoveFileAssociations(fullRemove, top) || retVal;
					top.Close();
				}
				catch
				{ }
			}

			return retVal;
		}

		/// <summary>
		/// fullRemove also removes .lpx and .lpsec and the whole ProgID tree. Otherwise only the
		/// Project-file extensions are detached. .mpd is handled here although RegisterFileTypes
		/// does not add it.
		/// </summary>
		public static bool RemoveFileAssociations(bool fullRemove, RegistryKey top)
		{
			bool retVal = false;
			string fileExt = ".lpx";
			if (fullRemove)
			{
				if (RemoveFileAssociation(top, fileExt))
				{
					retVal = true;
				}
				fileExt = ".lpsec";
				if (RemoveFileAssociation(top, fileExt))
				{
					retVal = true;
				}
			}

			fileExt = ".mpp";
			if (RemoveFileAssociation(top, fileExt))
			{
				retVal = true;
			}

			fileExt = ".mpt";
			if (RemoveFileAssociation(top, fileExt))
			{
				retVal = true;
			}

			fileExt = ".mpx";
			if (RemoveFileAssociation(top, fileExt))
			{
				retVal = true;
			}

			fileExt = ".mpd";
			if (RemoveFileAssociation(top, fileExt))
			{
				retVal = true;
			}

			if (fullRemove)
			{
				try
				{
					// DeleteSubKeyTree throws when the key is absent, and the empty catch ignores
					// that.
					top.DeleteSubKeyTree(DocumentType);
				}
				catch
				{
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns the full default command from the current user's classes, quotes and %1 suffix
		/// included, for example "C:\a.exe" "%1", not a bare path. It returns null when the value
		/// is absent or on any error, and does not consult the machine-wide registration.
		/// </summary>
		public static string GetExecutableLocation()
		{
			string retVal = null;
			bool exists = false;

			using (RegistryKey RootKey = Microsoft.Win32.Registry.CurrentUser)
			{
				try
				{
					RegistryKey top = GetSubKey(RootKey, @"Software\Classes", out exists);
					RegistryKey key = top.OpenSubKey(DocumentType);
					if (key != null)
					{
						RegistryKey subKey = key.OpenSubKey("shell\\Open\\Command");
						if (subKey != null)
						{
							object o = subKey.GetValue(string.Empty);
							if (o != null)
							{
								retVal = o.ToString();
							}
							subKey.Close();
						}
						key.Close();
					}
					top.Close();
				}
				catch
				{ }
			}
			return retVal;
		}

		/// <summary>
		/// Opens the key with writable=true so callers can set values, and creates it (including
		/// intermediate keys in a path) when it is absent. exists reports which case occurred. The
		/// caller owns the returned key and must close it.
		/// </summary>
		private static RegistryKey GetSubKey(RegistryKey parentKey, string keyName, out bool exists)
		{
			exists = true;
			RegistryKey subKey = parentKey.OpenSubKey(keyName, true);
			if (subKey == null)
			{
				subKey = parentKey.CreateSubKey(keyName);
				exists = false;
			}
			return subKey;
		}

		/// <summary>
		/// A linear scan of the value names with ordinal string equality. DoNotOpenWith is stored
		/// as an empty string, and this check finds it by its name.
		/// </summary>
		private static bool ValueExists(RegistryKey key, string valueName)
		{
			foreach (string name in key.GetValueNames())
			{
				if (name == valueName)
				{
					return true;
				}
			}
			return false;
		}
	}
}
