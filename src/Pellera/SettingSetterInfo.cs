/*
 * Edits the info text colour in a Settings object through a colour button. The preview panel holds
 * the chosen colour between UpdateCtrl and UpdateData. UpdateCtrl also copies font and margin
 * settings into the preview so it matches the current view. The background combo gets a single
 * item and is set to index 0. SetSettings must run before UpdateCtrl or UpdateData.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BELLERO;

namespace Pellera
{
    class SettingSetterInfo : SettingSetter
    {
        FormSettings form;
        Button buttonInfoTextColor;
        ComboBox comboBoxInfoBk;
        PanelInfoPreview infoPreviewPanel;
        Label labelInfoHeight;

        ColorDialog colorDialog;

        Settings settings;

        public SettingSetterInfo(
            FormSettings form,
            Button buttonInfoTextColor, ComboBox comboBoxInfoBk,
            PanelInfoPreview infoPreviewPanel, Label labelInfoHeight,
            ColorDialog colorDialog)
        {
            this.form = form;

            this.buttonInfoTextColor = buttonInfoTextColor;
            this.comboBoxInfoBk = comboBoxInfoBk;
            this.infoPreviewPanel = infoPreviewPanel;
            this.labelInfoHeight = labelInfoHeight;

            this.colorDialog = colorDialog;


            // This is the only item, which makes SelectedIndex = 0 in UpdateCtrl a valid index.
            comboBoxInfoBk.Items.Add(Properties.Resources.StringInfoBkTypeDarkGrayVelvet);
            
            buttonInfoTextColor.Click += new EventHandler(buttonInfoTextColor_Click);
        }

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
            bool can = ProductManager.Get.CanDesign();

            buttonInfoTextColor.Enabled = can;
            comboBoxInfoBk.Enabled = can;
        }

        public override void UpdateCtrl()
        {
            // The colour is stored as a packed ARGB int; ToArgb in UpdateData turns it back into
            // that int.
            infoPreviewPanel.TextColor = Color.FromArgb(settings.InfoTextColor);

            infoPreviewPanel.FontName = settings.ViewFontName;
            infoPreviewPanel.FontSize = settings.ViewFontSize;
            infoPreviewPanel.InfoMargin = settings.InfoMargin;

            comboBoxInfoBk.SelectedIndex = 0;
        }

        public override void UpdateData()
        {
            // Only the colour is written back; the background combo's selection is not saved.
            settings.InfoTextColor = infoPreviewPanel.TextColor.ToArgb();
        }

        void buttonInfoTextColor_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the current colour, so cancelling leaves the preview
            // unchanged. Settings change only when UpdateData runs.
            colorDialog.Color = infoPreviewPanel.TextColor;
            
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                infoPreviewPanel.TextColor = colorDialog.Color;
            }
        }
    }
}
