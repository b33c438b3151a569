/*
 * Binds the touch mode check box to Settings.TouchMode. Once SetSettings has supplied the object,
 * UpdateCtrl copies the flag into the box and UpdateData copies it back.
 */
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    internal class SettingSetterTouch : SettingSetter
    {
        public SettingSetterTouch(FormSettings form, CheckBox checkBoxTouchMode)
        {
            this.form = form;
            this.checkBoxTouchMode = checkBoxTouchMode;
        }

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        /// <summary>
        /// This setter never disables the check box.
        /// </summary>
        public override void UpdateEnableCtrl()
        {
        }

        public override void UpdateCtrl()
        {
            checkBoxTouchMode.Checked = settings.TouchMode;
        }

        public override void UpdateData()
        {
            settings.TouchMode = checkBoxTouchMode.Checked;
        }


        private FormSettings form;
        private CheckBox checkBoxTouchMode;

        private Settings settings;
    }
}
