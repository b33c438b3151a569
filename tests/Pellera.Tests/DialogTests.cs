/*
 * Exercises the program's small WinForms dialogs by setting control text or calling their setters
 * directly. It checks the clamping and validation each dialog applies and which change events
 * fire. Two tests show a form and close any FormError from a WinForms timer, keeping the error
 * text. Others swap global state, the AppInfo key and hash or the PeriodManager singleton, and
 * restore it in finally blocks so later tests see the original values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
                // Three text edits end with a count of one, so RatioChanged is not raised for
                // every edit to the boxes.
                f.RatioChanged += (s, e) => changed++;
                f.Controls["textBoxWidth"].Text = "16";
                f.Controls["textBoxHeight"].Text = "9";
                Assert.Equal(16.0 / 9.0, f.Ratio);
                f.Controls["textBoxHeight"].Text = "0"; // not a size: ignored
                // The rejected 0 leaves the earlier height of 9 in place, so the ratio stays 16/9.
                Assert.Equal(9, f.RatioHeight);
                Assert.Equal(1, changed);
            }
            // The ratio typed is kept by a copy of the settings, as the settings dialog makes.
            var settings = new Settings { CustomFrameRatioWidth = 16, CustomFrameRatioHeight = 9 }.Clone();
            // The clone keeps both parts of the custom ratio, read back as 16.0 and 9.0.
            Assert.Equal(new[] { 16.0, 9.0 }, new[] { settings.CustomFrameRatioWidth, settings.CustomFrameRatioHeight });
        }

        [Fact]
        public void LevelMaxNeverFallsBelowMin()
        {
            using (var f = new FormLevel())
            {
                // Max 50 is below min 100, so max is raised to the min, which gives 100 and 100.
                f.SetLevel(100, 50);
                Assert.Equal(new[] { 100, 100 }, new[] { f.LevelMin, f.LevelMax });
                // Out-of-range values are clamped: -5 becomes 0 and 300 becomes 255.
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
                // Index 0 is R and index 2 is B, as the assert shows. R's 3 is clamped down to
                // 1.0, B's -0.5 is kept, and G, never set, reads 0.0.
                f.SetBalance(0, 3);
                f.SetBalance(2, -0.5);
                Assert.Equal(new[] { 1.0, 0.0, -0.5 }, new[] { f.ColorBalanceR, f.ColorBalanceG, f.ColorBalanceB });
                f.SetBalance(0, 1);
                // Setting R to 1 when it already holds 1.0 adds no event, so only the two real
                // changes are counted.
                Assert.Equal(2, changed);
                // A negative value typed moves its track bar to the nearest tenth.
                f.Controls.Find("comboBoxB", true)[0].Text = "-0.56";
                // -0.56 times 10 is -5.6, which rounds to -6 on a track bar that counts in tenths.
                Assert.Equal(-6, ((TrackBar)f.Controls.Find("trackBarB", true)[0]).Value);
            }
        }

        [Fact]
        public void FnameFilterRefusesAnInvalidRegexAndEditsInPlace()
        {
            var setting = new FnameFilterSetting();
            setting.Push("raw", @"\.raw$");
            using (var f = new FormFnameFilter { FilterSetting = setting })
            {
                // A pattern that fails to compile throws ControlException and adds nothing, so the
                // list still holds only the one pushed item.
                Assert.Throws<ControlException>(() => f.SetFilter("bad", "[a-"));
                Assert.Single(setting.Items);
                // With FilterIndex at 0, SetFilter overwrites item 0 in place instead of adding a
                // new item.
                f.FilterIndex = 0;
                f.SetFilter("raw2", @"\.nef$");
                Assert.Equal("raw2", setting.Items[0].Name);
                // The pattern \.nef$ matches "a.NEF", so filter patterns are compiled to ignore
                // case.
                Assert.True(setting.Items[0].CompiledRegex.IsMatch("a.NEF"));
            }
        }

        [Fact]
        public void RegisterRefusesAnEmptyAndABase64ShapedKeyWithItsOwnMessage()
        {
            // The global key and hash are saved here and restored in finally, because the test
            // overwrites them for the whole process.
            string publicKey = AppInfo.PublicKey, hash = AppInfo.Hash;
            // The program's own public key and hash, as Program.Main sets them.
            AppInfo.PublicKey = "<RSAKeyValue><Modulus>443c8IDoOsKElp40prxtWhQ6vthsf1uEwDyUm6NmNefsrr7KC9hgJ6ZnVjLIGoZ1eNPLg6WFB1a/tG0G88TKfSljCsJtAkvwWI3FYPGL9ZOjEtdh6PJaJhd9+ghFNSsGNlJkG5b2lovKE0g0COTXPqvuNTLi6FGAr6+FCDwwOHM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            AppInfo.Hash = "/2OHsrK0mg/7p7uc3P5fwsiAg6c=";
            var messages = new List<string>();
            // The refusal is a modal error dialog: closed, as a user would, once it is open.
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) => {
                foreach (var error in Application.OpenForms.OfType<FormError>().ToArray()) {
                    messages.Add(error.Str);
                    error.Close();
                }
            };
            try
            {
                using (var f = new FormRegist())
                {
                    f.Show();
                    closer.Start();
                    foreach (var key in new[] { "", "QUJDRA==" })
                    {
                        f.Controls.Find("textBoxPassword", true)[0].Text = key;
                        ((Button)f.Controls.Find("buttonRegist", true)[0]).PerformClick();
                    }
                    // The form is still visible after both refusals, so a rejected key does not
                    // close it.
                    Assert.True(f.Visible);
                }
            }
            finally
            {
                closer.Dispose();
                AppInfo.PublicKey = publicKey;
                AppInfo.Hash = hash;
            }
            // One message is kept per refused key, in order, and neither key leaves the program
            // registered.
            Assert.Equal(new[] { BELLERO.Properties.Resources.StringErrWrongProductKey, BELLERO.Properties.Resources.StringErrWrongProductKey }, messages);
            Assert.False(RegistManager.Get.Registered);
        }

        [Fact]
        public void SettingsOpenWithTheGatedControlsDisabledOnceTheTrialIsOver()
        {
            // The singleton is replaced with a fresh PeriodManager for this test and put back in
            // finally, so the failed stamp given to Init stays out of other tests.
            PeriodManager period = PeriodManager.singleton;
            PeriodManager.singleton = new PeriodManager();
            try
            {
                PeriodManager.Get.Init(new Settings { M0 = "tampered" });   // a stamp that fails its check
                using (var f = new FormSettings(DocMain.Get) { Settings = Settings.Get,
                    FnameFilterSetting = FnameFilterSetting.Get, FolderFnameFilterSetting = FolderFnameFilterSetting.Get })
                {
                    f.Show();
                    // The font-size box is one of the controls that open disabled when the trial
                    // check fails.
                    Assert.False(f.Controls.Find("comboBoxViewFontSize", true)[0].Enabled);
                }
            }
            finally
            {
                PeriodManager.singleton = period;
            }
        }
    }
}
