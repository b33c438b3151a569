/*
 * Opens a zip archive with Ionic.Zip, reading entry names as Shift_JIS, and turns its file entries
 * into ArchiveEntryZip objects. Open first disposes any archive already held, then stores the path
 * and the handle that ListFiles and FindEntry read, so it must be called before them. Clone hands
 * the same open handle to the copy.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace BELLERO.Archive
{
    public class ArchiverZip : Archiver
    {
        public string Path;
        public Regex SkipFnameRegex;

        Ionic.Zip.ZipFile ZipFile;

        /// <summary>
        /// Returns a ready ZipFile, or null if any step throws, after disposing the half-built
        /// instance.
        /// </summary>
        public static Ionic.Zip.ZipFile Read(string path)
        {
            Ionic.Zip.ZipFile zip = null;
            try
            {
                zip = new Ionic.Zip.ZipFile(Encoding.GetEncoding("shift_jis"));
                zip.Initialize(path);
                zip.AlternateEncoding = Encoding.GetEncoding("shift_jis");
                zip.AlternateEncodingUsage = Ionic.Zip.ZipOption.Never;

                return zip;
            }
            catch
            {
                if (zip != null) zip.Dispose();
                return null;
            }
        }

        public override void Dispose()
        {
            if (ZipFile != null)
            {
                ZipFile.Dispose();
                ZipFile = null;
            }
        }

        public override Archiver Clone()
        {
            var clone = new ArchiverZip();
            clone.Path = Path;
            clone.ZipFile = ZipFile; // share handle - requires extra care for lifetime since multiple Dispose() calls will be made
            clone.SkipFnameRegex = SkipFnameRegex;
            return clone;
        }

        public override bool CanOpen(string path, string ext)
        {
            return string.Compare(ext, ".zip", true) == 0;
        }

        public override void Open(string path)
        {
            Dispose();

            Path = path;
            ZipFile = Read(path);
        }

        public override List<ArchiveEntry> ListFiles()
        {
            List<ArchiveEntry> entries = new List<ArchiveEntry>();

            var es = ZipFile.EntriesSorted;

            // Counts only entries actually added, so directories and skipped names take no index;
            // e.g. [dir/, a.jpg, x.db, b.jpg] with x.db skipped gives a.jpg index 0 and b.jpg
            // index 1.
            int index = 0;
            foreach (var e in es)
            {
                if (!e.IsDirectory)
                {
                    if (SkipFnameRegex != null)
                    {
                        // The skip pattern sees only the file name, not its folder path.
                        string fname = UriUtil.Filename(e.FileName);
                        if (SkipFnameRegex.IsMatch(fname))
                        {
                            continue;
                        }
                    }
                    entries.Add(new ArchiveEntryZip(index, Path, e));
                    ++index;
                }
            }

            return entries;
        }

        public override ArchiveEntry FindEntry(string entryPath)
        {
            // Matches the full stored path exactly and case-sensitively; the index passed on is
            // the entry's position in the archive's own order, directories included.
            for (int i = 0; i < ZipFile.Count; ++i)
            {
                if (!ZipFile[i].IsDirectory && ZipFile[i].FileName == entryPath)
                {
                    return new ArchiveEntryZip(i, Path, ZipFile[i]);
                }
            }
            return null;
        }
    }
}
