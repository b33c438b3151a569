/*
 * Command that moves the navigation history one step forward and loads that location into the main
 * form; the static helpers run it against FormMain.Get and do nothing without a main form.
 */
namespace Pellera {

using System;
using System.Windows.Forms;

using BELLERO;


internal class ForwardCommand : Command {
    public ForwardCommand(Control parent)
        : base(parent) {
    }

    public override void DoImpl(bool exec) {
        NaviHistory navi = NaviHistory.Get;
        // When exec is false, only this availability check runs.
        if (!navi.CanForward) {
            throw new Exception(Properties.Resources.StringErrNoForward);
        }
        if (!exec) {
            return;
        }

        // Order: update the current entry, step forward, notify listeners, then copy the new
        // current entry into the event arguments and load it.
        navi.UpdateNow(false);
        navi.Forward();
        navi.FireChanged();
        
        DocChangeEventArgs e = new DocChangeEventArgs(DocChangeType.Forward);
        navi.Now.CopyTo(e);
        FormMain.Get.LoadFromPath(e);
    }

    public static bool CanS() {
        FormMain form = FormMain.Get;
        if (form == null) {
            return false;
        }
        return new ForwardCommand(form).Can();
    }
    
    public static void ClickS(object sender, EventArgs e) {
        FormMain form = FormMain.Get;
        if (form == null) {
            return;
        }
        new ForwardCommand(form).SilentDo();
    }
}


}
