/*
 * Binds the background controls of the settings form to a Settings object: a combo box of image
 * files, a browse button, and a color swatch with a color dialog. SetSettings must be called
 * before UpdateCtrl, UpdateData or the browse button, since they all read the stored settings.
 * UpdateCtrl copies settings into the controls and UpdateData copies them back. UpdateEnableCtrl
 * enables the controls only when the product allows design.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using BELLERO;
using Pellera.Properties;
using UI;

namespace Pellera {
    class SettingSetterBackground : SettingSetter {
        public SettingSetterBackground(
            FormSettings form,
            ComboBox comboBoxBack,
            Button buttonBack,
            PictureBox pictureBoxBackColor,
            Button buttonBackColor,
            ColorDialog colorDialog
        ) {
            this.form = form;
            this.comboBoxBack = comboBoxBack;
            this.buttonBack = buttonBack;
            this.pictureBoxBackColor = pictureBoxBackColor;
            this.buttonBackColor = buttonBackColor;
            this.colorDialog = colorDialog;

            // UpdateCtrl and UpdateData treat combo index 0 as the no-background choice; the file
            // list is limited by the image-file filter.
            cbmBackPath = new FolderFilesCbManager();
            cbmBackPath.Init(comboBoxBack);
            cbmBackPath.Defaults = new[] { Resources.StringNoBackPath };
            cbmBackPath.Filter = FileTypeManagerImages.FilterRegex;

            buttonBack.Click += new EventHandler(buttonBack_Click);
            buttonBackColor.Click += new EventHandler(buttonBackColor_Click);
        }

        public override void SetSettings(object settings) {
            // An argument that is not a Settings leaves settings null.
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl() {
            bool canDesign = ProductManager.Get.CanDesign();
            comboBoxBack.Enabled = canDesign;
            buttonBack.Enabled = canDesign;
            buttonBackColor.Enabled = canDesign;
        }

        public override void UpdateCtrl() {
            cbmBackPath.Path = settings.BackPath;
            // The stored path is still shown; only the selection is forced to the no-background
            // entry when the image is turned off.
            if (!settings.UseBackPath) {
                comboBoxBack.SelectedIndex = 0;
            }

            // BackColor is stored as a packed ARGB integer.
            pictureBoxBackColor.BackColor = Color.FromArgb(settings.BackColor);
        }

        public override void UpdateData() {
            settings.BackColor = pictureBoxBackColor.BackColor.ToArgb();
            // Any entry other than the first turns the background image on.
            settings.UseBackPath = (comboBoxBack.SelectedIndex != 0);
            settings.BackPath = cbmBackPath.Path;
        }

        private void buttonBack_Click(object sender, EventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = FileTypeManagerImages.OpenFilter;
            dlg.Title = Resources.StringOpenDialogTitle;
            ShellUtil.SetPath(dlg, settings.BackPath);
            if (dlg.ShowDialog() != DialogResult.OK) {
                return;
            }

            // A missing file shows an error naming the path and leaves the settings unchanged.
            string path = dlg.FileName;
            if (!File.Exists(path)) {
                string message = string.Format(Resources.StringErrorFileNotFound, path);
                new FormError().ShowDialog(form, message, null);
                return;
            }

            // Unlike the color button, browsing writes to settings at once rather than waiting for
            // UpdateData.
            cbmBackPath.Path = dlg.FileName;
            settings.UseBackPath = true;
            settings.BackPath = cbmBackPath.Path;
        }

        private void buttonBackColor_Click(object sender, EventArgs e) {
            // The chosen color only goes into the swatch; UpdateData is what stores it.
            colorDialog.Color = pictureBoxBackColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK) {
                pictureBoxBackColor.BackColor = colorDialog.Color;
            }
        }

        private FormSettings form;
        private ComboBox comboBoxBack;
        private Button buttonBack;
        private PictureBox pictureBoxBackColor;
        private Button buttonBackColor;
        private ColorDialog colorDialog;
        private Settings settings;
        private FolderFilesCbManager cbmBackPath;
    }
}
