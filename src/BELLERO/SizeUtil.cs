/*
 * Integer geometry helpers for placing and scaling images and windows. They clamp points and
 * rectangles into bounds, scale sizes and compute ratios, fit a source size inside a window
 * (FitSize) or cover it (FullSize), and center or align the result. They also measure a point's
 * distance from a rectangle. All methods work on copies of value types, except the ref overloads,
 * which change the caller's variable. Results are truncated toward zero wherever integer division
 * or a cast from double is used.
 */
using System;
using System.Drawing;

namespace BELLERO {
    public static class SizeUtil {
        public static bool AlmostEquals(Size x, Size y, int threshold) {
            // Each dimension is checked on its own with an inclusive limit: (100,50) and (103,48)
            // match at threshold 3.
            return (Math.Abs(x.Width - y.Width) <= threshold && Math.Abs(x.Height - y.Height) <= threshold);
        }

        // posがx～x+sizeのどれ付近あるか
        public static double CalcRate(int x, int size, int pos) {
            // The result is clamped to 0..1: x=10, size=20, pos=15 gives 0.25. A zero size never
            // reaches the division, because one of the two branches always returns first.
            if (pos <= x) {
                return 0.0;
            } else if (pos >= x + size) {
                return 1.0;
            }
            return (double)(pos - x) / size;
        }

        public static double CalcRate(Size dividend, Size divisor) {
            // Uses the dividend's longer side (height on a tie) and the divisor's matching side:
            // (200,100) over (400,300) gives 200/400 = 0.5. This is double division, so a zero
            // divisor side gives Infinity or NaN, not an exception.
            if (dividend.Width > dividend.Height) {
                return (double)dividend.Width / (double)divisor.Width;
            }
            return (double)dividend.Height / (double)divisor.Height;
        }

        public static void Bound(ref Point pt, Rectangle rect) {
            // Right and Bottom are exclusive, so the point is clamped to Right-1 and Bottom-1.
            if (pt.X < rect.X) {
                pt.X = rect.X;
            } else if (pt.X >= rect.Right) {
                pt.X = rect.Right - 1;
            }
            if (pt.Y < rect.Y) {
                pt.Y = rect.Y;
            } else if (pt.Y >= rect.Bottom) {
                pt.Y = rect.Bottom - 1;
            }
        }

        public static bool BoundChk(ref Point pt, Rectangle rect) {
            Point pt1 = pt;
            Bound(ref pt, rect);
            // True when the point had to be moved.
            return (pt1 != pt);
        }

        public static void Bound(ref Rectangle rect, Rectangle screen) {
            // Only X is adjusted: the right edge is pulled in first, then the left edge wins if
            // the rectangle is wider than the screen. Y is never changed.
            if (rect.Right > screen.Right) {
                rect.X = screen.Right - rect.Width;
            }
            if (rect.X < screen.X) {
                rect.X = screen.X;
            }
        }

        public static Rectangle InnerRectIf(Rectangle rect, int size) {
            Rectangle rectRes = rect;
            // Each axis shrinks by size on both sides only if more than twice size is there; width
            // 10 with size 5 stays 10.
            if (rectRes.Width > size * 2) {
                rectRes.X += size;
                rectRes.Width -= size * 2;
            }
            if (rectRes.Height > size * 2) {
                rectRes.Y += size;
                rectRes.Height -= size * 2;
            }
            return rectRes;
        }

        public static Point Sub(Point x, Point y) {
            return new Point(x.X - y.X, x.Y - y.Y);
        }
        public static Point Negate(Point pos) {
            return new Point(-pos.X, -pos.Y);
        }
        public static Size Mul(Size size, float rate) {
            // The casts truncate toward zero: 0.5 times (101,33) gives (50,16).
            return new Size((int)(rate * size.Width), (int)(rate * size.Height));
        }
        public static Size Mul(this Size size, double rate) {
            return new Size((int)(rate * size.Width), (int)(rate * size.Height));
        }
        public static Rectangle Mul(Rectangle rect, double rate) {
            // Scales the position as well as the size.
            return new Rectangle
                ((int)(rate * rect.X), (int)(rate * rect.Y),
                (int)(rate * rect.Width), (int)(rate * rect.Height));
        }
        public static RectangleF MulF(Rectangle rect, double rate) {
            return new RectangleF
                ((float)(rate * rect.X), (float)(rate * rect.Y),
                (float)(rate * rect.Width), (float)(rate * rect.Height));
        }

        public static int MulDiv(int x, int mul, int div) {
            // The product is formed in double, so an x*mul beyond int range does not overflow
            // before dividing; the quotient is truncated.
            return (int)((double)x * (double) mul / div);
        }
        public static Rectangle MulDiv(Rectangle rect, Size sizeMul, Size sizeDiv) {
            // X and width use the width ratio, Y and height the height ratio.
            return new Rectangle
                (MulDiv(rect.X, sizeMul.Width, sizeDiv.Width), MulDiv(rect.Y, sizeMul.Height, sizeDiv.Height),
                 MulDiv(rect.Width, sizeMul.Width, sizeDiv.Width), MulDiv(rect.Height, sizeMul.Height, sizeDiv.Height)); 
        }

