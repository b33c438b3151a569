/*
 * Deletes the currently open folder through UI.DeleteFiles, and refuses when editing is disabled
 * or no folder path is set.
 */
using System;

namespace Pellera
{
	class DeleteFolderCommand : BELLERO.Command
	{
		public DeleteFolderCommand(System.Windows.Forms.Control parent) : base(parent)
		{
		}

		public override void DoImpl(bool exec)
		{
			if(Settings.Get.DisableEdit)
			{
				throw new Exception(Properties.Resources.StringErrDisableEdit);
			}

			string path = DocMain.Get.FolderPath;

			if(string.IsNullOrEmpty(path))
			{
				throw new Exception(BELLERO.Properties.Resources.StringErrPathEmpty);
			}

			// With exec false, the checks above still throw, so the same call can test
			// availability without deleting anything.
			if(!exec)
			{
				return;
			}

			UI.DeleteFiles(parent, new string[] { path });
		}
	}
}
