/*
 * A scroll action that passes motion, delta, rows and right through to ActionScroll and fixes its
 * two middle flags to false.
 */
namespace Pellera
{
    //--------------------------------------------------------
    // ActionScrollDown
    //--------------------------------------------------------
    class ActionScrollDown : ActionScroll
    {
        public ActionScrollDown(bool motion, int delta, int rows, bool right)
            : base(motion, delta, rows, false, false, right)
        {
        }
    }
}
