/*
 * Tests the shell layer against real folders made under the temp path: a folder listing task,
 * turning a path into an item list and back, and shortcut files. Each test makes its own random
 * folder with a "sub" folder and empty files, runs the code on it and checks names, order, counts
 * and round trips.
 */
using System;
using System.IO;
using System.Linq;
using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    public class ShellTests
    {
        /// <summary>
        /// Returns the path of a new randomly named temp folder that holds an empty "sub" folder
        /// and one empty file for each name given.
        /// </summary>
        static string Folder(params string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            foreach (var f in files)
                File.WriteAllBytes(Path.Combine(dir, f), new byte[0]);
            return dir;
        }

        [Fact]
        public void ListsAFolderWithFoldersFirstInLogicalNameOrderWithoutHiddenFiles()
        {
            string dir = Folder("a10.jpg", "B1.jpg", "a2.jpg", ".hidden.jpg");
            var task = new TargetListTask { Idl = ItemIDList.FromPath(dir) };
            task.Exec();
            Assert.Null(task.Err);
            // The folder comes first, then the files by logical name. a2 comes before a10 because
            // the digits compare as numbers, and B1 comes after both, so letter case does not
            // decide the order. The dot-prefixed file is left out.
            Assert.Equal(new[] { "sub", "a2.jpg", "a10.jpg", "B1.jpg" }, task.List.Select(t => t.Name));
            // Count is 3 while four items are listed, so the folder is not counted.
            Assert.Equal(3, task.Count);
        }

        [Fact]
        public void ParsesAPathAndPrintsItBack()
        {
            string sub = Path.Combine(Folder(), "sub");
            var idl = ItemIDList.FromPath(sub);
            Assert.Equal(sub, idl.Path());
            // The printed form is the path with a "::" prefix.
            Assert.Equal("::" + sub, ILParser.ToString(idl));
            bool lastSlash;
            Exception err;
            // A trailing "/" still parses to an equal list, and lastSlash reports it.
            Assert.True(ILParser.FromString("::" + sub + "/", IntPtr.Zero, out lastSlash, out err) == idl);
            Assert.True(lastSlash);
            Assert.Throws<FileNotFoundException>(() => ItemIDList.FromPath(Path.Combine(sub, "missing")));
        }

        [Fact]
        public void AShortcutSavedToAFileAndLoadedBackGivesItsTarget()
        {
            // The folder comes through the shell first, as Favourites > Add folder takes it (and as
            // at the program's start, that loads the Windows host that makes the shortcut).
            string sub = ItemIDList.FromPath(Path.Combine(Folder(), "sub")).Path();
            string link = sub + ".lnk";
            ShortcutUtil.CreateShortcutFile(link, sub);
            Assert.Equal(sub, ShortcutUtil.TargetFromPath(link));
        }
    }
}
