/*
 * Small helpers for points and sizes, plus offset lists that grow outward around a centre pixel.
 * Each neighbour list starts from the previous one and appends to it. 1A holds 4 offsets, 1B 8, 2A
 * 12 and 2B 16, and the nearer offsets always come first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BELLERO
{
    public class DrawingUtil
    {
        public static Point Negate(Point pt) {
            return new Point(-pt.X, -pt.Y);
        }
        /// <summary>
        /// Rounds each dimension up. Example: (2.1, 3.0) becomes (3, 3).
        /// </summary>
        public static Size Ceiling(SizeF size) {
            return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
        }

        //Specialized
        public static List<SizeF> GetNeighborOffsets1A() {
            List<SizeF> list = new List<SizeF>();

            //  +
            // +#+
            //  +
            list.Add(new SizeF(-1, 0));
            // The four direct neighbours at distance 1.
            list.Add(new SizeF(0, 1));
            list.Add(new SizeF(1, 0));
            list.Add(new SizeF(0, -1));

            return list;
        }
        public static List<SizeF> GetNeighborOffsets1B() {
            List<SizeF> list = GetNeighborOffsets1A();

            // +++
            // +#+
            // +++
            list.Add(new SizeF(-1, -1));
            // Adds the four diagonals, making a full 3×3 ring.
            list.Add(new SizeF(-1, 1));
            list.Add(new SizeF(1, 1));
            list.Add(new SizeF(1, -1));

            return list;
        }
        public static List<SizeF> GetNeighborOffsets2A() {
            List<SizeF> list = GetNeighborOffsets1B();

            // XX+XX
            // X+++X
            // ++#++
            // X+++X
            // XX+XX

            list.Add(new SizeF(-2, 0));
            // Adds the four straight steps at distance 2.
            list.Add(new SizeF(0, 2));
            list.Add(new SizeF(2, 0));
            list.Add(new SizeF(0, -2));

            return list;
        }
        public static List<SizeF> GetNeighborOffsets2B() {
            List<SizeF> list = GetNeighborOffsets2A();

            // +X+X+
            // X+++X
            // ++#++
            // X+++X
            // +X+X+

            list.Add(new SizeF(-2, -2));
            // Adds the four corners at distance 2. The knight-move cells marked X are left out.
            list.Add(new SizeF(-2, 2));
            list.Add(new SizeF(2, 2));
            list.Add(new SizeF(2, -2));

            return list;
        }
    }
}
