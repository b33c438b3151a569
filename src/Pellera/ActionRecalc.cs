/*
 * A one-shot layout action that recomputes the layout for a new client size of width by height. It
 * keeps the current rows, margin, ratio, rate and fixed-point settings. Can reports true until Do
 * has run once. Do then builds a motion from the page effect, derives a new LayoutParam and lets
 * the motion produce the next layout.
 */
using BELLERO;
using BELLERO.Properties;
using System.Windows.Forms;

namespace Pellera {
    class ActionRecalc : ActionOne {
        protected int width;
        protected int height;

        public ActionRecalc(bool motion, int width, int height)
          : base(motion) {
            this.width = width;
            this.height = height;
        }

        public override bool Can(Layout layout, TargetList targets) {
            if (done) {
                return false;
            }
            return true;
        }

        public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion
          , Layout layout, TargetList targets, PageEffect pageEffect) {
            if (!Can(layout, targets)) {
                return false;
            }
            nextMotion = CreateLayoutMotion(pageEffect);
            nextMotion.Speed = (float)CalcSpeed();

            Margin margin = Settings.Get.GetMargin(layout.Param.Rate
              , layout.Param.Rows);

            int firstTargetIndex = layout.FirstTargetIndex;
            // A negative first-target index is reset to 0 only when the size really changes: going
            // from 800x600 to 1024x768 with index -1 gives 0, while the same size keeps -1.
            if (firstTargetIndex < 0) {
                if (layout.Param.Width != this.width
                  || layout.Param.Height != this.height) {
                    firstTargetIndex = 0;
                }
            }
            LayoutParam param = new LayoutParam();
            param.CalcLayoutParams(width, height, layout.Param.Rows, margin
              , layout.Param.Ratio, layout.Param.RateType, layout.Param.Rate
              , layout.Param.FixedX, layout.Param.FixedY, layout.Param.FixedPoint
              , layout.Param.IsOpen, layout.Param.FromRight);
            nextLayout = nextMotion.CalcMotion(layout, param
              , firstTargetIndex, false, targets);

            // The action is marked done only after it succeeds, so a second Do returns false and
            // leaves nextLayout untouched.
            done = true;
            return true;
        }
    }
}
