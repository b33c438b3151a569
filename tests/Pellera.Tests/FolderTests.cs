using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    // The main form as the program builds it, loading folders through LoadFromPath as the
    // commands do; the test pumps its messages. Error dialogs are closed and their texts kept.
    public class FolderTests : IDisposable
    {
        const BindingFlags Inner = BindingFlags.Instance | BindingFlags.NonPublic;
        readonly FormMain main;
        readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly List<string> errors = new List<string>();
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };

        public FolderTests()
        {
            // Mono's WinForms context posts to one control, made on the first thread that made a
            // control (another test's, which pumps no messages now), so the program's workers
            // would never finish; the program, alone on the test's thread, runs without it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            main = new FormMain();
            main.ClientSize = new Size(800, 600);
            closer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.OfType<FormError>().ToArray()) {
                    errors.Add(f.Str + " " + f.Err?.Message);
                    f.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            DocMain.Get.FolderPath = null;   // stops watching the folder, as the program's exit does
            main.Dispose();
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        string Folder(string name, params string[] files)
        {
            string dir = Path.Combine(root, name);
            Directory.CreateDirectory(dir);
            foreach (var f in files)
                File.WriteAllBytes(Path.Combine(dir, f), new byte[0]);
            return dir;
        }

        void Wait(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 15000) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out; errors: " + string.Join(" | ", errors));
        }

        void Loaded()
        {
            Wait(() => !main.Loading);
            Assert.Empty(errors);
        }

        void Open(string folder)
        {
            main.LoadFromPath(new DocChangeEventArgs(DocChangeType.Load) { Path = folder + "/" });
            Loaded();
        }

        // A key pressed in the view, as when it has the focus (in a form never shown the side
        // panel holds it, and the Edit menu's commands would act on the side tree).
        void Key(Keys keys)
        {
            Assert.True((bool)typeof(ViewMain).GetMethod("ProcessCmdKey", Inner).Invoke(main.MainView, new object[] { new Message(), keys }));
            Assert.Empty(errors);
        }

        string[] Names()
        {
            return main.MainView.Targets.Select(t => t.Name).ToArray();
        }

        [Fact]
        public void ParentBackAndForwardOpenTheFoldersOfTheHistory()
        {
            string a = Folder("a", "1.jpg");
            Open(a);
            OpenParentCommand.ClickS(null, EventArgs.Empty);
            Loaded();
            Assert.Equal(root, DocMain.Get.FolderPath);
            Assert.Equal(a, main.MainView.GetPathEx());   // the folder it came from is the current one

            BackCommand.ClickS(null, EventArgs.Empty);
            Loaded();
            Assert.Equal(a, DocMain.Get.FolderPath);
            Assert.True(ForwardCommand.CanS());
            ForwardCommand.ClickS(null, EventArgs.Empty);
            Loaded();
            Assert.Equal(root, DocMain.Get.FolderPath);
            Assert.False(ForwardCommand.CanS());
        }

        [Fact]
        public void SortByDateAndBySizeAndReversedReordersTheView()
        {
            // a..d: sizes 2, 4, 1, 3 bytes; written 1, 3, 2, 4 hours ago.
            string dir = Folder("s");
            int[] sizes = { 2, 4, 1, 3 }, hours = { 1, 3, 2, 4 };
            for (int i = 0; i < 4; i++) {
                string path = Path.Combine(dir, (char)('a' + i) + ".jpg");
                File.WriteAllBytes(path, new byte[sizes[i]]);
                File.SetLastWriteTime(path, DateTime.Now.AddHours(-hours[i]));
            }
            Open(dir);
            var menu = main.Controls.OfType<PanelMenu>().Single();
            var items = ((ToolStripItem[])typeof(PanelMenu).GetField("SortMenuItems", Inner).GetValue(menu)).Where(i => i.Tag is int);
            foreach (var (type, order) in new[] {
                (SortType.UpdateTime, "dbca"), (SortType.UpdateTimeRev, "acbd"),
                (SortType.FileSize, "cadb"), (SortType.FileSizeRev, "bdac") }) {
                items.Single(i => (int)i.Tag == (int)type).PerformClick();
                Loaded();
                Assert.Equal(order, string.Concat(Names().Select(n => n[0])));
            }
        }

        [Fact]
        public void TheFolderShownFollowsAFileAddedAndOneRemoved()
        {
            string dir = Folder("w", "1.jpg");
            Open(dir);
            File.WriteAllBytes(Path.Combine(dir, "2.jpg"), new byte[0]);
            Wait(() => Names().SequenceEqual(new[] { "1.jpg", "2.jpg" }));
            File.Delete(Path.Combine(dir, "1.jpg"));
            Wait(() => Names().SequenceEqual(new[] { "2.jpg" }));
        }

        [Fact]
        public void DeleteMovesTheSelectedFileToTheTrash()
        {
            string dir = Folder("d", "1.jpg", "2.jpg");
            Open(dir);
            var view = main.MainView;
            view.SelectManager.Select(new List<Target> { view.Targets[1] });
            Key(Keys.Delete);
            Assert.True(File.Exists(Path.Combine(dir, "1.jpg")));
            Assert.False(File.Exists(Path.Combine(dir, "2.jpg")));
            // The test run's own trash (XDG_DATA_HOME, set by the test project).
            string trash = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "Trash");
            Assert.True(File.Exists(Path.Combine(trash, "files", "2.jpg")));
        }

        [Fact]
        public void PasteCopiesTheFilesOfTheClipboardIntoTheFolderShown()
        {
            string from = Folder("p", "1.jpg", "2.jpg"), to = Folder("q");
            Open(to);
            // A file list as another program puts it on the clipboard.
            Clipboard.SetFileDropList(new StringCollection { Path.Combine(from, "1.jpg"), Path.Combine(from, "2.jpg") });
            Key(Keys.Control | Keys.V);
            Assert.Equal(new[] { "1.jpg", "2.jpg" }, Directory.GetFiles(to).Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(File.Exists(Path.Combine(from, "1.jpg")));
        }

        [Fact]
        public void AddBookmarkMakesOneThatTheBookmarksMenuListsAndOpens()
        {
            string a = Folder("a", "1.jpg", "2.jpg"), b = Folder("b");
            Open(a);
            var menu = (ToolStripMenuItem)typeof(PanelMenu).GetField("BookmarkToolStripMenuItem", Inner)
                .GetValue(main.Controls.OfType<PanelMenu>().Single());
            Func<ToolStripItem[]> items = () => {
                typeof(ToolStripDropDown).GetMethod("OnOpening", Inner).Invoke(menu.DropDown, new object[] { new System.ComponentModel.CancelEventArgs() });
                return menu.DropDown.Items.Cast<ToolStripItem>().Where(i => i.Tag is TreeNode<ShellItem>).ToArray();
            };
            // The bookmark dialog is answered with OK, as a user would, once it is open.
            closer.Tick += (s, e) => {
                foreach (var f in Application.OpenForms.OfType<FormBookmark>().ToArray())
                    ((Button)f.Controls.Find("buttonOk", true)[0]).PerformClick();
            };
            items().Last(i => ((TreeNode<ShellItem>)i.Tag).Value == null).PerformClick();   // Add bookmark...
            Assert.Empty(errors);
            var bookmark = items().Single(i => ((TreeNode<ShellItem>)i.Tag).Value != null);
            Open(b);
            bookmark.PerformClick();
            Loaded();
            Assert.Equal(a, DocMain.Get.FolderPath);
            Assert.Equal(Path.Combine(a, "1.jpg"), main.MainView.GetPathEx());
        }

        [Fact]
        public void ADropOpensTheFirstPathAFolderOrTheFolderOfAFile()
        {
            string a = Folder("a", "1.jpg", "2.jpg"), b = Folder("b");
            Drop(b, a);
            Assert.Equal(b, DocMain.Get.FolderPath);
            Drop(Path.Combine(a, "2.jpg"));
            Assert.Equal(a, DocMain.Get.FolderPath);
            Assert.Equal(Path.Combine(a, "2.jpg"), main.MainView.GetPathEx());
        }

        // Dropped on the main form, as its FileDropManager takes it: at the drop no button is down.
        void Drop(params string[] paths)
        {
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            typeof(Control).GetMethod("OnDragDrop", Inner).Invoke(main, new object[] { e });
            Assert.Equal(DragDropEffects.Copy, e.Effect);
            Loaded();
        }
    }
}
