/*
 * Tests ShellTreeView on a temp tree that holds two folders (one with a sub folder), an empty .zip
 * file and an image. The view gets two callbacks. Check sorts each item into folder or file, and
 * SkipChildren keeps anything that is not a real folder from getting children. Reload then fills
 * the tree from the root, with or without a visible root node. The tests cover the top level,
 * selecting and finding by path, the rename and delete gates, and creating and renaming folders on
 * disk.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    public class TreeTests
    {
        // Folders and zip files are folders, and only real folders open.
        static SLT_CHECK Check(ShellFolder folder, ItemIDList idl)
        {
            // The parsing name is the item's full file system path.
            string path = folder.GetDisplayNameOf(idl, SHGDN.FORPARSING);
            // For example, c.zip counts as a folder although it is a file on disk, and d.jpg
            // counts as a file.
            return Directory.Exists(path) || path.EndsWith(".zip") ? SLT_CHECK.FOLDER : SLT_CHECK.FILE;
        }

        static bool SkipChildren(ShellFolder folder, ItemIDList idl)
        {
            // Returns true for c.zip, so it shows as a node but never gets children.
            return !Directory.Exists(folder.GetDisplayNameOf(idl, SHGDN.FORPARSING));
        }

        static string Tree()
        {
            // The tree made here is root/a/sub, root/b, root/c.zip and root/d.jpg, and every file
            // in it is empty.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "a", "sub"));
            Directory.CreateDirectory(Path.Combine(root, "b"));
            File.WriteAllBytes(Path.Combine(root, "c.zip"), new byte[0]);
            File.WriteAllBytes(Path.Combine(root, "d.jpg"), new byte[0]);
            return root;
        }

        static ShellTreeView View(string root, bool addRoot)
        {
            // LabelEdit is set so that Rename can start an edit on a node.
            var view = new ShellTreeView { Check = Check, SkipChildren = SkipChildren, LabelEdit = true };
            // addRoot decides whether the root shows as a node: when it is true the tests reach
            // the root as Nodes[0], and otherwise as HiddenRoot.
            view.Reload(ItemIDList.FromPath(root), addRoot);
            return view;
        }

        [Fact]
        public void CheckKeepsFoldersAndSkipChildrenKeepsArchivesClosed()
        {
            string root = Tree();
            using (var view = View(root, false))
            {
                var top = view.Nodes.Cast<ShellTreeNode>().ToList();
                // Only the three items that Check called folders become nodes, in the order a, b,
                // c.zip.
                Assert.Equal(new[] { "a", "b", "c.zip" }, top.Select(n => n.GetPath()).Select(Path.GetFileName));
                // "a" has a sub folder, and it carries a placeholder child until it is expanded.
                Assert.True(top[0].HasDummy);
                // c.zip has no child nodes because SkipChildren returned true for it.
                Assert.Empty(top[2].Nodes);
                // The single file, d.jpg, is kept in the hidden root's Files, not as a node.
                Assert.Single(view.HiddenRoot.Files);
            }
        }

        [Fact]
        public void SelectNodeListsTheWayAndFindPathFindsTheNode()
        {
            string root = Tree();
            string sub = Path.Combine(root, "a", "sub");
            using (var view = View(root, false))
            {
                // Selecting a path two levels down builds the nodes along the way to it.
                view.SelectNode(ItemIDList.FromPath(sub), false);
                var node = (ShellTreeNode)view.SelectedNode;
                Assert.Equal(sub, node.GetPath());
                List<ShellTreeNode> found;
                view.FindPath(out found, sub);
                Assert.Equal(new[] { node }, found);
                // With no visible root, the root's path resolves to HiddenRoot.
                view.FindPath(out found, root);
                Assert.Equal(new[] { view.HiddenRoot }, found);
            }
        }

        [Fact]
        public void RenameAndDeleteAreRefusedForTheRootAndWhileEditIsOff()
        {
            string root = Tree();
            using (var view = View(root, true))
            {
                // With addRoot true, Nodes[0] is the root, and both actions are refused on it.
                view.SelectedNode = view.Nodes[0];
                Assert.False(view.CanRename());
                Assert.False(view.CanDelete());

                view.SelectNode(ItemIDList.FromPath(Path.Combine(root, "b")), false);
                Assert.True(view.CanRename());
                Assert.True(view.CanDelete());
                // Turning AllowEdit off refuses both actions even on a node that allowed them a
                // moment before.
                view.AllowEdit = false;
                Assert.False(view.CanRename());
                Assert.False(view.CanDelete());
            }
        }

        [Fact]
        public void CreateFolderMakesTheNameTypedAndRenameRenamesTheNodesFolder()
        {
            string root = Tree();
            using (var view = View(root, false))
            using (var answer = new Timer { Interval = 50 })
            {
                // The name is typed into the dialog and OK pressed.
                answer.Tick += (s, e) => {
                    // The timer ticks while the modal dialog pumps messages. Ticks that find no
                    // dialog open do nothing.
                    var f = Application.OpenForms.OfType<FormCreateFolder>().FirstOrDefault();
                    if (f == null) return;
                    f.Controls["textBox"].Text = "new";
                    ((Button)f.Controls["buttonOK"]).PerformClick();
                };
                // The timer is started first because CreateFolder does not return until the dialog
                // closes.
                answer.Start();
                UI.CreateFolder(view, view.HiddenRoot, root);
                Assert.True(Directory.Exists(Path.Combine(root, "new")));

                view.SelectNode(ItemIDList.FromPath(Path.Combine(root, "b")), false);
                var node = view.SelectedNode;
                // Rename starts the label edit on the selected node, which makes the tree's edit
                // box.
                view.Rename();
                // The new name is typed into the tree's edit box (Mono's edit_text_box) and the edit ended.
                const BindingFlags inner = BindingFlags.Instance | BindingFlags.NonPublic;
                ((Control)typeof(TreeView).GetField("edit_text_box", inner).GetValue(view)).Text = "b2";
                // false means the edit is not cancelled, so the typed name is committed and the
                // folder is renamed.
                node.EndEdit(false);
                Assert.True(Directory.Exists(Path.Combine(root, "b2")));
                Assert.False(Directory.Exists(Path.Combine(root, "b")));
                // The same node object now carries the new path.
                Assert.Equal(Path.Combine(root, "b2"), ((ShellTreeNode)node).GetPath());
            }
        }
    }
}
