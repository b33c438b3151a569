/*
 * Command that loads the folder named by an item ID list. It skips the load when the current
 * targets already come from that folder; otherwise it records navigation history and asks the main
 * form to load the path.
 */
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	// ドキュメントの読み込みに関する包括的なコマンド
	class ChangeFolderCommand : Command
	{
		protected ItemIDList idl;

		public ChangeFolderCommand(Control parent, ItemIDList idl) : base(parent)
		{
			this.idl = idl;
		}

		public override void DoImpl(bool exec)
		{
			TargetList docTargets = DocMain.Get.Targets;
			if (docTargets != null && docTargets.ShellItem != null &&
				docTargets.ShellItem.AbsoluteIdl == idl) return;

			string path = ILParser.ToString(idl);
			// The path gets a trailing slash before it is sent as a Load request.
			ILParser.AddLastSlash(ref path);
			NaviHistory.Get.UpdateNow(true);

			DocChangeEventArgs e = new DocChangeEventArgs(DocChangeType.Load);
			e.Path = path;
			FormMain.Get.LoadFromPath(e);
		}
	}
}
