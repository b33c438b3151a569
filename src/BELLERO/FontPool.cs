/*
 * Caches Font objects by family name and point size in one shared pool, so repeated requests reuse
 * the same instance and fonts live as long as the pool. The default family is read once from the
 * system menu font when the pool is built.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BELLERO {
	/// <summary>Fontがけちけちするようになったので</summary>
	/// 色フォントはwpfでやろう。また、FontFamilyは自力で表示した方が色フォントに対応できる。
	/// @since 1.1
	public class FontPool {
		/// <summary>システム標準フォント名</summary>
		public string DefaultFontName;

		/// <summary>フォント群</summary>
		private List<Font> fonts = new List<Font>();

		private static FontPool singleton = new FontPool();

		/// <summary>唯一のFontPool</summary>
		public static FontPool Get { get { return singleton; } }

		/// <summary>コンストラクタ</summary>
		public FontPool() {
			Font mf = SystemInformation.MenuFont;
			DefaultFontName = mf.Name;
		}

		/// <summary>フォントを取得する</summary>
		public Font GetFont(string familyName, float emSize) {
			foreach (Font f in fonts) {
				if (f.Name == familyName && f.SizeInPoints == emSize)
					return f;
			}

			// Font(string, float) measures the size in points, which matches the SizeInPoints test
			// above.
			Font f2 = new Font(familyName, emSize);
			fonts.Add(f2);
			return f2;
		}

		/// <summary>GetFontの省略記法。
		/// fontFamilyはシステム標準のフォント名となる。</summary>
		/// @param emSize DPIの注意
		public Font GetFont(float emSize) {
			return GetFont(DefaultFontName, emSize);
		}
	}
}
