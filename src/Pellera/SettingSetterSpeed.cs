/*
 * Binds three action-period combo boxes to Settings. The constructor fills each box with the same
 * list from 100 to 1000. SetSettings must come first; UpdateCtrl then shows the current periods
 * and UpdateData parses them back.
 */
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    internal class SettingSetterSpeed : SettingSetter
    {
        public SettingSetterSpeed(FormSettings form, ComboBox comboBoxPageActionPeriod, ComboBox comboBoxScrollActionPeriod, ComboBox comboBoxArrangeActionPeriod)
        {
            this.form = form;
            this.comboBoxPageActionPeriod = comboBoxPageActionPeriod;
            this.comboBoxScrollActionPeriod = comboBoxScrollActionPeriod;
            this.comboBoxArrangeActionPeriod = comboBoxArrangeActionPeriod;

            FormUtil.AddInts(comboBoxPageActionPeriod, actionPeriods);
            FormUtil.AddInts(comboBoxScrollActionPeriod, actionPeriods);
            FormUtil.AddInts(comboBoxArrangeActionPeriod, actionPeriods);
        }

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
            // One flag from ProductManager enables or disables all three boxes together.
            bool canEdit = ProductManager.Get.CanActionPeriod();

            comboBoxPageActionPeriod.Enabled = canEdit;
            comboBoxScrollActionPeriod.Enabled = canEdit;
            comboBoxArrangeActionPeriod.Enabled = canEdit;
        }

        public override void UpdateCtrl()
        {
            comboBoxPageActionPeriod.Text = settings.PageActionPeriod.ToString();
            comboBoxScrollActionPeriod.Text = settings.ScrollActionPeriod.ToString();
            comboBoxArrangeActionPeriod.Text = settings.ArrangeActionPeriod.ToString();
        }

        public override void UpdateData()
        {
            // Each period is parsed with bounds 0 and 9999, which are wider than the listed
            // choices. So the bounds, not the list, limit what can be typed.
            settings.PageActionPeriod = FormUtil.ParseInt(comboBoxPageActionPeriod, 0, 9999);
            settings.ScrollActionPeriod = FormUtil.ParseInt(comboBoxScrollActionPeriod, 0, 9999);
            settings.ArrangeActionPeriod = FormUtil.ParseInt(comboBoxArrangeActionPeriod, 0, 9999);
        }


        private FormSettings form;
        private ComboBox comboBoxPageActionPeriod;
        private ComboBox comboBoxScrollActionPeriod;
        private ComboBox comboBoxArrangeActionPeriod;

        private Settings settings;

        private int[] actionPeriods = new int[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
    }
}
