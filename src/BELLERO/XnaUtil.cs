using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Graphics;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace BELLERO
{
	/// <summary>
	/// Conversions between GDI+ and XNA values, and textures made from bitmaps. Textures keep the
	/// bitmap's bytes as they are (GDI+ order B, G, R, A).
	/// </summary>
	public static class XnaUtil
	{
		/// <summary>
		/// White at full alpha: draws a texture with its own colours.
		/// </summary>
		public static Color Opaque
		{
			get { return Color.White; }
		}

		public static BlendState NonPremultiplied
		{
			get { return BlendState.NonPremultiplied; }
		}

		/// <summary>
		/// White with the given alpha, 0 to 255.
		/// </summary>
		public static Color AlphaColor( int alpha )
		{
			return new Color( 255, 255, 255, alpha );
		}

		/// <summary>
		/// White with the given alpha, 0 to 1; e.g. 0.5 gives 127.
		/// </summary>
		public static Color AlphaColor( float alpha )
		{
			return AlphaColor( (int)( alpha * 255 ) );
		}

		public static Color From( this System.Drawing.Color color )
		{
			return new Color( color.R, color.G, color.B, color.A );
		}

		public static Vector2 Vector2( Point pt )
		{
			return new Vector2( pt.X, pt.Y );
		}

		public static Microsoft.Xna.Framework.Rectangle To( this Rectangle rect )
		{
			return new Microsoft.Xna.Framework.Rectangle( rect.X, rect.Y, rect.Width, rect.Height );
		}

		public static Size Size( this Texture2D tx )
		{
			return new Size( tx.Width, tx.Height );
		}

		/// <summary>
		/// The area a texture covers when drawn at pos; the position is truncated to whole pixels.
		/// </summary>
		public static Rectangle Bounds( Vector2 pos, Texture2D tx )
		{
			return new Rectangle( (int)pos.X, (int)pos.Y, tx.Width, tx.Height );
		}

		/// <summary>
		/// A 1x1 texture of one colour, to be stretched over a rectangle.
		/// </summary>
		public static Texture2D ColorTexture( GraphicsDevice gd, Color color )
		{
			Texture2D tx = new Texture2D( gd, 1, 1 );
			tx.SetData( new byte[] { color.B, color.G, color.R, color.A } );
			return tx;
		}

		/// <summary>
		/// Null for a null bitmap, as a missing thumbnail gives no texture.
		/// </summary>
		public static Texture2D TextureFromBitmap( GraphicsDevice gd, Bitmap bitmap )
		{
			if ( bitmap == null )
				return null;
			return TextureFromBitmap( gd, bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
		}

		/// <summary>
		/// A texture of the part rect of the bitmap, which must lie inside it.
		/// </summary>
		public static Texture2D TextureFromBitmap( GraphicsDevice gd, Bitmap bitmap, Rectangle rect )
		{
			if ( bitmap == null )
				return null;
			int rowBytes = rect.Width * 4;
			byte[] pixels = new byte[rowBytes * rect.Height];
			// The whole bitmap is locked and the part read from it: libgdiplus writes a locked part
			// back over the bitmap's top-left when unlocking it, even a read-only one.
			BitmapData bd = bitmap.LockBits( new Rectangle( Point.Empty, bitmap.Size ), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
			try
			{
				for ( int y = 0; y < rect.Height; y++ )
					Marshal.Copy( bd.Scan0 + ( rect.Y + y ) * bd.Stride + rect.X * 4, pixels, y * rowBytes, rowBytes );
			}
			finally
			{
				bitmap.UnlockBits( bd );
			}
			Texture2D tx = new Texture2D( gd, rect.Width, rect.Height );
			tx.SetData( pixels );
			return tx;
		}

		/// <summary>
		/// A render target like the back buffer: its size, the display format, its depth format and
		/// sample count, so RenderTargetPool keeps it until the back buffer changes.
		/// </summary>
		public static RenderTarget2D CloneRenderTarget( GraphicsDevice gd, bool mipMap )
		{
			PresentationParameters pp = gd.PresentationParameters;
			return new RenderTarget2D( gd, pp.BackBufferWidth, pp.BackBufferHeight, mipMap,
				gd.DisplayMode.Format, pp.DepthStencilFormat, pp.MultiSampleCount, RenderTargetUsage.PreserveContents );
		}
	}
}
