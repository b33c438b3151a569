/*
 * Holds three helpers for the viewer: a snapshot of view layout settings that copies to and from
 * Settings, a raw temporary-file store for 32-bit pixel rows, and the settings-page binder for the
 * archive skip-name regex. TempRawImage writes a BitmapSource row by row with SaveBitmap, and
 * LoadBitmap later rebuilds a GDI+ Bitmap from the same Width, Height and Path; DeleteTempFile
 * removes the file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using BELLERO;

namespace Pellera {
	///////////////////////////////////////////////////////////////////////////
	// ViewMainLayoutSetting
	///////////////////////////////////////////////////////////////////////////

	// ビュー メイン レイアウト設定クラス
	class ViewMainLayoutSetting {
		public SortType SortType = Default.SortType;
		public SearchSetting SearchSetting = Default.SearchSetting;
		public OpenMode OpenMode = Default.OpenMode;
		public FrameRatioType FrameRatioType = Default.FrameRatioType;
		public double FrameRatio = 1;
		public double CustomFrameRatio = 1;
		public int Rows = 2;
		public int ZoomingRows = 5;
		public RateType RateType;
		public double Rate;
		public int RateRows = 5;
		public double FixedX = 0.5;
		public double FixedY = 0.5;

		public ViewMainLayoutSetting() {}
		public ViewMainLayoutSetting(Settings settings) : this(settings, true) {}
		/// <summary>
		/// With restore false, the sort type and search setting keep their defaults while every
		/// other field comes from settings; CopyTo always writes all fields back.
		/// </summary>
		public ViewMainLayoutSetting(Settings settings, bool restore) {
			if (restore) {
				SortType = settings.SortType;
				SearchSetting = settings.SearchSetting;
			}
			OpenMode = settings.OpenMode;
			FrameRatioType = settings.FrameRatioType;
			FrameRatio = settings.FrameRatio;
			CustomFrameRatio = settings.CustomFrameRatio;
			Rows = settings.Rows;
			ZoomingRows = settings.ZoomingRows;
			RateType = settings.RateType;
			Rate = settings.Rate;
			RateRows = settings.RateRows;
			FixedX = settings.FixedX;
			FixedY = settings.FixedY;
		}

		public void CopyTo(Settings settings) {
			settings.SortType = SortType;
			settings.SearchSetting = SearchSetting;
			settings.OpenMode = OpenMode;
			settings.FrameRatioType = FrameRatioType;
			settings.FrameRatio = FrameRatio;
			settings.CustomFrameRatio = CustomFrameRatio;
			settings.Rows = Rows;
			settings.ZoomingRows = ZoomingRows;
			settings.RateType = RateType;
			settings.Rate = Rate;
			settings.RateRows = RateRows;
			settings.FixedX = FixedX;
			settings.FixedY = FixedY;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	// TempRawImage
	///////////////////////////////////////////////////////////////////////////

	class TempRawImage {
		public int Width;
		public int Height;
		/// <summary>
		/// Each stored pixel takes 4 bytes; LoadBitmap uses this format with the same row length of
		/// Width * 4 that SaveBitmap writes.
		/// </summary>
		public System.Drawing.Imaging.PixelFormat PixelFormat = System.Drawing.Imaging.PixelFormat.Format32bppArgb; // 一時ファイルとして格納するピクセル形式
		public string Path; // 一時ファイル パス
		public bool IsTempFile() {
			return !String.IsNullOrEmpty(Path);
		}

		public void DeleteTempFileNoThrow() {
			try {
				DeleteTempFile();
			} catch {
			}
		}

		public void DeleteTempFile() {
			// A null Path does nothing; Path is cleared only after File.Delete returns, so a
			// failed delete can be tried again.
			if (Path == null) return;
			File.Delete(Path);
			Path = null;
		}

		// BitmapSource →一時ファイルへ保存
		public void SaveBitmap(System.Windows.Media.Imaging.BitmapSource source, BELLERO.TerminateSign terminated) {
			this.Width = source.PixelWidth;
			this.Height = source.PixelHeight;
			// GetTempFileName creates an empty file and returns its path; CreateFileStream then
			// opens it with FileMode.Create, which truncates it.
			this.Path = System.IO.Path.GetTempFileName();
			try {
				int wl = Width*4;
				byte[] bytes = new byte[wl];
				using (FileStream fs = CreateFileStream()) {
					// One pixel row is copied per pass into the reused buffer; for example a width
					// of 100 gives 400-byte rows, one write per row.
					System.Windows.Int32Rect rect = new System.Windows.Int32Rect(0, 0, this.Width, 1);
					for (int i = 0; i < source.PixelHeight; i++) {
						// Cancellation is checked before each row, so it stops within one row of
						// work, and the catch block then removes the partial file.
						if (terminated) { // 保存中止
							throw new TerminatedException();
						}
						source.CopyPixels(rect, bytes, wl, 0);
						fs.Write(bytes, 0, wl);
						rect.Y += 1;
					}
				}
			} catch (Exception ex) {
				// On any failure, cancellation included, the temp file is removed and Path cleared
				// before the exception is rethrown, so IsTempFile then reports false.
				if (File.Exists(Path)) File.Delete(Path);
				this.Path = null;
				throw ex;
			}
		}

		protected FileStream CreateFileStream() {
			return new FileStream(Path, FileMode.Create, FileAccess.Write);
		}

		// 一時ファイル → データ作成
		public System.Drawing.Bitmap LoadBitmap(BELLERO.TerminateSign terminated) {
			using (FileStream fs = new FileStream(Path, FileMode.Open, FileAccess.Read)) {
				// The finally block disposes destination unless the success path has nulled it and
				// handed the bitmap to the caller.
				System.Drawing.Bitmap destination = new System.Drawing.Bitmap(Width, Height, PixelFormat);
				try {
					System.Drawing.Imaging.BitmapData bmpData = destination.LockBits(
						new System.Drawing.Rectangle(System.Drawing.Point.Empty, destination.Size),
						System.Drawing.Imaging.ImageLockMode.WriteOnly, PixelFormat);
					try {
						LoadBitmap(bmpData, fs, terminated);
					} finally {
						destination.UnlockBits(bmpData);
					}
					System.Drawing.Bitmap temp = destination;
					destination = null;
					return temp;
				} finally {
					if (destination != null) {
						destination.Dispose();
						destination = null;
					}
				}
			}
		}

		protected void LoadBitmap(System.Drawing.Imaging.BitmapData data, FileStream src, TerminateSign terminated) {
			int wl = Width*4;
			byte[] bytes = new byte[wl];
			// For a 32-bit format the LockBits stride equals Width * 4, so rows are written back
			// to back from Scan0.
			long addr = data.Scan0.ToInt64();
			for (int i = 0; i < Height; i++) {
				if (terminated) { // 読み込み中止
					throw new TerminatedException();
				}
				src.Read(bytes, 0, wl);
				System.Runtime.InteropServices.Marshal.Copy(bytes, 0, new IntPtr(addr), wl);
				addr += wl;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	// SettingSetterArchive
	///////////////////////////////////////////////////////////////////////////

	class SettingSetterArchive : SettingSetter {
		FormSettings form;
		System.Windows.Forms.ComboBox comboBoxSkipArchiveFnameRegex;
		Settings settings;

		public SettingSetterArchive(FormSettings form, System.Windows.Forms.ComboBox comboBoxSkipArchiveFnameRegex) {
			this.form = form;
			this.comboBoxSkipArchiveFnameRegex = comboBoxSkipArchiveFnameRegex;
			// The default pattern is offered as a preset choice in the combo box list.
			comboBoxSkipArchiveFnameRegex.Items.Add(Default.SkipArchiveFnameRegex);
		}

		public override void SetSettings(object settings) {
			this.settings = settings as Settings;
		}

		public override void UpdateEnableCtrl() {}
		public override void UpdateCtrl() {
			// SetSettings must have been called first, or settings is null.
			comboBoxSkipArchiveFnameRegex.Text = settings.SkipArchiveFnameRegex;
		}

		/// <summary>
		/// The text is first passed to UI.CreateRegex; any exception leaves the stored setting
		/// unchanged and is rethrown as a ControlException tied to the combo box with the same
		/// message.
		/// </summary>
		public override void UpdateData() {
			try {
				string s = comboBoxSkipArchiveFnameRegex.Text;
				UI.CreateRegex(s);
				settings.SkipArchiveFnameRegex = s;
			} catch (Exception ex) {
				throw new ControlException(comboBoxSkipArchiveFnameRegex, ex.Message);
			}
		}
	}
}
