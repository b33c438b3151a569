/*
 * Opens the folder stored as the favorite path by running a folder command for it on the main
 * form.
 */
using System;
using System.Windows.Forms;

namespace Pellera {
    class ExplorerFavoriteCommand : ExplorerFolderCommand {
        public ExplorerFavoriteCommand(Control parent,
                                       string path
        ) :
            base(parent, path) {
        }

        /// <summary>
        /// Static event handler; the path is read from Settings at click time, so later changes to
        /// it take effect.
        /// </summary>
        public static void ClickS(object sender, EventArgs e) {
            ExplorerFavoriteCommand cmd = new ExplorerFavoriteCommand(FormMain.Get,
                                                                      Settings.Get.FavoritePath);
            cmd.Do();
        }
    }
}
