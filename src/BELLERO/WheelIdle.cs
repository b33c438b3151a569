/*
 * Adds a wheel filter to the Idle tick tracker: after IgnoreUntilIdle, Ignore stays true until a
 * wheel delta of the opposite sign arrives or the tick counts as idle. Each wheel event should
 * pass through Do, which then runs the base tick handling.
 */
using System.Diagnostics;

namespace BELLERO
{
    public class WheelIdle : Idle
    {
        private bool ignoreUntilIdle;
        private bool negativeDelta;

        public WheelIdle(int ticksIdle) : base(ticksIdle)
        {
        }

        public void IgnoreUntilIdle(bool negativeDelta)
        {
            this.ignoreUntilIdle = true;
            this.negativeDelta = negativeDelta;
        }

        public bool Ignore
        {
            get
            {
                return this.ignoreUntilIdle;
            }
        }

        public void Do(long tick, int delta)
        {
            if (this.ignoreUntilIdle)
            {
                // A change of direction ends ignoring at once, e.g. ignoring negative deltas and
                // then receiving +120.
                if (this.negativeDelta != delta < 0)
                {
                    this.ignoreUntilIdle = false;
                }
                else if (this.IsIdle(tick))
                {
                    this.ignoreUntilIdle = false;
                }
            }

            base.Do(tick);
        }

        /// <summary>
        /// The Conditional attribute drops calls to this method from the build unless USE_WHEEL_LOG
        /// is defined.
        /// </summary>
        [Conditional("USE_WHEEL_LOG")]
        protected void WheelLog(string str)
        {
            Log.Puts(str);
        }
    }
}
