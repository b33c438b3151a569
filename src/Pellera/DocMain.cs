/*
 * Holds the document's target list and folder path and exposes the last constructed instance
 * through Get. An updater is started on every FolderPath assignment and stopped in the finalizer.
 * Each change to the target list is bracketed by the Changing and Changed events, and targets that
 * leave the list are disposed only after Changed has been raised.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	// メインのドキュメント
	class DocMain
	{
		public event DocChangeEventHandler LoadCanceled;
		public event DocChangeEventHandler Changing;  // 変更開始直前
		public event DocChangeEventHandler Changed;   // 変更完了直後

		/// <summary>
		/// Set by the constructor, so Get returns the most recently constructed DocMain, or null
		/// before one exists.
		/// </summary>
		protected static DocMain singleton = null;
		private TargetList targets;
		private DocMainUpdater updater;

		private string folderPath;

		//==========================================================================================
		// プロパティ
		public static DocMain Get { get { return singleton; } }

		//==========================================================================================
		// インスタンス化メソッド

		public DocMain()
		{
			singleton = this;
			targets = new TargetList();
			updater = new DocMainUpdater(this);
		}

		~DocMain() { updater.Stop(); }

		//==========================================================================================
		// 公開プロパティ
		#region FolderPath - フォルダパス
		public string FolderPath
		{
			get { return folderPath; }
			set
			{
				folderPath = value;
				// Every assignment calls Start on the updater, even when the value is unchanged.
				updater.Start();
			}
		}
		#endregion

		//==========================================================================================
		// 公開メソッド
		#region CreateOpenFileDialog() - 開くファイルダイアログを生成する
		// 現在のフォルダパスを考慮した開くファイルダイアログを生成する
		public OpenFileDialog CreateOpenFileDialog()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// When folderPath names an existing file, the dialog opens in its folder with that
			// file name filled in; otherwise folderPath is used as the directory.
			if (File.Exists(folderPath)) {
				string name;
				dlg.InitialDirectory = PathUtil.FolderPath(folderPath, out name);
				dlg.FileName = name;
			} else {
				dlg.InitialDirectory = folderPath;
			}
			dlg.Filter = UI.FileTypeManager.OpenFilter;
			dlg.Title = Properties.Resources.StringOpenDialogTitle;
			return dlg;
		}
		#endregion
		#region Targets - 対象のリスト
		public TargetList Targets { get { return targets; } }
		#endregion

		//==========================================================================================
		// 更新制御

		#region OnLoadCanceled() - 読み込みがキャンセルされたとき
		// 読み込みがキャンセルされたとき
		public void OnLoadCanceled(DocChangeEventArgs e)
		{
			if (LoadCanceled != null) LoadCanceled(this, e);
		}
		#endregion
		#region AddTargets() - 対象リストを追加
		// 対象リストを追加
		public void AddTargets(TargetList targets, DocChangeEventArgs e)
		{
			if (Changing != null) Changing(this, e);
			// Gathers the targets being replaced so they can be disposed after listeners have seen
			// Changed.
			TargetList oldTargets = new TargetList();

			// 自分自身の場合は何もしない
			if (targets != this.targets)
			{
				// クリアの場合はターゲットリストと入れ替え、
				// クリアでない場合は面情報だけ消去する
				if (e.Clear)
				{
					// The previous entries move into oldTargets, then the emptied list copies the
					// incoming list's info.
					oldTargets.AddRange(this.targets);
					this.targets.Clear();
					this.targets.CopyInfo(targets);
				}
				else this.targets.ClearInfo();
				this.targets.AddRange(targets);
			}

			// Random numbers are refreshed even when the list passed in is the document's own.
			this.targets.UpdateRandomNos(Settings.Get.SortRandomSeed);
			if (Changed != null) Changed(this, e);
			oldTargets.Dispose();
		}
		#endregion
		#region UpdateTargets() - 対象リストを変更
		// 対象リストを変更
		public void UpdateTargets(TargetList sources)
		{
			DocChangeEventArgs e = new DocChangeEventArgs(DocChangeType.Update);
			if (Changing != null) Changing(this, e);

			using (TargetComparer comparer = new TargetComparer(sources, SortType.Fname))
			{
				TargetList remove = new TargetList();
				TargetList working = targets;
				int workingPos = 0;
				int c;
				// Merges sources into the existing list in one pass, assuming both are ordered by
				// the file-name comparer. Working entries that sort before the current source are
				// removed; an equal entry is kept as the existing object; otherwise the source is
				// inserted. Working [a, c, d] with sources [a, b, d] keeps a, inserts b, removes c
				// and keeps d.
				foreach (Target target in sources)
				{
					c = -1;
					while (workingPos < working.Count)
					{
						c = comparer.Compare(target, working[workingPos]);
						if (c <= 0) break;
						// 存在しない要素を削除
						remove.Add(working[workingPos]);
						working.RemoveAt(workingPos);
						// Reset so that running out of working entries leads to an insert.
						c = -1;
					}
					// スキップ
					if (c == 0) {
						workingPos++;
					// 新規に挿入すべき位置を発見した
					} else {
						working.Insert(workingPos, target);
						workingPos++;
					}
				}
				// 残りを削除
				while (workingPos < working.Count)
				{
					// Working entries past the last source have no match and are dropped.
					remove.Add(working[workingPos]);
					working.RemoveAt(workingPos);
				}

				working.UpdateRandomNos(Settings.Get.SortRandomSeed);
				if (Changed != null) Changed(this, e);
				// Removed targets are disposed only after Changed handlers have run.
				remove.Dispose();
			}
		}
		#endregion
	}
}
