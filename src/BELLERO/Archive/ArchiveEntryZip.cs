/*
 * Represents one file inside a zip archive and extracts it into memory. Only the archive path and
 * entry name are kept. Every member reopens the archive with ArchiverZip.Read, looks the entry up
 * by name and closes the archive again, so no archive handle outlives a call.
 */
using System;
using BELLERO;
using System.IO;
using Ionic.Zip;

namespace BELLERO.Archive
{
    public class ArchiveEntryZip : ArchiveEntry
    {
        public ArchiveEntryZip(int index, string path, ZipEntry ze)
        {
            this.Index = index;
            this.Path = path;
            this.EntryPath = ze.FileName;
        }

        public override Stream Extract(string password)
        {
            try
            {
                using (var zf = ArchiverZip.Read(Path))
                {
                    var entry = zf[EntryPath];

                    long size = entry.UncompressedSize;

                    // Capacity comes from the uncompressed size, so the stream need not grow
                    // during extraction.
                    var ms = new MemoryStream((int)size);
                    if(password==null) entry.Extract(ms);
                    else entry.ExtractWithPassword(ms, password);

                    // The stream is rewound so the caller reads from the start; the caller owns
                    // the returned stream and must dispose it.
                    ms.Seek(0, SeekOrigin.Begin);
                    return ms;
                }
            }
            catch (BadPasswordException e)
            {
                throw new ArchiveWrongPasswordException(e.Message);
            }
        }

        public override DateTime LastWrite
        {
            get
            {
                using (var zf = ArchiverZip.Read(Path))
                {
                    var entry = zf[EntryPath];
                    return entry.LastModified;
                }
            }
        }

        public override long FileSize
        {
            get
            {
                using (var zf = ArchiverZip.Read(Path))
                {
                    var entry = zf[EntryPath];
                    return entry.UncompressedSize;
                }
            }
        }
    }
}
