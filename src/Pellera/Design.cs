/*
 * Central factory for the viewer's visual assets: cursors from embedded resources, digit bitmap
 * fonts, and the background, frame, selection and info renderers. Most factories read Settings.Get
 * at call time and choose textures or options from it, converting resource bitmaps to XNA textures
 * on the given GraphicsDevice. The shared NoFont is replaced through PrepareNoFont, which disposes
 * the previous font, and is released by DisposeNoFont. PrepareNoFont has to run again after the
 * active frame type changes for the digit colour to follow it.
 */
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Xna;
using Microsoft.Xna.Framework.Graphics;
using Pellera.Properties;

namespace Pellera
{
	class Design
	{
		/// <summary>
		/// Cursors are built once, at type initialization, from resource byte arrays.
		/// </summary>
		public static Cursor DeselectCursor = new Cursor( new MemoryStream( Resources.DeselectCursor ) );
		public static Cursor FolderCursor = new Cursor( new MemoryStream( Resources.FolderCursor ) );

		#region Font

		/// <summary>
		/// Starts as an empty font until PrepareNoFont replaces it.
		/// </summary>
		public static BitmapFont NoFont = new BitmapFont();

		/// <summary>
		/// Builds a font with only the digits 0 to 9, each from its own bitmap, with the same
		/// offsets for every digit except '1'.
		/// </summary>
		public static BitmapFont CreateArialB_Font( GraphicsDevice gd )
		{
			BitmapFont fn = new BitmapFont();
			fn.AddChar( '0', gd, Resources.ArialB_0, 0, -6 );
			fn.AddChar( '1', gd, Resources.ArialB_1, 0, -5 );
			fn.AddChar( '2', gd, Resources.ArialB_2, 0, -6 );
			fn.AddChar( '3', gd, Resources.ArialB_3, 0, -6 );
			fn.AddChar( '4', gd, Resources.ArialB_4, 0, -6 );
			fn.AddChar( '5', gd, Resources.ArialB_5, 0, -6 );
			fn.AddChar( '6', gd, Resources.ArialB_6, 0, -6 );
			fn.AddChar( '7', gd, Resources.ArialB_7, 0, -6 );
			fn.AddChar( '8', gd, Resources.ArialB_8, 0, -6 );
			fn.AddChar( '9', gd, Resources.ArialB_9, 0, -6 );
			return fn;
		}

		/// <summary>
		/// Same digit layout and offsets as CreateArialB_Font, with the blue bitmaps.
		/// </summary>
		public static BitmapFont CreateArialB_Blue_Font( GraphicsDevice gd )
		{
			BitmapFont fn = new BitmapFont();
			fn.AddChar( '0', gd, Resources.ArialB_Blue_0, 0, -6 );
			fn.AddChar( '1', gd, Resources.ArialB_Blue_1, 0, -5 );
			fn.AddChar( '2', gd, Resources.ArialB_Blue_2, 0, -6 );
			fn.AddChar( '3', gd, Resources.ArialB_Blue_3, 0, -6 );
			fn.AddChar( '4', gd, Resources.ArialB_Blue_4, 0, -6 );
			fn.AddChar( '5', gd, Resources.ArialB_Blue_5, 0, -6 );
			fn.AddChar( '6', gd, Resources.ArialB_Blue_6, 0, -6 );
			fn.AddChar( '7', gd, Resources.ArialB_Blue_7, 0, -6 );
			fn.AddChar( '8', gd, Resources.ArialB_Blue_8, 0, -6 );
			fn.AddChar( '9', gd, Resources.ArialB_Blue_9, 0, -6 );
			return fn;
		}

		/// <summary>
		/// The BlueLight frame type selects the blue digits and all other types the plain ones;
		/// DisposeSet disposes the old font before storing the new one.
		/// </summary>
		public static void PrepareNoFont( GraphicsDevice gd )
		{
			BitmapFont fn;
			if ( Settings.Get.ActiveFrameType == ActiveFrameType.BlueLight )
			{
				fn = CreateArialB_Blue_Font( gd );
			}
			else
			{
				fn = CreateArialB_Font( gd );
			}
			Util.DisposeSet( ref NoFont, fn );
		}

		/// <summary>
		/// NoFont is null afterwards until the next PrepareNoFont.
		/// </summary>
		public static void DisposeNoFont()
		{
			Util.DisposeSet( ref NoFont, null );
		}

		#endregion

