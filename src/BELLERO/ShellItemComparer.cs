/*
 * Orders ShellItems by handing their Idl values to an ItemIDListComparer built for one
 * ShellFolder; Dispose passes straight through to that comparer.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace BELLERO {
	/// <summary>ファイル比較用</summary>
	public class ShellItemComparer : IComparer<ShellItem>, IDisposable {
		/// <summary>比較オブジェクト</summary>
		protected ItemIDListComparer comp;

		/// <summary>エクスプローラのツールの「オプション」で決められた設定に準拠した
		/// ShellItemComparerを作成する</summary>
		/// @param dispose comp.Disposeを代わりに呼び出すのならtrue
		public ShellItemComparer(ShellFolder shellFolder, bool dispose) {
			comp = new ItemIDListComparer(shellFolder, dispose);
		}

		public void Dispose() {
			comp.Dispose();
		}

		public int Compare(ShellItem item1, ShellItem item2) {
			// Usable with List.Sort; the sign of the result is whatever ItemIDListComparer returns
			// for the two ID lists.
			return comp.Compare(item1.Idl, item2.Idl);
		}
	}
}
