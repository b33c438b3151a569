using System;

namespace BELLERO {
	/// <summary>リンク先がおかしい</summary>
	public class InvalidLinkException : Exception {
		/// <summary>コンストラクタ</summary>
		public InvalidLinkException(string message)
			: base(message) {
		}
	}
}
