/*
 * Binds the plug-in folder setting and two plug-in ListViews. SetSettings replaces spiManager with
 * a new manager built from SusieIns and SusieAms and scans the folder computed from the saved
 * settings. UpdateCtrl then shows the folder choice and fills both lists. Committing a new
 * selection, picking a file, or pressing reload rescans the folder currently in the combo box and
 * refreshes both lists. UpdateData saves only the folder choice. SetSettings must come before
 * UpdateCtrl and ReloadPlugins, because spiManager is null until it runs.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
    class SettingSetterSpi : BELLERO.SettingSetter
    {
        private FormSettings form;

        private ComboBox comboBoxSusiePath;

        private Button buttonSusiePath;

        private Button buttonSusieReload;

        private ListView listViewSusieIn;

        private ListView listViewSusieAm;

        public SettingSetterSpi(
            FormSettings form,
            ComboBox comboBoxSusiePath,
            Button buttonSusiePath,
            Button buttonSusieReload,
            ListView listViewSusieIn,
            ListView listViewSusieAm)
        {
            this.form = form;

            this.comboBoxSusiePath = comboBoxSusiePath;
            this.buttonSusiePath = buttonSusiePath;
            this.buttonSusieReload = buttonSusieReload;
            this.listViewSusieIn = listViewSusieIn;
            this.listViewSusieAm = listViewSusieAm;

            // Items are the named folder types; any other text counts as a custom path.
            comboBoxSusiePath.Items.AddRange(NamedSusiePathTypes.Get.ToArray());

            // Columns are added once here, sized from each ListView's width at construction time.
            SetupCtrlPlugins(listViewSusieIn);
            SetupCtrlPlugins(listViewSusieAm);

            comboBoxSusiePath.SelectionChangeCommitted += comboBoxSusiePath_SelectionChangeCommitted;
            buttonSusiePath.Click += buttonSusiePath_Click;
            buttonSusieReload.Click += buttonSusieReload_Click;
        }

        private Settings settings;

        private BELLERO.Spi.SusiePluginManager spiManager;

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;

            Settings s = this.settings;

            // Each call swaps in a new manager through DisposeSet, so repeated SetSettings calls
            // rebuild the plug-in state from the settings.
            BELLERO.Util.DisposeSet(ref spiManager, new BELLERO.Spi.SusiePluginManager());
            spiManager.Create(s.SusieIns, s.SusieAms);

            // Scans the saved folder, because the combo box has not been filled from settings yet.
            spiManager.SearchFolder(s.CalcSusiePath());
        }

        public override void UpdateEnableCtrl()
        {
        }

        public override void UpdateCtrl()
        {
            int index = NamedSusiePathTypes.Get.FindIndex(settings.SusiePathType);
            if (index >= 0)
            {
                comboBoxSusiePath.SelectedIndex = index;
            }
            else
            {
                comboBoxSusiePath.SelectedIndex = -1;
                comboBoxSusiePath.Text = settings.SusiePath;
            }

            UpdatePlugins(listViewSusieIn, spiManager.PluginsIn);
            UpdatePlugins(listViewSusieAm, spiManager.PluginsAm);
        }

        public override void UpdateData()
        {
            int index = comboBoxSusiePath.SelectedIndex;
            // An index of -1 or one past the list means typed text, which is saved as
            // SusiePathType.Custom with that text.
            if (index >= 0 && index < NamedSusiePathTypes.Get.Count)
            {
                settings.SusiePathType = NamedSusiePathTypes.Get[index].Value;
            }
            else
            {
                settings.SusiePathType = SusiePathType.Custom;
                settings.SusiePath = comboBoxSusiePath.Text;
            }
        }

        private void SetupCtrlPlugins(ListView listView)
        {
            listView.View = View.Details;

            // 21 is taken off before the width is split 1/5, 1/5 and 3/5. For example, a 321-wide
            // list gives 300, so the columns are 60, 60 and 180.
            int width = listView.Width - 21;
            ColumnHeader columnName = new ColumnHeader();
            columnName.Text = Pellera.Properties.Resources.StringColFilename;
            columnName.Width = width / 5;
            ColumnHeader columnExt = new ColumnHeader();
            columnExt.Text = Pellera.Properties.Resources.StringColExt;
            columnExt.Width = width / 5;
            ColumnHeader columnVersion = new ColumnHeader();
            columnVersion.Text = Pellera.Properties.Resources.StringColVersion;
            columnVersion.Width = width * 3 / 5;
            ColumnHeader[] cols = new ColumnHeader[] { columnName, columnExt, columnVersion };
            listView.Columns.AddRange(cols);
        }

        private void ReloadPlugins()
        {
            try
            {
                // The path comes from the combo box, so a choice is scanned before UpdateData
                // saves it.
                string path = NamedSusiePathTypes.Get.CalcInitialPath(comboBoxSusiePath);
                spiManager.SearchFolder(path);

                UpdatePlugins(listViewSusieIn, spiManager.PluginsIn);
                UpdatePlugins(listViewSusieAm, spiManager.PluginsAm);
            }
            catch (Exception e)
            {
                // Errors from scanning or filling are shown with an empty message and then
                // swallowed, so the lists may be left partly updated.
                new BELLERO.FormError().ShowDialog(form, "", e);
            }
        }

        private void UpdatePlugins(ListView listView, BELLERO.Spi.SusiePlugins plugins)
        {
            // Clearing first makes a rescan replace the rows instead of adding to them. Each row
            // holds file name, extensions and version, matching the three columns.
            listView.Items.Clear();
            foreach (var item in plugins.Items)
            {
                string[] itemStrings = new string[] {
                            BELLERO.PathUtil.Filename(item.Path),
                            item.CalcExtsString(),
                            item.Version, };
                listView.Items.Add(new ListViewItem(itemStrings));
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires only for user selections, so the SelectedIndex
        /// assignments in UpdateCtrl do not start a rescan.
        /// </summary>
        private void comboBoxSusiePath_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ReloadPlugins();
        }

        private void buttonSusiePath_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            var path = NamedSusiePathTypes.Get.CalcInitialPath(comboBoxSusiePath);
            dialog.InitialDirectory = path;
            dialog.Filter = Pellera.Properties.Resources.StringOpenSpiFilter;
            dialog.Title = Pellera.Properties.Resources.StringOpenSpiTitle;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            comboBoxSusiePath.SelectedIndex = -1;
            // Only the folder of the picked file is kept, and the -1 index makes it a custom path.
            comboBoxSusiePath.Text = BELLERO.PathUtil.FolderPath(dialog.FileName);
            ReloadPlugins();
        }

        private void buttonSusieReload_Click(object sender, EventArgs e)
        {
            ReloadPlugins();
        }
    }
}
