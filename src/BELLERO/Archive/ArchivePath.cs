/*
 * Identifies a location as a container path plus an entry path inside it, with value equality over
 * both strings. A null entry path is stored as empty, so ArchivePath(p) and ArchivePath(p, null)
 * compare equal and hash alike.
 */
using System;

namespace BELLERO.Archive
{
    class ArchivePath
    {
        public string Path;
        public string EntryPath;
        public ArchivePath( string path ) {
            this.Path = path;
            this.EntryPath = "";
        }
        public ArchivePath( string path, string entryPath ) {
            this.Path = path;
            this.EntryPath = entryPath == null ? "" : entryPath;
        }
        public override bool Equals( Object o ) {
            if (!(o is ArchivePath)) return false;
            return this == (ArchivePath)o;
        }
        public override int GetHashCode() {
            return (Path + ":" + EntryPath).GetHashCode();
        }
        public static bool operator ==( ArchivePath a, ArchivePath b ) {
            if (Object.ReferenceEquals( a, b )) return true;

            // The reference check has already matched two nulls; casting to object keeps these
            // null tests from calling this operator again.
            if (((object)a == null) || ((object)b == null)) return false;

            return a.Path == b.Path && a.EntryPath == b.EntryPath;
        }
        public static bool operator !=( ArchivePath a, ArchivePath b ) {
            return !(a == b);
        }
        public override string ToString() {
            return Path + ":" + EntryPath;
        }
    }
}
