/*
 * Places targets in a fixed grid. Each row holds param.Cols frames of FrameX by FrameY, spaced by
 * the horizontal margin, and rows advance by the caller's incY. The base LayoutEngine supplies the
 * start target, end target and steps. This class maps a click point to a first index and fills
 * frames until the end target is reached.
 */
using System.Drawing;

namespace Pellera {
    class GridLayoutEngine: LayoutEngine {
        protected override int PrecalcFrameCount(LayoutParam param,
                                                 TargetList targets,
                                                 int index,
                                                 bool reverse
        ) {
            // The grid holds exactly param.FrameCount frames, whatever the targets or direction.
            return param.FrameCount;
        }

        public override int CalcFirst(TargetList targets,
                                      int index,
                                      Point pos,
                                      LayoutParam param,
                                      bool reverse) {
            int col, row;
            param.HitTest(out col, out row, pos.X, pos.Y);
            int baseIndex = param.CalcFirstIndex(index, col, row);
            int first;
            // In reverse the first index is the last cell of the page; for example, base 20 with
            // FrameCount 12 gives 31.
            if (reverse) {
                first = baseIndex + param.FrameCount - 1;
            } else {
                first = baseIndex;
            }
            return first;
        }

        protected override void CalcLayoutImpl(ref Layout layout,
                                               TargetList targets,
                                               int t, int endT, int incT,
                                               int f, int incF,
                                               int y, int incY,
                                               bool reverse,
                                               bool SetParam) {
            LayoutParam param = layout.Param;
            int length = targets.Count;
            int x; 
            int incX;
            // Reverse runs right to left: x starts at the rightmost cell's left edge and steps
            // back by frame width plus horizontal margin.
            if (reverse) {
                x = param.Width - param.Margin.Right - param.PadX - param.FrameX;
                incX = -param.FrameX - param.Margin.X;
            } else {
                x = param.Margin.Left + param.PadX;
                incX = param.FrameX + param.Margin.X;
            }
            // The only exit is the return inside the column loop, so t must reach endT by stepping
            // with incT.
            while (true) {
                int restX = x;
                for (int i = 0; i < param.Cols; i++, restX += incX) {
                    if (t == endT) return;
                    // Indexes outside the target list still take up a cell position but get no
                    // frame, which leaves a gap in the grid.
                    if (0 <= t && t < length) {
                        layout.Frames[f] = new Frame();
                        layout.Frames[f].Rect = new Rectangle(restX, y,
                                                              param.FrameX, param.FrameY);
                        // CellRect is the frame rectangle expanded by CellMargin, while ClipRect
                        // stays equal to Rect.
                        layout.Frames[f].CellRect = layout.Frames[f].Rect;
                        layout.Param.CellMargin.Inflate(ref layout.Frames[f].CellRect);
                        layout.Frames[f].ClipRect = layout.Frames[f].Rect;//clipすると拡大縮小効果出ない
                        layout.Frames[f].Target = targets[t];
                        f += incF;
                    }
                    t += incT;
                }
                y += incY;
            }
        }
    }
}
