/*
 * Wraps a file on disk as an archive entry located at TargetPath followed directly by EntryPath.
 * Extract, LastWrite and FileSize each resolve that location again on every call, and a .lnk path
 * is replaced by the shortcut's target when the shortcut reader leaves its second output empty.
 */
using System;

namespace BELLERO.Archive
{
    public class ArchiveEntryLink : ArchiveEntry
    {
        public string TargetPath = null;

        public ArchiveEntryLink(string path, string targetPath, string entryPath)
        {
            Path = path;
            TargetPath = targetPath;
            EntryPath = entryPath;
        }

        protected string ResolvePath()
        {
            // The two parts are joined without a separator, so one of them must already supply it.
            string path = TargetPath + EntryPath;

            Filename f;
            PathUtil.FolderPath(path, out f);
            if (PathUtil.Equals(f.Ext, ".lnk"))
            {
                string dummy;
                string targetPath = ShellLinkEx.TargetFromPath(path, out dummy);
                // If the second output is not empty, path stays the .lnk file itself.
                if (String.IsNullOrEmpty(dummy))
                {
                    path = targetPath;
                }
            }

            return path;
        }

        /// <summary>
        /// The password is not used, because the entry is a plain file.
        /// </summary>
        public override System.IO.Stream Extract(string password)
        {
            return StreamUtil.SharedStreamFromFile(ResolvePath());
        }

        public override DateTime LastWrite
        {
            get { return System.IO.File.GetLastWriteTimeUtc(ResolvePath()); }
        }

        public override long FileSize
        {
            get
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(ResolvePath());
                return fi.Length;
            }
        }
    }
}
