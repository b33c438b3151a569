/*
 * Binds the initial-open-path combo box to Settings. Its items are the named path types, and any
 * other text is stored as a fixed path. UpdateCtrl selects the named type or shows the fixed path
 * as free text, and UpdateData maps the box back. The two buttons fill the box with a chosen file,
 * or with the folder of the restore path computed from the saved settings.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
    class SettingSetterInitialPath : BELLERO.SettingSetter
    {
        private FormSettings form;

        private ComboBox comboBoxOpen;

        private Button buttonOpen;

        private Button buttonCurrentFolder;

        public SettingSetterInitialPath(
            FormSettings form,
            ComboBox comboBoxOpen,
            Button buttonCurrentFolder,
            Button buttonOpen)
        {
            this.form = form;

            this.comboBoxOpen = comboBoxOpen;
            this.buttonCurrentFolder = buttonCurrentFolder;
            this.buttonOpen = buttonOpen;

            comboBoxOpen.Items.AddRange(NamedInitialPathTypes.Get.ToArray());
            buttonOpen.Click += buttonOpen_Click;
            buttonCurrentFolder.Click += buttonCurrentFolder_Click;
        }

        private Settings settings;

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
        }

        public override void UpdateCtrl()
        {
            int index = NamedInitialPathTypes.Get.FindIndex(settings.InitialPathType);
            if (index >= 0)
            {
                comboBoxOpen.SelectedIndex = index;
            }
            else
            {
                // An index of -1 marks the text as a fixed path, and UpdateData relies on this to
                // save it as Fixed.
                comboBoxOpen.SelectedIndex = -1;
                comboBoxOpen.Text = settings.FixedInitialPath;
            }
        }

        public override void UpdateData()
        {
            int index = comboBoxOpen.SelectedIndex;
            // Any index outside the list, including the -1 used for typed text, becomes
            // InitialPathType.Fixed with the box text as the path.
            if (index >= 0 && index < NamedInitialPathTypes.Get.Count)
            {
                settings.InitialPathType = NamedInitialPathTypes.Get[index].Value;
            }
            else
            {
                settings.InitialPathType = InitialPathType.Fixed;
                settings.FixedInitialPath = comboBoxOpen.Text;
            }
        }

        private void buttonCurrentFolder_Click(object sender, EventArgs e)
        {
            string dummy = null;
            // The path is computed from the settings object, which does not yet hold unsaved edits
            // made on this page.
            string path = settings.CalcRestoreInitialPath(out dummy);

            string folder = BELLERO.ILParser.ToPath(path);
            if (folder == null)
            {
                // When ToPath finds no path, the box is given an empty string instead of null.
                folder = "";
            }
            else
            {
                folder = BELLERO.PathUtil.FolderPath(folder);
                BELLERO.PathUtil.AddLastSlash(ref folder);
            }

            comboBoxOpen.SelectedIndex = -1;
            comboBoxOpen.Text = folder;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = DocMain.Get.CreateOpenFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The whole file name of the chosen file is stored as the fixed path.
            comboBoxOpen.SelectedIndex = -1;
            comboBoxOpen.Text = dialog.FileName;
        }
    }
}
