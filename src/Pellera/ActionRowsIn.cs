/*
 * Specializes ActionRowsInOut, passing it the layout's row count minus one alongside the caller's
 * arguments.
 */
using System.Drawing;

namespace Pellera
{
    internal class ActionRowsIn : ActionRowsInOut
    {
        public ActionRowsIn(bool motion, int delta, int index, Point? pt, Layout layout)
            : base(motion, delta, layout.Param.Rows - 1, index, pt)
        {
        }
    }
}
