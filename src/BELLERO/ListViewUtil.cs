using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// ListView のユーティリティ
	/// </summary>
	public static class ListViewUtil
	{
		/// <summary>
		/// 先頭ファイルが選択されているかを調べる
		/// </summary>
		/// <param name="view">先頭ファイルが選択されているかを調べる対象の ListView</param>
		/// <returns>空でない View の先頭ファイルが選択されている場合に真</returns>
		public static bool IsTopSelected(ListView view)
		{
			ListView.SelectedIndexCollection indexes = view.SelectedIndices;
			if (indexes.Count <= 0) return false;
			// This relies on SelectedIndices being in ascending order, so index 0 of the
			// collection is the lowest selected row.
			return indexes[0] == 0;
		}
		/// <summary>
		/// 末尾ファイルが選択されているかを調べる
		/// </summary>
		/// <param name="view">末尾ファイルが選択されているかを調べる対象の ListView</param>
		/// <returns>空でない View の末尾ファイルが選択されている場合に真</returns>
		public static bool IsBottomSelected(ListView view)
		{
			ListView.SelectedIndexCollection indexes = view.SelectedIndices;
			if (indexes.Count <= 0) return false;
			// The last entry of the ascending collection is compared with the last item's index.
			return indexes[indexes.Count-1] == view.Items.Count-1;
		}
		/// <summary>
		/// 選択項目が連続しているかを内部インデックスで調べる
		/// </summary>
		/// <param name="view">連続選択されているかを調べる対象の ListView</param>
		/// <returns>
		/// 空の場合は偽
		/// </returns>
		public static bool IsSuccessiveSelection(ListView view)
		{
			return IsSuccessiveSelection(view.SelectedIndices);
		}

		/// <summary>
		/// 選択項目が連続しているかを内部インデックスで調べる
		/// </summary>
		/// <param name="indices">連続選択されているかを調べる対象の ListView.SelectedIndexCollection</param>
		/// <returns>
		/// 空の場合は偽
		/// </returns>
		public static bool IsSuccessiveSelection(ListView.SelectedIndexCollection indices)
		{
			if (indices.Count == 0) return false;
			int selOrg = indices[0];
			for (int i = 1; i < indices.Count; i++)
				if (indices[i] != selOrg + i) return false;
			return true;
		}

		/// <summary>
		/// 保存されたカラム幅を，両者に共通する個数分だけ適用する．
		/// </summary>
		/// <param name="view">幅を適用する対象の ListView</param>
		/// <param name="setting">適用する幅のリスト</param>
		public static void ApplyColumnWidthes(ListView view, List<int> setting)
		{
			// Applies widths only for columns that exist in both, so a stored list longer or
			// shorter than the column set is safe.
			int min = Math.Min(setting.Count, view.Columns.Count);
			for (int i = 0; i < min; i++)
			{
				view.Columns[i].Width = setting[i];
			}
		}

		/// <summary>
		/// 全カラム幅をリストに保存する
		/// </summary>
		/// <param name="view">幅を保存する対象の ListView</param>
		/// <param name="setting">幅が保存されるリスト</param>
		public static void StoreColumnWidthes(ListView view, List<int> setting)
		{
			// Clears the list first so the stored count always equals the current number of
			// columns.
			setting.Clear();
			for (int i = 0; i < view.Columns.Count; i++)
			{
				setting.Add(view.Columns[i].Width);
			}
		}
	}
}
