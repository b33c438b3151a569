using System.Drawing;

namespace Pellera
{
	// レイアウト上の 1 コマ
	/// <summary>
	/// The rectangles are fields so that callers can change them in place. An empty ImageRect
	/// means the image is not laid out yet.
	/// </summary>
	class Frame
	{
		public Rectangle Rect;		// セル
		public Rectangle CellRect;	// 当たり判定、キャプション
		public Rectangle ClipRect;	// 描画クリップ
		public Rectangle ImageRect;	// 画像
		public Target Target;
		// 見開きの左右のページは綴じ目に寄せる
		public StringAlignment Align = StringAlignment.Center;

		public Frame Clone()
		{
			return (Frame)MemberwiseClone();
		}

		public void Offset(int x, int y)
		{
			Rect.Offset(x, y);
			CellRect.Offset(x, y);
			ClipRect.Offset(x, y);
			ImageRect.Offset(x, y);
		}

		public static Rectangle GetImageRect(Frame frame)
		{
			return frame.ImageRect;
		}
	}
}
