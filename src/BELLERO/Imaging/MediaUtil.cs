/*
 * Turns an Orientation value into the transforms that display it: whether the X and Y axes swap,
 * flip and rotate flags, or a WPF Matrix. The axis-swap test depends on LeftTop through LeftBottom
 * being a contiguous range of the enum. The FlipXY overloads swap values in place and return
 * whether they did.
 */
using System.Drawing;
using System.Windows.Media;

namespace BELLERO.Imaging
{
    public class MediaUtil
    {
        public static bool FlipXY(Orientation o) {
            // True for the four orientations that transpose width and height.
            return ((int)Orientation.LeftTop <= (int)o && (int)o <= (int)Orientation.LeftBottom);
        }
        public static bool FlipXY<T>(Orientation o, ref T x, ref T y) {
            if (!FlipXY(o))
                return false;
            T tmp = x;
            x = y;
            y = tmp;
            return true;
        }
        /// <summary>
        /// Example: (X10, Y20, W100, H50) becomes (X20, Y10, W50, H100).
        /// </summary>
        public static bool FlipXY(Orientation o, ref Rectangle bounds) {
            if (!FlipXY(o))
                return false;
            int tmp = bounds.X;
            bounds.X = bounds.Y;
            bounds.Y = tmp;
            tmp = bounds.Width;
            bounds.Width = bounds.Height;
            bounds.Height = tmp;
            return true;
        }
        public static bool FlipXY(Orientation o, ref Size size) {
            if (!FlipXY(o))
                return false;
            int tmp = size.Width;
            size.Width = size.Height;
            size.Height = tmp;
            return true;
        }

        public static void FlipAndRotate(Orientation o, out bool flipX, out bool flipY, out double rotate) {
            // Starting from no flip and no rotation, an unlisted value leaves the image unchanged.
            flipX = flipY = false;
            rotate = 0;
            switch (o) {
                case Orientation.TopLeft:
                    break;
                case Orientation.TopRight:
                    flipX = true;
                    break;
                case Orientation.BottomRight:
                    flipX = flipY = true;
                    break;
                case Orientation.BottomLeft:
                    flipY = true;
                    break;
                case Orientation.LeftTop:
                    // LeftTop is a vertical flip followed by a +90 degree rotation.
                    flipY = true;
                    rotate = +90;
                    break;
                case Orientation.RightTop:
                    rotate = +90;
                    break;
                case Orientation.RightBottom:
                    flipX = true;
                    rotate = +90;
                    break;
                case Orientation.LeftBottom:
                    rotate = -90;
                    break;
            }
        }

        public static Matrix MatrixFromOrientation(Orientation o, double w, double h) {
            switch (o) {
                // default shares the TopLeft branch, so unknown values get the identity matrix.
                // The w - 1 and h - 1 terms use the last pixel index, not the size.
                default:
                case Orientation.TopLeft:
                    return new Matrix();
                case Orientation.TopRight:
                    return new Matrix(-1, 0, w - 1, 0, 1, 0);
                case Orientation.BottomRight:
                    return new Matrix(-1, 0, w - 1, 0, -1, h - 1);
                case Orientation.BottomLeft:
                    return new Matrix(1, 0, 0, 0, -1, h - 1);
                case Orientation.LeftTop:
                    return new Matrix(0, 1, 0, 1, 0, 0);
                case Orientation.RightTop:
                    return new Matrix(0, -1, h - 1, 1, 0, 0);
                case Orientation.RightBottom:
                    return new Matrix(0, -1, h - 1, -1, 0, w - 1);
                case Orientation.LeftBottom:
                    return new Matrix(0, 1, 0, -1, 0, w - 1);
            }
        }
    }
}
