/*
 * Binds the custom-button type combo box to Settings. Items are added in the order of the
 * CustomButtonType values, because UpdateCtrl and UpdateData convert between the enum and
 * SelectedIndex by casting. SetSettings must be called before either of them.
 */
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    class SettingSetterCustomButton : SettingSetter
    {
        FormSettings form;
        Settings settings;

        ComboBox comboBoxType;

        public SettingSetterCustomButton(FormSettings form, 
            ComboBox comboBoxType)
        {
            this.form = form;

            this.comboBoxType = comboBoxType;

            comboBoxType.Items.Add(Properties.Resources.StringCustomButtonTypeNone);
            comboBoxType.Items.Add(Properties.Resources.StringCustomButtonTypeDeleteFolder);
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
            comboBoxType.SelectedIndex = (int)settings.CustomButtonType;
        }

        public override void UpdateData()
        {
            settings.CustomButtonType = (CustomButtonType)comboBoxType.SelectedIndex;
        }
    }
}
