/*
 * Binds the history-limit settings page to a Settings object: two combo boxes for limits and a
 * button that erases history. The constructor fills both combos with the same preset numbers and
 * wires the button. SetSettings must be called before UpdateCtrl and UpdateData, because both read
 * the stored settings. UpdateEnableCtrl turns the combos on or off according to ProductManager.
 */
using System.Windows.Forms;
using BELLERO;
using Pellera.Properties;

namespace Pellera
{
    class SettingSetterHistory : SettingSetter
    {
        FormSettings form;
        ComboBox comboBoxMaxHistory;
        ComboBox comboBoxMaxSaveHistory;
        Button buttonEraseHistory;
        Settings settings;

        /// <summary>
        /// Preset choices shared by both combos. Typed values outside this list are still read by
        /// UpdateData.
        /// </summary>
        int[] maxHistories = new int[] { 0, 1, 2, 4, 8, 10, 20, 40, 80, 100, 200, 400, 800, 1000 };

        public SettingSetterHistory(FormSettings form,
            ComboBox comboBoxMaxHistory, ComboBox comboBoxMaxSaveHistory,
            Button buttonEraseHistory) {
            this.form = form;
            this.comboBoxMaxHistory = comboBoxMaxHistory;
            this.comboBoxMaxSaveHistory = comboBoxMaxSaveHistory;
            this.buttonEraseHistory = buttonEraseHistory;

            this.comboBoxMaxHistory.AddInts(maxHistories);
            this.comboBoxMaxSaveHistory.AddInts(maxHistories);
            this.buttonEraseHistory.Click += new System.EventHandler(buttonEraseHistory_Click);
        }

        public override void SetSettings(object settings) {
            // as leaves settings null when the argument is not a Settings.
            this.settings = settings as Settings;
        }
        public override void UpdateEnableCtrl() {
            bool b = ProductManager.Get.CanMaxHistory();
            comboBoxMaxHistory.Enabled = b;
            comboBoxMaxSaveHistory.Enabled = b;
        }
        public override void UpdateCtrl() {
            comboBoxMaxHistory.Text = settings.MaxHistory.ToString();
            comboBoxMaxSaveHistory.Text = settings.MaxSaveHistory.ToString();
        }
        public override void UpdateData() {
            // ParseInt is given bounds of 0 and 9999 for the text the user entered.
            settings.MaxHistory = comboBoxMaxHistory.ParseInt(0, 9999);
            settings.MaxSaveHistory = comboBoxMaxSaveHistory.ParseInt(0, 9999);
        }

        void buttonEraseHistory_Click(object sender, System.EventArgs e) {
            FormQuery f = new FormQuery();
            DialogResult ret = f.QueryYesNo(form,
                Resources.StringQueryYesNoEraseHistory);
            // Anything but Yes in the confirmation leaves both histories untouched.
            if (ret != DialogResult.Yes)
                return;

            // Each history is cleared and then saved, so the empty lists are stored as well as
            // shown.
            OpenHistory.Get.Items.Clear();
            OpenHistory.Get.SaveSettings(form);
            SearchHistory.Get.Items.Clear();
            SearchHistory.Get.SaveSettings(form);
        }
    }
}
