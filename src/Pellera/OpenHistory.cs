/*
 * Process-wide history of opened paths, persisted as History.config through BaseSettings. Push
 * records a path with the current UTC time, then trims the list to the MaxHistory setting; saving
 * first trims to MaxSaveHistory. Load and save exceptions are shown in FormError instead of
 * propagating.
 */
using System;
using BELLERO;

namespace Pellera
{
    public class OpenHistory : BaseSettings
    {
        private static OpenHistory singleton = new OpenHistory();
        public static OpenHistory Get { get { return singleton; } }

        public History<OpenHistoryItem> Items = new History<OpenHistoryItem>();

        public OpenHistory() { }

        /// <summary>
        /// Takes over x's list object itself rather than copying its entries.
        /// </summary>
        public void SetValues(OpenHistory x)
        {
            Items = x.Items;
        }

        public void OnChangeSettings()
        {
            Resize(Settings.Get.MaxHistory);
        }

        /// <summary>
        /// A positive max allows one entry more than the setting, and entries from index max onward
        /// are removed; zero or less clears the list. Example: MaxHistory 10 keeps the first 11
        /// entries.
        /// </summary>
        public void Resize(int max)
        {
            if (max <= 0) {
                max = 0;
            } else {
                max++; // 現在使用中の分
            }
            if (Items.Count > max) {
                Items.RemoveRange(max, Items.Count - max);
            }
        }

        public void Push(string path)
        {
            OpenHistoryItem item = new OpenHistoryItem();
            item.DateTime = DateTime.UtcNow;
            item.Path = path;
            Items.Push(item);
            Resize(Settings.Get.MaxHistory);
        }

        public override string _Filename { get { return "History.config"; } }
        public override void SetValues(BaseSettings x) { SetValues((OpenHistory)x); }
        public void SaveSettings(System.Windows.Forms.IWin32Window owner)
        {
            try {
                Resize(Settings.Get.MaxSaveHistory);
                BaseSettings.SaveSettings(this);
            } catch (Exception e) {
                new FormError().ShowDialog(owner, "", e);
            }
        }

        /// <summary>
        /// Returns false both when BaseSettings.LoadSettings reports false and when it throws.
        /// </summary>
        public bool LoadSettings(System.Windows.Forms.IWin32Window owner)
        {
            try {
                if (!BaseSettings.LoadSettings(this))
                    return false;
                return true;
            } catch (Exception e) {
                new FormError().ShowDialog(owner, "", e);
                return false;
            }
        }
    }
}
