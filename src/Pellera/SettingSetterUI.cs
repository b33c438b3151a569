/*
 * Copies two boolean settings between a Settings object and two check boxes. SetSettings must run
 * first; then UpdateCtrl fills the boxes and UpdateData writes their states back.
 */
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
    class SettingSetterUI : SettingSetter
    {
        FormSettings form;
        CheckBox checkBoxDisableEdit;
        CheckBox checkBoxQueryDeleteVisibleFiles;

        Settings settings;

        public SettingSetterUI( FormSettings form, CheckBox checkBoxDisableEdit, CheckBox checkBoxQueryDeleteVisibleFiles )
        {
            this.form = form;
            this.checkBoxDisableEdit = checkBoxDisableEdit;
            this.checkBoxQueryDeleteVisibleFiles = checkBoxQueryDeleteVisibleFiles;
        }

        public override void SetSettings( object settings )
        {
            // A non-Settings argument stores null, after which UpdateCtrl and UpdateData throw
            // NullReferenceException.
            this.settings = settings as Settings;
        }

        /// <summary>
        /// Does nothing, so the check boxes' enabled state is left as it is.
        /// </summary>
        public override void UpdateEnableCtrl()
        {
        }

        public override void UpdateCtrl()
        {
            checkBoxDisableEdit.Checked = settings.DisableEdit;
            checkBoxQueryDeleteVisibleFiles.Checked = settings.QueryDeleteVisibleFiles;
        }

        public override void UpdateData()
        {
            // Overwrites both stored values with the current check states.
            settings.DisableEdit = checkBoxDisableEdit.Checked;
            settings.QueryDeleteVisibleFiles = checkBoxQueryDeleteVisibleFiles.Checked;
        }
    }
}
