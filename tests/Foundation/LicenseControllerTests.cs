using System;
using DashBoard;
using DashBoard.Properties;
using Xunit;

namespace Tests.Foundation
{
    [Collection("DashBoard settings")]
    public class LicenseControllerTests : IDisposable
    {
        Settings settings = Settings.Default;

        public LicenseControllerTests()
        {
            settings.Reset();
        }

        public void Dispose()
        {
            settings.Reload();
        }

        // The task-limit rule of the project viewer (MonitorControlProject2.2), fed as
        // DashboardController sets it at startup.
        bool TaskLimitApplies()
        {
            return !LicenseController.IsBasicViewer() && !LicenseController.IsPremium() && !settings.PremiumFeatureGrandfatherFlag
                && settings.LimitNumberOfTasksForFree;
        }

        [Fact]
        public void PlainStartIsTheFreeViewerWithTheTaskLimit()
        {
            settings.LimitNumberOfTasksForFree = !LicenseController.IsLastInstalledVersionOlderThan("4.4.5.0");

            Assert.True(TaskLimitApplies());
            Assert.Equal("LiveProject Free Viewer", LicenseController.GetLicenseTypeString());
        }

        [Fact]
        public void UpgradeFromBefore445KeepsNoTaskLimit()
        {
            settings.LastInstalledVersion = "4.4.0.0";
            settings.LimitNumberOfTasksForFree = !LicenseController.IsLastInstalledVersionOlderThan("4.4.5.0");

            Assert.False(TaskLimitApplies());
        }

        [Fact]
        public void TrialExpiryTurnsPremiumOff()
        {
            settings.PremiumViewerTrialEnabled = true;
            settings.PremiumViewerTrialExpirationDate = DateTime.Today;
            Assert.True(LicenseController.IsPremium());
            Assert.True(LicenseController.IsPremiumViewerTrial());

            settings.PremiumViewerTrialExpirationDate = DateTime.Today.AddDays(-1);
            Assert.False(LicenseController.IsPremium());
            Assert.False(LicenseController.IsPremiumViewerTrial());
        }

        [Fact]
        public void RegisteredIsPremiumUntilTheServiceRefuses()
        {
            settings.Registered = true;
            Assert.True(LicenseController.IsPremium());
            Assert.Equal("LiveProject Premium Viewer", LicenseController.GetLicenseTypeString(true));

            Assert.True(LicenseController.CheckSupport());
            Assert.False(settings.Registered);
            Assert.False(LicenseController.IsPremium());
        }
    }
}
