using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using Microsoft.Xna.Framework.Graphics;

using BELLERO;

namespace Pellera
{
	/// <summary>
	/// A line of text rendered with GDI+ into a texture, white on transparent, so the colour it is
	/// drawn with gives the text its colour.
	/// </summary>
	class TextTexture : IDisposable
	{
		protected Texture2D texture;

		public Texture2D Texture { get { return texture; } }

		/// <summary>
		/// Replaces the texture with one just large enough for the text; an empty text leaves no
		/// texture and gives false.
		/// </summary>
		public bool Create( GraphicsDevice gd, string text, string fontName, float fontSize )
		{
			Dispose();
			if ( string.IsNullOrEmpty( text ) )
				return false;
			using ( Font font = new Font( fontName, fontSize ) )
			{
				Size size = Size.Ceiling( BitmapGraphics.Get.MeasureString( text, font ) );
				using ( Bitmap bitmap = new Bitmap( size.Width, size.Height, PixelFormat.Format32bppArgb ) )
				{
					using ( Graphics g = Graphics.FromImage( bitmap ) )
					{
						g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
						g.DrawString( text, font, Brushes.White, 0, 0 );
					}
					texture = XnaUtil.TextureFromBitmap( gd, bitmap );
				}
			}
			return true;
		}

		public void Dispose()
		{
			Util.DisposeSet( ref texture, null );
		}
	}
}
