/*
 * Goes back one step in navigation history. It updates the current history entry, then reloads
 * from the restore path with Skip set to -1.
 */
using System;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
	class OpenPrevCommand : Command
	{
		public OpenPrevCommand(Control parent) : base(parent) {}
		
		public override void DoImpl(bool exec)
		{
			if (!exec)
				return;
			NaviHistory.Get.UpdateNow(true);
			
			//履歴の現在表示位置(-1)に戻る
			var dce = new DocChangeEventArgs(DocChangeType.Load);
			dce.Path = DocMain.Get.Targets.PathForRestore;
			dce.Skip = -1;
			FormMain.Get.LoadFromPath(dce);
		}

		public static void ClickS(Object sender, EventArgs e)
		{
            var mainForm = FormMain.Get;
            // Does nothing when no main form exists.
            if (mainForm == null)
                return;
			var cmd = new OpenPrevCommand(mainForm);
			cmd.Do();
		}
    }
}
