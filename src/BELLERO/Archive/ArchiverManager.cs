/*
 * Keeps one shared, ordered list of archivers and picks the first one that accepts a path. Both
 * lookups split the path the same way to get its extension, then ask each registered archiver in
 * turn, so registration order decides which archiver wins.
 */
using System.Collections.Generic;

namespace BELLERO.Archive {
	public class ArchiverManager {
		public static ArchiverManager Get {
			get {
				return singleton;
			}
		}
		/// <summary>
		/// The only instance, built when the type is first used and returned by Get; the
		/// constructor is private, so no other instance can exist.
		/// </summary>
		private static ArchiverManager singleton = new ArchiverManager();

		private List<Archiver> archivers = new List<Archiver>();

		private ArchiverManager() {
		}

		public void Clear() {
			archivers.Clear();
		}

		public void AddArchiver(Archiver archiver) {
			archivers.Add(archiver);
		}

		public void AddArchivers(Archiver[] archivers) {
			this.archivers.AddRange(archivers);
		}

		public bool CanOpen(string path) {
			string folder = PathUtil.CutLastSlash(path);
			Filename fname;
			PathUtil.FolderPath(folder, out fname);

			// The first archiver that accepts the path ends the search, so an earlier registration
			// hides later ones.
			foreach (Archiver archiver in archivers) {
				if (archiver.CanOpen(path, fname.Ext) == true) {
					return true;
				}
			}
			return false;
		}

		public Archiver CreateArchiver(string path) {
			string folder = PathUtil.CutLastSlash(path);
			Filename fname;
			PathUtil.FolderPath(folder, out fname);

			foreach (Archiver archiver in archivers) {
				if (archiver.CanOpen(path, fname.Ext) == true) {
					// The caller gets the result of Clone, not the registered instance. Null is
					// returned when no archiver accepts the path.
					return archiver.Clone();
				}
			}
			return null;
		}
	}
}
