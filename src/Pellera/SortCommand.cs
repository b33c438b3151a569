/*
 * Re-sorts the main view from a menu command. It reads the sort type from the clicked radio menu
 * item's Tag and records the restore position and the current layout settings. It puts the new
 * sort type into those settings and reloads through FormMain.LoadFromPath.
 */
using System;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Archive;
using Pellera.Properties;
namespace Pellera {
class SortCommand : Command {
    public SortCommand(Control parent) : base(parent) { }
    public override void DoImpl(bool exec) {
        FormMain form = FormMain.Get;
        if (form == null) {
            throw new Exception(Resources.StringErrFormMainNull);
        }
        ViewMain view = form.MainView;
        if (view == null) {
            throw new Exception(Resources.StringErrViewMainNull);
        }
        TargetList tgts = view.Targets;
        if (tgts == null) {
            throw new Exception(Resources.StringErrInvalidTargets);
        }
        ToolStripRadioButtonMenuItem item =
            sender as ToolStripRadioButtonMenuItem;
        SortType type = (SortType)(int)item.Tag;
        // Only sort values 0 through 10 are accepted.
        if (type < 0 || (int)type >= 11) {
            throw new Exception(Resources.StringErrInvalidSortType);
        }
        // Choosing Random while Random is already the view's sort reseeds the random order from
        // the time.
        if (type == FormMain.Get.MainView.SortType
                && type == SortType.Random) {
            Settings.Get.SetSortRandomSeedFromTime();
        }
        DocChangeEventArgs e_ = new DocChangeEventArgs(DocChangeType.Sort);
        Target curTgt = view.ContextMenuTarget();
        // The restore path and entry path come from the target list, relative to the context-menu
        // target.
        e_.Path = tgts.GetPathForRestore(
            out e_.EntryPath, curTgt);
        e_.LayoutSetting = new ViewMainLayoutSetting();
        view.StoreSetting(e_.LayoutSetting);
        e_.LayoutSetting.SortType = type;
        FormMain.Get.LoadFromPath(e_);
    }
    public static bool CanS() {
        return new SortCommand(FormMain.Get).Can();
    }
    public static void ClickS(object sender, EventArgs e) {
        new SortCommand(FormMain.Get).Click(sender, e);
    }
}
}
