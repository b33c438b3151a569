using System;
using System.Windows.Forms;
using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    public class DialogTests
    {
        [Fact]
        public void RatioIsTypedAsWidthAndHeight()
        {
            using (var f = new FormRatio())
            {
                int changed = 0;
                f.RatioChanged += (s, e) => changed++;
                f.Controls["textBoxWidth"].Text = "16";
                f.Controls["textBoxHeight"].Text = "9";
                Assert.Equal(16.0 / 9.0, f.Ratio);
                f.Controls["textBoxHeight"].Text = "0"; // not a size: ignored
                Assert.Equal(9, f.RatioHeight);
                Assert.Equal(1, changed);
            }
        }

        [Fact]
        public void LevelMaxNeverFallsBelowMin()
        {
            using (var f = new FormLevel())
            {
                f.SetLevel(100, 50);
                Assert.Equal(new[] { 100, 100 }, new[] { f.LevelMin, f.LevelMax });
                f.SetLevel(-5, 300);
                Assert.Equal(new[] { 0, 255 }, new[] { f.LevelMin, f.LevelMax });
            }
        }

        [Fact]
        public void ColorBalanceStaysWithinHalfToDouble()
        {
            using (var f = new FormColorBalance())
            {
                int changed = 0;
                f.Changed += (s, e) => changed++;
                f.SetBalance(0, 3);
                f.SetBalance(2, -0.5);
                Assert.Equal(new[] { 1.0, 0.0, -0.5 }, new[] { f.ColorBalanceR, f.ColorBalanceG, f.ColorBalanceB });
                f.SetBalance(0, 1);
                Assert.Equal(2, changed);
            }
        }

        [Fact]
        public void FnameFilterRefusesAnInvalidRegexAndEditsInPlace()
        {
            var setting = new FnameFilterSetting();
            setting.Push("raw", @"\.raw$");
            using (var f = new FormFnameFilter { FilterSetting = setting })
            {
                Assert.Throws<ControlException>(() => f.SetFilter("bad", "[a-"));
                Assert.Single(setting.Items);
                f.FilterIndex = 0;
                f.SetFilter("raw2", @"\.nef$");
                Assert.Equal("raw2", setting.Items[0].Name);
                Assert.True(setting.Items[0].CompiledRegex.IsMatch("a.NEF"));
            }
        }
    }
}