        public static void Inflate(ref Size size, int value) {
            // Adds value once to each dimension, not once per side.
            size.Width += value;
            size.Height += value;
        }
        public static bool IsSize(Size size) {
            return (size.Width > 0 && size.Height > 0);
        }
        public static bool IsSize(Rectangle rect) {
            return (rect.Width > 0 && rect.Height > 0);
        }

        public static Rectangle Rect(Bitmap bitmap) {
            if (bitmap == null) {
                return Rectangle.Empty;
            }
            // The rectangle starts at the origin; a null bitmap gives Rectangle.Empty.
            return new Rectangle(Point.Empty, bitmap.Size);
        }

        public static bool IsPortrait(Size size) {
            // A square is not portrait.
            return (size.Height > size.Width);
        }
        public static int Min(Size size) {
            return Math.Min(size.Width, size.Height);
        }
        public static Size MinProportion(Size size1, Size size2) {
            // Returns the size with the smaller width-to-height ratio, or size1 on a tie.
            if (Proportion(size1) > Proportion(size2)) {
                return size2;
            } else {
                return size1;
            }
        }
        public static double Proportion(Size size) {
            // A zero height gives Infinity or NaN.
            return (double)size.Width / (double)size.Height;
        }

        public static double FitRate(this Size window, Size content) {
            // 横幅 window.Width/content.Width
            // 縦幅 window.Height/content.Height
            double ratioW = (double)window.Width / (double)content.Width;
            double ratioH = (double)window.Height / (double)content.Height;
            // The smaller ratio makes both sides fit: window 800x600 and content 1600x900 give
            // min(0.5, 0.667) = 0.5.
            return Math.Min(ratioW, ratioH);
        }
        // 幅合わせ
        public static void FitSize(ref int wa, ref int wb, int sa, int sb, out int diff) {
            // wa and wb are the window sides, and sa and sb the matching source sides. First wa is
            // kept and wb is scaled to the source proportion: wa=800, wb=600, sa=1600, sb=900
            // gives 450, so wb becomes 450 and diff, the unused window length, is 150.
            int wbTemp = Util.MulDivRound(wa, sb, sa);
            if (wbTemp <= wb) {
                diff = wb - wbTemp;
                wb = wbTemp;
            } else {
                // The source is relatively too tall for wa, so wb is kept and wa shrinks instead.
                int waTemp = Util.MulDivRound(wb, sa, sb);
                if (waTemp > wa) {
                    waTemp = wa; // 丸め誤差
                }
                diff = wa - waTemp;
                wa = waTemp;
            }
        }
        public static Size FitSize(Size window, Size src, int threshold) {
            // An empty source yields 0x0 without any fitting.
            if (src.Width == 0 || src.Height == 0) {
                return new Size(0, 0);
            }

            int remainW = window.Width;
            int remainH = window.Height;
            int diff;

            // The longer window side is passed as the first pair (height on a tie), so FitSize
            // tries to keep that side whole first.
            if (remainW > remainH) {
                FitSize(ref remainW, ref remainH, src.Width, src.Height, out diff);
            } else {
                FitSize(ref remainH, ref remainW, src.Height, src.Width, out diff);
            }
            // A leftover within threshold returns the whole window, stretching slightly. With
            // window 800x600, source 1600x900 and threshold 10, the leftover of 150 is too large,
            // so 800x450 is returned.
            if (diff <= threshold) {
                return window;
            }
            return new Size(remainW, remainH);
        }

        public static Size FullSize(Size window, Size src, int threshold) {
            Size size = new Size(0, 0);
            if (src.Width == 0 || src.Height == 0) {
                return size;
            }

            // Covers rather than fits, starting from the full window width: 800 wide with a
            // 1600x900 source gives height 800*900/1600 = 450.
            size.Width = window.Width;
            size.Height = size.Width * src.Height / src.Width;
            int diff;

            if (size.Height >= window.Height) {
                diff = size.Height - window.Height;
            } else {
                // The height is too short to cover, so the full height is used instead:
                // 600*1600/900 = 1066 after truncation, overshooting the width by 266.
                size.Height = window.Height;
                size.Width = size.Height * src.Width / src.Height;
                diff = size.Width - window.Width;
            }
            // An overshoot within threshold returns the window unchanged.
            if (diff <= threshold) {
                return window;
            }
            return size;
        }

        public static Point CenteringX(Rectangle rect, Rectangle src) {
            // Only X is centered; Y is taken from src.
            return new Point(rect.X + (rect.Width - src.Width)/2, src.Y);
        }
        public static Point Centering(Rectangle rect, Size src) {
            // If src is larger than rect the offset goes negative; an odd leftover loses its half
            // pixel toward zero.
            return new Point(rect.X + (rect.Width - src.Width)/2,
                                        rect.Y + (rect.Height - src.Height)/2);
        }
        public static Point CenteringBounds(Rectangle rect, Size src, Rectangle screen) {
            Rectangle rect2 = CenteringRect(rect, src);
            // The result is kept on screen only horizontally, because Bound leaves Y alone.
            Bound(ref rect2, screen);
            return rect2.Location;
        }

