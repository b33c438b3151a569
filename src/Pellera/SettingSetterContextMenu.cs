/*
 * Binds three context-menu check boxes to the matching Settings flags. UpdateCtrl copies the
 * settings into the boxes, UpdateData copies them back, and UpdateEnableCtrl enables all three
 * only when ProductManager.Get.CanContextMenu() returns true. SetSettings must be called first,
 * because the update methods use settings without a null check, and an object that is not a
 * Settings leaves it null.
 */
using System.Windows.Forms;

namespace Pellera
{
    class SettingSetterContextMenu : BELLERO.SettingSetter
    {
        private FormSettings form;

        private CheckBox checkBoxShowContextMenuAll;

        private CheckBox checkBoxShowFolderContextMenuAll;

        private CheckBox checkBoxShowContextMenuHelp;

        public SettingSetterContextMenu(
            FormSettings form,
            CheckBox checkBoxShowContextMenuAll,
            CheckBox checkBoxShowFolderContextMenuAll,
            CheckBox checkBoxShowContextMenuHelp)
        {
            this.form = form;

            this.checkBoxShowContextMenuAll = checkBoxShowContextMenuAll;
            this.checkBoxShowFolderContextMenuAll = checkBoxShowFolderContextMenuAll;
            this.checkBoxShowContextMenuHelp = checkBoxShowContextMenuHelp;
        }

        private Settings settings;

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
            // This affects enablement only; the checked states are still loaded and saved while
            // the boxes are disabled.
            bool can = ProductManager.Get.CanContextMenu();
            checkBoxShowContextMenuAll.Enabled = can;
            checkBoxShowFolderContextMenuAll.Enabled = can;
            checkBoxShowContextMenuHelp.Enabled = can;
        }

        public override void UpdateCtrl()
        {
            checkBoxShowContextMenuAll.Checked = settings.ShowContextMenuAll;
            checkBoxShowFolderContextMenuAll.Checked = settings.ShowFolderContextMenuAll;
            checkBoxShowContextMenuHelp.Checked = settings.ShowContextMenuHelp;
        }

        /// <summary>
        /// All three flags are written every time, including from disabled boxes.
        /// </summary>
        public override void UpdateData()
        {
            settings.ShowContextMenuAll = checkBoxShowContextMenuAll.Checked;
            settings.ShowFolderContextMenuAll = checkBoxShowFolderContextMenuAll.Checked;
            settings.ShowContextMenuHelp = checkBoxShowContextMenuHelp.Checked;
        }
    }
}
