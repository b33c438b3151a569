/*
 * Selects the unsharp effect and, on a right click, opens a modeless FormUnsharp whose amount and
 * radius edits are written back into Settings. DoImpl first switches the effect type through
 * SettingsManager. Each Changed event from the dialog then copies both values and fires the
 * effect-changed notification.
 */
using System;

using BELLERO;

namespace Pellera {
    class EffectUnsharpCommand : EffectCommand {
        public EffectUnsharpCommand(
            System.Windows.Forms.Control parent
        ) :
            base(parent, EffectMenuType.Unsharp) {
        }

        public override void ConnectMenu(
            System.Windows.Forms.ToolStripMenuItem item
        ) {
            ConnectMenuLR(item);
        }

        public override void DoImpl(bool exec) {
            if (!exec) {
                return;
            }
            // Does nothing while ModelessCounter reports a count, so the effect type is left as it
            // was.
            if (ModelessCounter.Get.IsCount) {
                return;
            }

            //色系は解除する
            EffectType type =
                (Settings.Get.EffectType & (~EffectType.ColorMask))
                | EffectType.Unsharp;
            SettingsManager.Get.SetEffectType(type, sender);

            // A left click stops here after selecting the effect; only a right click opens the
            // settings dialog.
            if (!IsRClicked) {
                return;
            }
            form = new FormUnsharp();
            form.UnsharpAmount = Settings.Get.UnsharpAmount;
            form.UnsharpRadius = Settings.Get.UnsharpRadius;
            form.Changed += formUnsharp_Changed;
            form.Show(FormMain.Get.MainView);
        }

        /// <summary>
        /// Runs on each Changed event from the dialog, and FireEffectChanged lets ImageFilter
        /// rebuild its unsharp kernel and amount from the new values.
        /// </summary>
        public void formUnsharp_Changed(object sender, EventArgs e) {
            Settings.Get.UnsharpAmount = form.UnsharpAmount;
            Settings.Get.UnsharpRadius = form.UnsharpRadius;
            SettingsManager.Get.FireEffectChanged();
        }

        protected FormUnsharp form;
    }
}
