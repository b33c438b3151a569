using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
	// Chooses the page-change effect of the main view (Cmd.SetMain makes one per PageEffect).
	internal class PageEffectCommand : Command
	{
		protected PageEffect Effect;

		public PageEffectCommand(Control parent, PageEffect pageEffect) : base(parent)
		{
			Effect = pageEffect;
		}

		public override void DoImpl(bool exec)
		{
			if (!exec) return;
			FormMain.Get.MainView.PageEffect = Effect;
		}
	}
}
