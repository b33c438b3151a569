/*
 * Supplies a target's size in bytes. Archive entries report their stored FileSize, and plain paths
 * are read from the file system through FileInfo.Length.
 */
using System.IO;

using BELLERO.Archive;

namespace Pellera
{
    class FileSizeLoader : PropertyLoader<long>
    {
        public FileSizeLoader(Target target)
            : base(target)
        {
        }

        public override long LoadFromArchiveEntry(ArchiveEntry entry)
        {
            return entry.FileSize;
        }

        public override long LoadFromPath(string path)
        {
            var fi = new FileInfo(path);
            // If the file does not exist, Length throws instead of returning zero.
            return fi.Length;
        }
    }
}
