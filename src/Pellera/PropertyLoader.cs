/*
 * Base class for reading one property of a Target. It dispatches to an archive entry, a plain path
 * or a resolved shortcut, and subclasses supply the entry and path readers.
 */
using System;
using System.IO;
using BELLERO;
using BELLERO.Archive;

namespace Pellera
{
	abstract class PropertyLoader<T>
	{
		private Target target;

		public PropertyLoader(Target target)
		{
			this.target = target;
		}

		public T LoadProperty()
		{
			if(target.ArchiveEntry != null){
				return LoadFromArchiveEntry(target.ArchiveEntry);
			}
			if(target.ShellItem != null){
				var item = target.ShellItem;
				var isLink = item.IsFlag(SFGAO.LINK);
				if(!isLink){
					return LoadFromPath(item.Path);
				}else{
					string entryPath;
					var path = ShellLinkEx.TargetFromPath(item.Path, out entryPath);
					if(String.IsNullOrEmpty(entryPath)){
						// アーカイブではない場合はリンク先を直接参照する。
						// アーカイブの場合は、一旦リンク解決の後アーカイブとして開く。
						return LoadFromPath(path);
					}else{
						return LoadFromArchive(path, entryPath);
					}
				}
			}
			// A target with neither an archive entry nor a shell item is rejected.
			throw new Exception(Pellera.Properties.Resources.StringErrInvalidTarget);
		}

		/// <summary>
		/// Opens the archive that the link resolves to, locates entryPath inside it, and reads the
		/// property from that entry.
		/// </summary>
		protected T LoadFromArchive(String path, String entryPath){
			ArchiveEntry entry = null;
			using(var archiver = ArchiverManager.Get.CreateArchiver(path)){
				if(archiver == null){
					throw new InvalidLinkException(String.Format(
						BELLERO.Properties.Resources.StringErrLinkArchiverNotFound, path));
				}
				archiver.Open(path);
				entry = archiver.FindEntry(entryPath);
				if(entry == null){
					throw new InvalidLinkException(String.Format(
						BELLERO.Properties.Resources.StringErrLinkArchiverEntryNotFound, entryPath));
				}
			}
			return LoadFromArchiveEntry(entry);
		}

		public abstract T LoadFromArchiveEntry(ArchiveEntry entry);

		public abstract T LoadFromPath(string path);
	}
}
