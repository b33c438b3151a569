using System;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
	// Opens a folder of the program, such as the bookmark or favourite folder, in Explorer.
	class ExplorerFolderCommand : Command
	{
		protected string path;

		public ExplorerFolderCommand(Control parent, string path) : base(parent)
		{
			this.path = path;
		}

		public override void DoImpl(bool exec)
		{
			if (string.IsNullOrEmpty(path)) {
				throw new Exception(BELLERO.Properties.Resources.StringErrPathEmpty);
			}
			if (!exec) return;
			ShellUtil.OpenByExplorer(path);
		}
	}
}
