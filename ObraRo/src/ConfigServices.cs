/*
 * Reads and writes appSettings values in .NET configuration files, opened either from an explicit
 * config file path or from an executable's path. Each overload narrows the input one step: path to
 * Configuration, Configuration to AppSettingsSection, and section to a single key. Only the
 * exe-path setter calls Save. Callers that pass a Configuration themselves must save it to persist
 * changes.
 */
using System.Configuration;

namespace ObraRo
{
    public static class ConfigServices
    {
        public static Configuration GetAppConfigByConfig(string configPath)
        {
            // ConfigurationUserLevel.None opens the mapped file as the application-level
            // configuration, with no per-user roaming or local layer merged in.
            return ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = configPath }, ConfigurationUserLevel.None); ;
        }

        public static Configuration GetAppConfigByExe(string exePath)
        {
            // OpenExeConfiguration(string) looks for the configuration file that sits beside the
            // given executable path.
            return ConfigurationManager.OpenExeConfiguration(exePath);
        }

        public static AppSettingsSection GetAppSettings(Configuration config)
        {
            return config.AppSettings;
        }

        public static string GetAppSetting(string exePath, string settingName)
        {
            string result = null;
            // Each call reopens the file, so values written since the last Save are seen but
            // unsaved in-memory edits elsewhere are not.
            Configuration config = GetAppConfigByExe(exePath);
            if (config != null)
                return GetAppSetting(config, settingName);
            return result;
        }

        public static string GetAppSetting(Configuration config, string settingName)
        {
            string result = null;
            AppSettingsSection appSettings = GetAppSettings(config);
            if (appSettings != null)
            {
                result = GetAppSetting(appSettings, settingName);
            }
            return result;
        }

        public static string GetAppSetting(AppSettingsSection appSettings, string settingName)
        {
            // A missing key yields a null element, and null is then returned.
            KeyValueConfigurationElement element = appSettings.Settings[settingName];
            return element != null ? element.Value : null;
        }

        /// <summary>
        /// Returns true only after the change has been written back to disk. It returns false when
        /// no configuration or appSettings section was obtained.
        /// </summary>
        public static bool SetAppSetting(string exePath, string settingName, string value)
        {
            Configuration config = GetAppConfigByExe(exePath);
            if (config != null && SetAppSetting(config, settingName, value))
            {
                // Without Save the new value would exist only in this Configuration object and be
                // lost when it goes out of scope.
                config.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes the value in memory only and does not save. The result is false only when the
        /// appSettings section is null.
        /// </summary>
        public static bool SetAppSetting(Configuration config, string settingName, string value)
        {
            AppSettingsSection appSettings = GetAppSettings(config);
            if (appSettings != null)
            {
                SetAppSetting(appSettings, settingName, value);
                return true;
            }
            return false;
        }

        public static void SetAppSetting(AppSettingsSection appSettings, string settingName, string value)
        {
            // Only updates an entry that already exists. No new key is added here, so the key must
            // already be present in the file.
            appSettings.Settings[settingName].Value = value;
        }
    }
}
