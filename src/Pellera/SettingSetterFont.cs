/*
 * Binds the view font name and size in a Settings object to two combo boxes. The constructor fills
 * both lists and hooks their change events. SetSettings must be called before UpdateCtrl or
 * UpdateData, which copy values from the settings to the controls and back. While the user edits,
 * the handlers push the new name or parsed size into the preview panel, if there is one, and ask
 * the form to recompute the info height when a height label was supplied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    class SettingSetterFont : SettingSetter
    {
        FormSettings form;
        ComboBox comboBoxFontName;
        ComboBox comboBoxFontSize;
        PanelInfoPreview infoPreviewPanel;
        Label labelInfoHeight;
        Settings settings;

        /// <summary>
        /// These are preset choices only; the size is read from the box's Text, so a typed value
        /// such as "16" is accepted too.
        /// </summary>
        string[] fontSizes = new string[]{
            "9",
            "9.5",
            "10",
            "10.5",
            "11",
            "11.5",
            "12",
            "12.5",
            "13",
            "14",
            "15"
        };

        public SettingSetterFont(FormSettings form, ComboBox comboBoxFontName, ComboBox comboBoxFontSize, 
            PanelInfoPreview infoPreviewPanel, Label labelInfoHeight)
        {
            this.form = form;

            this.comboBoxFontName = comboBoxFontName;
            this.comboBoxFontSize = comboBoxFontSize;
            this.infoPreviewPanel = infoPreviewPanel;
            this.labelInfoHeight = labelInfoHeight;

            // The name uses SelectedIndexChanged but the size uses TextChanged, so only the size
            // preview follows values typed by hand.
            comboBoxFontName.SelectedIndexChanged += new EventHandler(comboBoxFontName_SelectedIndexChanged);
            comboBoxFontSize.TextChanged += new EventHandler(comboBoxFontSize_TextChanged);
            
            FormUtil.AddFontNames(comboBoxFontName);
            comboBoxFontSize.Items.AddRange(fontSizes);
        }

        /// <summary>
        /// With `as`, a non-Settings argument leaves the field null, and UpdateCtrl or UpdateData
        /// would then throw.
        /// </summary>
        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
            bool can = ProductManager.Get.CanDesign();

            comboBoxFontName.Enabled = can;
            comboBoxFontSize.Enabled = can;
        }

        public override void UpdateCtrl()
        {
            FormUtil.SelectStringExact(comboBoxFontName, settings.ViewFontName);
            // Reuses the same 1 argument that the parsing calls use, so a formatted size parses
            // back to the same value.
            comboBoxFontSize.Text = NoUtil.FormatNo(settings.ViewFontSize, 1, false);
        }

        public override void UpdateData()
        {
            // Stores whatever the box shows, even a name that is not in the list.
            settings.ViewFontName = comboBoxFontName.Text;
            // Uses the same 1 and 90 arguments as the preview handler, so the saved size matches
            // the one previewed.
            settings.ViewFontSize = NoUtil.ParseNo(comboBoxFontSize.Text, 1, 90);
        }

        void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (infoPreviewPanel != null)
            {
                infoPreviewPanel.FontName = comboBoxFontName.Text;
            }

            // The label itself is never used; its presence only decides whether the form
            // recomputes the height.
            if (labelInfoHeight != null)
            {
                form.UpdateInfoHeight();
            }
        }

        void comboBoxFontSize_TextChanged(object sender, EventArgs e)
        {
            var ctrl = comboBoxFontSize;

            if (infoPreviewPanel != null)
            {
                infoPreviewPanel.FontSize = NoUtil.ParseNo(ctrl.Text, 1, 90);
            }

            if (labelInfoHeight != null)
            {
                form.UpdateInfoHeight();
            }
        }
    }
}
