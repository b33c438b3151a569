using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELLERO;

namespace UI
{
	/// <summary>
	/// Fills a combo box with fixed entries (Defaults) followed by the files, matching Filter, in the
	/// folder of Path. Choosing a file sets Path; choosing a fixed entry keeps the last Path.
	/// </summary>
	class FolderFilesCbManager
	{
		public string[] Defaults = new string[0];
		public string Filter = "";

		ComboBox cb;
		string path = "";
		List<string> files = new List<string>();

		public void Init(ComboBox cb)
		{
			this.cb = cb;
		}

		public string Path
		{
			get {
				int i = cb.SelectedIndex - Defaults.Length;
				return (i >= 0 && i < files.Count) ? files[i] : path;
			}
			set {
				path = value ?? "";
				files.Clear();
				string folder = PathUtil.FolderPath(path);
				if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder)) {
					Regex regex = new Regex(Filter, RegexOptions.IgnoreCase);
					foreach (string file in Directory.GetFiles(folder)) {
						if (regex.IsMatch(file)) files.Add(file);
					}
					files.Sort(StringComparer.OrdinalIgnoreCase);
				}
				int index = files.FindIndex(f => PathUtil.EqualPath(f, path));
				if (index < 0 && path.Length > 0) {
					files.Insert(0, path);
					index = 0;
				}

				cb.Items.Clear();
				cb.Items.AddRange(Defaults);
				foreach (string file in files) cb.Items.Add(PathUtil.Filename(file));
				cb.SelectedIndex = (index < 0) ? Math.Min(0, cb.Items.Count - 1) : Defaults.Length + index;
			}
		}
	}
}
