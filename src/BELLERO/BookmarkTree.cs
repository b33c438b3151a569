/*
 * Builds a bookmark menu from a shell folder, filled only when a drop-down opens. PrepareChildren
 * lists the opened node's folder and keeps subfolders and shortcut files whose extension is in
 * Extensions. It then appends an empty-text entry and an add-bookmark entry. The base Tree turns
 * these nodes into menu items and hooks their drop-downs to the same opening handler.
 */
using System;
using System.Windows.Forms;

namespace BELLERO {
    class BookmarkTree : Tree<ShellItem> {
        public ExtList Extensions;

        public BookmarkTree(ShellItem item) : base(item) {
            Children = new TreeNodes<ShellItem>();
            Extensions = new ExtList();
            // Only shortcuts with this extension are listed; setting Extensions to null turns the
            // filter off, because the check below then lets every link through.
            Extensions.FromSeparatedString("lnk");
        }

        protected override bool PrepareChildren(TreeNode<ShellItem> parent) {
            // The root is rebuilt on every opening so folder changes show up; other nodes keep
            // their first listing, since a non-empty Children makes the next check return false.
            if (parent == this) {
                parent.Children.Clear();
            }
            if (parent.Children.Count > 0) {
                return false;
            }

            TreeNodes<ShellItem> children = parent.Children;

            ItemIDList item = parent.Value.AbsoluteIdl;
            if (item == null) {
                return false;
            }
            ShellItemListTask task = new ShellItemListTask();
            task.Idl = item;
            task.EnumFlags = SHCONTF.FOLDERS | SHCONTF.NONFOLDERS;
            task.Sort = true;
            task.Exec();
            foreach (ShellItem shellItem in task.Items) {
                bool isFileAnc = shellItem.IsFlag(SFGAO.FILESYSANCESTOR);
                bool isLink = shellItem.IsFlag(SFGAO.LINK);
                // Entries that are neither filesystem ancestors nor links are dropped; the link
                // test comes first, so an item with both flags is treated as a shortcut.
                if (isFileAnc || isLink) {
                    TreeNode<ShellItem> node = new TreeNode<ShellItem>(parent, shellItem);
                    if (isLink) {
                        Filename f;
                        PathUtil.FolderPath(shellItem.Path, out f);
                        if (Extensions != null && !Extensions.Contains(f.NoDotExt)) {
                            continue;
                        }
                        node.Text = f.Name;
                    } else {
                        node.Text = shellItem.Name;
                        // An empty collection marks a folder whose listing is deferred until its
                        // own drop-down opens.
                        node.Children = new TreeNodes<ShellItem>();
                    }
                    children.Add(node);
                }
            }

            {
                // Both trailing nodes carry a null value, and they also make Children non-empty,
                // so a filled non-root node is not listed again.
                TreeNode<ShellItem> sep1 = new TreeNode<ShellItem>(parent, null);
                sep1.Text = "";
                children.Add(sep1);
                {
                    TreeNode<ShellItem> mi = new TreeNode<ShellItem>(parent, null);
                    mi.Text = Properties.Resources.StringMenuAddBookmark;
                    children.Add(mi);
                    return true;
                }
            }
        }
    }
}
