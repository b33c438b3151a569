/*
 * Connects the wheel scroll type setting to a combo box on the settings form. The constructor
 * fills the combo box items. SetSettings must supply a Settings object before UpdateCtrl or
 * UpdateData run, and those two copy the value between the control and the settings as a list
 * index.
 */
using System.Windows.Forms;

namespace Pellera
{
    //==========================================================================
    class SettingSetterMouseMulti : BELLERO.SettingSetter
    {
        //======================================================================
        private FormSettings form;
        private Settings settings;

        //======================================================================
        private ComboBox comboBoxWheelScrollType;

        //======================================================================
        public SettingSetterMouseMulti(FormSettings form, ComboBox comboBoxWheelScrollType)
        {
            this.form = form;
            this.comboBoxWheelScrollType = comboBoxWheelScrollType;
            // The item order gives the mapping: Line is index 0 and Page is index 1, and both
            // directions cast between that index and WheelScrollType.
            comboBoxWheelScrollType.Items.Add(Properties.Resources.StringWheelScrollTypeLine);
            comboBoxWheelScrollType.Items.Add(Properties.Resources.StringWheelScrollTypePage);
        }

        //======================================================================
        public override void SetSettings(object settings)
        {
            // Uses a cast with as, so an object of any other type leaves settings null.
            this.settings = settings as Settings;
        }
        public override void UpdateEnableCtrl()
        {
        }
        public override void UpdateCtrl()
        {
            comboBoxWheelScrollType.SelectedIndex = (int)settings.WheelScrollType;
        }
        public override void UpdateData()
        {
            settings.WheelScrollType = (WheelScrollType)comboBoxWheelScrollType.SelectedIndex;
        }
    };
}
