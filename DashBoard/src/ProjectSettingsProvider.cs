/*
 * Holds one process-wide map from project key to ProjectSettings and writes the whole map to a
 * single isolated storage file. Local projects are keyed by file name and server projects by
 * "server:" plus the resource ID. Both kinds share one dictionary that ignores case by the current
 * culture. GetProjectSettings creates settings on first request, so every later lookup returns the
 * same shared object, which callers change in place. SaveSettings stamps that object and rewrites
 * the file, and Restore replaces the map from the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Keeps the settings of each project: local plans by file name, server plans by resource ID.
    /// A project seen for the first time gets new settings with the default edit rules. All
    /// settings are kept in one isolated storage file (Store/Restore), each as the XML
    /// ProjectSettings.SerializeToString writes.
    /// </summary>
    public class ProjectSettingsProvider
    {
        private const string StorageFilename = "ProjectSettings.settings";

        /// <summary>
        /// Store and Restore are static and work only on this instance's map.
        /// </summary>
        private static ProjectSettingsProvider instance = new ProjectSettingsProvider();
        public static ProjectSettingsProvider Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// This lock guards the dictionary only, not the ProjectSettings objects handed out.
        /// </summary>
        private object settingsLock = new object();
        /// <summary>
        /// With this comparer, "C:\Plan.mpp" and "c:\plan.mpp" share one settings object.
        /// </summary>
        private Dictionary<string, ProjectSettings> settings = new Dictionary<string, ProjectSettings>(StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// For example, 42 becomes "server:42".
        /// </summary>
        private static string GetKey(uint resourceID)
        {
            return "server:" + resourceID.ToString();
        }

        public ProjectSettings GetProjectSettings(string fileName)
        {
            // A null name and an empty name share one entry.
            if (fileName == null) fileName = string.Empty;
            lock (settingsLock)
            {
                ProjectSettings projectSettings;
                // The lookup and the insert happen under one lock, so two threads cannot both
                // create settings for the same key.
                if (!settings.TryGetValue(fileName, out projectSettings))
                {
                    projectSettings = new ProjectSettings();
                    ProjectSettings.AddDefaultRules(projectSettings);
                    settings.Add(fileName, projectSettings);
                }
                return projectSettings;
            }
        }

        public ProjectSettings LoadSettings(uint resourceID)
        {
            return GetProjectSettings(GetKey(resourceID));
        }

        /// <summary>
        /// Stamps the settings as changed now and writes every project's settings.
        /// </summary>
        public void SaveSettings(string fileName)
        {
            GetProjectSettings(fileName).Modified = DateTime.UtcNow;
            // Store writes every project, not just the one stamped here.
            Store();
        }

        public void SaveSettings(uint resourceID)
        {
            SaveSettings(GetKey(resourceID));
        }

        public static void Store()
        {
            try
            {
                using (FileStream stream = IOServices.GetIsolatedStorageFile(StorageFilename))
                {
                    // Truncating first keeps a shorter new document from leaving old bytes at the
                    // end of the file.
                    stream.SetLength(0);
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = doc.CreateElement("ProjectSettingsList");
                    doc.AppendChild(root);
                    // The lock is held only while the XML is built, and the file is written after
                    // it is released.
                    lock (instance.settingsLock)
                    {
                        foreach (KeyValuePair<string, ProjectSettings> entry in instance.settings)
                        {
                            XmlElement project = doc.CreateElement("Project");
                            project.SetAttribute("key", entry.Key);
                            // The serialized settings become escaped text content, not nested
                            // elements.
                            project.InnerText = ProjectSettings.SerializeToString(entry.Value);
                            root.AppendChild(project);
                        }
                    }
                    doc.Save(stream);
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        public static void Restore()
        {
            try
            {
                using (FileStream stream = IOServices.GetIsolatedStorageFile(StorageFilename))
                {
                    // An empty file, as on first use, leaves the current map as it is.
                    if (stream.Length == 0) return;
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTD references in the file are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.Load(stream);
                    lock (instance.settingsLock)
                    {
                        // Clearing drops keys that are not in the file, and objects returned
                        // earlier are no longer in the map.
                        instance.settings.Clear();
                        foreach (XmlElement project in doc.DocumentElement.GetElementsByTagName("Project"))
                        {
                            try
                            {
                                // The indexer lets a later duplicate key overwrite an earlier one.
                                // A bad entry is logged and skipped, and the rest still load.
                                instance.settings[project.GetAttribute("key")] = ProjectSettings.DeserializeFromString(project.InnerText);
                            }
                            catch (Exception e)
                            {
                                Logging.Log(e);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures in reading or parsing the whole file are only logged. A failure before
                // Clear leaves the map unchanged.
                Logging.Log(e);
            }
        }
    }
}
