/*
 * An Action built with false passed to its base, whose CalcPeriod returns 0.
 */
namespace Pellera
{
    internal class ActionNone : Action
    {
        public ActionNone()
            : base(false)
        {
        }

        public override int CalcPeriod()
        {
            return 0;
        }
    }
}
