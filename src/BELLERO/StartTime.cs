/*
 * Records the time an instance is created. Init stores one as the shared instance, and Get returns
 * null until Init runs.
 */
using System;
using System.Linq;
using System.Text;

namespace BELLERO
{
    public class StartTime
    {
        #region singleton

        protected static StartTime singleton = null;
        public static StartTime Get { get { return singleton; } }
        public static void Init()
        {
            singleton = new StartTime();
        }

        #endregion

        #region member

        private DateTime start;
        public DateTime Start { get { return start; } }

        #endregion

        #region method

        public StartTime()
        {
            start = DateTime.Now;
        }

        public double EllapsedMinutes()
        {
            // Both ends use local time, so a change of the system clock shifts the result.
            TimeSpan ts = DateTime.Now - start;
            return ts.TotalMinutes;
        }

        public string EllapsedMinutesForDebug()
        {
            DateTime now = DateTime.Now;
            TimeSpan ts = now - start;
            StringBuilder sb = new StringBuilder();
            sb.Append("時刻: ");
            sb.Append(now.ToString());
            sb.Append(" 経過: ");

            // Seconds are truncated and minutes are not split into hours: 125.7 seconds gives
            // "2:05", and ninety minutes gives "90:00".
            long l = (long)ts.TotalSeconds;
            long m = l / 60;
            long s = l % 60;
            sb.Append(m);
            sb.Append(":");
            sb.Append(string.Format("{0:00}", s));

            return sb.ToString();
        }

        #endregion

    }
}
