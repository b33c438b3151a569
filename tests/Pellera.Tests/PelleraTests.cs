using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELLERO;
using Pellera.Properties;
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

        [Fact]
        public void RandomPageEffectPicksTheBasicEffectsAndWithTheExtendedOnesTheAdvancedToo()
        {
            // LayoutMotionManager picks 1 + Next(bound - Random), i.e. Random + 1 .. bound.
            for (var pe = PageEffect.Random + 1; pe <= PageEffect.RandomBasic; pe++)
                Assert.False(PageEffectUtil.IsAdvanced(pe));
            for (var pe = PageEffect.RandomBasic + 1; pe <= PageEffect.RandomAdvanced; pe++)
                Assert.True(PageEffectUtil.IsAdvanced(pe));
            Assert.True(PageEffectUtil.IsAdvanced(PageEffect.RandomBasic + 1));
            Assert.False(PageEffectUtil.IsAdvanced(PageEffect.RandomAdvanced + 1));
            Assert.True(PageEffect.RandomAdvanced < PageEffect.None);
        }

        [Fact]
        public void SortMenuItemsCarryTheSortTypeTheirTextNames()
        {
            var items = UI.CreateSortMenuItems().OfType<ToolStripRadioButtonMenuItem>().ToArray();
            Assert.Equal(11, items.Length); // SortCommand accepts 0 to 10
            for (int i = 0; i < items.Length; i++)
            {
                var type = (SortType)(int)items[i].Tag;
                Assert.Equal(i, (int)type);
                Assert.Equal(Resources.ResourceManager.GetString("StringSortType" + type), items[i].Text);
            }
        }

        [Fact]
        public void FileNameFiltersIgnoreCaseAndABadPatternIsRefused()
        {
            Regex skip = UI.CreateRegex(Default.SkipArchiveFnameRegex);
            Assert.True(skip.IsMatch("THUMBS.DB"));
            Assert.False(skip.IsMatch("photo.jpg"));
            Assert.Throws<ArgumentException>(() => UI.CreateRegex("(*"));

            var images = new Regex(global::UI.FileTypeManagerImages.FilterRegex, RegexOptions.IgnoreCase);
            Assert.True(images.IsMatch("a.JPEG") && images.IsMatch("b.tif"));
            Assert.False(images.IsMatch("c.zip") || images.IsMatch("jpg.txt"));
        }
    }
}
