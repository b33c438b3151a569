/*
 * Runs queued ITask items on up to ThreadCount worker threads with a given apartment state. The
 * queue, lists and counters are guarded by thisLock, which each worker also takes as locker: a
 * worker dequeues a task into ActiveTasks, runs it outside the lock, then moves it to
 * FinishedTasks if completed. A worker exits as soon as it finds the queue empty, so tasks added
 * later need another Start. Clear and ClearExceptTasks join the threads before resetting state.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Threading;

namespace BELLERO {
  public class ThreadPool<T> where T : ITask {
    protected class _Thread {
      private object locker;
      private ThreadPool<T> pool;
      private Thread thread;
      /// <summary>
      /// Set under the lock when the queue is found empty, so IsAlive turns false before the thread
      /// has exited and Start will not count it.
      /// </summary>
      private bool ending;
      public _Thread(object locker, ThreadPool<T> threadPool, ApartmentState apartment) {
        this.locker = locker;
        this.pool = threadPool;
        this.thread = new Thread(Exec);
        thread.SetApartmentState(apartment);
        ending = false;
      }
      public void Start() {
        thread.Start();
      }
      public void Join() {
        thread.Join();
      }
      public ThreadPriority Priority {
        get { return this.thread.Priority; }
        set { this.thread.Priority = value; }
      }
      public bool IsAlive {
        get { return thread != null && !ending; }
      }

      private void Exec() {
        try {
          // Raised on the worker thread itself.
          if (pool.ThreadStarted != null) pool.ThreadStarted(this, EventArgs.Empty);
          while (true) {
            T task;
            lock (locker) {
              if (pool.Tasks.Count == 0) {
                ending = true;
                break;
              }

              task = pool.Tasks.Dequeue();
              pool.ActiveTasks.Add(task);
            }
            // Runs outside the lock so other workers and Terminate are not blocked.
            task.Exec();

            lock (locker) {
              // Tasks that did not complete, such as terminated ones, are dropped without being
              // counted.
              if (task.IsCompleted) {
                pool.FinishedCount++;
                pool.FinishedTasks.Add(task);
              }
              pool.ActiveTasks.Remove(task);
            }
          }
        } finally {
          // Shuts down a WPF Dispatcher if one was created on this worker thread.
          System.Windows.Threading.Dispatcher dispatcher = System.Windows.Threading.Dispatcher.FromThread(Thread.CurrentThread);
          if (dispatcher != null) dispatcher.InvokeShutdown();
        }
      }
    }

    public event EventHandler ThreadStarted;
    protected object thisLock = new Object();
    public int FinishedCount;
    public int ThreadCount = 1;
    public int TotalCount;
    public Queue<T> Tasks = new Queue<T>();
    public List<T> ActiveTasks = new List<T>();
    public List<T> FinishedTasks = new List<T>();
    protected List<_Thread> threads;
    protected ApartmentState apartment;

    public ThreadPool(ApartmentState apartment) {
      this.apartment = apartment;
      threads = new List<_Thread>();
    }

    /// <summary>
    /// Keeps live workers and starts new ones up to ThreadCount; with ThreadCount 1 and one worker
    /// still alive, none is started.
    /// </summary>
    public void Start() {
      lock (thisLock) {
        List<_Thread> newThreads = new List<_Thread>();
        foreach (_Thread th in this.threads) {
          if (th.IsAlive) {
            newThreads.Add(th);
          }
        }

        for (int i = newThreads.Count; i < ThreadCount; i++) {
          _Thread th = new _Thread(thisLock, this, apartment);
          th.Priority = ThreadPriority.BelowNormal;
          newThreads.Add(th);
          th.Start();
        }
        this.threads = newThreads;
      }
    }

    public void Join() {
      for (int i = 0; i < threads.Count; i++) {
        threads[i].Join();
      }
    }

    public void Terminate() {
      lock (thisLock) {
        foreach (T task in ActiveTasks) {
          task.Terminate();
        }
        Tasks.Clear();
      }
    }

    public void TerminateJoin() {
      Terminate();
      Join();
    }

    public void ClearExceptTasks() {
      Join();
      FinishedCount = 0;
      // Pending tasks are kept, so the total restarts at their count.
      TotalCount = Tasks.Count;
      ActiveTasks.Clear();
      FinishedTasks.Clear();
      threads.Clear();
    }

    public void AddTasks(Queue<T> tasks) {
      lock (thisLock) {
        foreach (T task in tasks) {
          Tasks.Enqueue(task);
        }
        // TotalCount grows by the added count, so Progress covers every task added since the last
        // reset.
        TotalCount += tasks.Count;
      }
    }

    /// <summary>
    /// Replaces the queue object itself; the caller's queue becomes the pool's.
    /// </summary>
    public void SetTasks(Queue<T> tasks) {
      lock (thisLock) {
        this.Tasks = tasks;
        TotalCount = Tasks.Count;
      }
    }

    public void AddTask(T task) {
      lock (thisLock) {
        Tasks.Enqueue(task);
        TotalCount++;
      }
    }

    public void Clear() {
      Join();
      FinishedCount = 0;
      TotalCount = 0;
      Tasks.Clear();
      ActiveTasks.Clear();
      FinishedTasks.Clear();
      threads.Clear();
    }

    public void ClearQueue() {
      lock (thisLock) {
        Tasks.Clear();
        TotalCount = Tasks.Count;
      }
    }

    public bool IsTask {
      get {
        bool result;
        lock (thisLock) {
          result = Tasks.Count > 0 || ActiveTasks.Count > 0 || FinishedTasks.Count > 0;
        }
        return result;
      }
    }

    /// <summary>
    /// Integer percentage: 3 finished of 8 gives 300 / 8 = 37; an empty total reports 100.
    /// </summary>
    public int Progress {
      get {
        if (TotalCount == 0) {
          return 100;
        } else {
          return FinishedCount * 100 / TotalCount;
        }
      }
    }
  }
}
