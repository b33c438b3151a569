/*
 * Holds a tree of values as its root node and shows it as a cascading menu whose items are rebuilt
 * on demand. SetMenu ties a drop-down to the tree and hooks its Opening event. On each opening,
 * the handler asks PrepareChildren for the opened node's children and, when that returns true,
 * replaces the drop-down's node items. The base PrepareChildren returns false, which leaves the
 * menu as it is.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELLERO {
    public class Tree<T> : TreeNode<T> where T : class {
        ToolStripDropDown root;
        ToolStripItem itemAfter;
        EventHandler click;
        MouseEventHandler mouseDown;

        public Tree(T value) : base(null, value) {
        }

        public void SetMenu(ToolStripMenuItem menu,
                      ToolStripItem itemAfter, EventHandler click, MouseEventHandler mouseDown) {
            SetMenu(menu.DropDown, itemAfter, click, mouseDown);
        }
        public void SetMenu(ToolStripDropDown root,
              ToolStripItem itemAfter, EventHandler click, MouseEventHandler mouseDown) {
            this.root = root;
            this.itemAfter = itemAfter;
            this.click = click;
            this.mouseDown = mouseDown;
            // The Tag tells Opening which node a drop-down belongs to; the root drop-down maps to
            // the tree itself.
            this.root.Tag = this;
            this.root.Opening += new System.ComponentModel.CancelEventHandler(Opening);
        }

        // 表示直前に子を準備する
        protected virtual bool PrepareChildren(TreeNode<T> parent) {
            return false;
        }

        void Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            ToolStripDropDown dropDown = sender as ToolStripDropDown;
            TreeNode<T> parent = dropDown.Tag as TreeNode<T>;
            // A drop-down without a node Tag is treated as the root.
            if (parent == null) {
                parent = this;
            }
            if (!PrepareChildren(parent)) {
                return;
            }

            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (TreeNode<T> node in parent.Children) {
                ToolStripItem childItem = node.CreateMenuItem(click, Opening, mouseDown);
                items.Add(childItem);
            }

            // Walks backwards so removals do not shift the items still to be checked; only items
            // tagged with a tree node are removed, so fixed items the caller added stay in place.
            for (int i = dropDown.Items.Count; i > 0; --i) {
                ToolStripItem menuitem = dropDown.Items[i-1];
                if (menuitem.Tag is TreeNode<T>) {
                    dropDown.Items.RemoveAt(i-1);
                }
            }

            if (parent == this) {
                MenuUtil.InsertMenuItems(dropDown, itemAfter, items);
            } else {
                MenuUtil.InsertMenuItems(dropDown, null, items);
            }
        }
    }
}
