/*
 * A page action that passes motion, delta and rows through unchanged and fixes the base
 * constructor's fourth argument to true.
 */
namespace Pellera
{
    //--------------------------------------------------------
    // ActionPageUp
    //--------------------------------------------------------
    class ActionPageUp : ActionPage
    {
        public ActionPageUp(bool motion, int delta, int rows)
            : base(motion, delta, rows, true)
        {
        }
    }
}
