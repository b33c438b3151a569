/*
 * Draws a range of layout frames through a SpriteBatch. For each frame it picks the first texture
 * the target can supply. A fully visible image tries a texture resized to the display size, then,
 * when precise, a full-size one. A partly visible image tries, when precise, a cut of just the
 * visible part. Both then fall back to the thumbnail and finally a resized texture. Image filters
 * are set before each draw and reset to basic at the end.
 */
using System;
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Pellera
{
	class ImageRenderer
	{
		protected void DrawTexture( SpriteBatch o, Texture2D tx, Rectangle rectImage, Color clr )
		{
			var dst = BELLERO.XnaUtil.To( rectImage );
			var src = new Microsoft.Xna.Framework.Rectangle( 0, 0, tx.Width, tx.Height );
	 		DrawTexture( o, tx, dst, src, clr );
		}
		/// <summary>
		/// Maps the clip rectangle into texture pixels. E.g. image at (100,100) size 200x200, clip
		/// (150,100,100,200) and a 400x400 texture: offset gives (50,0,100,200), scaled gives
		/// source (100,0,200,400).
		/// </summary>
		protected void DrawTexture( SpriteBatch o, Texture2D tx, Rectangle rectImage, Rectangle rectClip, Color clr )
		{
			var cm = rectClip;
			cm.Offset( BELLERO.SizeUtil.Negate( rectImage.Location ) );
			cm = BELLERO.SizeUtil.MulDiv( cm, BELLERO.XnaUtil.Size( tx ), rectImage.Size );
			var src = BELLERO.XnaUtil.To( cm );
			var dst = BELLERO.XnaUtil.To( rectClip );
	 		DrawTexture( o, tx, dst, src, clr );
		}
		protected void DrawTexture( SpriteBatch o, Texture2D tx, Microsoft.Xna.Framework.Rectangle dst, Microsoft.Xna.Framework.Rectangle src, Color clr )
		{
			ImageFilter.Get.ApplyFilterImage( o, dst.Width, dst.Height );
			o.Draw( tx, dst, src, clr );
		}
		public void Draw( SpriteBatch o, Layout layout, int begin, int end, int skip, bool precise )
		{
			ImageFilter.Get.ApplyFilter( o );
			var rate = layout.Param.Rate;
			Color clr = BELLERO.XnaUtil.Opaque;
			var color2 = BELLERO.XnaUtil.AlphaColor( 32+95 );
			// The loop ends only when j equals end exactly, so end must be begin plus a whole
			// number of skip steps.
			for( int j = begin; j != end; j += skip )
			{
				var frame = layout.Frames[j];
				var rectImage = frame.ImageRect;
				var rectClip = frame.ClipRect;
				// Targets flagged IsCut are drawn with partial alpha.
				Color clr2 = frame.Target.IsCut ? color2 : clr;
				var rectInter = Rectangle.Intersect( rectClip, rectImage );
				// Frames whose visible area is empty are not drawn.
				if( BELLERO.SizeUtil.IsSize( rectInter ) )
				{
					// When the clip contains the image, rectInter equals rectImage.
					var include = rectInter.Contains( rectImage );
 					try
					{
						Texture2D tx;
						//指定サイズ描画
						if( include )
						{
							tx = frame.Target.ResizedTexture( o.GraphicsDevice, rectImage.Width, rectImage.Height );
							if( tx != null )
							{
								DrawTexture( o, tx, rectImage, clr2 );
								continue;
							}
						}
						if( !include )
						{
							//要求された部分だけ切り出して描画
							if( precise )
							{
								tx = frame.Target.PartTexture( o.GraphicsDevice, rectImage, rectInter );
								if( tx != null )
								{
									DrawTexture( o, tx, rectInter, clr2 );
									continue;
								}
							}
						}
						//原寸大描画
						if( include )
						{
							if( precise )
							{
								tx = frame.Target.ResizedTexture( o.GraphicsDevice );
								if( tx != null )
								{
									DrawTexture( o, tx, rectImage, clr2 );
									continue;
								}
							}
						}
						//サムネ描画
						tx = frame.Target.ThumbnailTexture( o.GraphicsDevice );
						if( tx != null )
						{
							if( include )
							{
								DrawTexture( o, tx, rectInter, clr2 );
							}
							else
							{
								DrawTexture( o, tx, rectImage, rectInter, clr2 );
							}
							continue;
						}
						//指定サイズ描画
						if( !include )
						{
							tx = frame.Target.ResizedTexture( o.GraphicsDevice, rectImage.Width, rectImage.Height );
							if( tx != null )
							{
								DrawTexture( o, tx, rectImage, rectInter, clr2 );
								continue;
							}
						}
					}
					catch( Exception ){}
				}
			}
			ImageFilter.Get.ApplyBasic( o );
		}
	}
}
