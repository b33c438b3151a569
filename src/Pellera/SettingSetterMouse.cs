/*
 * Binds three combo boxes and a check box on a settings page to the mouse options of a Settings
 * object. The constructor fills the combo boxes. SetSettings must provide a Settings before
 * UpdateCtrl copies values into the controls and UpdateData copies them back. Selected indexes and
 * enum values are converted by plain casts, so each list's item order must match its enum's
 * numeric order.
 */
using BELLERO;
using System.Windows.Forms;

namespace Pellera {
    class SettingSetterMouse : SettingSetter {
        private FormSettings form;

        private Settings settings;

        private ComboBox comboBoxLLongPush;
        private ComboBox comboBoxRDrag;
        private ComboBox comboBoxZoomDirection;
        private CheckBox checkBoxInvertScroll;

        public SettingSetterMouse(FormSettings form
          , ComboBox comboBoxLLongPush
          , ComboBox comboBoxRDrag
          , ComboBox comboBoxZoomDirection
          , CheckBox checkBoxInvertScroll) {
            this.form = form;

            this.comboBoxLLongPush = comboBoxLLongPush;
            this.comboBoxRDrag = comboBoxRDrag;
            this.comboBoxZoomDirection = comboBoxZoomDirection;
            this.checkBoxInvertScroll = checkBoxInvertScroll;

            // The item order is the mapping to LLongPushAction, so index 1 is the Fit entry.
            comboBoxLLongPush.Items.Add(Properties.Resources
              .StringLLongPushActionOriginal);
            comboBoxLLongPush.Items.Add(Properties.Resources
              .StringLLongPushActionFit);
            comboBoxLLongPush.Items.Add(Properties.Resources
              .StringLLongPushActionFull);

            comboBoxRDrag.Items.Add(Properties.Resources
              .StringRDragActionRDragAndDrop);
            comboBoxRDrag.Items.Add(Properties.Resources
              .StringRDragActionZooming);

            // The order is left, bottom, right, top, so index 2 selects right.
            comboBoxZoomDirection.Items.Add(Properties.Resources
              .StringLeft);
            comboBoxZoomDirection.Items.Add(Properties.Resources
              .StringBottom);
            comboBoxZoomDirection.Items.Add(Properties.Resources
              .StringRight);
            comboBoxZoomDirection.Items.Add(Properties.Resources
              .StringTop);
        }

        public override void SetSettings(object settings) {
            // Any object that is not a Settings leaves the field null, and UpdateCtrl and
            // UpdateData then dereference it.
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl() {
        }

        public override void UpdateCtrl() {
            // An enum value at or above the item count makes the SelectedIndex setter throw.
            comboBoxLLongPush.SelectedIndex = (int)settings.LLongPushAction;
            comboBoxRDrag.SelectedIndex = (int)settings.RDragAction;
            comboBoxZoomDirection.SelectedIndex = (int)settings.ZoomDirection;
            checkBoxInvertScroll.Checked = settings.InvertScroll;
        }

        public override void UpdateData() {
            // With no selection SelectedIndex is -1, and that is cast to an enum value that has no
            // list item.
            settings.LLongPushAction = (LLongPushAction)comboBoxLLongPush.SelectedIndex;
            settings.RDragAction = (RDragAction)comboBoxRDrag.SelectedIndex;
            settings.ZoomDirection = (ZoomDirection)comboBoxZoomDirection.SelectedIndex;
            settings.InvertScroll = checkBoxInvertScroll.Checked;
        }
    }
}
