using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    public class PelleraTests
    {
        [Fact]
        public void LicenceGateRefusesTheExtendedFeaturesOnceTheTrialIsOverWithoutAKey()
        {
            var pm = ProductManager.Get;
            int days = AppInfo.TestDays;
            try
            {
                // A new trial: the test run has its own temp and config folders (the test project's).
                PeriodManager.Get.Init(Settings.Get);
                AppInfo.TestDays = 30;
                Assert.True(pm.CanDesign());

                AppInfo.TestDays = -1; // the trial period has run out
                Assert.False(RegistManager.Get.Registered);
                Assert.False(pm.CanDesign() || pm.CanMargin() || pm.CanContextMenu() || pm.CanOptimize()
                    || pm.CanActionPeriod() || pm.CanMaxHistory() || pm.CanAdvancedLayoutMotion());
                Assert.True(pm.ShowAd());
            }
            finally
            {
                AppInfo.TestDays = days;
            }
        }
    }
}
