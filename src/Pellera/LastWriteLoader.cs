/*
 * Supplies a target's last write time: the stored value for an archive entry, or the file's UTC
 * time for a plain path.
 */
using System;
using System.IO;
using BELLERO.Archive;

namespace Pellera
{
	class LastWriteLoader: PropertyLoader<DateTime>
	{
		public LastWriteLoader(Target target) : base(target) {}
		
		public override DateTime LoadFromArchiveEntry(ArchiveEntry entry){
			return entry.LastWrite;
		}
		
		public override DateTime LoadFromPath(string path){
			return File.GetLastWriteTimeUtc(path);
		}
	}
}
