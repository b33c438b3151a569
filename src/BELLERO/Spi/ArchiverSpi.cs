/*
 * Exposes archives read by a Susie plug-in through the Archiver interface. CanOpen compares the
 * extension case-insensitively against the plug-in's extension list. Open asks the plug-in for the
 * archive's entry table, and ListFiles and FindEntry turn that table into ArchiveEntrySpi objects.
 * Open must be called before either listing call, because both iterate the stored table.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BELLERO.Archive;

namespace BELLERO.Spi
{
    public class ArchiverSpi : Archiver
    {
        protected SusiePlugin plugin;
        protected string[] exts;
        public string Path;
        public Regex SkipFnameRegex;

        protected FileInfo[] infos;

        public ArchiverSpi(SusiePlugin plugin)
        {
            this.plugin = plugin;
            this.exts = plugin.CalcExts();
        }

        public override void Dispose()
        {
        }

        public override Archiver Clone()
        {
            // The copy shares the plug-in, path and skip pattern but not the entry table, so Open
            // must be called on it before listing.
            var c = new ArchiverSpi(plugin);
            c.Path = this.Path;
            c.SkipFnameRegex = this.SkipFnameRegex;
            return c;
        }

        public override bool CanOpen(string path, string ext)
        {
            foreach (var e in exts)
            {
                if (String.Compare(ext, e, true) == 0) return true;
            }
            return false;
        }

        public override void Open(string path)
        {
            Dispose();

            this.Path = path;
            plugin.GetArchiveInfo(Path, out infos);
        }

        public override List<ArchiveEntry> ListFiles()
        {
            var list = new List<ArchiveEntry>();

            int index = 0;
            // Entries with an empty name, and those the skip pattern matches, are dropped. Index
            // counts only the entries that are kept.
            foreach (var info in infos)
            {
                if (String.IsNullOrEmpty(info.filename))
                    continue;
                if (SkipFnameRegex != null && SkipFnameRegex.IsMatch(info.filename))
                    continue;
                list.Add(new ArchiveEntrySpi(index, Path, info, plugin));
                index++;
            }
            return list;
        }

        public override ArchiveEntry FindEntry(string entryPath)
        {
            int index = 0;
            foreach (var info in infos)
            {
                // The lookup key joins folder and name and turns backslashes into slashes; for
                // example, "a\" plus "b.jpg" gives "a/b.jpg". The match is case-sensitive. Index
                // here counts every entry, including ones ListFiles skips, so it can differ from
                // the ListFiles index.
                var name = info.path + info.filename;
                name = name.Replace('\\', '/');
                if (name == entryPath)
                {
                    return new ArchiveEntrySpi(index, Path, info, plugin);
                }
                index++;
            }
            return null;
        }
    }
}
