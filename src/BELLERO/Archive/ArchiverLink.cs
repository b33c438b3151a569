/*
 * Treats a .lnk shortcut as an archive by resolving its target on every listing or lookup. A
 * folder target is enumerated through the shell for its non-folder items. Any other target goes to
 * a fresh archiver from ArchiverManager, which is opened, queried and disposed within the call.
 * Open only stores the path, so nothing stays open between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace BELLERO.Archive {
	/// <summary>instantiatable Archiver for Link</summary>
	public class ArchiverLink : Archiver {
		/// <summary>path of link target</summary>
		public string Path;

		public override void Dispose() {
		}

		public override Archiver Clone() {
			ArchiverLink dupe = new ArchiverLink();
			dupe.Path = Path;
			return dupe;
		}

		/// <summary>.lnkで、リンク先がopenableかExistなら通す</summary>
		public override bool CanOpen(string path, string ext) {
			// The extension test ignores case. A non-empty second output from TargetFromPath
			// rejects the link, and any exception while resolving counts as not openable.
			if (string.Compare(ext, ".lnk", true) != 0) return false;

			try {
				string ignored;
				string target = ShellLinkEx.TargetFromPath(path, out ignored);
				if (string.IsNullOrEmpty(ignored) == false) return false;

				if (Directory.Exists(target)) return true;

				return ArchiverManager.Get.CanOpen(target);
			} catch {
				return false;
			}
		}

		public override void Open(string path) {
			Dispose();

			Path = path;
		}

		public override List<ArchiveEntry> ListFiles() {
			string param;
			string target = ShellLinkEx.TargetFromPath(Path, out param);

			if (Directory.Exists(target)) return ListDirectoryFiles(target);

			using (Archiver archiver = ArchiverManager.Get.CreateArchiver(target)) {
				if (archiver == null) throw new ArchiverNotFoundException(Properties.Resources.StringArchiverNotFound);
				archiver.Open(target);
				return archiver.ListFiles();
			}
		}

		/// <summary>Do not use FindEntry</summary>
		protected List<ArchiveEntry> ListDirectoryFiles(string folder) {
			ShellItemListTask task = new ShellItemListTask();
			task.Idl = ItemIDList.FromPath(folder);
			task.EnumFlags = SHCONTF.NONFOLDERS;
			task.CacheFlags = SFGAO.NONE;
			task.Exec();
			if (task.Err != null) throw task.Err;

			List<ShellItem> items = task.Items;

			// After this call the folder serves as the prefix to strip: if it reads C:\a\, then an
			// item C:\a\b.jpg yields the entry path b.jpg.
			PathUtil.AddLastSlash(ref folder);

			List<ArchiveEntry> entries = new List<ArchiveEntry>();

			int index = 0;

			string entryPath;
			foreach (ShellItem item in items) {
				string full = item.Path;
				// Items outside the prefix are skipped, and Index counts only the kept items, so
				// the indexes stay consecutive from 0.
				if (StrUtil.StartsWithNoCase(full, folder)) {
					entryPath = full.Substring(folder.Length);
					ArchiveEntryLink entry = new ArchiveEntryLink(Path, folder, entryPath);
					entry.Index = index;
					++index;
					entries.Add(entry);
				}
			}

			return entries;
		}

		/// <summary>Do not use ListFiles</summary>
		public override ArchiveEntry FindEntry(string entryPath) {
			string param;
			string target = ShellLinkEx.TargetFromPath(Path, out param);
			// For a folder target the entry is built straight from the given path, without
			// checking that such a file exists.
			if (Directory.Exists(target)) {
				PathUtil.AddLastSlash(ref target);
				return new ArchiveEntryLink(Path, target, entryPath);
			}

			using (Archiver archiver = ArchiverManager.Get.CreateArchiver(target)) {
				if (archiver == null) throw new ArchiverNotFoundException(Properties.Resources.StringArchiverNotFound);
				// The archiver is opened on the target before FindEntry is called, as in ListFiles.
				archiver.Open(target);
				return archiver.FindEntry(entryPath);
			}
		}
	}
}
