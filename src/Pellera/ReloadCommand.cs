using System;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
	// Lists the shown folder again, keeping the view's place and layout.
	class ReloadCommand : Command
	{
		public ReloadCommand(Control parent) : base(parent) { }

		public override void DoImpl(bool exec)
		{
			// Nothing is shown yet, so there is nothing to list again.
			TargetList targets = DocMain.Get.Targets;
			if (!exec || targets == null || targets.ShellItem == null) return;

			ViewMain view = FormMain.Get.MainView;
			DocChangeEventArgs e = new DocChangeEventArgs(DocChangeType.Reload);
			e.Path = view.GetPathForRestore(out e.EntryPath);
			e.LayoutSetting = new ViewMainLayoutSetting();
			view.StoreSetting(e.LayoutSetting);
			FormMain.Get.LoadFromPath(e);
		}

		public static void ClickS(object sender, EventArgs e)
		{
			FormMain form = FormMain.Get;
			if (form == null) return;
			new ReloadCommand(form).Click(sender, e);
		}
	}
}
