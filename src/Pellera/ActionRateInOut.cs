/*
 * Mouse-wheel actions that animate the layout to a given zoom rate around a fixed point. Can gates
 * each step, and Do builds the target LayoutParam and a motion from the current layout, then uses
 * up one wheel step of delta. ActionRateOut fixes its rate at construction to the named rate below
 * the current layout's rate.
 */
using System;
using System.Drawing;       // Point

namespace Pellera
{
    class ActionRateInOut : ActionWheel
    {
        protected double rate;
        protected double fixedX;
        protected double fixedY;
        protected Point? fixedPoint;
        /// <summary>
        /// A negative index means the layout's first target page is used.
        /// </summary>
        protected int index;

        public ActionRateInOut(bool motion, int delta,
                               double rate, double fixedX, double fixedY, Point? fixedPoint,
                               int index)
                : base(motion, delta)
        {
            this.rate        = rate;
            this.fixedX      = fixedX;
            this.fixedY      = fixedY;
            this.fixedPoint  = fixedPoint;
            this.index       = index;
        }

        public override bool Compose(Action a)
        {
            if (!base.Compose(a))
                return false;

            // Once the base accepts the merge, every setting is taken from the later action, so
            // the newest parameters win.
            ActionRateInOut rio = a as ActionRateInOut;

            rate        = rio.rate;
            fixedX      = rio.fixedX;
            fixedY      = rio.fixedY;
            fixedPoint  = rio.fixedPoint;
            index       = rio.index;

            return true;
        }

        public override bool Can(Layout layout, TargetList targets)
        {
            if (delta <= 0)
                return false;

            // Needs remaining wheel delta and a rate different from the current one. Otherwise
            // there is nothing to animate.
            return rate != layout.Param.Rate;
        }

        public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
            Layout layout, TargetList targets, PageEffect pageEffect)
        {
            if (!Can(layout, targets))
                return false;

            // The chosen index is passed to BELLERO.Util.BoundIndex together with the target count
            // before it is used.
            int target = (index < 0) ? layout.FirstTargetIndex : index;
            BELLERO.Util.BoundIndex(ref target, targets.Count);

            LayoutParam toParam = new LayoutParam();

            toParam.CalcLayoutParams(layout.Param.Width, layout.Param.Height, 1,
                    Settings.Get.GetMargin(rate, 1), layout.Param.Ratio, RateType.Custom,
                    rate, fixedX, fixedY, fixedPoint,
                    layout.Param.IsOpen,
                    layout.Param.FromRight);

            nextMotion = CreateLayoutMotion(pageEffect);
            nextMotion.Speed = (float)CalcSpeed();
            nextLayout = nextMotion.CalcMotion(layout, toParam, target,
                null, targets);

            // Each Do consumes one WHEEL_DELTA. For example, a delta of two notches allows two
            // steps, after which Can fails once delta drops to zero.
            delta -= BELLERO.WinUtil.WHEEL_DELTA;

            return true;    // do
        }
    }

    class ActionRateOut : ActionRateInOut
    {
        /// <summary>
        /// The lower rate comes from the layout passed in here, not from the layout seen later in
        /// Do.
        /// </summary>
        public ActionRateOut(bool motion, int delta,
                             double fixedX, double fixedY, Point? fixedPoint,
                             int index, Layout layout)
            : base(motion, delta,
                    NamedRates.Get.LowerRate(layout.Param.Rate), fixedX, fixedY, fixedPoint,
                    index)
        {
        }
    }
}
