/*
 * User control that previews the info overlay. It paints a gray checkerboard, then has an
 * InfoRenderer draw fixed sample label and value texts over it. Each appearance setter forwards
 * its value to the renderer and repaints only when the value changes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace Pellera
{
	partial class PanelInfoPreview : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// コンストラクタ。
		/// </summary>
		public PanelInfoPreview()
		{
			// このメソッドはデザイナ 必須です。
			InitializeComponent();

			// The texts hold two resource labels followed by a sample file name and image size, in
			// the order the renderer receives them.
			texts.Add(Pellera.Properties.Resources.StringInfoPreviewFname);
			texts.Add(Pellera.Properties.Resources.StringInfoPreviewSize);
			texts.Add(@"サンプル.jpg");
			texts.Add("640x480");
		}

		protected List<string> texts = new List<string>();
		protected InfoRenderer renderer = new InfoRenderer();

		public string FontName{
			get{ return renderer.FontName; }
			set{
				if(!Equals(value, FontName)){
					renderer.FontName = value;
					Invalidate();
				}
			}
		}
		public int FontSize{
			get{ return renderer.FontSize; }
			set{
				if(!Equals(value, FontSize)){
					renderer.FontSize = value;
					Invalidate();
				}
			}
		}
		public Color TextColor{
			get{ return renderer.TextColor; }
			set{
				if(Equals(value, TextColor)){
					return;
				}
				renderer.TextColor = value;
				Invalidate();
			}
		}
		
		public Bitmap BkBitmap{
			get{ return renderer.BkBitmap; }
			set{
				if(Equals(value, BkBitmap)){
					return;
				}
				renderer.BkBitmap = value;
				Invalidate();
			}
		}
		
		public BELLERO.Margin InfoMargin{
			get{ return renderer.Margin; }
			set{
				if(Equals(value, this.Margin)){
					return;
				}
				renderer.Margin = value;
				Invalidate();
			}
		}

		public int LineHeight{
			get{ return renderer.LineHeight; }
		}
		
		protected override void	OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// The hatch fills the whole client area first, so everything the renderer draws lands
			// on top of it.
			var hatch = System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard;
			var c0 = Color.FromArgb(255, 127, 127, 127);
			var c1 = Color.FromArgb(255, 200, 200, 200);
			var brush = new System.Drawing.Drawing2D.HatchBrush(hatch, c0, c1);
			
			e.Graphics.FillRectangle(brush, new System.Drawing.Rectangle(Point.Empty, this.Size));
			
			renderer.Render(e.Graphics, this.Size, texts);
		}
	}
}
