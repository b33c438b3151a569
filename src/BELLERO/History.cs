/*
 * Most-recent-first list: Push moves an item to the front and removes an earlier equal one, and
 * the contents can be copied into a ComboBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELLERO {
	/// <summary>履歴</summary>
	/// @since 1.1
	public class History<T> : List<T> where T : class {
		/// <summary>項目を追加する（先頭に挿入され、重複は削除される）</summary>
		public void Push(T item) {
			// The position comes from Equals, so an equal but distinct object is also replaced;
			// pushing A, B, A leaves A, B.
			int size = base.IndexOf(item);
			if (size >= 0)
				RemoveAt(size);
			base.Insert(0, item);
		}

		/// <summary>もしnullでなければ項目を追加する</summary>
		public void PushNotNull(T item) {
			if (item != null) Push(item);
		}

		/// <summary>先頭の項目</summary>
		public T Head {
			get {
				if (Count > 0) return base[0];
				return default(T);
			}
		}

		/// <summary>コンボボックスに項目を適用する</summary>
		public void UpdateItems(ComboBox cb) {
			cb.Items.Clear();
			cb.Items.AddRange(ToArray());
		}

		/// <summary>コンボボックスに項目を適用し、先頭の項目を選択する</summary>
		public void UpdateItemsAndSelect(ComboBox cb) {
			UpdateItems(cb);
			if (cb.Items.Count > 0) cb.SelectedIndex = 0;
		}
	}
}