		/// <summary>
		/// Menu item that shows only its unscaled bitmap, centred and pushed to the right end of
		/// its strip, with dropping disabled.
		/// </summary>
		public static ToolStripMenuItem CreateGrayButton( Bitmap bitmap )
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Image = bitmap;
			item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			item.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			item.ImageScaling = ToolStripItemImageScaling.None;
			item.AllowDrop = false;
			item.Alignment = ToolStripItemAlignment.Right;
			return item;
		}

		/// <summary>
		/// Never throws for the background file: any failure is returned through err, and a
		/// renderer is still returned, without a bitmap when the setting is off or loading fails.
		/// </summary>
		public static BkRenderer CreateBkRenderer( GraphicsDevice gd, out System.Exception err )
		{
			err = null;
			BkRenderer bk = new BkRenderer();
			try
			{
				if ( Settings.Get.UseBackPath )
				{
					string path = Settings.Get.BackPath;
					if ( ! File.Exists( path ) )
						throw new System.Exception( string.Format( Resources.StringErrBackPathNotFound, path ) );

					// Any decoding or I/O error is replaced by a message naming the path.
					try
					{
						using ( FileStream fs = File.OpenRead( path ) )
						{
							// The decoded image is copied into a new Bitmap so it stays valid
							// after the stream and the source image are disposed.
							using ( Image img = Bitmap.FromStream( fs ) )
								bk.Bitmap = new Bitmap( img );
						}
					}
					catch
					{
						throw new System.Exception( string.Format( Resources.StringErrBackPathCantRead, path ) );
					}
				}
			}
			catch ( System.Exception ex )
			{
				err = ex;
			}
			return bk;
		}

		/// <summary>
		/// The ad link button is created and wired to FormMain.Get.Regist_Click only when ShowAd is
		/// true; otherwise AdLinkBtn is left as the renderer built it.
		/// </summary>
		public static EtcRenderer CreateEtcRenderer( Control parent, GraphicsDevice gd )
		{
			EtcRenderer etc = new EtcRenderer();
			if ( ProductManager.Get.ShowAd() )
			{
				etc.AdLinkBtn = EtcRenderer.CreateAdLinkBtn( parent, gd );
				etc.AdLinkBtn.Click += FormMain.Get.Regist_Click;
			}
			return etc;
		}

		#region Frame

		/// <summary>
		/// WhiteLight and any other type use the white light bitmaps and BlueLight the blue ones;
		/// the second bitmap of each pair goes to SetTextures as the selected texture.
		/// </summary>
		public static FrameRendererDual CreateActiveRenderer( GraphicsDevice gd )
		{
			Bitmap bm;
			Bitmap bmSelect;
			switch ( Settings.Get.ActiveFrameType )
			{
				case ActiveFrameType.WhiteLight:
					{
						bm = Resources.lightR;
						bmSelect = Resources.lightRB;
					}
					break;
				case ActiveFrameType.BlueLight:
					{
						bm = Resources.lightBlueR;
						bmSelect = Resources.lightBlueRB;
					}
					break;
				default:
					{
						bm = Resources.lightR;
						bmSelect = Resources.lightRB;
					}
					break;
			}
			Microsoft.Xna.Framework.Graphics.Texture2D tx = XnaUtil.TextureFromBitmap( gd, bm );
			Microsoft.Xna.Framework.Graphics.Texture2D txSelect = XnaUtil.TextureFromBitmap( gd, bmSelect );

			FrameRendererDual r = new FrameRendererDual( Frame.GetImageRect );
			r.SetTextures( tx, txSelect );
			return r;
		}

		/// <summary>
		/// Chooses textures exactly as CreateActiveRenderer does, but wraps them in a
		/// SelectRenderer.
		/// </summary>
		public static SelectRenderer CreateSelectRenderer( GraphicsDevice gd )
		{
			Bitmap bm;
			Bitmap bmSelect;
			switch ( Settings.Get.ActiveFrameType )
			{
				case ActiveFrameType.WhiteLight:
					{
						bm = Resources.lightR;
						bmSelect = Resources.lightRB;
					}
					break;
				case ActiveFrameType.BlueLight:
					{
						bm = Resources.lightBlueR;
						bmSelect = Resources.lightBlueRB;
					}
					break;
				default:
					{
						bm = Resources.lightR;
						bmSelect = Resources.lightRB;
					}
					break;
			}
			Microsoft.Xna.Framework.Graphics.Texture2D tx = XnaUtil.TextureFromBitmap( gd, bm );
			Microsoft.Xna.Framework.Graphics.Texture2D txSelect = XnaUtil.TextureFromBitmap( gd, bmSelect );

			SelectRenderer r = new SelectRenderer( Frame.GetImageRect );
			r.SetTextures( tx, txSelect );
			return r;
		}

