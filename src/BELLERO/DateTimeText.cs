/*
 * Pairs a timestamp with a text, but equality, hashing and ToString use the text alone. Two
 * instances with equal Text compare equal whatever their DateTime, which keeps GetHashCode
 * consistent with ==.
 */
using System;

namespace BELLERO {
	/// <summary>更新日時とテキストのペア</summary>
	public class DateTimeText {
		/// <summary>日時</summary>
		public DateTime DateTime;
		/// <summary>テキスト</summary>
		public string Text;

		/// <summary>Text == nullとする</summary>
		public DateTimeText() {
			Text = null;
		}

		/// <summary>コンストラクタ</summary>
		public DateTimeText(DateTime dateTime, string text) {
			DateTime = dateTime;
			Text = text;
		}

		#region 比較とハッシュ化

		public override bool Equals(object o) {
			if ((o is DateTimeText) == false)
				return false;
			return (this == (DateTimeText)o);
		}

		public override int GetHashCode() {
			return (Text != null ? Text.GetHashCode() : 0);
		}

		public static bool operator ==(DateTimeText a, DateTimeText b) {
			if (object.ReferenceEquals(a, b))
				return true;
			// At most one side can be null here, since two nulls were already matched by the
			// reference check.
			if ((object)a == null || (object)b == null)
				return false;

			return a.Text == b.Text;
		}

		public static bool operator !=(DateTimeText a, DateTimeText b) {
			return !(a == b);
		}

		#endregion

		/// <summary>Text</summary>
		public override string ToString() {
			return Text;
		}
	}
}
