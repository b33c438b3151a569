/*
 * Builds layouts of frames from target lists whose images have only a width and a height. It then
 * applies paging, row and frame scrolling, open-book and zoom actions. Each test checks the
 * resulting first target index, frame rectangles and alignment. LayoutParam.CalcLayoutParams
 * derives the grid from the view size, row count and frame ratio. At lays out a page without
 * motion from a given first index, and Run applies one action and returns the layout that follows.
 */
using System.Drawing;
using System.Linq;
using BELLERO;
using BELLERO.Imaging;
using Xunit;

namespace Pellera.Tests
{
    public class LayoutTests
    {
        static TargetList Targets(params Size[] sizes)
        {
            var targets = new TargetList();
            foreach (var s in sizes)
                targets.Add(new Target { info = new ImageInfo { Width = s.Width, Height = s.Height } });
            return targets;
        }

        static TargetList Portraits(int n)
        {
            return Targets(Enumerable.Repeat(new Size(100, 150), n).ToArray());
        }

        static LayoutParam Param(int w, int h, int rows, double ratio, bool open = false, bool fromRight = false)
        {
            var p = new LayoutParam();
            // Margins are zero, so frame rectangles start at the view's corner and tile it
            // exactly, as in (0,0,400,400).
            p.CalcLayoutParams(w, h, rows, Margin.Zero, ratio, open, fromRight);
            return p;
        }

        // The view's own way to build a layout without motion.
        static Layout At(LayoutParam p, TargetList targets, int first)
        {
            // With no earlier layout and the no-motion manager, CalcMotion returns the layout
            // placed directly at index first.
            return LayoutMotionManager.CreateNone().CalcMotion(null, p, first, false, targets);
        }

        static Layout Run(Action a, Layout layout, TargetList targets)
        {
            Layout next = null;
            LayoutMotion motion = null;
            // Do fills next, and motion, from the current layout. A false return means the action
            // could not act, and Run fails the test when that happens.
            Assert.True(a.Do(ref next, ref motion, layout, targets, PageEffect.None));
            return next;
        }

        [Fact]
        public void PagesAndRowsStepTheFirstIndexAndStopAtBothEnds()
        {
            var targets = Portraits(20);
            // 800×400 with 2 rows and ratio 1.0 gives rows 200 high and 200×200 frames. That makes
            // 800/200 = 4 columns and 4×2 = 8 frames a page.
            var grid = At(Param(800, 400, 2, 1.0), targets, 0);   // 4 columns, 8 per page
            Assert.Equal(8, grid.Param.FrameCount);

            // Two queued notches merge into one action that pages twice, then stops at the end.
            var down = ActionPage.Create(false, -120, grid);
            // Compose merges a notch of the same sign and returns true; it refuses an opposite
            // notch of +120.
            Assert.True(down.Compose(ActionPage.Create(false, -120, grid)));
            Assert.False(down.Compose(ActionPage.Create(false, 120, grid)));
            var page1 = Run(down, grid, targets);
            var page2 = Run(down, page1, targets);
            Assert.Equal(new[] { 8, 16 }, new[] { page1.FirstTargetIndex, page2.FirstTargetIndex });
            // Page 2 starts at 16 with only four of the 20 targets left, so it holds frames for
            // 16..19, and paging down from there is refused.
            Assert.Equal(new[] { 16, 17, 18, 19 }, page2.Frames.Select(f => targets.IndexOf(f.Target)));
            Assert.False(ActionPage.Create(false, -120, page2).Can(page2, targets));

            // Paging up from 2 stops at the first target: it lays the page out from target 0.
            var up = Run(ActionPage.Create(false, 120, At(grid.Param, targets, 2)), At(grid.Param, targets, 2), targets);
            Assert.Equal(0, up.FirstTargetIndex);
            Assert.Equal(Point.Empty, up.Frames[0].Rect.Location);
            Assert.Same(targets[1], up.FrameFromTargetIndex(1).Target);
            Assert.False(ActionPage.Create(false, 120, up).Can(up, targets));

            // Rows move by one row of columns, frames by one target.
            var row = Run(new ActionScrollDown(false, 120, 2, false), grid, targets);
            // One row down moves the first index by the column count, 0 + 4 = 4, and the first
            // frame is again placed at the origin.
            Assert.Equal(4, row.FirstTargetIndex);
            Assert.Equal(Point.Empty, row.Frames[0].Rect.Location);
            Assert.Equal(0, Run(new ActionScrollUp(false, 120, 2, false), row, targets).FirstTargetIndex);
            // Frame up moves by a single target, 4 - 1 = 3.
            Assert.Equal(3, Run(new ActionFrameUp(false, 120, 2), row, targets).FirstTargetIndex);
            // At index 0 there is no row above, so ScrollUp reports that it cannot run.
            Assert.False(new ActionScrollUp(false, 120, 2, false).Can(grid, targets));
        }

