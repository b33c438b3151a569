/*
 * Binds a settings page's list view and buttons to a file-name filter list of NamedRegex items.
 * The FnameFilterSetting setter stores a clone and gives its Items to a SimpleListViewManager,
 * which handles delete and move. Adding and editing open a FormFnameFilter dialog that is given
 * that same clone, and the list view is refreshed afterwards. The getter returns the clone, so
 * edits reach the caller only when the property is read back.
 */
using BELLERO;
using System;
using System.Windows.Forms;

namespace Pellera {
    class SettingSetterFnameFilter : SettingSetter {
        private FormSettings form;

        private FnameFilterSetting fnameFilterSetting;

        private SimpleListViewManager<NamedRegex> fnameFilterManager;

        public SettingSetterFnameFilter(FormSettings form, ListView listView, Button addBtn, Button deleteBtn, Button upBtn, Button downBtn) {
            this.form = form;

            fnameFilterManager = new SimpleListViewManager<NamedRegex>();
            fnameFilterManager.View = listView;
            fnameFilterManager.DeleteButton = deleteBtn;
            fnameFilterManager.UpButton = upBtn;
            fnameFilterManager.DownButton = downBtn;

            // There are two columns, name then regex, and the double-click handler relies on the
            // regex being sub-item 1.
            listView.Columns.Add(Properties.Resources.StringFnameFilterName, 128);
            listView.Columns.Add(Properties.Resources.StringFnameFilterRegex, 460);

            addBtn.Click += new EventHandler(addBtn_Click);
            listView.DoubleClick += new EventHandler(listView_DoubleClick);
        }

        public FnameFilterSetting FnameFilterSetting {
            get {
                return fnameFilterSetting;
            }
            set {
                // The value is cloned so that changes made on this page do not touch the caller's
                // object until it reads the property.
                fnameFilterSetting = value.Clone();
                fnameFilterManager.Data = fnameFilterSetting.Items;
            }
        }

        public override void SetSettings(object settings) {
        }

        public override void UpdateEnableCtrl() {
        }

        public override void UpdateCtrl() {
            fnameFilterManager.UpdateCtrl();
        }

        public override void UpdateData() {
        }

        private void addBtn_Click(object sender, EventArgs e) {
            FormFnameFilter form = new FormFnameFilter();
            form.FilterSetting = fnameFilterSetting;
            // The dialog receives the shared setting object, and only OK refreshes the list view.
            if (form.ShowDialog(this.form) != DialogResult.OK) {
                return;
            }
            fnameFilterManager.UpdateCtrl();
        }

        private void listView_DoubleClick(object sender, EventArgs e) {
            ListView listView = fnameFilterManager.View;
            // The clicked row is found by converting the cursor position into list coordinates.
            var pos = listView.PointToClient(Cursor.Position);
            var item = listView.GetItemAt(pos.X, pos.Y);
            if (item == null) {
                return;
            }

            int i = listView.Items.IndexOf(item);
            // Ignores a row that has no matching setting item.
            if (i < 0 || i >= fnameFilterSetting.Items.Count) {
                return;
            }

            FormFnameFilter form = new FormFnameFilter();
            form.FilterSetting = fnameFilterSetting;
            form.FilterIndex = i;
            if (form.ShowDialog(this.form) != DialogResult.OK) {
                return;
            }
            // Only the clicked row is refreshed, not the whole list.
            item.Text = fnameFilterSetting.Items[i].Name;
            item.SubItems[1].Text = fnameFilterSetting.Items[i].Regex;
        }
    }
}
