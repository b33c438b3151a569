/*
 * Variant that applies the link command to the current document's folder path, always with
 * openFolder set. Its CanS and ClickS do nothing when the main form or the document is missing.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
	class OpenLinkTargetFolderCommand : OpenLinkTargetCommand
	{
		public OpenLinkTargetFolderCommand(Control parent, string path) : base(parent, path, true){}
		
		public static new bool CanS()
		{
			var f = FormMain.Get;
			if(f == null || DocMain.Get == null){
				return false;
			}
			var path = DocMain.Get.FolderPath;
			var c = new OpenLinkTargetFolderCommand(f, path);
			return c.Can();
		}

		public static new void ClickS(object sender, EventArgs e)
		{
			var f = FormMain.Get;
			if(f == null || DocMain.Get == null){
				return;
			}
			var path = DocMain.Get.FolderPath;
			var c = new OpenLinkTargetFolderCommand(f, path);
			c.Do();
		}
	}
}
