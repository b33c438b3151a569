using System;

namespace BELLERO {
	/// <summary>
	/// A shortcut file: a shell link (.lnk) or an Internet shortcut (.url).
	/// </summary>
	public interface IShortcutFile : IDisposable {
		string TargetPath { get; set; }
		void Load(string path);
		void Save(string path);
	}
}
