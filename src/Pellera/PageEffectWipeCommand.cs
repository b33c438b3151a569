/*
 * Command that sets the wipe page effect on the main view. When it is invoked by a right click, it
 * also opens a modeless FormWipe whose changes are written straight into the wipe settings.
 */
namespace Pellera {

using System;
using System.Windows.Forms;

using BELLERO;


internal class PageEffectWipeCommand : PageEffectCommand
{
    protected FormWipe form;

    
    public PageEffectWipeCommand(Control parent)
        : base(parent, PageEffect.Wipe)
    {
    }

    
    public override void ConnectMenu(ToolStripMenuItem item)
    {
        ConnectMenuLR(item);
    }

    public override void DoImpl(bool exec)
    {
        if (!exec) {
            return;
        }
        
        // While a modeless form is counted, nothing happens: the effect is not changed and no
        // second window opens.
        if (ModelessCounter.Get.IsCount) {
            return;
        }

        FormMain.Get.MainView.PageEffect = Effect;
        
        // A normal click only sets the effect; the settings window needs a right click.
        if (!IsRClicked) {
            return;
        }
        
        form = new FormWipe();
        form.WipePower  = Settings.Get.WipePower;
        form.WipeStart  = Settings.Get.WipeStart;
        form.WipeStep   = Settings.Get.WipeStep;
        form.WipeOption = Settings.Get.WipeOption;
        form.Changed += new EventHandler(formWipe_Changed);
        form.Show(FormMain.Get.MainView);
    }
    
    /// <summary>
    /// Copies all four values back to Settings on every change the form reports.
    /// </summary>
    public void formWipe_Changed(object sender, EventArgs e) {
        Settings.Get.WipePower  = form.WipePower;
        Settings.Get.WipeStart  = form.WipeStart;
        Settings.Get.WipeStep   = form.WipeStep;
        Settings.Get.WipeOption = form.WipeOption;
    }
}


}
