/*
 * Pause state with a delayed resume: nested PauseTask calls raise PauseEvent once, and ResumeTask
 * clears the nesting at once but only opens a waiting window. ResumeEvent is raised later, by a
 * caller polling CheckedResume after the window has run out, and Paused stays true until then.
 * Times come from GlobalWatch.ElapsedMs.
 */
using System;

namespace BELLERO
{
    interface IPauseTask
    {
        void PauseTask();
        void ResumeTask();
        bool Paused { get; }
    }

    class DelayResetPause : IPauseTask
    {
        protected int pauseDepth;
        protected bool resuming;
        protected Int64 resumingTick;
        protected Int64 resumimgTicks = 1000;
        public Int64 DefaultResumimgTicks = 1000;

        public DelayResetPause()
        {
        }

        public event EventHandler PauseEvent;
        public event EventHandler ResumeEvent;

        public void PauseTask()
        {
            // Only the step from zero to one raises PauseEvent; deeper calls just count.
            pauseDepth++;
            if (pauseDepth == 1)
                PauseTaskImpl();
        }

        public void ResumeTask()
        {
            if (pauseDepth == 0)
                return;
            // Any number of nested pauses is dropped by one resume, not counted down.
            pauseDepth = 0;
            resuming = true;
            resumingTick = GlobalWatch.ElapsedMs();
            resumimgTicks = DefaultResumimgTicks;
        }

        public void ResumeTask(Int64 ticks)
        {
            if (pauseDepth == 0)
                return;
            pauseDepth = 0;
            resuming = true;
            resumingTick = GlobalWatch.ElapsedMs();
            resumimgTicks = ticks;
        }

        public bool Paused
        {
            get { return pauseDepth > 0 || resuming; }
        }

        public bool Resuming
        {
            get { return resuming; }
        }

        /// <summary>
        /// Example: ResumeTask at 5000 ms with the default 1000; a call at 5400 returns early, one
        /// at 6000 has elapsed 1000, which is not below 1000, so resuming ends and ResumeEvent
        /// fires. When not resuming at all, each call fires ResumeEvent.
        /// </summary>
        public void CheckedResume()
        {
            if (pauseDepth > 0)
                return;
            Int64 elapsed = GlobalWatch.ElapsedMs() - resumingTick;
            if (resuming && elapsed < resumimgTicks)
                return;
            resuming = false;
            ResumeTaskImpl();
        }

        protected void PauseTaskImpl()
        {
            if (PauseEvent != null)
                PauseEvent(this, null);
        }

        protected void ResumeTaskImpl()
        {
            if (ResumeEvent != null)
                ResumeEvent(this, null);
        }

        /// <summary>
        /// Calls to this method are dropped at compile time unless PAUSE_TASK_LOG is defined.
        /// </summary>
        [System.Diagnostics.Conditional("PAUSE_TASK_LOG")]
        protected void PauseTaskPuts(string text)
        {
            Log.Puts(text);
        }
    };
}
