using System;
using System.Drawing;
using Microsoft.Xna.Framework.Graphics;

namespace BELLERO.Xna {
/// <summary>
/// One character of a BitmapFont: its texture, the space before it (A), its width (B) and the
/// space after it (C).
/// </summary>
public class BitmapFontChar : IDisposable {
	public BitmapFontChar(GraphicsDevice gd, Bitmap bitmap, int a, int c) {
		Texture = XnaUtil.TextureFromBitmap(gd, bitmap);
		A = a;
		B = bitmap.Width;
		C = c;
	}
	public int A { get; private set; }
	public int B { get; private set; }
	public int C { get; private set; }
	public Texture2D Texture { get; private set; }
	public void Dispose() {
		Texture.Dispose();
	}
}
}
