/*
 * ActionFrame preset that always passes true as the base's fourth argument.
 */
namespace Pellera
{
    class ActionFrameUp : ActionFrame
    {
        public ActionFrameUp(bool motion, int delta, int rows)
            : base(motion, delta, rows, true)
        {
        }
    }
}
