/*
 * Binds two combo boxes to the scroll-stop settings. One selects the StopScroll mode by index. The
 * other holds the stop period, chosen from a preset list or typed in, because the value is read
 * and written through Text.
 */
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    class SettingSetterMouseSingle : SettingSetter
    {
        FormSettings form;
        Settings settings;

        ComboBox comboBoxStopScroll;
        ComboBox comboBoxStopScrollPeriod;

        int[] stopScrollPeriods = new int[] { 50, 100, 150, 200, 250, 300, 350, 400, 450, 500 };

        public SettingSetterMouseSingle(FormSettings form, 
            ComboBox comboBoxStopScroll, ComboBox comboBoxStopScrollPeriod)
        {
            this.form = form;

            this.comboBoxStopScroll = comboBoxStopScroll;
            this.comboBoxStopScrollPeriod = comboBoxStopScrollPeriod;

            // Item order must follow the StopScroll values, because the selection is mapped by
            // casting the index.
            comboBoxStopScroll.Items.Add(Properties.Resources.StringStopScrollAtNone);
            comboBoxStopScroll.Items.Add(Properties.Resources.StringStopScrollAtScrollEnd);
            comboBoxStopScroll.Items.Add(Properties.Resources.StringStopScrollAtNextPage);
            comboBoxStopScroll.Items.Add(Properties.Resources.StringStopScrollAtBoth);

            FormUtil.AddInts(comboBoxStopScrollPeriod, stopScrollPeriods);
        }

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
        }

        public override void UpdateCtrl()
        {
            comboBoxStopScroll.SelectedIndex = (int)settings.StopScroll;
            // Set through Text so that a stored value outside the preset list is still shown.
            comboBoxStopScrollPeriod.Text = settings.StopScrollPeriod.ToString();
        }

        public override void UpdateData()
        {
            settings.StopScroll = (StopScroll)comboBoxStopScroll.SelectedIndex;
            // The typed text is parsed as an integer in the range 0 to 9999.
            settings.StopScrollPeriod = FormUtil.ParseInt(comboBoxStopScrollPeriod,0,9999);
        }
    }
}
