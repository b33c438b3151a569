/*
 * Orders the targets of a folder or archive listing by a SortType. Every key other than random
 * order ends in CompareFname, which first puts folder-like targets ahead of files, so ties on
 * date, size, image size or ratio fall back to name order. The reversed types negate the whole
 * result, which also moves folders after files. Archive entries are ordered by their index in the
 * archive, and file-system items by a shell item-ID list comparer built for the listing's folder,
 * which Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BELLERO;

namespace Pellera
{
	// FileTarget の比較
	class TargetComparer : IComparer<Target>, IDisposable
	{
		protected ItemIDListComparer comp; // ファイル名比較用
		protected SortType sortType;

		// 構築
		public TargetComparer(TargetList targets, SortType sortType)
		{
			// The shell comparer is created only for a file-system listing; for an archive comp
			// stays null and CompareFname uses the archive index instead.
			if (targets.Archiver == null && targets.ShellItem != null) // IO
				comp = new ItemIDListComparer(ShellFolder.FromIDList(targets.ShellItem.AbsoluteIdl), true);

			this.sortType = sortType;
		}

		public void Dispose()
		{
			Util.DisposeSet(ref comp, null);
		}

		public virtual int Compare(Target a, Target b)
		{
			switch (this.sortType)
			{
				case SortType.Fname: // ファイル名
					return CompareFname(a, b);
				
				case SortType.FnameRev: // ファイル名(逆)
					return -CompareFname(a, b);

				case SortType.UpdateTime: // 更新日時
					return CompareUpdateTime(a, b);

				case SortType.UpdateTimeRev: // 更新日時(逆)
					return -CompareUpdateTime(a, b);

				case SortType.FileSize: // ファイルサイズ
					return CompareFileSize(a, b);

				case SortType.FileSizeRev: // ファイルサイズ(逆)
					return -CompareFileSize(a, b);

				case SortType.ImageSize: // 画像サイズ
					return CompareImageSize(a, b);

				case SortType.ImageSizeRev: // 画像サイズ(逆)
					return -CompareImageSize(a, b);

				case SortType.Ratio: // アス比
					return CompareRatio(a, b);

				case SortType.RatioRev: // アス比(逆)
					return -CompareRatio(a, b);

				// DB 系のみ
				case SortType.Random:
					// Random order compares each target's RandomNo and has no name tie-break.
					return CompareUtil.Compare(a.RandomNo, b.RandomNo);

				// Unknown sort types fall back to name order.
				default:
					return CompareFname(a, b);
			}
		}

		// ファイル名を比較する
		protected int CompareFname(Target a, Target b)
		{
			// フォルダーかどうかを比較
			int c = -a.IsFolderLike.CompareTo(b.IsFolderLike);
			// true compares above false, so the negation places folder-like targets before files.
			if (c != 0) return c;

			// Only a is checked for an archive entry, so both targets are expected to come from
			// the same kind of listing.
			if (a.ArchiveEntry != null) // 圧縮ファイルの場合
			{
				// Index 順
				return a.ArchiveEntry.Index.CompareTo(b.ArchiveEntry.Index);
			}
			else
			{
				// フォルダー順
				return comp.Compare(a.ShellItem.Idl, b.ShellItem.Idl);
			}
		}

		// 更新日時を比較する
		protected int CompareUpdateTime(Target a, Target b)
		{
			// LastWrite を比較
			DateTime dt1 = a.LastWrite;
			DateTime dt2 = b.LastWrite;
			int c = dt1.CompareTo(dt2);
			// Equal write times fall through to name order so the order stays fixed for identical
			// dates.
			if (c != 0) return c;

			// ファイル名を比較
			return CompareFname(a, b);
		}

		// ファイルサイズを比較する
		protected int CompareFileSize(Target a, Target b)
		{
			// ファイルサイズを比較
			int c = CompareUtil.Compare(a.FileSize, b.FileSize);
			if (c != 0) return c;

			// ファイル名を比較
			return CompareFname(a, b);
		}

		// 画像サイズを比較する
		protected int CompareImageSize(Target a, Target b)
		{
			// 画像サイズを比較
			int c = CompareUtil.Compare(a.ImageSize, b.ImageSize);
			if (c != 0) return c;

			// ファイル名を比較
			return CompareFname(a, b);
		}

		// アス比を比較する
		protected int CompareRatio(Target a, Target b)
		{
			// アス比を比較
			int c = CompareUtil.Compare(a.Ratio, b.Ratio);
			if (c != 0) return c;

			// ファイル名を比較
			return CompareFname(a, b);
		}
	}
}
