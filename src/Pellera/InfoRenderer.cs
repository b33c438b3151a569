/*
 * Draws caption bars for grid cells, holding a name plus a detail string, as textures through an
 * XNA SpriteBatch. Text is drawn with GDI+ into a bitmap 4/3 the cell's size and then scaled down
 * with bicubic filtering. The result is cached on the target's overlay info per cell size, so
 * Render runs only when no texture exists for that size. Font, line height and background brush
 * are rebuilt when a property they depend on changes. FolderInfoRenderer reuses the same pipeline
 * for folder targets and adds a slanted bar, a file count and a blinking tint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using BELLERO;
using BELLERO.Xna;

using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;


namespace Pellera
{
    //--------------------------------------------------------
    // InfoRenderer
    //--------------------------------------------------------
    class InfoRenderer : IDisposable, BELLERO.IAnimatedWidget
    {
        /// <summary>
        /// Supersampling ratio: text is drawn at 4/3 of the cell size and scaled back by 3/4.
        /// </summary>
        protected const int Mul = 4;
        protected const int Div = 3;
        protected StringAlignment align = StringAlignment.Far;
        protected bool fitText;
        /// <summary>
        /// margin is in cell pixels and marginL is the same margin at drawing scale; the Margin
        /// setter recomputes marginL with MulDiv(Mul, Div).
        /// </summary>
        protected Margin margin = new Margin(4, 4, 4, 4, 4, 4);
        protected Margin marginL = new Margin(5, 5, 5, 5, 5, 5);
        protected string fontName;
        /// <summary>
        /// Font size in tenths of a point; PrepareFont converts it.
        /// </summary>
        protected int fontSize = 90;
        protected Font font;
        /// <summary>
        /// lineHL is the bar height at drawing scale; lineH is the cell-scale height derived from
        /// it.
        /// </summary>
        protected int lineH;
        protected int lineHL;
        protected Brush textBrush;
        protected System.Drawing.Color textColor = System.Drawing.Color.White;
        /// <summary>
        /// Single-color texture for the active underline. It is created on first use and cleared
        /// when TextColor changes.
        /// </summary>
        protected Texture2D textTexture;
        protected Bitmap bkBitmap;
        protected Brush bkBrush;
        protected bool showInfo = true;
        protected bool showInfoIfSelected = true;
        protected bool drawActiveLine;
        protected int lineMarginBottom = 3;
        protected int lineMarginLeft = 5;
        protected int lineMarginRight = 5;

        //--------------------------------------------------------

        public InfoRenderer()
        {
            // Font
            this.PrepareFont();
            // CalcLineH reads the font, so it must follow PrepareFont, and PrepareBkBrush sizes
            // the brush from lineHL, so it must come after both.
            this.CalcLineH();

            // Text
            this.textBrush = new SolidBrush(this.textColor);

            // Background
            this.bkBrush = PrepareBkBrush();
        }

        public string FontName
        {
            get
            {
                return this.fontName;
            }
            set
            {
                // Object.Equals also treats two null names as equal, so the font is not rebuilt
                // then.
                if (Object.Equals(this.fontName, value))
                {
                    return;
                }
                this.fontName = value;

                // Font
                this.PrepareFont();
                this.CalcLineH();
            }
        }

        public int FontSize
        {
            get
            {
                return this.fontSize;
            }
            set
            {
                if (Object.Equals(this.fontSize, value))
                {
                    return;
                }
                this.fontSize = value;

                // Font
                this.PrepareFont();
                this.CalcLineH();
            }
        }

        public System.Drawing.Color TextColor
        {
            get
            {
                return this.textColor;
            }
            set
            {
                if (value.Equals(this.textColor))
                {
                    return;
                }
                this.textColor = value;
                
                // Text
                Util.DisposeSet(ref this.textBrush, new SolidBrush(this.textColor));
                // Clearing the line texture makes Draw recreate it in the new color.
                Util.DisposeSet(ref this.textTexture, null);
            }
        }

        public Bitmap BkBitmap
        {
            get
            {
                return this.bkBitmap;
            }
            set
            {
                if (Object.Equals(this.bkBitmap, value))
                {
                    return;
                }
                // A null bitmap makes PrepareBkBrush fall back to the built-in bar bitmap.
                this.bkBitmap = value;

                // Background
                Util.DisposeSet(ref this.bkBrush, PrepareBkBrush());
            }
        }

        public StringAlignment Align
        {
            get
            {
                return this.align;
            }
            set
            {
                // Align only moves the texture at draw time, so cached textures stay usable.
                this.align = value;

                // Do nothing
            }
        }

        public bool FitText
        {
            get
            {
                return this.fitText;
            }
            set
            {
                this.fitText = value;

                // Do nothing
            }
        }

        public Margin Margin
        {
            get
            {
                return this.margin;
            }
            set
            {
                if (value.Equals(this.margin))
                {
                    return;
                }
                this.margin = value;
                // Keeps marginL in step with margin at drawing scale.
                this.marginL = this.margin.MulDiv(Mul, Div);

                Util.DisposeSet(ref this.bkBrush, PrepareBkBrush());
                this.CalcLineH();
            }
        }

        public bool ShowInfo
        {
            get
            {
                return this.showInfo;
            }
            set
            {
                // When false, Draw still shows bars on selected targets if ShowInfoIfSelected is
                // true.
                this.showInfo = value;

                // Do nothing
            }
        }

        public bool ShowInfoIfSelected
        {
            get
            {
                return this.showInfoIfSelected;
            }
            set
            {
                this.showInfoIfSelected = value;

                // Do nothing
            }
        }

        public int LineHeight
        {
            get
            {
                // Derived from the font and the margins in CalcLineH; there is no setter.
                return this.lineH;
            }
            // no set
        }

        //--------------------------------------------------------

        protected Brush PrepareBkBrush()
        {
            // Set default value
            Bitmap bitmap = Pellera.Properties.Resources.BarDarkGrayVelvet;

            // Prepare bitmap
            if (this.bkBitmap != null)
            {
                bitmap = this.bkBitmap;
            }
            // Scales the bitmap to bar height and keeps its aspect ratio, e.g. a 40x20 bitmap with
            // lineHL 30 becomes 60x30; the brush then tiles it.
            Size bkSize = new Size(this.lineHL * bitmap.Width / bitmap.Height, this.lineHL);
            using (Bitmap bitmap1 = BitmapComposer.Resize(bitmap, bkSize, InterpolationMode.NearestNeighbor))
            {
                ColorMatrix cm = new ColorMatrix();
                cm.Matrix00 = 1.0f;
                cm.Matrix11 = 1.0f;
                cm.Matrix22 = 1.0f;
                // Matrix33 scales alpha to 80%, so the bar is partly see-through, while the other
                // diagonal entries keep the colors as they are.
                cm.Matrix33 = 0.8f;
                cm.Matrix44 = 1.0f;
                ImageAttributes IA = new ImageAttributes();
                IA.SetColorMatrix(cm);

                TextureBrush backgroundBrush = new TextureBrush(bitmap1, new Rectangle(Point.Empty, bkSize), IA);
                backgroundBrush.WrapMode = WrapMode.Tile;
                return backgroundBrush;
            }
        }

        protected void PrepareFont()
        {
            // With the default size of 90, this requests a 12-point font: 90 * 4 / 3 / 10.
            this.font = FontPool.Get.GetFont(
                this.fontName,
                (float)this.fontSize *
                Mul / Div /    // 16/12 = 1.33..
                10.0f);        // 1/72inch -> 1/10inch
        }

        protected void CalcLineH()
        {
            // Font height plus top and bottom margins at drawing scale, scaled back with integer
            // division, e.g. lineHL 30 gives lineH 22.
            this.lineHL = this.font.Height +
                this.marginL.Top + this.marginL.Bottom;
            this.lineH = this.lineHL * Div / Mul;
        }

        //--------------------------------------------------------

        public virtual void Dispose()
        {
            // Free unmanaged resources
            if (textTexture != null)
            {
                // Free unmanaged resources
                textTexture.Dispose();
                textTexture = null;
            }

            // Free managed resources
            Util.DisposeSet(ref this.textBrush, null);
            Util.DisposeSet(ref this.bkBrush, null);
        }

        //--------------------------------------------------------
        // IAnimatedWidget

        public virtual bool Tick(long tick, Point pt)
        {
            // The base renderer has no animation and never asks for a redraw.
            return false;
        }

        //--------------------------------------------------------
        // Draw

        public virtual OverlayInfo GetInfo(Target t)
        {
            // The base hooks all read FileInfo; FolderInfoRenderer overrides them to use
            // FolderInfo, so the two overlays keep separate textures, visibility and bounds.
            return t.FileInfo;
        }

        protected virtual Texture2D GetInfoTexture(Target t, Size size)
        {
            return t.FileInfo.GetTexture(size);
        }

        protected virtual void SetInfoTexture(Target t, Size size, Texture2D tx)
        {
            t.FileInfo.SetTexture(size, tx);
        }

        protected virtual void SetVisible(Target t, bool visible)
        {
            t.FileInfo.Visible = visible;
        }

        protected virtual void SetBounds(Target t, Rectangle bounds)
        {
            t.FileInfo.Bounds = bounds;
        }

        protected virtual Color GetColor(Target t)
        {
            // An opaque tint leaves the texture's colors as they were rendered.
            return XnaUtil.Opaque;
        }

        public void Draw(SpriteBatch o, Frame frame)
        {
            // Prepare
            OverlayInfo overlayInfo = GetInfo(frame.Target);
            // A bar is shown if showInfo is set, or if showInfoIfSelected is set and the target is
            // selected; otherwise it is marked hidden.
            if (!this.showInfo)
            {
                if (!this.showInfoIfSelected || !frame.Target.IsSelected)
                {
                    SetVisible(frame.Target, false);
                    return;
                }
            }
            Rectangle cellRect = frame.CellRect;
            // Cells shorter than one bar are skipped and marked hidden.
            if (cellRect.Height < this.lineH)
            {
                SetVisible(frame.Target, false);
                return;
            }

            // Get texture
            Texture2D texture = GetInfoTexture(frame.Target, cellRect.Size);
            // Textures are cached per target and per cell size; on a miss the texture is rendered
            // and stored, so a new cell size leads to a new render.
            if (texture == null)
            {
                texture = this.Render(o.GraphicsDevice, cellRect.Size, frame.Target);
                SetInfoTexture(frame.Target, cellRect.Size, texture);
            }
            // With no texture, nothing is drawn and the overlay is marked hidden.
            if (texture == null)
            {
                SetVisible(frame.Target, false);
                return;
            }

            // Prepare
            Vector2 pos = new Vector2(cellRect.X, cellRect.Y);
            // Far aligns the bar to the cell bottom, e.g. cell height 200 and texture 22 give an
            // offset of 178; Center uses half of that; Near keeps the top.
            switch (this.align)
            {
                case StringAlignment.Far:
                    pos.Y += (cellRect.Height - texture.Height);
                    break;
                case StringAlignment.Center:
                    pos.Y += (cellRect.Height - texture.Height) / 2;
                    break;
                case StringAlignment.Near:
                    break;
            }

            // Draw
            SetVisible(frame.Target, true);
            // The underline below reads these bounds back through overlayInfo.Bounds.
            SetBounds(frame.Target, XnaUtil.Bounds(pos, texture));
            o.Draw(texture, pos, GetColor(frame.Target));

            // Draw line
            if (this.drawActiveLine && overlayInfo.Active)
            {
                GraphicsDevice gd = o.GraphicsDevice;
                if (this.textTexture == null)
                {
                    this.textTexture = XnaUtil.ColorTexture(gd, textColor.From());
                }
                if (this.textTexture == null)
                {
                    return;
                }
                Rectangle rect = overlayInfo.Bounds;
                // A one-pixel line inset by the left and right margins and lineMarginBottom above
                // the bottom edge, e.g. bounds x 0, width 100 and bottom 50 give x 5, y 46 and
                // width 90.
                rect = new Rectangle(
                    rect.X + this.lineMarginLeft,
                    rect.Bottom - this.lineMarginBottom - 1,
                    rect.Width - this.lineMarginLeft - this.lineMarginRight,
                    1);
                o.Draw(this.textTexture, rect.To(), XnaUtil.AlphaColor(130));
            }
        }

        public void Draw(SpriteBatch o, Layout layout, int begin, int end, int skip)
        {
            IList<Frame> awList = layout.Frames;
            // Steps by skip until i equals end exactly, so end must be reachable from begin, e.g.
            // 0 to 10 by 2 but not by 3.
            for (int i = begin; i != end; i += skip)
            {
                this.Draw(o, awList[i]);
            }
        }

        public Texture2D Render(GraphicsDevice gd, Size size, Target t)
        {
            // The intermediate bitmap is disposed once the texture has been built from it.
            using (Bitmap bitmap = this.Render(size, t))
            {
                return XnaUtil.TextureFromBitmap(gd, bitmap);
            }
        }

        public void Render(Graphics g, Size size, List<string> texts)
        {
            using (Bitmap bitmap = this.Render(size, texts))
            {
                if (bitmap == null)
                {
                    return;
                }

                // Prepare
                int yPos = 0;
                // Same vertical alignment as Draw, applied to a GDI+ surface.
                switch (this.align)
                {
                    case StringAlignment.Far:
                        yPos += (size.Height - bitmap.Height);
                        break;
                    case StringAlignment.Center:
                        yPos += (size.Height - bitmap.Height) / 2;
                        break;
                    case StringAlignment.Near:
                        break;
                }

                // Draw
                g.DrawImage(bitmap, 0, yPos);
            }
        }

        protected virtual List<string> InfoFromTarget(Target t)
        {
            List<string> texts = new List<string>();
            texts.Add(t.Name);
            // The dimensions line, e.g. "1920x1080", is added only when info exists and has no
            // error; otherwise only the name is shown.
            if (t.Info != null && t.Info.Err == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(t.Info.Width);
                sb.Append("x");
                sb.Append(t.Info.Height);
                texts.Add(sb.ToString());
            }
            return texts;
        }

        protected Bitmap Render(Size size, Target t)
        {
            List<string> texts = this.InfoFromTarget(t);

            if (texts == null)
            {
                return null;
            }
            return this.Render(size, texts);
        }

        protected Bitmap Render(Size size, List<string> texts)
        {
            // Prepare
            Size cellSize = new Size(size.Width, this.lineH);
            // The canvas is 4/3 as wide as the cell and lineHL tall, e.g. a cell width of 150
            // gives a 200-pixel canvas.
            Size rectSize = new Size(size.Width * Mul / Div, this.lineHL);
            // FitText first measures without painting and then narrows both sizes to the text,
            // e.g. a measured 120.3 gives a canvas of 121 and a cell of ceil(90.2) = 91.
            if (this.fitText)
            {
                // Measure
                float width = this.RenderImpl(BitmapGraphics.Get, rectSize, texts, false);
                rectSize.Width = (int)width;
                rectSize.Width = (int)Math.Ceiling(width);
                cellSize.Width = (int)Math.Ceiling(width * Div / Mul);
            }

            // Prepare
            using (Bitmap bitmap = new Bitmap(rectSize.Width, rectSize.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Draw strings
                    this.RenderImpl(g, rectSize, texts, true);
                }

                // Return
                return BitmapComposer.Resize(bitmap, cellSize, InterpolationMode.HighQualityBicubic);
            }
        }

        /// <summary>
        /// Measuring and drawing share this one routine: with render false it paints nothing but
        /// computes the same layout, and it returns the used width capped to size.Width.
        /// </summary>
        protected float RenderImpl(Graphics g, Size size, List<string> texts, bool render)
        {
            // Set Format flags for text rendering
            StringFormat f = StringFormat.GenericDefault;
            f.Alignment = StringAlignment.Near;
            f.FormatFlags = StringFormatFlags.NoWrap;
            f.Trimming = StringTrimming.EllipsisCharacter;

            // Bacground
            RectangleF rect = new RectangleF(PointF.Empty, size);
            if (render)
            {
                this.FillImpl(g, rect);
            }
            RectangleF rect2 = rect;
            // Text is laid out inside the drawing-scale margins.
            this.marginL.Deflate(ref rect2);

            // Draw texts
            int count = texts.Count;
            float width = (float)(this.marginL.Left + this.marginL.Right);
            for (int i = 0; i < count; ++i)
            {
                // Draw string
                SizeF size2 = g.MeasureString(texts[i], this.font);
                // Texts after the first stop once one no longer fits the remaining width; the
                // first is always drawn and trimmed with an ellipsis if needed.
                if (i > 0 && rect2.Width < size2.Width)
                {
                    break;
                }
                // Without FitText, the last text after the first is right-aligned in the remaining
                // space, putting the detail at the bar's right end.
                if (!this.fitText && i > 0 && i == (count - 1))
                {
                    f.Alignment = StringAlignment.Far;
                }
                if (render)
                {
                    g.DrawString(texts[i], this.font, this.textBrush, rect2, f);
                }

                // Next position
                float advance = size2.Width + marginL.X;
                width += advance;
                rect2.X += advance;
                rect2.Width -= advance;
            }

            // Removes the gap added after the last text.
            width -= marginL.X;
            if (width > size.Width)
            {
                width = size.Width;
            }
            return width;
        }

        protected virtual void FillImpl(Graphics g, RectangleF rect)
        {
            // The base fills the whole rectangle with the tiled brush; FolderInfoRenderer
            // overrides this to draw a slanted shape.
            g.FillRectangle(this.bkBrush, rect);
        }
    }

    //--------------------------------------------------------
    // FolderInfoRenderer
    //--------------------------------------------------------
    class FolderInfoRenderer : InfoRenderer
    {
        /// <summary>
        /// Slant of the bar's right edge in degrees from vertical.
        /// </summary>
        const double angle = 30.0;     // 30.0 / 90.0
        /// <summary>
        /// Radius of the rounded lower-right corner as a fraction of bar height.
        /// </summary>
        const double roundRate = 0.25; // lineH * 0.25

        protected Target fromTarget;
        /// <summary>
        /// Blink state used only for fromTarget's tint; null when no target is set.
        /// </summary>
        protected BlinkColor fromColor;

        //--------------------------------------------------------

        public FolderInfoRenderer()
        {
            // Description
            drawActiveLine = true;
            lineMarginRight = 12;
        }

        public Target FromTarget
        {
            set
            {
                // A target starts a new blink from the current time, with a 500 ms period, between
                // opaque white and the sub color; null removes the blink, and GetColor then
                // returns opaque for every target.
                this.fromTarget = value;
                if (fromTarget == null)
                {
                    this.fromColor = null;
                    return;
                }

                long tick = GlobalWatch.ElapsedMs();
                this.fromColor = new BlinkColor();
                this.fromColor.Period = 500;
                this.fromColor.MainColor = new Color(255, 255, 255, 255);
                this.fromColor.SubColor = new Color(255, 200, 200, 100);
                this.fromColor.Start(tick, -1);
            }
        }

        public void Finished(long tick)
        {
            if (fromColor != null)
            {
                fromColor.SetLast(tick, 2);
            }
        }

        //--------------------------------------------------------

        public override bool Tick(long tick, Point pt)
        {
            // Both sources are evaluated, so the blink keeps advancing even when the base already
            // reports a change.
            bool changed = false;
            if (base.Tick(tick, pt))
            {
                changed = true;
            }
            if (this.fromColor != null && this.fromColor.Tick(tick, pt))
            {
                changed = true;
            }
            return changed;
        }

        public void FixMargin()
        {
            // 30 / 90 * PI / 2 gives PI/6.
            double angleRad = (angle / 90) * Math.PI / 2; // radian
            // Widens the right margin by half the slant over one line, e.g. lineH 22: tan 30° * 22
            // = 12.7, cast to 12, halved to 6. Each call adds to the margin again.
            margin.Right += (int)(Math.Tan(angleRad) * this.lineH) / 2;
            this.marginL = this.margin.MulDiv(Mul, Div);
        }

        //--------------------------------------------------------

        public override OverlayInfo GetInfo(Target t)
        {
            return t.FolderInfo;
        }

        protected override Texture2D GetInfoTexture(Target t, Size size)
        {
            return t.FolderInfo.GetTexture(size);
        }

        protected override void SetInfoTexture(Target t, Size size, Texture2D tx)
        {
            t.FolderInfo.SetTexture(size, tx);
        }

        protected override void SetVisible(Target t, bool visible)
        {
            t.FolderInfo.Visible = visible;
        }

        protected override void SetBounds(Target t, Rectangle bounds)
        {
            t.FolderInfo.Bounds = bounds;
        }

        protected override Color GetColor(Target t)
        {
            // Only the target set in FromTarget gets the blinking color.
            if (t == this.fromTarget)
            {
                return fromColor.Color;
            }
            return XnaUtil.Opaque;
        }

        protected override List<string> InfoFromTarget(Target t)
        {
            // Targets that are not folder-like get no text, so no folder bar is rendered for them.
            if (!t.IsFolderLike)
            {
                return null;
            }
            List<string> texts = new List<string>();

            texts.Add(t.Name);
            // The count is shown as "(12)"; a negative FileCount is left out.
            if (t.Info != null && t.Info.FileCount >= 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(t.Info.FileCount);
                sb.Append(")");
                texts.Add(sb.ToString());
            }

            return texts;
        }

        protected override void FillImpl(Graphics g, RectangleF rect)
        {
            // d is the corner radius, y the height of the arc center, and r its x position, found
            // from the slanted edge's run. E.g. with height 30: d 7.5, y 22.5, e 23.0, width 13.3,
            // r = Right - 14.2.
            double angleRad = (angle / 90) * Math.PI / 2; // radian
            double h = rect.Height;
            double d = roundRate * rect.Height;
            double e = h - d + Math.Cos(Math.PI / 2 - angleRad);
            double width = Math.Tan(angle / 360 * (2 * Math.PI)) * e;
            double r = rect.Right - width - Math.Sin(Math.PI / 2 - angleRad);
            double y = h - d;   // 下側の円の中心

            // ジオメトリ(平面上の図形データ)作成
            RectangleF rectRound = new RectangleF((float)(r - d), (float)(y - d), (float)(d * 2), (float)(d * 2));
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddLine(new PointF(rect.Left, rect.Top), new PointF(rect.Left, rect.Bottom));
            // The arc starts at 90° (bottom of the circle) and sweeps back to 30°. GDI+ joins
            // consecutive figure parts with straight lines, which gives the bottom edge and the
            // slanted right edge up to the top-right corner.
            path.AddArc(rectRound, 90, -60);
            path.AddLine(new PointF(rect.Right, rect.Top), new PointF(rect.Left, rect.Top));
            path.CloseFigure();   // 図形を閉じる

            // 図形描画
            g.FillPath(this.bkBrush, path);
        }
    }
}
