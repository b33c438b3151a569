/*
 * Holds a list of XNA textures made from bitmaps and draws one of them at a position. The index
 * picks the current texture, and the size used for hit testing comes from the first texture added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Color = Microsoft.Xna.Framework.Color;
using Size = System.Drawing.Size;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace BELLERO.Xna {
	public class Sprite : IDisposable {
		protected int txIndex;
		protected List<Texture2D> txs = new List<Texture2D>();
		protected Vector2 pos = new Vector2(0f, 0f);
		protected Size size = Size.Empty;
		protected Color color = XnaUtil.Opaque;
		
		public virtual void Dispose() {
			// Disposes the textures and empties the list.
			foreach(Texture2D tx in txs) {
				if(tx != null) {
					tx.Dispose();
				}
			}
			txs.Clear();
		}
		
		public int TextureIndex {
			get { return txIndex; }
			set { txIndex = value; }
		}
		
		public int TextureCount {
			get { return txs.Count; }
		}
		
		/// <summary>
		/// Clamps an index that is out of range: with three textures, -1 gives the first and 5
		/// gives the third, and an empty list gives null.
		/// </summary>
		public Texture2D Texture {
			get {
				if(txs.Count == 0) {
					return null;
				}
				if(txIndex < 0) {
					return txs[0];
				}
				if(txIndex >= txs.Count) {
					return txs[txs.Count-1];
				}
				return txs[txIndex];
			}
		}
		
		public Vector2 Pos {
			get { return pos; }
			set { pos = value; }
		}
		
		public Size Size {
			get { return size; }
		}
		
		public void AddTexture(GraphicsDevice gd, Bitmap bitmap) {
			txs.Add(XnaUtil.TextureFromBitmap(gd, bitmap));
			// Only the first texture sets the size, and later ones leave it unchanged.
			if(txs.Count == 1) {
				size.Width = txs[0].Width;
				size.Height = txs[0].Height;
			}
		}
		
		public virtual void Draw(SpriteBatch batch) {
			batch.Draw(Texture, pos, color);
		}
		
		/// <summary>
		/// The bounds are half-open: with pos.X at 10 and width 32, x = 41 hits and x = 42 misses.
		/// </summary>
		public virtual bool HitTest(Vector2 pt) {
			return pt.X >= pos.X && pt.X < pos.X+size.Width
				&& pt.Y >= pos.Y && pt.Y < pos.Y+size.Height;
		}
	}
}
