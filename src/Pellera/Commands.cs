/*
 * Holds app-wide command objects. Prepare must run with the main form first, or DeleteFolder stays
 * null.
 */
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
    //////////////////////////////////////////////////////////////////////

    internal static class Commands
    {
        public static DeleteFolderCommand DeleteFolder;

        public static void Prepare(FormMain main)
        {
            // コマンドを用意する
            DeleteFolder = new DeleteFolderCommand(main);
        }
    }
}
