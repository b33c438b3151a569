/*
 * Fills a language combo box with a default entry followed by every specific culture sorted by
 * native name. It maps between the selected index and the culture name kept in Settings.Language.
 * Combo index i+1 corresponds to cultures[i], and index 0 means the default language.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using BELLERO;
using BELLERO.Properties;

namespace Pellera {
    class SettingSetterLocale : SettingSetter {
        public SettingSetterLocale(
            FormSettings form,
            ComboBox comboBoxLanguage
        ) {
            this.form = form;
            this.comboBoxLanguage = comboBoxLanguage;

            // The sorted array is kept so its indexes stay in step with the combo entries added
            // below.
            cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            IComparer<CultureInfo> comparer =
                new StringPropertyComparer<CultureInfo>("NativeName");
            Array.Sort<CultureInfo>(cultures, comparer);

            cultureNames = new string[cultures.Length + 1];
            cultureNames[0] = Resources.StringDefaultLanguage;
            for (int i = 0; i < cultures.Length; i++) {
                cultureNames[i + 1] = cultures[i].NativeName;
            }
            comboBoxLanguage.Items.AddRange(cultureNames);
        }

        public override void SetSettings(object settings) {
            this.settings =  settings as Settings;
        }
        
        public override void UpdateEnableCtrl() {
        }

        /// <summary>
        /// An empty language, or one matching no culture name with case ignored, selects the
        /// default entry.
        /// </summary>
        public override void UpdateCtrl() {
            ComboBox cb = comboBoxLanguage;
            string culture = settings.Language;
            if (string.IsNullOrEmpty(culture)) {
                cb.SelectedIndex = 0;
                return;
            }
            for (int i = 0; i < cultures.Length; i++) {
                if (StrUtil.EqualsNoCase(cultures[i].Name, culture)) {
                    cb.SelectedIndex = i + 1;
                    return;
                }
            }
            cb.SelectedIndex = 0;
        }

        /// <summary>
        /// No selection (-1) leaves the setting alone, and index 0 stores Default.Language. Index k
        /// stores the name of cultures[k-1]; for example, index 1 stores the first culture in sort
        /// order.
        /// </summary>
        public override void UpdateData() {
            int selected = comboBoxLanguage.SelectedIndex;
            if (selected < 0) {
                return;
            }
            selected--;
            if (selected < 0) {
                settings.Language = Default.Language;
                return;
            }
            if (selected < cultures.Length) {
                settings.Language = cultures[selected].Name;
            }
        }

        private FormSettings form;
        private ComboBox comboBoxLanguage;
        private Settings settings;
        private string[] cultureNames;
        private CultureInfo[] cultures;
    }
}
