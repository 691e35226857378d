/*
 * Checks a downloaded manifest for a newer LiveProject release and, when one is found, asks the
 * user whether to exit and download it. IsUpdateAvailable runs the flow. It first calls
 * IsNewVersionAvailable, which downloads the manifest to a temp file and compares its version with
 * the running assembly and any skipped release. It then calls ConfirmManualUpdate, which shows the
 * prompt and may record a skipped release. Exceptions are logged and turned into a false result.
 */
using System;
using System.Net;
using System.Windows.Forms;
using ObraRo;
using DashBoard.Properties;
using System.Xml;


namespace DashBoard
{
    class LiveProjectUpdate
    {
        /// <summary>
        /// Returns true whenever a newer version was reported, whether or not the user accepted it.
        /// exit is set to true only after the download process has been launched, which tells the
        /// caller to close. An exception is logged and yields false.
        /// </summary>
        public static bool IsUpdateAvailable(ref bool exit)
        {
            try
            {
                exit = false;
                string version = string.Empty;
                if (IsNewVersionAvailable(ref version))
                {
                    if (ConfirmManualUpdate(version))
                    {
                        ProcessServices.LaunchProcess(Settings.Default.LiveProjectMSIDownload);
                        exit = true;
                    }

                    return true;
                }
            }
            catch (Exception ex) 
            {
                Logging.Log(ex);
            }
            return false;
        }

        /// <summary>
        /// version receives the manifest's assemblyIdentity version. The result is false when the
        /// download, load or parse fails, when the offered version is at or below the last skipped
        /// release, or when it is not greater than the running build.
        /// </summary>
        public static bool IsNewVersionAvailable(ref string version)
        {
            try
            {
                string tempFile = IOServices.GetTempFileName();

                using (WebClient client = new WebClient())
                {
                    try
                    {
                        client.Proxy = LiveProjectProxy.Proxy;
                        client.DownloadFile(Settings.Default.LiveProjectUpdateLocation, tempFile);
                        XmlDocument xmlDoc = new XmlDocument();
                        // The load counts as successful when LoadXMLDoc returns null.
                        if (XmlServices.LoadXMLDoc(tempFile, true, ref xmlDoc) == null)
                        {
                            XmlNodeList list = xmlDoc.GetElementsByTagName("assemblyIdentity");
                            // Only the first element is used, because this branch returns from
                            // inside the loop.
                            foreach (XmlElement element in list)
                            {
                                version = element.GetAttribute("version");
                                if (version != null)
                                {
                                    // The temp file is deleted here because returning from inside
                                    // the loop skips the deletion after the using block.
                                    IOServices.DeleteFileSafe(tempFile);
                                    Version newVersion = new Version(version);
                                    Logging.Log("New version = " + version);
                                    Version buildVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                                    Logging.Log(buildVersion.ToString());
                                    // Check to see if the user wishes to skip this version.
                                    if (!string.IsNullOrEmpty(global::DashBoard.Properties.Settings.Default.LastSkippedRelease))
                                    {
                                        Version lastSkipped = new Version(global::DashBoard.Properties.Settings.Default.LastSkippedRelease);
                                        // Example: if 2.1 was skipped, an offered 2.1 or 2.0 is
                                        // suppressed, while 2.2 goes on to the build comparison.
                                        if (newVersion.CompareTo(lastSkipped) <= 0)
                                        {
                                            Logging.Log("User has skipped this version.");
                                            return false;
                                        }
                                    }
                                    return buildVersion.CompareTo(newVersion) < 0;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures during the download or parse are logged here so that the temp
                        // file below is still deleted.
                        Logging.Log("Failed to check for update.");
                        Logging.Log(ex);
                    }
                }

                IOServices.DeleteFileSafe(tempFile);
            }
            catch (Exception ex) 
            {
                Logging.Log(ex);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK. Any other result returns false and, if
        /// SkipRelease is set, stores this version so that later checks suppress it and anything
        /// older.
        /// </summary>
        static bool ConfirmManualUpdate(string version)
        {
            bool ret = true;
            using (UpdatePromptDialog dlg = new UpdatePromptDialog())
            {
                dlg.Prompt = "LiveProject version " + version + " is now available." + Environment.NewLine + Environment.NewLine +
                             "Click OK to exit LiveProject and download the latest version." + Environment.NewLine + Environment.NewLine +
                             "Or to download the update later, go to " + Settings.Default.LiveProjectUpdatePage + ".";

                DialogResult response = dlg.ShowDialog();

                if (response != DialogResult.OK)
                {
                    Logging.Log("User declined an update: " + version);
                    // Has the user elected to never prompt them for this version again?
                    if (dlg.SkipRelease)
                    {
                        Logging.Log("User wishes to skip this release.");
                        global::DashBoard.Properties.Settings.Default.LastSkippedRelease = version;
                    }
                    ret = false;
                }
            }
            return ret;
        }
    }
}
