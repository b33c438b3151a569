/*
 * Sets the contract for archive readers. An Archiver answers CanOpen for a path and extension,
 * opens a path, and lists or finds ArchiveEntry items, each of which extracts its content as a
 * stream given a password.
 */
using System;
using System.Collections.Generic;
using BELLERO.Properties;
using System.IO;
namespace BELLERO.Archive {
public class ArchiverNotFoundException : Exception {
    public ArchiverNotFoundException(string message) : base(message) {
    }
}
public abstract class Archiver : IDisposable {
    public abstract void Dispose();
    public abstract Archiver Clone();
    public abstract bool CanOpen(string path, string ext);
    public abstract void Open(string path);
    public abstract List<ArchiveEntry> ListFiles();
    public abstract ArchiveEntry FindEntry(string entryPath);
}
public abstract class ArchiveEntry {
    public int Index;
    public string Path;
    public string EntryPath;
    /// <summary>
    /// Without an override, an entry reports the default DateTime and a size of zero.
    /// </summary>
    public virtual DateTime LastWrite {
        get { return default(DateTime); }
    }
    public virtual long FileSize {
        get { return 0; }
    }
    public abstract Stream Extract(string password);
}
}
