/*
 * Back command. It records navigation history, then steps the main view back one page when it can;
 * otherwise it reloads the document's restore path with Skip set to -1.
 */
using System;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	// 前へ戻る
	class PrevCommand : Command
	{
		public PrevCommand(Control parent) : base(parent) { }

		public override void DoImpl(bool exec)
		{
			NaviHistory.Get.UpdateNow(true);

			ViewMain mainView = FormMain.Get.MainView;

			// １ページ戻れるなら戻す
			if (mainView.CanPage(true))
			{
				mainView.Page0(false);
			}

			// そうでなければ、前のフォルダを読み込む
			else
			{
				DocChangeEventArgs e = new DocChangeEventArgs(DocChangeType.Load);
				e.Path = DocMain.Get.Targets.PathForRestore;
				e.Skip = -1;  // 戻る事を表わす値
				FormMain.Get.LoadFromPath(e);
			}
		}

		/// <summary>
		/// Static click handler; it does nothing before a main form exists, otherwise it runs a new
		/// PrevCommand on it.
		/// </summary>
		public static void ClickS(object sender, EventArgs e)
		{
			FormMain formMain = FormMain.Get;
			if (formMain == null) return;
			new PrevCommand(formMain).Do();
		}
	}
}
