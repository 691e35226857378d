/*
 * Holds a static Icon, null until assigned, and one shared Instance created when the type loads.
 */
using System.Drawing;

namespace ExplorerControlLibrary
{
    public class ConfigurationSettings
    {
        public static Icon Icon;

        public static ConfigurationSettings Instance = new ConfigurationSettings();

        public ConfigurationSettings()
        {
        }
    }
}
