/*
 * Command that records navigation history, then reloads the main window from the current targets'
 * restore path with a skip of one.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
	class OpenNextCommand : BELLERO.Command
	{
		public OpenNextCommand(Control parent) : base(parent){}
		
		public override void DoImpl(bool exec)
		{
			if (!exec)
				return;
			NaviHistory.Get.UpdateNow(true);

			var args = new DocChangeEventArgs(DocChangeType.Load);
			args.Path = DocMain.Get.Targets.PathForRestore;
			args.Skip = 1;
			FormMain.Get.LoadFromPath(args);
		}
		
		public static void ClickS(object sender, EventArgs e)
		{
			var f = FormMain.Get;
			if(f == null){
				return;
			}
			var c = new OpenNextCommand(f);
			c.Do();
		}
	}
}
