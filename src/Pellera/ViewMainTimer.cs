/*
 * Raises the view's Tick event from either a MultimediaTimer marshalled through syncObj or a
 * WinForms Timer. Settings.UseMultimediaTimer is read on each Start. Start always calls Stop
 * first, so at most one timer exists, and changed settings or intervals take effect on the next
 * Start.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    class ViewMainTimer
    {
        public event EventHandler Tick;
        ISynchronizeInvoke syncObj;
        ///////////////////////////////////////////////////////////////////////

        public ViewMainTimer(ISynchronizeInvoke syncObj) {
            this.syncObj = syncObj;
        }

        MultimediaTimer timerM;
        Timer timer;

        public void Start() {
            Stop();

            if (Settings.Get.UseMultimediaTimer) {
                timerM = new MultimediaTimer();
                timerM.SynchronizingObject = syncObj;
                timerM.Interval = Settings.Get.CalcRefreshInterval();
                // This adds the handlers Tick holds at this moment. Handlers added to Tick after
                // Start are not called until Start runs again.
                timerM.Elapsed += Tick;
                timerM.Start();
            } else {
                timer = new Timer();
                timer.Interval = Settings.Get.CalcRefreshInterval();
                timer.Tick += Tick;
                timer.Start();
            }
        }
        public void Stop() {
            if (timerM != null) {
                timerM.Stop();
                timerM.Elapsed -= Tick;
                // The timer is stopped and unhooked before being dropped, so no Tick arrives after
                // Stop.
                timerM.SynchronizingObject = null;
                timerM = null;
            }
            if (timer != null) {
                timer.Stop();
                timer.Tick -= Tick;
                timer = null;
            }
        }
    }
}
