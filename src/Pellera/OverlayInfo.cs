using System.Drawing;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
	/// <summary>
	/// The caption drawn over a cell: its rendered texture, cached for one cell size, where it was
	/// last drawn, and whether the mouse is over it.
	/// </summary>
	class OverlayInfo
	{
		public bool Active;
		public bool Visible;
		public Rectangle Bounds;

		Size size;
		Texture2D texture;

		// Null when nothing is cached for this size.
		public Texture2D GetTexture(Size size)
		{
			return (texture != null && this.size == size) ? texture : null;
		}

		public void SetTexture(Size size, Texture2D tx)
		{
			if (texture != tx) ReleaseTexture();
			this.size = size;
			texture = tx;
		}

		public void ReleaseTexture()
		{
			if (texture != null) texture.Dispose();
			texture = null;
		}

		// Follows the mouse; true when Active changed and the caption must be drawn again.
		public bool Tick(long tick, Point pt)
		{
			bool active = Visible && Bounds.Contains(pt);
			if (active == Active) return false;
			Active = active;
			return true;
		}
	}
}
