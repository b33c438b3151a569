using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
	/// <summary>
	/// The first file found in each folder, keyed by folder path, kept between runs in the data
	/// folder. FolderFirstFile is [Serializable], so the file is written with BinaryFormatter.
	/// </summary>
	class FolderFirstFiles : Dictionary<string, FolderFirstFile>
	{
		static FolderFirstFiles singleton = new FolderFirstFiles();
		public static FolderFirstFiles Get { get { return singleton; } }

		public FolderFirstFiles() : base(StringComparer.OrdinalIgnoreCase) { }

		static string FilePath { get { return PathUtil.Append(AppInfo.DataPath, "FolderFirstFiles.config"); } }

		// A missing file leaves the cache empty; a broken one is reported and ignored.
		public static void LoadSettings(IWin32Window owner)
		{
			try {
				if (!File.Exists(FilePath)) return;
				using (FileStream fs = File.OpenRead(FilePath)) {
					var items = (Dictionary<string, FolderFirstFile>)new BinaryFormatter().Deserialize(fs);
					singleton.Clear();
					foreach (var item in items) singleton[item.Key] = item.Value;
				}
			}
			catch (Exception e) {
				new FormError().ShowDialog(owner, "", e);
			}
		}

		public static void SaveSettings(IWin32Window owner)
		{
			try {
				using (FileStream fs = File.Create(FilePath)) {
					new BinaryFormatter().Serialize(fs, new Dictionary<string, FolderFirstFile>(singleton));
				}
			}
			catch (Exception e) {
				new FormError().ShowDialog(owner, "", e);
			}
		}
	}
}
