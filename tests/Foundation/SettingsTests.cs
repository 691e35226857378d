using System;
using System.Collections;
using System.Reflection;
using DashBoard.Properties;
using Xunit;

namespace Tests.Foundation
{
    [Collection("DashBoard settings")]
    public class SettingsTests
    {
        // As Program.Main and the controller use them: reload, upgrade once, change, save, load again.
        [Fact]
        public void SettingsLoadUpgradeAndSave()
        {
            Settings settings = Settings.Default;
            settings.Reload();
            if (settings.CallUpgrade)
            {
                settings.Upgrade();
                settings.CallUpgrade = false;
            }
            int uses = settings.NumberOfFreeUses + 1;
            settings.NumberOfFreeUses = uses;
            settings.ProjectOrganizer = new ArrayList { "filter" };
            settings.Save();

            Settings loaded = new Settings();
            Assert.False(loaded.CallUpgrade);
            Assert.Equal(uses, loaded.NumberOfFreeUses);
            Assert.Equal("filter", loaded.ProjectOrganizer[0]);
        }

        // Every declared setting converts its default to its type (a bad default throws on read).
        [Fact]
        public void EverySettingReadsItsDefault()
        {
            Settings fresh = new Settings();
            foreach (PropertyInfo property in typeof(Settings).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                property.GetValue(fresh, null);
            }
            Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 128), fresh.TaskInProgressColor);
        }
    }
}
