/*
 * Lists the entries of one archive path without UI, either through an archiver created by
 * ArchiverManager or through one the caller supplies, and keeps the list in Entries.
 */
using System;
using System.Collections.Generic;

namespace BELLERO.Archive {
	/// <summary>non-UI archive list</summary>
	/// @attention Do not rely on WaitCursor Task
	public class ArchiveListTask : Task {
		/// <summary>archive path</summary>
		public string Path;

		/// <summary>result</summary>
		public List<ArchiveEntry> Entries;

		/// <summary>exec list</summary>
		public override bool ExecImpl() {
			using (Archiver archiver = ArchiverManager.Get.CreateArchiver(Path))
				return ExecImpl(archiver);
		}

		/// <summary>
		/// Runs the listing on a caller-owned archiver and stores any exception in Err instead of
		/// throwing; isCompleted ends true after success or failure.
		/// </summary>
		public void Exec(Archiver archiver) {
			isCompleted = false;
			try {
				if (ExecImpl(archiver))
					isCompleted = true;
			} catch (Exception e) {
				Err = e;
				isCompleted = true;
			}
		}

		/// <summary>アーカイブを開いて一覧を得る。archiverがnullなら何もしない。</summary>
		protected bool ExecImpl(Archiver archiver) {
			// When no archiver was found, Entries keeps its previous value, null if never set, and
			// Count then reports 0.
			if (archiver == null) return true;

			archiver.Open(Path);
			Entries = archiver.ListFiles();
			return true;
		}

		public virtual int Count { get { return (Entries != null ? Entries.Count : 0); } }
	}
}
