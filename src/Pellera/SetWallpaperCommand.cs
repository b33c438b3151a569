/*
 * Sets the desktop wallpaper to the item the main view's context menu points at. DoImpl checks the
 * target whatever the exec flag is. It throws with a localized message when the target is missing
 * or folder-like, and it sets the wallpaper only when exec is true. CanS and ClickS each build the
 * command for the current form and that menu target, then call Can or Do.
 */
using System.Windows.Forms;

namespace Pellera
{
    //==========================================================================
    class SetWallpaperCommand : BELLERO.Command
    {
        //======================================================================
        protected Target target;

        //======================================================================
        public SetWallpaperCommand(Control parent, Target target) : base(parent)
        {
            this.target = target;
        }

        //======================================================================
        public override void DoImpl(bool exec)
        {
            // Both rejections use the same message, so the caller cannot tell a null target from a
            // folder-like one.
            if (target == null)
                throw new System.Exception(Properties.Resources.StringErrInvalidTarget);

            if (target.IsFolderLike)
                throw new System.Exception(Properties.Resources.StringErrInvalidTarget);

            // With exec false, reaching this point only confirms the target passed both checks.
            if (!exec) return;

            BELLERO.ActiveDesktop.SetWallpaper(target.PathForBrowse);
        }

        //======================================================================
        public static bool CanS()
        {
            FormMain form = FormMain.Get;
            // Without a form or view there is nothing to check, so this reports false instead of
            // building a command.
            if (form == null || form.MainView == null) return false;
            return new SetWallpaperCommand(form, form.MainView.ContextMenuTarget()).Can();
        }
        public static void ClickS(object sender, System.EventArgs e)
        {
            FormMain form = FormMain.Get;
            if (form == null || form.MainView == null) return;
            new SetWallpaperCommand(form, form.MainView.ContextMenuTarget()).Do();
        }
    };
}
