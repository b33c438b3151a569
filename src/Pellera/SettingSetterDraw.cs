/*
 * Binds the refresh-rate combo box and the multimedia-timer check box to Settings. The combo box
 * offers preset rates but also accepts typed text, and UpdateData parses that text back through
 * NoUtil.ParseNo.
 */
using System.Windows.Forms;

namespace Pellera
{
    class SettingSetterDraw : BELLERO.SettingSetter
    {
        private FormSettings form;

        private ComboBox comboBoxRefreshRate;

        private CheckBox checkBoxUseMultimediaTimer;

        public SettingSetterDraw(
            FormSettings form,
            ComboBox comboBoxRefreshRate,
            CheckBox checkBoxUseMultimediaTimer)
        {
            this.form = form;

            this.comboBoxRefreshRate = comboBoxRefreshRate;
            this.checkBoxUseMultimediaTimer = checkBoxUseMultimediaTimer;

            // refreshRates is a field initializer, so it has already run when the constructor body
            // adds the presets here.
            comboBoxRefreshRate.Items.AddRange(refreshRates);
        }

        private Settings settings;

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
        }

        public override void UpdateCtrl()
        {
            comboBoxRefreshRate.Text = BELLERO.NoUtil.FormatNo(settings.RefreshRate, 2, false);
            checkBoxUseMultimediaTimer.Checked = settings.UseMultimediaTimer;
        }

        public override void UpdateData()
        {
            // The text is parsed instead of using SelectedIndex, so a typed value and a picked
            // preset go through the same path.
            settings.RefreshRate = BELLERO.NoUtil.ParseNo(comboBoxRefreshRate.Text, 2, 6000);
            settings.UseMultimediaTimer = checkBoxUseMultimediaTimer.Checked;
        }

        string[] refreshRates = new string[] { "10", "15", "20", "29.97", "30", "45", "60" };
    }
}
