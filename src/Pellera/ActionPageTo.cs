/*
 * A scroll-to action whose period comes from the PageActionPeriod setting and whose layout motion
 * is built from the page effect. When motion is false it uses no motion at all.
 */
using System.Drawing;

namespace Pellera
{
    //--------------------------------------------------------
    // ActionPageTo
    //--------------------------------------------------------
    class ActionPageTo : ActionScrollTo
    {
        public ActionPageTo(bool motion, int index, Point? pt)
            : base(motion, index, pt)
        {
        }

        public override int CalcPeriod()
        {
            return Settings.Get.PageActionPeriod;
        }

        public override LayoutMotion CreateLayoutMotion(PageEffect pageEffect)
        {
            if (!this.motion)
            {
                return LayoutMotionManager.CreateNone();
            }
            return LayoutMotionManager.Create(pageEffect, false);
        }
    }
}
