/*
 * Command that opens the target of a shortcut path in the main window. The static CanS and ClickS
 * build it for the main view's context menu target.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Pellera
{
	class OpenLinkTargetCommand : BELLERO.Command
	{
		protected string path;
		protected Boolean openFolder;

		public OpenLinkTargetCommand(Control parent, string path, Boolean openFolder) : base(parent)
		{
			this.path = path;
			this.openFolder = openFolder;
		}
		
		public override void DoImpl(bool exec)
		{
			// The link check runs before the exec test, so a path that is not a link throws
			// whether or not exec is set.
			if(!BELLERO.ShellLink.IsLinkPath(path)){
				throw new Exception(Pellera.Properties.Resources.StringErrOpenNonLinkTarget);
			}
			
			if(!exec){
				return;
			}

			string entryPath;
			string targetPath = BELLERO.ShellLinkEx.TargetFromPath(path, out entryPath, "^");
			// A trailing slash marks the target as a container. It is always added when the link
			// points into an archive entry, and added for an existing folder only when openFolder
			// is set.
			if(!String.IsNullOrEmpty(entryPath)){
				BELLERO.PathUtil.AddLastSlash(ref targetPath);
			}else if(openFolder && Directory.Exists(targetPath)){
				BELLERO.PathUtil.AddLastSlash(ref targetPath);
			}
			
			NaviHistory.Get.UpdateNow(true);
			
			var args = new DocChangeEventArgs(DocChangeType.Load);
			args.Path = targetPath;
			args.EntryPath = entryPath;
			FormMain.Get.LoadFromPath(args);
		}
		
		public static bool CanS()
		{
			var f = FormMain.Get;
			if(f == null || f.MainView == null){
				return false;
			}
			var target = f.MainView.ContextMenuTarget();
			var c = new OpenLinkTargetCommand(f, (target != null) ? target.Path : null, true);
			return c.Can();
		}

		public static new void ClickS(object sender, EventArgs e)
		{
			var f = FormMain.Get;
			if(f == null || f.MainView == null){
				return;
			}
			var target = f.MainView.ContextMenuTarget();
			var c = new OpenLinkTargetCommand(f, (target != null) ? target.Path : null, true);
			c.Do();
		}
	}
}
