/*
 * Fires ScrollUp or ScrollDown repeatedly while a position sits in a band of width pixels inside
 * the top or bottom of rect. Repeats come faster the deeper the position is in the band. Process
 * works out a period between SlowPeriod and FastPeriod, stores it in TicksIdle and fires once
 * IsIdle(tick) is true. Each fire or stop condition calls Do(tick), so the wait restarts from that
 * tick.
 */
using System;
using System.Drawing;

namespace BELLERO
{
    /// <summary>
    /// 左右端スクロール器。
    /// Idle 時間はその時の状況に応じて決めるので、新鮮な Idle クラスになってる。
    /// </summary>
    public class BorderScrollerHorz : Idle
    {
        public event EventHandler ScrollUp;
        public event EventHandler ScrollDown;
        public int FastPeriod = 100;
        public int SlowPeriod = 500;

        public BorderScrollerHorz() : base(500)	//500ms
		{
        }
        
        public bool Process(long tick, Rectangle rect, int width, int pos0, int pos) {
            bool up;
            // A period of -1 means pos is outside both bands. up tells which band it is in.
            int period = CalcBorderScrollPeriod(out up, rect, width, pos);

            // 停止条件
            if (period < 0 || pos == pos0) {            // 範囲外 || ほとんど動いていない
                this.Do(tick);
                return false;
            }

            // 端を逆方向に抜けようとしている
            bool down = pos < pos0;
            // down is true when pos decreased. Scrolling continues only toward the nearer edge:
            // the top band needs a decreasing pos and the bottom band an increasing one.
            if (up != down) {
                this.Do(tick);
                return false;
            }

            // 移動中
            this.TicksIdle = period;
            if (!this.IsIdle(tick))
                return false;

            if (up && ScrollUp != null) {
                ScrollUp(this, EventArgs.Empty);
                this.Do(tick);
                return true;
            } else if (!up && ScrollDown != null) {
                ScrollDown(this, EventArgs.Empty);
                this.Do(tick);
                return true;
            } else {
                return false;
            }
        }

        // (端に近い) 0.0 < rate <= 1.0 (端から離れる)
        private double CalcBorderScrollRate(out bool up, Rectangle rect, int width, int pos) {
            up = true;
            int dist = 0;

            // 上端
            if (pos <= rect.Top + width) {
                up = true;
                // Example: Top 0, width 20, pos 10 gives dist 10 and rate 0.5. pos 0 gives rate
                // 1.0, and pos 20 gives 0.
                dist = rect.Top + width - pos;

            // 下端
            } else if (pos >= rect.Bottom - width) {
                up = false;
                dist = pos - (rect.Bottom - width);

            // 中間
            } else {
                return -1;
            }

            // clip
            if (dist > width)
                dist = width;

            return (double)dist / (double)width;
        }
        private int CalcBorderScrollPeriod(out bool up, Rectangle rect, int width, int pos) {
            double rate = CalcBorderScrollRate(out up, rect, width, pos);
            if (rate < 0)
                return -1;

            double f = FastPeriod - SlowPeriod;
            double s = SlowPeriod;

            // With the defaults, rate 0 gives 500 ms, 0.5 gives 300 ms and 1.0 gives 100 ms.
            int period = (int)(f * rate + s);
            return period;
        }
    }
}
