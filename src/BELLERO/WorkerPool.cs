/*
 * Runs queued ITask items on BackgroundWorker threads. Start tops the pool up to ThreadCount
 * workers. Each worker repeatedly dequeues a task under thisLock, moves it into ActiveTasks, runs
 * Exec outside the lock, and then records it in FinishedTasks if IsCompleted. A worker ends as
 * soon as it finds the queue empty, so tasks added after that need another Start. Join pumps the
 * Windows Forms message loop while it waits, and the Clear methods call it before they reset
 * counters and lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BELLERO
{
    public class WorkerPool<T> where T : ITask
    {
        public int FinishedCount;
        public int TotalCount;
        public event EventHandler ThreadStarted;
        protected object thisLock = new object();
        public int ThreadCount = 1;
        public Queue<T> Tasks = new Queue<T>();
        public List<T> ActiveTasks = new List<T>();
        public List<T> FinishedTasks = new List<T>();
        /// <summary>
        /// Start rebuilds this list from the workers that are still alive plus the ones it creates.
        /// </summary>
        protected List<_Worker> workers;

        //--------------------------------------------------------

        public WorkerPool()
        {
            this.workers = new List<_Worker>();
        }

        // Constraint:
        // If this is called with no TerminateJoin-related call before,
        // we don't need to lock thisLock.
        public void Start()
        {
            // A worker counts as alive until it has found the queue empty. Ended workers are
            // dropped and new ones are started up to ThreadCount, e.g. ThreadCount 4 with one live
            // worker starts 3; with enough live workers nothing starts.
            lock (this.thisLock)
            {
                // Prepare
                List<_Worker> aliveW = new List<_Worker>();
                foreach (_Worker w in this.workers)
                {
                    if (w.IsAlive)
                    {
                        aliveW.Add(w);
                    }
                }
                for (int i = aliveW.Count; i < ThreadCount; ++i)
                {
                    _Worker w = new _Worker(this.thisLock, this);
                    aliveW.Add(w);
                    w.Start();
                }
                this.workers = aliveW;
            }
        }

        // Q: Is this folk correct?
        // A: If the user call this with no call of
        //    TerminateJoin-related function, no problem.
        //    Even if the user call TerminateJoin-related function,
        //    this does pretty nice.
        public void Join()
        {
            // Waits for the workers one by one without taking thisLock.
            for (int i = 0; i < this.workers.Count; ++i)
            {
                this.workers[i].Join();
            }
        }

        /// <summary>
        /// Signals each running task and empties the queue, so every worker ends after its current
        /// task. This method does not wait for them; TerminateJoin does.
        /// </summary>
        public void Terminate()
        {
            lock (this.thisLock)
            {
                foreach (T task in this.ActiveTasks)
                {
                    task.Terminate();
                }
                this.Tasks.Clear();
            }
        }

        public void TerminateJoin()
        {
            this.Terminate();
            this.Join();
        }

        /// <summary>
        /// Resets counters and lists after Join but keeps the queued tasks. TotalCount becomes the
        /// queue length, so Progress restarts at 0, e.g. 5 queued tasks give TotalCount 5.
        /// </summary>
        public void ClearExceptTasks()
        {
            this.Join();
            this.FinishedCount = 0;
            this.TotalCount = this.Tasks.Count;
            this.ActiveTasks.Clear();
            this.FinishedTasks.Clear();
            this.workers.Clear();
        }

        public void AddTasks(Queue<T> tasks)
        {
            lock (this.thisLock)
            {
                foreach (T task in tasks)
                {
                    this.Tasks.Enqueue(task);
                }
                // TotalCount becomes the current queue length, which leaves out tasks already
                // dequeued by workers.
                this.TotalCount = this.Tasks.Count;
            }
        }

        public void SetTasks(Queue<T> tasks)
        {
            lock (this.thisLock)
            {
                // The given queue object becomes the pool's queue itself, so workers dequeue from
                // the caller's instance.
                this.Tasks = tasks;
                this.TotalCount = this.Tasks.Count;
            }
        }

        public void AddTask(T task)
        {
            lock (this.thisLock)
            {
                this.Tasks.Enqueue(task);
                this.TotalCount = this.Tasks.Count;
            }
        }

        /// <summary>
        /// Full reset after Join, including the queue; with TotalCount 0, Progress reports 100
        /// until tasks are added.
        /// </summary>
        public void Clear()
        {
            this.Join();
            this.FinishedCount = 0;
            this.TotalCount = 0;
            this.Tasks.Clear();
            this.ActiveTasks.Clear();
            this.FinishedTasks.Clear();
            this.workers.Clear();
        }

        public void ClearQueue()
        {
            lock (this.thisLock)
            {
                this.Tasks.Clear();
                this.TotalCount = this.Tasks.Count;
            }
        }

        //--------------------------------------------------------

        public bool IsTask
        {
            get
            {
                bool result;
                lock (this.thisLock)
                {
                    // True while any task is queued, running, or finished but not yet cleared.
                    result = this.Tasks.Count > 0 ||
                        this.ActiveTasks.Count > 0 ||
                        this.FinishedTasks.Count > 0;
                }
                return result;
            }
        }

        public int Progress
        {
            get
            {
                // An empty pool reports itself complete.
                if (this.TotalCount == 0)
                {
                    return 100;
                }
                // Integer percent rounded down, e.g. 2 of 3 finished gives 66.
                return (this.FinishedCount * 100 / this.TotalCount);
            }
        }

        //--------------------------------------------------------

        protected class _Worker
        {
            /// <summary>
            /// The pool's thisLock, shared by all workers.
            /// </summary>
            private object locker;
            private WorkerPool<T> pool;
            private BackgroundWorker worker;
            /// <summary>
            /// Set when Exec finds the queue empty; IsAlive then turns false.
            /// </summary>
            private bool ending;

            public _Worker(object locker, WorkerPool<T> pool)
            {
                this.locker = locker;
                this.pool = pool;
                this.worker = new BackgroundWorker();
                this.worker.DoWork += new DoWorkEventHandler(this.Exec);
                this.ending = false;
            }

            public void Start()
            {   // called once
                this.worker.RunWorkerAsync();
            }

            public void Join()
            {
                // Polls IsBusy while pumping Windows Forms messages, so a UI-thread caller stays
                // responsive while it waits.
                while (this.worker.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            public bool IsAlive
            {
                get
                {
                    return this.worker != null && !this.ending;
                }
            }

            private void Exec(object sender, DoWorkEventArgs e)
            {
                // Start notify
                if (this.pool.ThreadStarted != null)
                {
                    // Raised on the worker's own thread, with the _Worker as sender.
                    this.pool.ThreadStarted(this, EventArgs.Empty);
                }

                // Do task
                while (true)
                {
                    T task;

                    // Get task
                    lock (this.locker)
                    {
                        if (this.pool.Tasks.Count == 0)
                        {
                            this.ending = true;
                            break;
                        }
                        task = this.pool.Tasks.Dequeue();
                        this.pool.ActiveTasks.Add(task);
                    }

                    // Do
                    try
                    {
                        // Exec runs outside the lock, so tasks run in parallel and callers can
                        // enqueue in the meantime.
                        task.Exec();
                    }
                    catch (Exception)
                    {
                        // A task that throws is treated by its IsCompleted state; the worker goes on with the queue.
                    }

                    // Process result
                    lock (this.locker)
                    {
                        // A task whose IsCompleted is false leaves ActiveTasks without being added
                        // to FinishedCount or FinishedTasks.
                        if (task.IsCompleted)
                        {
                            this.pool.FinishedCount++;
                            this.pool.FinishedTasks.Add(task);
                        }
                        this.pool.ActiveTasks.Remove(task);
                    }
                } // while (true)
            }
        }
    }
}