		/// <summary>
		/// Returns null for FrameType.None and for any type without a case, so callers have to
		/// handle having no frame renderer.
		/// </summary>
		public static FrameRenderer CreateFrameRenderer( GraphicsDevice gd )
		{
			switch ( Settings.Get.FrameType )
			{
				case FrameType.None:
					return null;
				case FrameType.Shadow:
					return CreateFrameRendererShadow( gd );
				case FrameType.Photo:
					return CreateFrameRendererPhoto( gd );
			}

			return null;
		}

		/// <summary>
		/// Fills the centre and all eight edge and corner textures of a full frame from the shadow
		/// bitmaps.
		/// </summary>
		public static FrameRenderer CreateFrameRendererShadow( GraphicsDevice gd )
		{
			FrameRendererFull r = new FrameRendererFull( Frame.GetImageRect );
			r.Texture = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadow );
			r.TextureL = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowL );
			r.TextureB = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowB );
			r.TextureR = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowR );
			r.TextureT = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowT );
			r.TextureLT = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowLT );
			r.TextureLB = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowLB );
			r.TextureRB = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowRB );
			r.TextureRT = XnaUtil.TextureFromBitmap( gd, Resources.FrameShadowRT );
			r.SetOverlaps( 0, 0, 4, 4 );
			return r;
		}

		/// <summary>
		/// Same nine-texture layout as the shadow frame, with the photo bitmaps and different
		/// overlaps.
		/// </summary>
		public static FrameRenderer CreateFrameRendererPhoto( GraphicsDevice gd )
		{
			FrameRendererFull r = new FrameRendererFull( Frame.GetImageRect );
			r.Texture = XnaUtil.TextureFromBitmap( gd, Resources.FramePhoto );
			r.TextureL = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoL );
			r.TextureB = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoB );
			r.TextureR = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoR );
			r.TextureT = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoT );
			r.TextureLT = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoLT );
			r.TextureLB = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoLB );
			r.TextureRB = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoRB );
			r.TextureRT = XnaUtil.TextureFromBitmap( gd, Resources.FramePhotoRT );
			r.SetOverlaps( 640, 0, 0, 6 );
			return r;
		}

		#endregion

		/// <summary>
		/// Copies margin, font, colour and visibility options from Settings, reading InfoTextColor
		/// as a packed ARGB int.
		/// </summary>
		public static InfoRenderer CreateInfoRenderer( GraphicsDevice gd )
		{
			Settings set = Settings.Get;
			InfoRenderer fir = new InfoRenderer();
			fir.Margin = set.InfoMargin;
			fir.FontName = set.ViewFontName;
			fir.FontSize = set.ViewFontSize;
			fir.TextColor = System.Drawing.Color.FromArgb( set.InfoTextColor );
			fir.ShowInfo = set.ShowInfo;
			fir.ShowInfoIfSelected = set.ShowInfoIfSelected;
			return fir;
		}

		/// <summary>
		/// Folder labels are left-aligned, fitted, drawn in opaque black on the yellow ribbon and
		/// always shown; FixMargin runs last, after the margin and background are set.
		/// </summary>
		public static FolderInfoRenderer CreateFolderInfoRenderer( GraphicsDevice gd )
		{
			Settings set = Settings.Get;
			FolderInfoRenderer fir = new FolderInfoRenderer();
			fir.Align = System.Drawing.StringAlignment.Near;
			fir.FitText = true;
			fir.Margin = set.InfoMargin;
			fir.FontName = set.ViewFontName;
			fir.FontSize = set.ViewFontSize;
			fir.BkBitmap = Resources.BarYellowRibbon;
			fir.TextColor = System.Drawing.Color.FromArgb( 0xff, 0x00, 0x00, 0x00 );
			fir.ShowInfo = true;
			fir.FixMargin();
			return fir;
		}

		public static bool CreateInfoTexture( GraphicsDevice gd, TextTexture tx, string text )
		{
			string fontName = Settings.Get.ViewFontName;
			// ViewFontSize is divided by 10 before the texture is created, e.g. 120 gives 12.0.
			float fontSize = Settings.Get.ViewFontSize / 10f;
			return tx.Create( gd, text, fontName, fontSize );
		}
	}
}
