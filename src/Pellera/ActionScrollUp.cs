/*
 * Upward scroll action that fixes the base flags to true and false and passes motion, delta, rows
 * and right through.
 */
namespace Pellera {
internal class ActionScrollUp
    : ActionScroll
{
    public ActionScrollUp(bool motion, int delta, int rows, bool right)
        : base(motion, delta, rows, true, false, right)
     {
     }
}


}
