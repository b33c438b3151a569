/*
 * Opens the configured bookmark folder by running the folder command with Settings.BookmarkPath.
 * ClickS is a static event handler that builds the command with the main form as parent and runs
 * it.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
	class ExplorerBookmarkCommand : ExplorerFolderCommand
	{
		public ExplorerBookmarkCommand(Control parent, string path) : base(parent, path) {}

        public static void ClickS(Object sender, EventArgs e)
        {
            ExplorerBookmarkCommand cmd =
                new ExplorerBookmarkCommand(FormMain.Get, Settings.Get.BookmarkPath);
            cmd.Do();
        }
    }
}
