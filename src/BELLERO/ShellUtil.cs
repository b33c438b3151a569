/*
 * Static helpers that start programs, files, URLs and Explorer through Process.Start, quoting
 * paths so spaces stay inside one argument, plus small helpers for file dialogs and folders. The
 * URL helpers run under a wait cursor and show errors in a FormError dialog instead of throwing.
 * The other starters let exceptions propagate.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace BELLERO {
	/// <summary>シェル系</summary>
	public class ShellUtil {
		protected const string ExplorerName = "EXPLORER.EXE";

		/// <summary>指定したパスをシェル経由で開く</summary>
		public static void Open(Control parent, string path) {
			// The parent control is not used; the path goes to Process.Start unchanged.
			Process.Start(path);
		}

		/// <summary>指定した実行ファイルを起動する</summary>
		/// <param name="program">実行ファイルのパス</param>
		/// <param name="args">コマンドライン引数</param>
		public static void Exec(string program, string args) {
			Process.Start(program, args);
		}

		/// <summary>指定した実行ファイルをファイルパスを引数にして起動する</summary>
		/// <param name="program">実行ファイルのパス</param>
		/// <param name="path">開きたいファイルのパス</param>
		public static void ExecWithPath(string program, string path) {
			StringBuilder sb = new StringBuilder();
			sb.Append("\"");
			sb.Append(path);
			sb.Append("\"");
			Exec(program, sb.ToString());
		}

		/// <summary>エクスプローラを起動し指定パスを選択する</summary>
		/// @param path 存在しないパスを指定してはならない
		public static void SelectByExplorer(string path) {
			StringBuilder sb = new StringBuilder();
			// Explorer's /n opens a new window and /select highlights the item, so C:\a b\c.txt
			// becomes /n,/select,"C:\a b\c.txt".
			sb.Append("/n,/select,\"");
			sb.Append(path);
			sb.Append("\"");
			Process.Start(ExplorerName, sb.ToString());
		}

		/// <summary>エクスプローラを起動し指定パスを開く</summary>
		/// @param path 存在しないパスを指定してはならない
		public static void OpenByExplorer(string path) {
			StringBuilder sb = new StringBuilder();
			sb.Append("\"");
			sb.Append(path);
			sb.Append("\"");
			Process.Start(ExplorerName, sb.ToString());
		}

		/// <summary>指定したURLを外部ブラウザで開く</summary>
		public static void OpenUrl(Control parent, string url) {
			using (new WaitCursor(parent))
			try {
				Process.Start(url);
			} catch (Exception e) {
				new FormError().ShowDialog(parent, null, e);
			}
		}

		/// <summary>指定したURLを外部ブラウザで開く</summary>
		public static void OpenUrl(Control parent, LinkLabel label) {
			OpenUrl(parent, label, label.Text);
		}

		/// <summary>指定したURLを外部ブラウザで開く</summary>
		public static void OpenUrl(Control parent, LinkLabel label, string url) {
			using (new WaitCursor(parent)) {
				// The link is marked visited before the start is attempted, so it stays marked
				// even when starting fails.
				label.LinkVisited = true;
				try {
					Process.Start(url);
				} catch (Exception e) {
					new FormError().ShowDialog(parent, null, e);
				}
			}
		}

		/// <summary>開くファイルのパスを初期設定する</summary>
		public static void SetPath(OpenFileDialog dlg, string path) {
			// For an existing file, the dialog opens in its folder with the name filled in; any
			// other path is taken as the folder itself.
			if (File.Exists(path)) {
				string file;
				dlg.InitialDirectory = PathUtil.FolderPath(path, out file);
				dlg.FileName = file;
			} else {
				dlg.InitialDirectory = path;
			}
		}

		/// <summary>フォルダが存在しなければ作成する</summary>
		public static void PrepareDirectory(string path) {
			if (Directory.Exists(path) == false) Directory.CreateDirectory(path);
		}

		/// <summary>一時フォルダを作成しパスを取得する</summary>
		/// @attention 自動では削除されないので注意
		public static string GetTempFolderPath() {
			string temp = Path.GetTempPath();
			string path;
			// Random names are retried until neither a file nor a folder has that name. The folder
			// is then created and left for the caller to delete.
			do {
				path = PathUtil.Append(temp, Path.GetRandomFileName());
			} while (File.Exists(path) || Directory.Exists(path));
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
