/*
 * Builds a throwaway zip with DotNetZip, then checks that the program's zip archiver lists only
 * file entries, sorted by path, with indexes that follow that sorted order. It also checks that
 * the archiver drops names its skip pattern matches and that extracted entries return their bytes.
 * It then reaches the same zip through a shell shortcut, with the archiver chosen by
 * ArchiverManager once UI.ReloadSpi has run.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BELLERO;
using BELLERO.Archive;
using Xunit;

namespace Pellera.Tests
{
    public class ArchiveTests
    {
        /// <summary>
        /// Writes a zip under a random temp name and leaves it on disk. A name ending in '/'
        /// becomes a bare folder entry, and every other name becomes a three-byte file {1,2,3}.
        /// </summary>
        static string MakeZip(params string[] names)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                foreach (var n in names)
                {
                    if (n.EndsWith("/")) zip.AddDirectoryByName(n);
                    else zip.AddEntry(n, new byte[] { 1, 2, 3 });
                }
                zip.Save(path);
            }
            return path;
        }

        [Fact]
        public void ZipListsFilesSortedWithoutFoldersOrSkippedNames()
        {
            // Names go in out of order, with a folder entry and Thumbs.db, so the listing has to
            // sort, drop the folder and apply the skip pattern.
            string path = MakeZip("b.jpg", "sub/", "sub/c.png", "a.jpg", "Thumbs.db");
            using (var zip = new ArchiverZip())
            {
                zip.Open(path);
                // The pattern is set after Open and still filters, so ListFiles applies it when it
                // lists, not when the zip is opened.
                zip.SkipFnameRegex = new Regex("^Thumbs\\.db$", RegexOptions.IgnoreCase);
                var entries = zip.ListFiles();
                Assert.Equal(new[] { "a.jpg", "b.jpg", "sub/c.png" }, entries.Select(e => e.EntryPath));
                // Indexes 0..2 number the listed entries after sorting and filtering, not their
                // order in the zip, where b.jpg was added first.
                Assert.Equal(new[] { 0, 1, 2 }, entries.Select(e => e.Index));
                Assert.Equal(new byte[] { 1, 2, 3 }, ReadAll(zip.FindEntry("sub/c.png").Extract(null)));
            }
            // A shortcut to the zip finds the entry through the zip it points to, with the
            // archivers that the program registers.
            UI.ReloadSpi(null);
            // The shortcut sits beside the zip, with the same base name and a .lnk extension.
            string link = Path.ChangeExtension(path, ".lnk");
            ShortcutUtil.CreateShortcutFile(link, ItemIDList.FromPath(path).Path());
            using (var archiver = ArchiverManager.Get.CreateArchiver(link))
            {
                archiver.Open(link);
                Assert.Equal("sub/c.png", archiver.FindEntry("sub/c.png").EntryPath);
            }
        }

        static byte[] ReadAll(Stream s)
        {
            using (var ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
        }
    }
}
