// Stand-in for the XNA 4.0 SpriteBatch (Microsoft.Xna.Framework.Graphics), which can't be had here: each
// Draw is drawn at once with GDI+ into the device's current target, scaled to its destination, cut to its
// source rectangle, tinted through a ColorMatrix and turned about its origin.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Microsoft.Xna.Framework.Graphics {
	public enum SpriteSortMode { Immediate }
	public enum SpriteEffects { None }

	public class BlendState {
		/// <summary>The source replaces what is under it.</summary>
		public static readonly BlendState Opaque = new BlendState(true);
		/// <summary>The source is blended over what is under it by its (straight) alpha.</summary>
		public static readonly BlendState NonPremultiplied = new BlendState(false);

		internal readonly bool Copy;
		BlendState(bool copy) {
			Copy = copy;
		}
	}

	public class SpriteBatch : GraphicsResource {
		BlendState blendState;
		System.Drawing.Graphics graphics;
		Texture2D graphicsTarget;

		public SpriteBatch(GraphicsDevice graphicsDevice) {
			GraphicsDevice = graphicsDevice;
		}

		public void Begin(SpriteSortMode sortMode, BlendState blendState) {
			this.blendState = blendState;
		}
		public void End() {
			if (graphics != null) {
				graphics.Dispose();
				graphics = null;
			}
		}

		public void Draw(Texture2D texture, Vector2 position, Color color) {
			Draw(texture, new RectangleF(position.X, position.Y, texture.Width, texture.Height), null, color, 0, Vector2.Zero);
		}
		public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color) {
			Draw(texture, destinationRectangle, null, color);
		}
		public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color) {
			Draw(texture, destinationRectangle, sourceRectangle, color, 0, Vector2.Zero, SpriteEffects.None, 0);
		}
		/// <summary>
		/// The origin (in source pixels) lands on the destination's top-left, and the sprite turns about it
		/// by rotation radians, clockwise on the screen.
		/// </summary>
		public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color,
				float rotation, Vector2 origin, SpriteEffects effects, float layerDepth) {
			Rectangle d = destinationRectangle;
			Draw(texture, new RectangleF(d.X, d.Y, d.Width, d.Height), sourceRectangle, color, rotation, origin);
		}

		void Draw(Texture2D texture, RectangleF dst, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin) {
			Rectangle s = sourceRectangle ?? new Rectangle(0, 0, texture.Width, texture.Height);
			// As XNA, an empty source or destination draws nothing.
			if (s.Width == 0 || s.Height == 0 || dst.Width == 0 || dst.Height == 0) {
				return;
			}
			float x0 = -origin.X * dst.Width / s.Width;
			float y0 = -origin.Y * dst.Height / s.Height;
			float cos = (float)Math.Cos(rotation);
			float sin = (float)Math.Sin(rotation);
			Func<float, float, PointF> corner = (x, y) => new PointF(dst.X + x * cos - y * sin, dst.Y + x * sin + y * cos);
			PointF[] points = {
				corner(x0, y0), corner(x0 + dst.Width, y0), corner(x0, y0 + dst.Height)
			};
			using (GraphicsPath area = new GraphicsPath())
			using (ImageAttributes attributes = new ImageAttributes()) {
				// Edge pixels repeat outward, so scaled sprites don't fade into transparency at their borders.
				attributes.SetWrapMode(WrapMode.TileFlipXY);
				attributes.SetColorMatrix(new ColorMatrix {
					Matrix00 = color.R / 255f, Matrix11 = color.G / 255f, Matrix22 = color.B / 255f, Matrix33 = color.A / 255f
				});
				// libgdiplus tiles a source sub-rectangle past the destination, so the drawing is cut to it.
				area.AddPolygon(new[] { points[0], points[1], corner(x0 + dst.Width, y0 + dst.Height), points[2] });
				Canvas().SetClip(area);
				Canvas().DrawImage(texture.Bitmap, points, new System.Drawing.Rectangle(s.X, s.Y, s.Width, s.Height),
					GraphicsUnit.Pixel, attributes);
				Canvas().ResetClip();
			}
		}

		/// <summary>A GDI+ surface on the device's current target, opened again when the target changes.</summary>
		System.Drawing.Graphics Canvas() {
			if (graphics == null || graphicsTarget != GraphicsDevice.Target) {
				End();
				graphicsTarget = GraphicsDevice.Target;
				graphics = System.Drawing.Graphics.FromImage(graphicsTarget.Bitmap);
				graphics.CompositingMode = blendState.Copy ? CompositingMode.SourceCopy : CompositingMode.SourceOver;
				graphics.PixelOffsetMode = PixelOffsetMode.Half;
			}
			return graphics;
		}

		public override void Dispose() {
			End();
		}
	}
}