        public static Rectangle CenteringRect(this Rectangle rect, Size src) {
            return new Rectangle(Centering(rect, src), src);
        }

        public static Rectangle CenterRect(Rectangle rectWindow, Size src, int threshold) {
            // Fits src into the window with FitSize, then centers the result on both axes.
            Size size = FitSize(rectWindow.Size, src, threshold);
            return new Rectangle(rectWindow.X + (rectWindow.Width - size.Width)/2,
                                           rectWindow.Y + (rectWindow.Height - size.Height)/2,
                                           size.Width, size.Height);
        }

        public static Rectangle AlignRect(StringAlignment align, Rectangle rectWindow, Size src, int threshold) {
            Size size = FitSize(rectWindow.Size, src, threshold);
            // The alignment acts only horizontally; vertical placement is always centered, and any
            // other value behaves as Center.
            switch (align) {
            case StringAlignment.Near:
                return new Rectangle(rectWindow.X,
                                               rectWindow.Y + (rectWindow.Height - size.Height) / 2,
                                               size.Width, size.Height);
            case StringAlignment.Far:
                return new Rectangle(rectWindow.X + rectWindow.Width - size.Width,
                                               rectWindow.Y + (rectWindow.Height - size.Height) / 2,
                                               size.Width, size.Height);
            case StringAlignment.Center:
                return new Rectangle(rectWindow.X + (rectWindow.Width - size.Width) / 2,
                                               rectWindow.Y + (rectWindow.Height - size.Height) / 2,
                                               size.Width, size.Height);
            default:
                return new Rectangle(rectWindow.X + (rectWindow.Width - size.Width) / 2,
                                               rectWindow.Y + (rectWindow.Height - size.Height) / 2,
                                               size.Width, size.Height);
            }
        }

        public static Rectangle ForceInside(Rectangle src, Rectangle window) {
            // The size is clamped first, so once the left and top edges are pushed in, pulling the
            // right and bottom edges back cannot move the rectangle out the other side:
            // (-10,0,50,50) in (0,0,100,100) becomes (0,0,50,50).
            if (src.Width > window.Width) {
                src.Width = window.Width;
            }
            if (src.Height > window.Height) {
                src.Height = window.Height;
            }
            if (src.X < window.X) {
                src.X = window.X;
            }
            if (src.Y < window.Y) {
                src.Y = window.Y;
            }
            if (src.Right > window.Right) {
                src.X -= src.Right - window.Right;
            }
            if (src.Bottom > window.Bottom) {
                src.Y -= src.Bottom - window.Bottom;
            }
            return src;
        }

        public static int Distance(int left, int width, int x) {
            // With width >= 0 the span is left..left+width-1. For left=10 and width=20, x=5 gives
            // 5 and x=15 gives 0; past the end the result is left+width-x+1, so x=30 gives 1.
            if (width >= 0) {
                if (x < left) {
                    return left - x;
                } else if (x >= left + width) {
                    return left + width - x + 1;
                }
                return 0;
            } else {
                // A negative width covers the span from left+width+1 up to left, measured in the
                // same way from its ends.
                if (x <= left + width) {
                    return left + width - x + 1;
                } else if (x > left) {
                    return x - left;
                }
                return 0;
            }
        }
        public static int DistanceX(Rectangle rect, Point pt) {
            return Distance(rect.X, rect.Width, pt.X);
        }
        public static int DistanceY(Rectangle rect, Point pt) {
            return Distance(rect.Y, rect.Height, pt.Y);
        }
        public static void Distance(out int x, out int y, Rectangle rect, Point pt) {
            x = DistanceX(rect, pt);
            y = DistanceY(rect, pt);
        }

        public static double DistanceSq(Rectangle rect, Point pt) {
            int x, y;
            Distance(out x, out y, rect, pt);
            // Both parts are squared, so their signs do not matter; the integer sum is returned as
            // a double.
            return x * x + y * y;
        }

        /// <summary>
        /// 揃えを考慮して、画像を置く位置を計算する
        /// </summary>
        /// <param name="winPos">窓の左(上)位置</param>
        /// <param name="winSize">窓の幅(高さ)</param>
        /// <param name="srcSize">画像の幅(高さ)</param>
        /// <param name="align">揃え</param>
        public static int CalcPos(int winPos, int winSize, int srcSize, StringAlignment align) {
            // With winPos=0, winSize=100 and srcSize=40, Near gives 0, Center 30 and Far 59; any
            // other value acts as Near.
            switch (align) {
            case StringAlignment.Near:
                return winPos;
            case StringAlignment.Center:
                return winPos + (winSize - srcSize) / 2;
            case StringAlignment.Far:
                return winPos + winSize - srcSize - 1;
            default:
                return winPos;
            }
        }
    }
}
