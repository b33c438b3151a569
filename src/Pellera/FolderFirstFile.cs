/*
 * Serializable record holding a folder's last write time, first file name and file count, all set
 * by the constructor.
 */
using System;

namespace Pellera
{
	[Serializable]
	public class FolderFirstFile
	{
		public DateTime FolderLastWriteTime;
		public string FirstFilename;
		public int FileCount;

		public FolderFirstFile(DateTime folderLastWriteTime, string firstFilename, int fileCount)
		{
			this.FolderLastWriteTime = folderLastWriteTime;
			this.FirstFilename = firstFilename;
			this.FileCount = fileCount;
		}
	}
}
