/*
 * Binds one of five margin groups in a Settings object, chosen by Type, to up to six combo boxes,
 * an optional use checkbox and an optional info preview. UpdateCtrl copies the chosen group into
 * the boxes, and UpdateData writes the parsed box values back. GetUse and SetUse handle the
 * checkbox only for Margin1, CellMargin and CellMargin1. UpdateEnableCtrl disables every control
 * when margins are not allowed; otherwise, while the checkbox is unchecked, it greys out
 * everything except the checkbox. When a preview exists, each box edit rebuilds a Margin and asks
 * the form to refresh the info height.
 */
using System;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    class SettingSetterMargin : SettingSetter
    {
        public enum Type
        {
            Margin = 1,
            Margin1 = 2,
            CellMargin = 3,
            CellMargin1 = 4,
            InfoMargin = 5
        }

        FormSettings form;
        Settings settings;
        Type type;

        /// <summary>
        /// Slots hold the L, T, R, B, X and Y boxes in that order; a slot's index is its position
        /// in the arrays from ToArray and SetArray. Any slot may be null.
        /// </summary>
        ComboBox[] cbs = new ComboBox[6];
        CheckBox chk;
        PanelInfoPreview infoPreview;
        Label labelHeight;

        /// <summary>
        /// Holds all nine controls for enabling and disabling: the six boxes, then the checkbox,
        /// the preview and the label.
        /// </summary>
        Control[] ctrls = new Control[9];

        /// <summary>
        /// These are preset choices; a value typed by hand is still parsed from the box text.
        /// </summary>
        int[] margins = new int[]{
            0,
            1,
            2,
            4,
            8,
            10,
            12,
            16,
            20,
            24
        };


        //---------------------------------------------------------

        public SettingSetterMargin(FormSettings form, Settings settings, Type type,
    ComboBox cbL, ComboBox cbT, ComboBox cbR, ComboBox cbB, ComboBox cbX, ComboBox cbY,
    CheckBox chk, PanelInfoPreview infoPreview, Label labelHeight)
        {
            this.form = form;
            this.settings = settings;
            this.type = type;

            ctrls[0] = cbs[0] = cbL;
            ctrls[1] = cbs[1] = cbT;
            ctrls[2] = cbs[2] = cbR;
            ctrls[3] = cbs[3] = cbB;
            ctrls[4] = cbs[4] = cbX;
            ctrls[5] = cbs[5] = cbY;

            ctrls[6] = this.chk = chk;
            ctrls[7] = this.infoPreview = infoPreview;
            ctrls[8] = this.labelHeight = labelHeight;

            // Null boxes are skipped, so a group may use fewer than six boxes.
            foreach (var cb in cbs)
            {
                if (cb != null)
                {
                    FormUtil.AddInts(cb, margins);
                }
            }

            if (chk != null)
            {
                chk.CheckedChanged += new EventHandler(chk_checkedChanged);
            }

            // Hooked only when a preview exists, because infoMargin_Changed uses infoPreview
            // without a null check.
            if (infoPreview != null)
            {
                foreach (var cb in cbs)
                {
                    if (cb != null)
                    {
                        cb.TextChanged += new EventHandler(infoMargin_Changed);
                    }
                }
            }
        }

        public override void SetSettings(object settings)
        {
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
            bool can = ProductManager.Get.CanMargin();

            // For example, when CanMargin is false, all nine controls are disabled, including the
            // checkbox.
            if (!can)
            {
                foreach (var ctrl in ctrls)
                {
                    if (ctrl != null)
                    {
                        ctrl.Enabled = false;
                    }
                }

                return;
            }

            bool enable = true;

            // Without a checkbox, enable stays true and every control is enabled.
            if (chk != null && !chk.Checked)
            {
                enable = false;
            }

            foreach (var ctrl in ctrls)
            {
                if (ctrl != null)
                {
                    // The checkbox itself stays enabled so the user can tick it again and
                    // re-enable the rest.
                    ctrl.Enabled = (ctrl == chk) ? true : enable;
                }
            }
        }

        public override void UpdateCtrl()
        {
            // Indexes match cbs, so the returned array must reach every index that has a box.
            int[] ints = GetMargins();

            for (int i = 0; i < cbs.Length; i++)
            {
                if (cbs[i] != null)
                {
                    cbs[i].Text = ints[i].ToString();
                }
            }

            if (chk != null)
            {
                chk.Checked = GetUse();
            }

            // Setting Checked raises chk_checkedChanged only when the value changes; this call
            // covers an unchanged value or a missing checkbox.
            UpdateEnableCtrl();
        }

        public override void UpdateData()
        {
            // A missing box contributes 0 at its position.
            SetMargins(GetCtrlMargins());

            if (chk != null)
            {
                SetUse(chk.Checked);
            }
        }

        int[] GetCtrlMargins()
        {
            int[] ints = new int[6];

            for (int i = 0; i < 6; i++)
            {
                if (cbs[i] != null)
                {
                    ints[i] = FormUtil.ParseInt(cbs[i]);
                }
                else
                {
                    ints[i] = 0;
                }
            }

            return ints;
        }

        int[] GetMargins()
        {
            switch (type)
            {
                case Type.Margin: return settings.Margin.ToArray();
                case Type.Margin1: return settings.Margin1.ToArray();
                case Type.CellMargin: return settings.CellMargin.ToArray();
                case Type.CellMargin1: return settings.CellMargin1.ToArray();
                case Type.InfoMargin: return settings.InfoMargin.ToArray();
            }

            // A type outside the enum's members falls back to Margin here.
            return settings.Margin.ToArray();
        }

        void SetMargins(int[] ms)
        {
            switch (type)
            {
                case Type.Margin: settings.Margin.SetArray(ms); break;
                case Type.Margin1: settings.Margin1.SetArray(ms); break;
                case Type.CellMargin: settings.CellMargin.SetArray(ms); break;
                case Type.CellMargin1: settings.CellMargin1.SetArray(ms); break;
                case Type.InfoMargin: settings.InfoMargin.SetArray(ms); break;
            }
        }

        bool GetUse()
        {
            switch (type)
            {
                case Type.Margin1: return settings.UseMargin1;
                case Type.CellMargin: return settings.UseCellMargin;
                case Type.CellMargin1: return settings.UseCellMargin1;
            }

            // Margin and InfoMargin have no use flag; they return false, so a checkbox bound to
            // them would be shown unchecked.
            return false;
        }

        /// <summary>
        /// For types without a use flag this does nothing, so the checkbox state is not stored.
        /// </summary>
        void SetUse(bool use)
        {
            switch (type)
            {
                case Type.Margin1: settings.UseMargin1 = use; break;
                case Type.CellMargin: settings.UseCellMargin = use; break;
                case Type.CellMargin1: settings.UseCellMargin1 = use; break;
            }
        }

        void chk_checkedChanged(object sender, EventArgs e)
        {
            UpdateEnableCtrl();
        }

        void infoMargin_Changed(object sender, EventArgs e)
        {
            // Any exception from parsing or building the Margin is swallowed, so half-typed text
            // leaves the preview and the height as they were.
            try
            {
                // Built from all six values, with 0 for each missing box.
                Margin margin = new BELLERO.Margin(this.GetCtrlMargins());
                infoPreview.InfoMargin = margin;

                form.UpdateInfoHeight();
            }
            catch
            {
            }
        }
    }
}
