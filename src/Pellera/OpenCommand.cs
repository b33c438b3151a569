/*
 * Lets the user choose a file and loads it into the main form. DoImpl pauses the main view's tasks
 * for the whole operation and shows the document's open dialog. If the user confirms, it updates
 * navigation history and then passes the chosen path to FormMain as a Load change. ClickS is the
 * event-handler entry point and runs the command on the current main form.
 */
using System.Windows.Forms;

namespace Pellera
{
    //==========================================================================
    class OpenCommand : BELLERO.Command
    {
        //======================================================================
        public OpenCommand(Control parent) : base(parent)
        {
        }

        //======================================================================
        public override void DoImpl(bool exec)
        {
            // The pauser is disposed when the block exits, including on the early return after a
            // cancelled dialog.
            using (new BELLERO.TaskPauser(FormMain.Get.MainView))
            {
                var dlg = DocMain.Get.CreateOpenFileDialog();
                if (dlg.ShowDialog(parent) != DialogResult.OK) return;

                // Reached only after the user confirms, so cancelling leaves history untouched; it
                // runs before LoadFromPath starts the load.
                NaviHistory.Get.UpdateNow(fire: true);

                var       ev = new DocChangeEventArgs(DocChangeType.Load);
                ev.Path      = dlg.FileName;
                FormMain.Get.LoadFromPath(ev);
            }
        }

        //======================================================================
        public static void ClickS(object sender, System.EventArgs e)
        {
            FormMain form = FormMain.Get;
            // Clicking before a main form exists does nothing.
            if (form == null) return;
            new OpenCommand(form).Do();
        }
    };
}
