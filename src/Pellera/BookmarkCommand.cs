/*
 * Menu command for a bookmark tree node. A plain click on a node with a value opens that node's
 * path through the base OpenLinkTargetCommand. A right click, or a node without a value, opens
 * FormBookmark over the main form, filled with the node and the main view's current path, with
 * AutoExec on and editing disabled as Settings directs.
 */
using System;
using Pellera.Properties;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
    class BookmarkCommand : OpenLinkTargetCommand
    {
        TreeNode<ShellItem> node;
        bool rClick;

        public BookmarkCommand(Control parent, TreeNode<ShellItem> node, bool rClick)
            : base(parent, null, false)
        {
            this.node = node;
            this.rClick = rClick;
            if (node.Value != null)
                this.path = node.Value.Path;
        }

        /// <summary>
        /// The main view's path is read only on the dialog branch; a missing main form or view
        /// returns quietly, while an empty path throws with StringErrInvalidTargets.
        /// </summary>
        public override void DoImpl(bool exec)
        {
            if (!rClick && node.Value != null) {
                base.DoImpl(exec);
                return;
            }
            if (FormMain.Get == null)
                return;
            if (FormMain.Get.MainView == null)
                return;
            string path = FormMain.Get.MainView.GetPathEx();
            if (String.IsNullOrEmpty(path))
                throw new Exception(Resources.StringErrInvalidTargets);

            FormBookmark form = new FormBookmark();
            form.DisableEdit = Settings.Get.DisableEdit;
            form.Node = node;
            form.Path = path;
            form.AutoExec = true;
            form.ShowDialog(parent);
        }

        /// <summary>
        /// Expects a ToolStripMenuItem whose Tag holds the tree node; returns null when there is no
        /// main form or the sender is not a menu item.
        /// </summary>
        public static BookmarkCommand Create(object sender, bool rClick)
        {
            FormMain form = FormMain.Get;
            if (form == null)
                return null;
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
                return null;
            TreeNode<ShellItem> node = item.Tag as TreeNode<ShellItem>;
            return new BookmarkCommand(form, node, rClick);
        }

        public static bool CanS()
        {
            return true;
        }

        public static void ClickS(object sender, EventArgs e)
        {
            BookmarkCommand command = Create(sender, false);
            if (command != null)
                command.Do();
        }

        /// <summary>
        /// Only the right button creates a command, and it does so in rClick mode.
        /// </summary>
        public static void MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            BookmarkCommand command = Create(sender, true);
            if (command != null)
                command.Do();
        }
    }
}
