using System;
using System.Timers;
using System.ComponentModel;

namespace Pellera
{
    /// <summary>
    /// Wraps a thread-pool timer and raises Tick on the thread of the given synchronizing object.
    /// </summary>
    class SystemTimer
    {
        public event EventHandler Tick;

        private Timer timer;

        private ISynchronizeInvoke synchronizingObject;

        public int Interval = 1000;

        public SystemTimer(ISynchronizeInvoke synchronizingObject)
        {
            timer = new Timer();
            this.synchronizingObject = synchronizingObject;
        }

        public void Start()
        {
            // Stopping first lets Start be called again to apply a new Interval.
            Stop();

            timer.BeginInit();
            // Removing the handler before adding it keeps repeated Start calls from raising Tick
            // twice.
            timer.Elapsed -= OnTimer;
            timer.Elapsed += OnTimer;
            timer.Interval = Interval;
            timer.AutoReset = true;
            timer.SynchronizingObject = synchronizingObject;
            //http://msdn.microsoft.com/ja-jp/library/system.timers.timer.enabled.aspx
            //Do not call Stop in the handler for the Elapsed event. The event might be raised again while the Elapsed handler is executing.
            timer.EndInit();
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        public void OnTimer(object sender, EventArgs e)
        {
            // Raises a NullReferenceException if nothing has subscribed to Tick.
            Tick(this, e);
        }
    }
}
