/*
 * One-shot action that moves the layout to the target at index, passing an optional point on to
 * the motion calculation.
 */
namespace Pellera {
using System.Drawing;


internal class ActionScrollTo
    : ActionOne
{
    protected int index;
    protected Point? pt;

    public ActionScrollTo(bool motion, int index, Point? pt)
        : base(motion)
     {
        this.index = index;
        this.pt = pt;
     }

    /// <summary>
    /// Refuses after the action has run once, when index is already the first target, or when the
    /// layout has no rows.
    /// </summary>
    public override bool Can(Layout layout, TargetList targets)
    {
        if (done) {
            return false;
        }
        if (index == layout.FirstTargetIndex) {
            return false;
        }
        if (layout.Param.Rows <= 0) {
            return false;
        }
        return true;
    }

    public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
                        Layout layout, TargetList targets, PageEffect pageEffect)
    {
        if (!Can(layout, targets)) {
            return false;
        }

        // The motion and its speed are set up before CalcMotion computes the next layout. done is
        // set only on success, so a refused call can be tried again.
        nextMotion = CreateLayoutMotion(pageEffect);
        nextMotion.Speed = (float)CalcSpeed();
        nextLayout = nextMotion.CalcMotion(layout, layout.Param, index, pt, targets);

        done = true;

        return true;
    }
}


}
