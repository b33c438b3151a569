using System;
using System.IO;
using System.Runtime.InteropServices;
using BELLERO.Archive;

namespace BELLERO.Spi
{
    /// <summary>
    /// An entry of an archive read through a Susie plug-in. The entry path is the directory and
    /// name the plug-in reports, with '/' separators, as ArchiverSpi.FindEntry matches it.
    /// </summary>
    public class ArchiveEntrySpi : ArchiveEntry
    {
        protected FileInfo info;
        protected SusiePlugin plugin;

        public ArchiveEntrySpi(int index, string path, FileInfo info, SusiePlugin plugin)
        {
            this.Index = index;
            this.Path = path;
            this.EntryPath = (info.path + info.filename).Replace('\\', '/');
            this.info = info;
            this.plugin = plugin;
        }

        /// <summary>
        /// The plug-in's timestamp is a time_t, seconds since 1970 in UTC.
        /// </summary>
        public override DateTime LastWrite
        {
            get { return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(info.timestamp); }
        }

        public override long FileSize
        {
            get { return info.filesize; }
        }

        /// <summary>
        /// The plug-in unpacks the whole entry into memory; Susie archives have no password, so
        /// password is not used.
        /// </summary>
        public override Stream Extract(string password)
        {
            IntPtr hMem;
            int r = plugin.GetFile(Path, info.position, out hMem, null, 0);
            if (r != (int)SusieError.NoError)
            {
                throw new Exception(String.Format(Properties.Resources.StringErrSpiGetFile, r));
            }
            using (LocalMemory mem = new LocalMemory())
            using (LocalLocker locker = new LocalLocker())
            {
                mem.Attach(hMem);
                long length = Math.Min((long)info.filesize, (long)mem.Length);
                byte[] bytes = new byte[length];
                Marshal.Copy(locker.Lock(hMem), bytes, 0, (int)length);
                return new MemoryStream(bytes);
            }
        }
    }
}
