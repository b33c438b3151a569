/*
 * Reloads the view with the parent of the current folder, using the state popped from the
 * hierarchy history that OpenTargetCommand pushes when a child folder is opened. DoImpl validates
 * before doing anything else and throws when the targets are missing or the folder is the root;
 * with exec false only that validation runs. CanS and ClickS build a command against the main
 * window's current targets, for menu state and for clicks.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Pellera.Properties;
using BELLERO;

namespace Pellera
{
	// 「親を開く」コマンド
	// 親ディレクトリに戻る
	class OpenParentCommand : Command
	{
		protected TargetList targets; // 開く対象 / FormMain.MainView.Targets

		// 構築
		public OpenParentCommand(Control parent, TargetList targets)
			: base(parent)
		{
			this.targets = targets;
		}

		// 実行
		public override void DoImpl(bool exec)
		{
			if (targets == null)
				throw new Exception(Resources.StringErrInvalidTargets);
			if (targets.ShellItem == null)
				throw new Exception(Resources.StringErrInvalidTargets);
			if (targets.ShellItem.IsRoot)
				throw new Exception(Resources.StringErrOpenRootParent);

			if (!exec)
				return;

			// 移動履歴を更新
			NaviHistory.Get.UpdateNow(true);

			// 親を読み込む
			DocChangeEventArgs param = new DocChangeEventArgs(DocChangeType.Load);
			string toBeHighlighted;
			// The popped hierarchy entry fills the load parameters; the name it gives back is
			// stored in toBeHighlighted.
			HierHistory.Get.Pop(out toBeHighlighted).CopyTo(param); // 内容を復元

			param.SideView = SideView.Undefined;
			// SideView and EnsureVisibleFrom are set after CopyTo, so they override whatever the
			// restored entry carried.
			param.EnsureVisibleFrom = true;

			// 親フォルダー起動の場合は、表示効果を反映しない のをやめる
			param.LayoutSetting = null;

			FormMain.Get.LoadFromPath(param);
		}

		// コマンド実行できるか
		public static bool CanS()
		{
			// Getting FormMain instance...
            FormMain fm = FormMain.Get;
			// Returns false instead of throwing when the main window or its view does not exist
			// yet; ClickS does nothing in the same case.
			if (fm == null || fm.MainView == null) return false;
			TargetList targets = fm.MainView.Targets;

			return new OpenParentCommand(fm, targets).Can();
		}

		// クリック時の処理
		public static void ClickS(Object sender, EventArgs e)
		{
			// Getting FormMain instance...
			FormMain fm = FormMain.Get;
            if (fm == null || fm.MainView == null) return;
            TargetList targets = fm.MainView.Targets;

			new OpenParentCommand(fm, targets).Do();
		}
	}
}
