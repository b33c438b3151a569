/*
 * Manages per-user file associations by writing a ProgID value under the Explorer FileExts key for
 * an extension in HKEY_CURRENT_USER. The key path is the FileExts prefix plus the extension. The
 * value is the ProgID the base class derives from the extension. Associating and dissociating both
 * consult IsAssociatedExt first, so nothing is written when the value already matches and nothing
 * is deleted when it does not.
 */
using System;
using System.Text;
using Microsoft.Win32;

namespace BELLERO {
	/// <summary>関連付けマネージャ
	/// HKEY_CURRENT_USERのエクスプローラのFileExtsにProgIDを設定します。</summary>
	public class AppAssocManagerXp : AppAssocManager {
		/// <summary>
		/// Ends with a backslash so the extension can be appended directly; ".jpg" gives the key
		/// FileExts\.jpg under this prefix.
		/// </summary>
		protected const string ExplorerFileExts = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\";

		/// <summary>コンストラクタ</summary>
		/// @param appName アプリケーション名
		public AppAssocManagerXp(string appName)
			: base(appName) {
		}

		/// <summary>指定した拡張子に関連付けされているかどうか</summary>
		/// @note HKEY_CURRENT_USERのみ調べる
		public override bool IsAssociatedExt(string ext) {
			string keyPath = CalcKeyPath(ext);
			string assocData = CalcValue(ext);
			try {
				// A missing key gives null here, and the exception from using it is caught below,
				// so an absent key counts as not associated.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath);
				string oneValue = key.GetValue("ProgID") as string;
				key.Close();
				// The comparison ignores case, so a stored ProgID that differs only in letter case
				// still counts as a match.
				return StrUtil.EqualsNoCase(assocData, oneValue);
			} catch {
				return false;
			}
		}

		/// <summary>指定した拡張子で関連付けする。</summary>
		public override void AssociateExt(string ext) {
			string keyPath = CalcKeyPath(ext);
			string assocData = CalcValue(ext);
			try {
				if (IsAssociatedExt(ext)) return;

				// 作る
				RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath);
				key.SetValue(@"ProgID", assocData);
				key.Close();
			} catch (Exception e) {
				throw new AppAssocException(Properties.Resources.StringErrAppAssoc, ext, false, e);
			}
		}

		/// <summary>指定した拡張子での関連付けを解除する</summary>
		public override void DissociateExt(string ext) {
			// A ProgID that does not match this application's value is left untouched, and the
			// method returns without error.
			if (IsAssociatedExt(ext) == false) return;

			string keyPath = CalcKeyPath(ext);
			try {
				RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath, true);
				key.DeleteValue(@"ProgID");
				key.Close();
			} catch (Exception e) {
				throw new AppAssocException(Properties.Resources.StringErrAppAssoc, ext, false, e);
			}
		}

		/// <summary>関連付けしているレジストリのサブキーのパスを得る</summary>
		protected string CalcKeyPath(string ext) {
			StringBuilder builder = new StringBuilder();
			builder.Append(ExplorerFileExts);
			builder.Append(ext);
			return builder.ToString();
		}

		/// <summary>関連付けに設定するProgIDを得る</summary>
		protected string CalcValue(string ext) {
			StringBuilder builder = new StringBuilder();
			builder.Append(ProgIDFromExt(ext));
			return builder.ToString();
		}
	}
}
