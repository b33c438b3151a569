/*
 * Keeps the singleton list of search strings, trims it to the configured maximum and stores it in
 * its own XML file through BaseSettings. Push adds an entry and trims at once; saving first trims
 * to the separate save limit and then writes. Load and save errors are shown in an error dialog
 * and not passed to the caller.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.Serialization;
using BELLERO;

// $if(notTrial)$ // for delegate
using System.IO.Compression;
// $endif$

namespace Pellera
{
	// 検索経歴
	public class SearchHistory : BaseSettings
	{
		// 単一インスタンス
		static SearchHistory singleton = new SearchHistory();
		public static SearchHistory Get { get { return singleton; } }

		// 保存対象
		public History<SearchHistoryItem> Items = new History<SearchHistoryItem>();

		// 構築
		public SearchHistory() {
		}

		// 全設定をコピーする
		public void SetValues(SearchHistory x)
		{
			// The loaded list is taken by reference, not copied item by item.
			this.Items = x.Items;
		}

		// 設定変更に伴う処理
		public void OnChangeSettings()
		{
			// MaxHistory をもとに、履歴の最大個数を更新
			Resize(Settings.Get.MaxHistory);
		}

		// 履歴の最大個数を更新
		public void Resize(int max)
		{
			// Example: a max of 20 keeps up to 21 items, and a max of 0 or below removes every
			// item.
			if (max <= 0)
				max = 0;
			else
				++max; // 履歴位置情報を見かけ上無視

			// 超過分を削除
			if (this.Items.Count > max)
				this.Items.RemoveRange(max, this.Items.Count - max);
		}

		// 履歴に追加する
		public void Push(string text)
		{
			SearchHistoryItem item = new SearchHistoryItem();
			item.Text = text;

			Items.Push(item);

			Resize(Settings.Get.MaxHistory); // 履歴の最大個数を更新
		}

		// ファイル名
		public override string _Filename { get { return "SearchHistory.config"; } }

		// 全設定の上書き
		public override void SetValues(BaseSettings x) { SetValues((SearchHistory)x); }

		// 設定の保存
		public void SaveSettings(IWin32Window owner)
		{
			try
			{
				// Trimming to MaxSaveHistory also shortens the list in memory, not just what is
				// written.
				Resize(Settings.Get.MaxSaveHistory);
				SaveSettings<SearchHistory>(this);
			}
			catch (Exception e)
			{
				new FormError().ShowDialog(owner, "", e);
			}
		}

		// 設定の復元
		public bool LoadSettings(IWin32Window owner)
		{
			try
			{
				// False here means the file does not exist, and Items keeps its current contents.
				if (!LoadSettings(this))
					return false; // no file
			}
			catch (Exception e)
			{
				new FormError().ShowDialog(owner, "", e); // 読み込み失敗してもスルーさせる
				return false;
			}

            return true; // success
        }
    }

    // 検索文字列入力履歴情報
	public class SearchHistoryItem
	{
		// テキスト
		public string Text;

		// ==
		public override bool Equals(object o) { return this == o as SearchHistoryItem; }
		/// <summary>
		/// Equality and hash both depend on Text alone, so two items with the same text count as
		/// equal.
		/// </summary>
		public override int GetHashCode() { return Text.GetHashCode(); }
		public static bool operator ==(SearchHistoryItem a, SearchHistoryItem b)
		{
			// The reference check also covers two nulls; a single null side compares unequal.
			if (Object.ReferenceEquals(a, b)) return true;
			if ((object)a == null || (object)b == null) return false;
			return
				(a.Text == b.Text);
		}

		// !=
		public static bool operator !=(SearchHistoryItem a, SearchHistoryItem b) { return !(a == b); }
	}
}
