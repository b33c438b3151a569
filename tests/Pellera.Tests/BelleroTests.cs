using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Archive;
using Xunit;

namespace Pellera.Tests
{
    public class BelleroTests
    {
        class Item : ISelectable
        {
            public bool IsSelected { get; set; }
        }

        static SelectManager<Item> Manager(out List<Item> items)
        {
            items = Enumerable.Range(0, 5).Select(i => new Item()).ToList();
            var m = new SelectManager<Item>();
            m.SetTargets(items, new List<Item>());
            return m;
        }

        static int[] Selected(List<Item> items)
        {
            return Enumerable.Range(0, items.Count).Where(i => items[i].IsSelected).ToArray();
        }

        [Fact]
        public void PlainClickKeepsTheSelectionAndAClickOnEmptySpaceClearsIt()
        {
            List<Item> t;
            var m = Manager(out t);
            Assert.True(m.Select(new List<Item> { t[1], t[2] }));
            Assert.False(m.Select(new List<Item> { t[1], t[2] })); // the same list is no change

            Assert.False(m.Click(t[4]));
            Assert.Equal(new[] { 1, 2 }, Selected(t));
            Assert.False(m.RClick(t[1])); // a right click on the selection keeps the group
            Assert.True(m.Click(null));
            Assert.Empty(Selected(t));
            Assert.True(m.IsDeselectedAll);
        }

        [Fact]
        public void RubberBandAddsToOrInvertsTheSelectionItStartedFrom()
        {
            List<Item> t;
            var m = Manager(out t);
            m.Select(new List<Item> { t[0] });
            m.StoreBegin(SelectType.Union);
            m.DragSelect(new List<Item> { t[2], t[3] });
            Assert.Equal(new[] { 0, 2, 3 }, Selected(t));
            m.DragSelect(new List<Item> { t[2] }); // the band shrinks: 3 drops out, 0 stays
            Assert.Equal(new[] { 0, 2 }, Selected(t));

            m.StoreBegin(SelectType.Invert);
            m.DragSelect(new List<Item> { t[0], t[1] });
            Assert.Equal(new[] { 1, 2 }, Selected(t));
        }

        [Fact]
        public void NearestIndexPicksTheClosestValueAndTheFirstOnATie()
        {
            var values = new[] { 10, 20, 50, 100 };
            Assert.Equal(2, CollUtil.NearestIndex(values, 60));
            Assert.Equal(0, CollUtil.NearestIndex(values, 15));
            Assert.Equal(3, CollUtil.NearestIndex(values, 1000));
        }

        [Fact]
        public void ShortcutKindIsChosenByTheExtension()
        {
            Assert.True(ShellLink.IsLinkPath(@"C:\pics\Holiday.LNK"));
            Assert.False(ShellLink.IsLinkPath(@"C:\pics\site.url"));
            Assert.False(ShellLink.IsLinkPath(null));
            Assert.True(ShortcutUtil.IsUri(@"C:\pics\site.url"));
        }

        [Fact]
        public void ShortcutIntoAnArchiveKeepsTheEntryAfterTheCaret()
        {
            string zipPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("sub/c.png", new byte[] { 1 });
                zip.Save(zipPath);
            }

            string entryPath;
            Assert.Equal(zipPath, ShellLinkEx.SplitEntry(Path.Combine(zipPath, "sub", "c.png"), out entryPath));
            Assert.Equal("sub/c.png", entryPath);
            using (var archiver = new ArchiverZip())
            {
                archiver.Open(zipPath);
                Assert.NotNull(archiver.FindEntry(entryPath));
            }
            // A plain file or a missing path is a link target as it stands.
            Assert.Equal(zipPath, ShellLinkEx.SplitEntry(zipPath, out entryPath));
            Assert.Equal("", entryPath);

            Assert.Equal("sub/c.png", ShellLinkEx.EntryFromArguments("^sub/c.png", "^"));
            Assert.Equal("", ShellLinkEx.EntryFromArguments("/safe", "^")); // real arguments
        }

        [Fact]
        public void CheckingARadioMenuItemUnchecksTheOthersOfItsMenu()
        {
            var menu = new ToolStripDropDownMenu();
            var items = MenuUtil.CreateToolStripRadioButtonMenuItems(100, 20, new[] { "a", "b", "c" });
            menu.Items.AddRange(items);
            MenuUtil.MenuItems_Check(items, 0);
            MenuUtil.MenuItems_Check(items, 2);
            Assert.Equal(new[] { false, false, true }, items.Select(i => i.Checked));
            items.MenuItems_CheckTag(1);
            Assert.Equal(new[] { false, true, false }, items.Select(i => i.Checked));
        }
    }
}
