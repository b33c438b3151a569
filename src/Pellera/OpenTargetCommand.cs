/*
 * Opens a folder target as the new location. It rejects null targets, archive entries and targets
 * without a shell item, then records navigation and hierarchy history and loads the target's parse
 * path with a trailing slash. The hierarchy push here is what OpenParentCommand later pops.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Pellera.Properties;
using BELLERO;

namespace Pellera
{
	// 「対象を開く」コマンド
	// targets[index].Target を開く
	class OpenTargetCommand : Command
	{
		protected Target target; // 開く対象

		// 構築
		public OpenTargetCommand(Control parent, Target target)
			: base(parent)
		{
			this.target = target;
		}

		// 実行
		public override void DoImpl(bool exec)
		{
			if (target == null)
				throw new Exception(Resources.StringErrInvalidTarget);
			if (target.ArchiveEntry != null)
				throw new Exception(Resources.StringErrInvalidTarget);
			if (target.ShellItem == null)
				throw new Exception(Resources.StringErrInvalidTarget);

			if (!exec)
				return;

			// PathHistory を更新
			NaviHistory.Get.UpdateNow(true);
			// The hierarchy push happens before the load, so the entry saved is the current
			// location, not the target.
			HierHistory.Get.PushNow();

			DocChangeEventArgs param = new DocChangeEventArgs(DocChangeType.Load);
			param.Path = target.ShellItem.ParsePath;
			ILParser.AddLastSlash(ref param.Path);
			FormMain.Get.LoadFromPath(param);
		}
	}
}
