/*
 * Lays out three bitmaps along one axis of a rectangle: TopLeft at the start, BottomRight at the
 * end, and Center tiled over what remains between them. The W, H, X and Y accessors read and write
 * length and position along the axis or across it, swapping width and height when vertical is
 * true, so one piece of layout code serves both orientations. CalcLayout(Rectangle) fills layouts
 * in Index order, shrinking the bounds as each end piece takes its space, and Draw paints from
 * those rectangles.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BELLERO {
  public class VerticalLayout {
    #region メンバー変数

    /// <summary>
    /// True swaps the axes: the main axis becomes height and Y.
    /// </summary>
    bool vertical;
    Bitmap[] bitmaps = new Bitmap[(int)Index.Count];
    Rectangle[] layouts = new Rectangle[(int)Index.Count];

    #endregion

    /// <summary>
    /// Order matters: CalcLayout handles Center last so it gets the leftover space, and Draw treats
    /// every index before Center as an end piece.
    /// </summary>
    enum Index {
      TopLeft,
      BottomRight,
      Center,
      __Count, Count=__Count
    }

    public VerticalLayout() {
      layouts = new Rectangle[(int)Index.Count];
      for(int i=0;i<(int)Index.Count;i++) {
        layouts[i] = new Rectangle();
      }
    }

    public bool IsVertical {
      get { return vertical; }
    }

    public ScrollOrientation Orientation {
      get {
        return vertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll;
      }
    }

    public Bitmap TopLeft {
      get { return bitmaps[(int)Index.TopLeft]; }
      set { bitmaps[(int)Index.TopLeft] = value; }
    }

    public Bitmap BottomRight {
      get { return bitmaps[(int)Index.BottomRight]; }
      set { bitmaps[(int)Index.BottomRight] = value; }
    }

    public Bitmap Center {
      get { return bitmaps[(int)Index.Center]; }
      set { bitmaps[(int)Index.Center] = value; }
    }

    /// <summary>
    /// W and X are along the main axis, H and Y across it; with vertical true, a 100x20 rectangle
    /// has W 20 and H 100.
    /// </summary>
    public int W(Rectangle rect) {
      return vertical ? rect.Height : rect.Width;
    }
    public int H(Rectangle rect) {
      return vertical ? rect.Width : rect.Height;
    }
    public int X(Rectangle rect) {
      return vertical ? rect.Y : rect.X;
    }
    public int Y(Rectangle rect) {
      return vertical ? rect.X : rect.Y;
    }
    public void SetW(ref Rectangle rect, int value) {
      if (vertical) rect.Height = value; else rect.Width = value;
    }
    public void SetH(ref Rectangle rect, int value) {
      if (vertical) rect.Width = value; else rect.Height = value;
    }
    public void SetX(ref Rectangle rect, int value) {
      if (vertical) rect.Y = value; else rect.X = value;
    }
    public void SetY(ref Rectangle rect, int value) {
      if (vertical) rect.X = value; else rect.Y = value;
    }
    public int W(Bitmap bmp) {
      return vertical ? bmp.Height : bmp.Width;
    }
    public int H(Bitmap bmp) {
      return vertical ? bmp.Width : bmp.Height;
    }

    public int X(Point pos) {
      return vertical ? pos.Y : pos.X;
    }
    public int Y(Point pos) {
      return vertical ? pos.X : pos.Y;
    }


    /// <summary>
    /// Centers the bitmap across the axis if it fits, else fills the bounds; bounds Y 0 across 20
    /// with a bitmap 12 across gives Y 4, H 12.
    /// </summary>
    public void CalcH(ref Rectangle layout, Rectangle bounds, Bitmap bmp) {
      if (H(bounds) >= H(bmp)) {
        SetY(ref layout, Y(bounds) + (H(bounds) - H(bmp)) / 2);
        SetH(ref layout, H(bmp));
      } else {
        SetY(ref layout, Y(bounds));
        SetH(ref layout, H(bounds));
      }
    }

    public void CalcLayout(
      ref Rectangle bounds,
      ref Rectangle layout,
      int index
      ) {
      Bitmap bmp = bitmaps[index];
      // A missing bitmap gets an empty rectangle and takes no space from bounds.
      if (bmp == null) {
        layout.X = layout.Y = layout.Width = layout.Height = 0;
        return;
      }

      switch (index) {
        case (int)Index.TopLeft:
          // Takes min(bitmap, bounds) length from the start; bounds X 0 W 100 with bitmap W 16
          // gives layout X 0 W 16 and leaves bounds X 16 W 84.
          if (W(bounds) >= W(bmp)) {
            SetX(ref layout, X(bounds));
            SetW(ref layout, W(bmp));
          } else {
            SetX(ref layout, X(bounds));
            SetW(ref layout, W(bounds));
          }
          SetX(ref bounds, X(bounds) + W(layout));
          SetW(ref bounds, W(bounds) - W(layout));
          break;
        case (int)Index.BottomRight:
          // Aligned to the end of bounds; continuing the example, a bitmap W 10 gets X 16 + 84 -
          // 10 = 90, and bounds shrinks to W 74.
          if (W(bounds) >= W(bmp)) {
            SetX(ref layout, X(bounds) + W(bounds) - W(bmp));
            SetW(ref layout, W(bmp));
          } else {
            SetX(ref layout, X(bounds));
            SetW(ref layout, W(bounds));
          }
          SetW(ref bounds, W(bounds) - W(layout));
          break;
        case (int)Index.Center:
          // Center takes whatever length the end pieces left.
          SetX(ref layout, X(bounds));
          SetW(ref layout, W(bounds));
          break;
      }
      CalcH(ref layout, bounds, bmp);
    }

    public void CalcLayout(Rectangle bounds) {
      for (int i = 0; i < (int)Index.Count; i++) {
        // bounds is this method's own copy, shrunk step by step through the loop; the caller's
        // rectangle is untouched.
        CalcLayout(ref bounds, ref layouts[i], i);
      }
    }

    public void Draw(Graphics g) {
      int i;
      // End pieces are drawn stretched into their layout rectangles.
      for (i = 0; i < (int)Index.Center; i++) {
        if (bitmaps[i] != null) {
          g.DrawImage(bitmaps[i], layouts[i]);
        }
      }

      Bitmap bmpCenter = bitmaps[(int)Index.Center];
      if (bmpCenter == null) return;

      using (TextureBrush bruchCenter = new TextureBrush(bmpCenter)) {
        Rectangle layout = layouts[(int)Index.Center];
        // Tiling repeats the center bitmap along the whole remaining length instead of stretching
        // it.
        bruchCenter.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
        bruchCenter.TranslateTransform(0f, layout.Y % 5);
        g.FillRectangle(bruchCenter, layout);
      }
    }
  }
}
