/*
 * SimpleTickSpan measures a span by storing the start from BeginTick and handing EndTick minus
 * that start to the base Tick; the Dummy variant accepts the same calls and does nothing.
 */
namespace BELLERO
{
    public class SimpleTickSpan : SimpleTick
    {
        private long tickBegin;

        public SimpleTickSpan(string title, int count) : base(title, count) { }

        public void BeginTick(long tick)
        {
            tickBegin = tick;
        }

        public void EndTick(long tick)
        {
            Tick(tick - tickBegin);
        }
    }

    public class SimpleTickSpanDummy : SimpleTickDummy
    {
        public SimpleTickSpanDummy(string title, int count) : base(title, count) { }

        public void BeginTick(long tick)
        {
        }

        public void EndTick(long tick)
        {
        }
    }
}
