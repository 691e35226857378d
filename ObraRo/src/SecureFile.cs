/*
 * Stores a file's bytes together with an admin and a viewer password in a single encrypted file:
 * the instance is binary-serialized to memory and handed to EncryptionServices with the static
 * Key. Reads go through a path-keyed cache guarded by one lock, and both save paths write to disk
 * before updating that cache. Failures are logged and their message kept in the static
 * ErrorMessage, which later calls read or overwrite. Passwords are kept only as EncryptPassword
 * output and checked by comparing those outputs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ObraRo
{
	[Serializable]
	public class SecureFile
	{
		public const string SecureFileExtension = ".lpsec";
		/// <summary>
		/// Shared by all instances and threads; the path-based password checks throw an exception
		/// carrying it when a file cannot be loaded.
		/// </summary>
		public static string ErrorMessage = string.Empty;
		public static string Key = "YOUR_FILE_ENCRYPTION_KEY";

		private static object SecureFileCacheLock = new object();
		[NonSerialized]
		protected static Dictionary<string, SecureFile> SecureFileCache = new Dictionary<string, SecureFile>();

		protected string AdminPassword;
		protected string ParticipantPassword;
		protected byte[] fileData;

		/// <summary>
		/// Loads the file at path, replaces its data with the contents of source and writes it
		/// back; returns false if the file cannot be loaded, the admin password fails, or reading
		/// or writing fails.
		/// </summary>
		public static bool UpdateSecureFile(string adminPassword, string path, string source)
		{
			try
			{
				SecureFile secureFile = GetSecureFile(path);

				if (secureFile != null && secureFile.ValidateAdminPassword(adminPassword))
				{
					// The admin password was already checked above, so ReadFileData here reaches
					// its copy step.
					if (!secureFile.ReadFileData(adminPassword, source))
						return false;
					if (!Serialize(secureFile, path, Key))
						return false;

					lock (SecureFileCacheLock)
					{
						if (!SecureFileCache.ContainsKey(path))
						{
							SecureFileCache.Add(path, secureFile);
						}
						else
						{
							SecureFileCache[path] = secureFile;
						}
					}
				}
				else
					return false;

			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				ErrorMessage = x.Message;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes the given instance to path after checking the admin password against that
		/// instance, not against any file already there.
		/// </summary>
		public static bool SaveSecureFile(string adminPassword, string path, SecureFile secureFile)
		{
			try
			{
				if (secureFile.ValidateAdminPassword(adminPassword))
				{
					if (!Serialize(secureFile, path, Key))
						return false;

					lock (SecureFileCacheLock)
					{
						if (!SecureFileCache.ContainsKey(path))
						{
							SecureFileCache.Add(path, secureFile);
						}
						else
						{
							SecureFileCache[path] = secureFile;
						}
					}
				}
				else
					return false;

			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				ErrorMessage = x.Message;
				return false;
			}

			return true;
		}

		public static SecureFile GetSecureFile(string path)
		{
			return GetSecureFile(path, false);
		}

		public static SecureFile GetSecureFile(string path, bool force)
		{
			SecureFile secureFile = null;
			try
			{
				lock (SecureFileCacheLock)
				{
					// With force, the file is read from disk even when cached; without it, a
					// cached instance is returned as is.
					if (!force && SecureFileCache.ContainsKey(path))
					{
						secureFile = SecureFileCache[path];
					}
					else
					{
						try
						{
							secureFile = Deserialize(path, Key);
							// Deserialize returns null rather than throwing, so a failed load
							// leaves the cache untouched and null is returned.
							if (secureFile != null)
							{
								if (SecureFileCache.ContainsKey(path))
								{
									SecureFileCache[path] = secureFile;
								}
								else
								{
									SecureFileCache.Add(path, secureFile);
								}
							}
						}
						catch (Exception x)
						{
							// Falls back to the cached copy if one exists; otherwise the exception
							// is rethrown to the outer catch, which logs it and returns null.
							if (SecureFileCache.ContainsKey(path))
							{
								secureFile = SecureFileCache[path];
							}
							if (secureFile == null)
							{
								throw x;
							}
						}
					}
				}
			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				ErrorMessage = x.Message;
			}

			return secureFile;
		}

		public static bool ValidateParticipantPassword(string path, string password)
		{
			SecureFile secureFile = GetSecureFile(path);
			if (secureFile == null)
			{
				throw new Exception(ErrorMessage);
			}

			return secureFile.ValidateParticipantPassword(password);
		}

		public static bool ValidateAdminPassword(string path, string password)
		{
			SecureFile secureFile = GetSecureFile(path);
			if (secureFile == null)
			{
				throw new Exception(ErrorMessage);
			}

			return secureFile.ValidateAdminPassword(password);
		}

		public static bool IsSecureFileExtension(string extension)
		{
			// Matches case-insensitively, so ".LPSEC" counts too.
			return extension != null && extension.Equals(SecureFileExtension, StringComparison.CurrentCultureIgnoreCase);
		}

		public static bool IsSecureFile(string filename)
		{
			return IsSecureFileExtension(Path.GetExtension(filename));
		}

		public static string GetFilename(string filename)
		{
			string fileExtension = Path.GetExtension(filename);

			if (IsSecureFileExtension(fileExtension))
			{
				// For example, "plan.mpp.lpsec" becomes "plan.mpp"; other names are returned
				// unchanged.
				return filename.Substring(0, filename.Length - fileExtension.Length);
			}
			else
			{
				return filename;
			}
		}

		protected static bool Serialize(SecureFile instance, string output, string key)
		{
			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Serialize(ms, instance);
					EncryptionServices.EncryptToFile(ms, output, key);
				}
			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				ErrorMessage = x.Message;
				return false;
			}

			return true;
		}

		protected static SecureFile Deserialize(string input, string key)
		{
			SecureFile secureFile = null;
			try
			{
				using (MemoryStream ms = new MemoryStream(EncryptionServices.DecryptFromFile(input, key)))
				{
					BinaryFormatter formatter = new BinaryFormatter();
					// The binder limits what types the stream may contain; a rejected type makes
					// this method log the error and return null.
					formatter.Binder = new SecureFileBinder();
					secureFile = (SecureFile)formatter.Deserialize(ms);
				}
			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				ErrorMessage = x.Message;
			}

			return secureFile;
		}

        public byte[] GetFileData(string password)
        {
            if (ValidateParticipantPassword(password))
                return fileData;

            return null;
        }

		public bool UpdateParticipantPassword(string adminPassword, string password)
		{
			if (ValidateAdminPassword(adminPassword))
			{
				// Compared in encrypted form, so EncryptPassword must map the same input to the
				// same output.
				string encryptedPassword = EncryptionServices.EncryptPassword(password);
				if (encryptedPassword == AdminPassword)
				{
					ErrorMessage = "Administrator and viewer passwords must be different.";
					return false;
				}
				ParticipantPassword = encryptedPassword;
				return true;
			}

			ErrorMessage = "Invalid password.";
			return false;
		}

		public bool UpdateAdminPassword(string adminPassword, string password)
		{
			if (ValidateAdminPassword(adminPassword))
			{
				string encryptedPassword = EncryptionServices.EncryptPassword(password);
				if (encryptedPassword == ParticipantPassword)
				{
					ErrorMessage = "Administrator and viewer passwords must be different.";
					return false;
				}
				AdminPassword = encryptedPassword;
				return true;
			}

			ErrorMessage = "Invalid password.";
			return false;
		}

		public bool ValidateParticipantPassword(string password)
		{
			// An empty stored viewer password lets any input pass; otherwise a non-empty password
			// passes if it matches either the viewer or the admin password.
			return (
				string.IsNullOrEmpty(ParticipantPassword) // empty empty password
				|| !string.IsNullOrEmpty(password)
					&& (EncryptionServices.EncryptPassword(password) == ParticipantPassword
						|| EncryptionServices.EncryptPassword(password) == AdminPassword)
				);
		}

		public bool ValidateAdminPassword(string password)
		{
            // An empty stored admin password lets any input pass, including null.
            return string.IsNullOrEmpty(AdminPassword)
                || !string.IsNullOrEmpty(password)
                    && EncryptionServices.EncryptPassword(password) == AdminPassword;
		}

		public bool ReadFileData(string adminPassword, string filename)
		{
			try
			{
				if (ValidateAdminPassword(adminPassword))
				{
					string tempFile = IOServices.GetTempFileName();
					// Copy to bypass blocked filenames
					File.Copy(filename, tempFile, true);

					using (FileStream fs = new FileStream(tempFile, FileMode.Open, FileAccess.Read))
					{
						// Reads the whole file into memory, replacing any previous data.
						fileData = new byte[fs.Length];
						fs.Read(fileData, 0, (int)fs.Length);
					}

					IOServices.DeleteFileSafe(tempFile);
				}
			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				ErrorMessage = x.Message;
				return false;
			}

			return true;
		}

		public bool WriteFileData(string adminPassword, string filename)
		{
			if (fileData == null || fileData.Length == 0)
				return false;

			try
			{
				if (ValidateAdminPassword(adminPassword))
				{
					// FileMode.Create overwrites an existing file at filename.
					using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite))
					{
						fs.Write(fileData, 0, fileData.Length);
					}
				}
			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				ErrorMessage = x.Message;
				return false;
			}

			return true;
		}

		private sealed class SecureFileBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Looks the type up by name in SecureFile's assembly first, then by
				// assembly-qualified name; only SecureFile and its subclasses, plus List<string>
				// for SecureProjectFile's column lists, are allowed.
				Type type = typeof(SecureFile).Assembly.GetType(typeName) ?? Type.GetType(typeName + ", " + assemblyName, false);
				if (type != null && (typeof(SecureFile).IsAssignableFrom(type) || type == typeof(List<string>)))
					return type;

				throw new SerializationException("Unexpected type in secure file: " + typeName);
			}
		}
	}
}
