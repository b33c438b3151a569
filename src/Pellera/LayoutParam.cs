/*
 * Holds the computed grid layout of the view area: frame size, column count, padding and margins,
 * derived from the area size, the row count and the image aspect ratio. CalcLayoutParams must run
 * first, because OnCells, the hit tests and the index helpers all read the fields it fills. The
 * hit tests map a pointer to a cell by splitting each gap between frames at its midpoint, narrowed
 * by CellMargin. Columns are counted from the right edge when FromRight is set. The index helpers
 * convert between cell positions and image indices in row-major order.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using BELLERO;
using System.Xml.XPath;
using System.Diagnostics.CodeAnalysis;

namespace Pellera
{
	// 計算済みのレイアウト情報をまとめたもの
	// 算出するにあたっては、Margin を基に、各セルの間にできる隙間は均等割(頁端の隙間は 1/2 倍)としている
	struct LayoutParam
	{
		public int Width; // エリアの幅
		public int Height; // エリアの高さ
		/// <summary>
		/// Width divided by height; FrameX is computed as Ratio times FrameY.
		/// </summary>
		public double Ratio; // アスペクト比
		public int FrameX; // 枠の幅
		public int FrameY; // 枠の高さ

		public int PadX; // ページ端の幅
		public int PadY; // ページ上下の高さ
		public int Rows; // 行数
		public int Cols; // 列数

		public Margin Margin; // マージン
		/// <summary>
		/// Extra tolerance around the block of cells, used by OnCells and by the gap midpoints in
		/// the hit tests; it is taken from Settings for the current rate and row count.
		/// </summary>
		public Margin CellMargin; // 当たり判定用
		public RateType RateType; // 拡大モード
		public double Rate; // 拡大倍率
		public double FixedX; // ポイント指定固定
		public double FixedY;
		public Point? FixedPoint;
		public bool IsOpen; // 開く
		public bool FromRight; // 右始動


		public Size FrameSize { get { return new Size(FrameX, FrameY); } }
		public Rectangle Bounds { get { return new Rectangle(0, 0, Width, Height); } }

		// OpenMode 表現を得る
		public OpenMode OpenMode
		{
			get
			{
				// IsOpen and FromRight together encode the four OpenMode values; the setter below
				// is the inverse mapping and leaves both fields unchanged for any other value.
				if (IsOpen)
				{
					if (!FromRight)
						return OpenMode.LeftOpen;
					else
						return OpenMode.RightOpen;
				}
				else
				{
					if (!FromRight)
						return OpenMode.None;
					else
						return OpenMode.Right;
				}
			}

			set
			{
				switch (value)
				{
					case OpenMode.None:
						IsOpen = false;
						FromRight = false;
						break;

					case OpenMode.Right:
						IsOpen = false;
						FromRight = true;
						break;

					case OpenMode.LeftOpen:
						IsOpen = true;
						FromRight = false;
						break;

					case OpenMode.RightOpen:
						IsOpen = true;
						FromRight = true;
						break;
				}
			}
		}

		// この状態では開くになっているか
		public bool IsOpenNow(int rows)
		{
			return IsOpen && rows == 1 && Rate == 0; // 拡大モードを Rate == 0 で判断しているのは簡易的なもの
		}
		public bool IsOpenNow()
		{
			return IsOpenNow(Rows);
		}

		// 適した Layouter を得る
		public LayoutEngine LayoutEngine()
		{
			// Order matters: a nonzero rate selects the rate engine even when open mode would
			// otherwise apply.
			if (Rate != 0)
				return new RateLayoutEngine();

			if (IsOpenNow())
				return new OpenModeLayoutEngine();

			return new GridLayoutEngine();
		}

		// 高さを行数で等分に割り振る。各セルの間にできる隙間は均等割(頁端の隙間は 1/2 倍)
		public int CalcAvailableHeight(int rows)
		{
			// Uses the stored Margin and Height. Example: Height 600, Top 10, Bottom 10, Margin.Y
			// 20 and 3 rows give (580 - 40) / 3 = 180.
			int height = this.Height - this.Margin.Top - this.Margin.Bottom;
			height -= this.Margin.Y * (rows - 1);
			height /= rows;

			return height;
		}

		// 幅を列数で等分に割り振る。各セルの間にできる隙間は均等割(頁端の隙間は 1/2 倍)
		public int CalcAvailableWidth(int cols)
		{
			int width = this.Width - this.Margin.Left - this.Margin.Right;
			width -= Margin.X * (cols - 1);
			width /= cols;

			return width;
		}


		// レイアウト情報の算出
		public void CalcLayoutParams(int w, int h, int rows, Margin margin, double ratio, bool isOpen, bool fromRight)
		{
			// Uses fit mode, no rate, a centred fixed point (0.5, 0.5) and no explicit fixed
			// point.
			CalcLayoutParams(w, h, rows, margin, ratio, RateType.Fit, 0.0f, 0.5f, 0.5f, null, isOpen, fromRight);
		}

		// レイアウト情報の算出
		public void CalcLayoutParams(int w, int h, int rows, Margin margin, double ratio, RateType rateType, double rate, double fixedX, double fixedY, Point? fixedPoint, bool isOpen, bool fromRight)
		{
			Width = w;
			Height = h;

			Margin = margin;
			Ratio = ratio;
			FrameX = FrameY = 0;
			PadX = PadY = 0;
			Rows = rows;
			Cols = 0;
			RateType = rateType;
			Rate = rate;
			FixedX = fixedX;
			FixedY = fixedY;
			FixedPoint = fixedPoint;
			IsOpen = isOpen;
			FromRight = fromRight;
			// The cell margin depends on the rate and the row count, so it is looked up from the
			// arguments for this layout.
			CellMargin = Settings.Get.GetCellMargin(rate, rows);
			
			// マージンで狭められた描画面エリアのサイズを算出
			w -= margin.Left + margin.Right;
			h -= margin.Top + margin.Bottom;
			// When the margins leave no room, the method returns with FrameX, FrameY and Cols
			// still zero, which OnCells and the column hit test treat as having no cells.
			if (w <= 0 || h <= 0) return;
			
			// 高さを分割を基に、画像フレームの高さを算出
			if (rows <= 1)
			{
				FrameY = h;
			}
			else
			{
				// マージン算入後の高さを分割を基に、画像フレームの高さを算出
				int totalMargin = margin.Y * (rows - 1);
				// Example: h 580, margin.Y 20 and 3 rows give FrameY = (580 - 40) / 3 = 180.
				FrameY = (h - totalMargin) / rows; // 割り切れなければ切り捨てる(オーバーするより安全なため)
				if (FrameY <= 0) return;
			}

			// アスペクト比を基に、画像フレームの幅を算出
			FrameX = (int)(ratio * FrameY);

			// 算出後のフレームサイズを基に適した列数を検出
			Cols = (w + margin.X) / (FrameX + margin.X);
			// Adding one margin.X to w accounts for the missing gap after the last frame. Example:
			// w 1000, FrameX 180 and margin.X 20 give 1020 / 200 = 5 columns, and PadX then splits
			// the leftover (1000 - 980) / 2 = 10 on each side.
			if (Cols <= 1)
			{
				// 高さを基に算出した「幅」が大きすぎて画像が 1 枚しか描画できない場合
				//   または、元々高さが低く設定した画像の高さに合っていない場合など、
				//   描画可能幅が大きすぎる場合は、画像ではない背景領域が表示されてしまうので、
				//   幅を拡大し、描画可能幅全体に画像が描画したように見せかける

				FrameX = w; // 改めて表示幅を描画可能幅 w とし、
				Cols = 1; // これで固定する
			}
			
			// ページ端の幅(余白を左右に均等に振り分けるため 1/2)
			PadX = (w - ((FrameX + margin.X) * Cols - margin.X)) / 2;
		}


		// セルの上にカーソルがあるか
		public bool OnCells(Point pt)
		{
			if (Rows == 0 || Cols == 0)
				return false;

			int x0 = Margin.Left + PadX;
			// x1 is the right edge of the last frame; CellMargin widens the accepted area beyond
			// the frames on every side.
			int x1 = x0 + FrameX * Cols + Margin.X * (Cols - 1);

			int y0 = Margin.Top + PadY;
			int y1 = y0 + FrameY * Rows + Margin.Y * (Rows - 1);

			return
				pt.X >= x0 - CellMargin.Left && pt.X < x1 + CellMargin.Right &&
				pt.Y >= y0 - CellMargin.Top && pt.Y < y1 + CellMargin.Bottom;
		}

		// cell の位置を検出する
		public int HitTestRow(int pos)
		{
			if (Rows == 0)
				return -1;

			// Starts at the bottom of row 0. Each step tests the midpoint of the gap below the
			// current row, narrowed by the cell margins, and returns the first row whose boundary
			// lies below pos. Example: Top 10, PadY 0, FrameY 180, Margin.Y 20 and cell margins of
			// 10 put the first boundary at 200, so pos 150 gives row 0 and pos 250 is tested
			// against the next boundary at 400.
			int y = Margin.Top + PadY + FrameY;
			int r = 0;
			for (; r < Rows - 1; r++)
			{
				int top = y + CellMargin.Bottom;
				int bottom = y + Margin.Y - CellMargin.Top;
				if (pos < (top + bottom) / 2)
					return r;

				y += FrameY + Margin.Y;
			}

			// Any position past the last boundary, even one below the grid, maps to the last row,
			// and points above the grid map to row 0.
			return r;
		}
		private int HitTestColFromLeft(int pos)
		{
			if (Cols == 0)
				return -1;

			int x = Margin.Left + PadX + FrameX;
			int c = 0;
			for (; c < Cols - 1; c++)
			{
				int left = x + CellMargin.Right;
				int right = x + Margin.X - CellMargin.Left;
				if (pos < (left + right) / 2)
					return c;

				x += FrameX + Margin.X;
			}

			return c;
		}
		private int HitTestColFromRight(int pos)
		{
			if (Cols == 0)
				return -1;

			// x starts just left of the rightmost frame, so column 0 is the rightmost cell and the
			// scan moves leftwards with the comparisons mirrored.
			int x = Width - Margin.Right - PadX - FrameX - 1;
			int c = 0;
			for (; c < Cols - 1; c++)
			{
				int left = x - CellMargin.Left;
				int right = x - Margin.X + CellMargin.Right;
				if (pos > (left + right) / 2)
					return c;

				x -= FrameX + Margin.X;
			}

			return c;
		}
		public int HitTestCol(int pos)
		{
			return FromRight ?
				HitTestColFromRight(pos) :
				HitTestColFromLeft(pos);
		}


		// 当該位置がどのセル位置に属するか検出する
		public bool HitTest(out int c, out int r, int x, int y)
		{
			r = HitTestRow(y);
			// Row and column are found separately, so with a non-empty grid any point maps to some
			// cell; OnCells is the separate check for whether the point lies over the grid.
			c = HitTestCol(x);

			return
				r >= 0 && c >= 0;
		}
		public bool HitTest(out int c, out int r, Point pt)
		{
			return HitTest(out c, out r, pt.X, pt.Y);
		}

		// 指定セル位置に属する画像の Index を得る
		public int CalcIndex(int first, int c, int r)
		{
			// Row-major order. Example: with Cols 4 and first 8, cell c 1, r 2 gives 8 + 8 + 1 =
			// 17; CalcFirstIndex is the inverse.
			return first + r * Cols + c;
		}

		// 指定セル位置に属する画像の FirstIndex を得る
		public int CalcFirstIndex(int index, int c, int r)
		{
			return index - r * Cols - c;
		}

		// index の FirstIndex を得る
		public int CalcEnsureVisibleIndex(int index, int first)
		{
			// A negative first is treated as 0 before the visibility test.
			if (first < 0)
				first = 0;

			if (index >= first)
			{
				// この画像は前以外に在る
				int r = (index - first) / Cols;
				if (r < Rows)
					return first; // 指定画像は既に描画範囲内である

				if (IsOpenNow())
					return index; // 開いて表示する場合は、index を先頭にすべき

				// このサイズの画像の列を描画できるように調整する
				r -= (Rows - 1) / 2;
				return first + r * Cols;
			}
			else
			{
				// この画像は前に在る
				if (IsOpenNow())
					return index; // 開いて表示する場合は、index を先頭にすべき

				// このサイズの画像の列を描画できるように調整する
				int r = (index - first - (Cols - 1)) / Cols; // 単純に割れば index の最後の行になるので (Cols - 1) 手前に寄せると丁度良い
				// Example: first 16, index 5, Cols 4 and Rows 3 give (5 - 16 - 3) / 4 = -3 under
				// truncation toward zero, then -4 after centring. The method returns 0, which puts
				// index 5 in the middle row.
				r -= (Rows - 1) / 2;
				return first + r * Cols;
			}
		}

		// 一頁に描画できる画像数
		public int FrameCount { get { return Rows * Cols; } }
    }
}