        [Fact]
        public void OpenBookPairsPortraitPagesAndShowsALandscapeOneAlone()
        {
            var targets = Targets(new Size(100, 150), new Size(100, 150), new Size(300, 200), new Size(100, 150));
            // One row at ratio 0.7 in open-book mode splits 800×400 into two 400×400 halves. The
            // left page is aligned Far and the right page Near, so both sit against the middle
            // line.
            var spread = At(Param(800, 400, 1, 0.7, open: true), targets, 0);
            Assert.Equal(2, spread.Param.FrameCount);
            Assert.Equal(new Rectangle(0, 0, 400, 400), spread.Frames[0].Rect);
            Assert.Equal(StringAlignment.Far, spread.Frames[0].Align);
            Assert.Equal(new Rectangle(400, 0, 400, 400), spread.Frames[1].Rect);
            Assert.Equal(StringAlignment.Near, spread.Frames[1].Align);

            // Paging from {0,1} reaches target 2, a 300×200 landscape image, which fills the whole
            // 800×400 view alone and is centered.
            var alone = Run(ActionPage.Create(false, -120, spread), spread, targets);
            Assert.Equal(2, alone.FirstTargetIndex);
            Assert.Equal(new Rectangle(0, 0, 800, 400), alone.Frames.Single().Rect);
            Assert.Equal(StringAlignment.Center, alone.Frames[0].Align);
            // From the lone page, the next page starts at 3 and the previous one at 0, the start
            // of the first pair.
            Assert.Equal(3, Run(ActionPage.Create(false, -120, alone), alone, targets).FirstTargetIndex);
            Assert.Equal(0, Run(ActionPage.Create(false, 120, alone), alone, targets).FirstTargetIndex);

            // Read from the right, the first page takes the right half.
            var mirrored = At(Param(800, 400, 1, 0.7, open: true, fromRight: true), targets, 0);
            // Read from the right, target 0 moves to x = 400 and is aligned Near. A point at
            // (600,200) lies in the right half, so it finds target 0.
            Assert.Equal(400, mirrored.Frames[0].Rect.X);
            Assert.Equal(StringAlignment.Near, mirrored.Frames[0].Align);
            Assert.Equal(0, mirrored.Frames[1].Rect.X);
            Assert.Equal(0, mirrored.FindTargetIndex(new Point(600, 200)));
        }

        [Fact]
        public void ZoomKeepsTheClickedPointOfTheImage()
        {
            var targets = Targets(new Size(1000, 1000));
            // The image is 1000×1000 in an 800×600 one-frame view. CalcImageLayout fills
            // ImageRect, and CalcFixed turns (300,250) into fractions fx and fy of the image at
            // that point.
            var fit = At(Param(800, 600, 1, 1.0), targets, 0);
            fit.CalcImageLayout();
            var pt = new Point(300, 250);
            double fx, fy;
            fit.CalcFixed(out fx, out fy, pt, 0);

            // A custom rate of 2.0 gives a 2000×2000 image. The asserts put the same fractions
            // within a pixel of (300,250), so the zoom is anchored at the clicked point.
            var zoomed = Run(new ActionRate(false, RateType.Custom, 2.0, fx, fy, pt, 0), fit, targets);
            zoomed.CalcImageLayout();
            var image = zoomed.Frames.Single().ImageRect;
            Assert.Equal(new Size(2000, 2000), image.Size);
            Assert.InRange(image.X + fx * image.Width, pt.X - 1, pt.X + 1);
            Assert.InRange(image.Y + fy * image.Height, pt.Y - 1, pt.Y + 1);
        }
    }
}
