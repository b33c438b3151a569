/*
 * Keeps a document's target list in step with its folder on disk. A FileSystemWatcher on the
 * folder records changes from its own threads under updateLock. A 100 ms Windows Forms timer on
 * the UI thread waits for an idle tracker to report idle, then starts a background thread that
 * builds a fresh TargetList from the folder's shell item. When that thread ends, a later tick
 * hands its list to DocMain.UpdateTargets. Start reads doc.FolderPath once, so watching a
 * different folder needs another Start call.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Text;

using BELLERO;

using Timer = System.Windows.Forms.Timer;

namespace Pellera
{
    internal class DocMainUpdater
    {
        private DocMain doc;
        private Timer timer;
        private bool updated;
        /// <summary>
        /// notifyIdle is fed the time of each watcher event, and OnTimer proceeds once either
        /// tracker reports idle.
        /// </summary>
        private Idle notifyIdle = new Idle(500);
        private Idle processIdle = new Idle(5000);
        private FileSystemWatcher watcher;
        /// <summary>
        /// Guards updated between the watcher's event threads and ProcessUpdates, which runs from
        /// the timer.
        /// </summary>
        private object updateLock = new Object();
        private TargetListTask listTask;
        private Thread listThread;

        public DocMainUpdater(DocMain doc)
        {
            this.doc = doc;
            timer = new Timer();
            // Windows Forms timer ticks run on the UI thread, so OnTimer and DocMain.UpdateTargets
            // run there too.
            timer.Interval = 100;
            timer.Tick += new EventHandler(OnTimer);
        }

        public void Stop()
        {
            if (timer == null)
            {
                return;
            }
            timer.Stop();


            // Aborting and joining drops an unfinished listing, so its result never reaches the
            // document; a null listThread then tells OnTimer that no thread is running.
            if (listThread != null)
            {
                listThread.Abort();
                listThread.Join();
                listThread = null;
            }

            if (watcher != null)
            {
                // Disposing stops the watcher as turning it off does, and may come after the
                // watcher's own finalizer (at exit ~DocMain calls Stop), where Mono's
                // EnableRaisingEvents setter, unlike .NET Framework's, throws ObjectDisposedException.
                watcher.Dispose();
                watcher = null;
            }
        }

        public void Start()
        {
            if (timer == null)
            {
                return;
            }
            // Stopping first leaves at most one watcher and one listing thread per updater.
            Stop();

            string path = doc.FolderPath;
            // With no folder, or one that does not exist, Start returns after Stop, leaving the
            // timer stopped and no watcher.
            if (String.IsNullOrEmpty(path))
            {
                return;
            }
            if (!Directory.Exists(path))
            {
                return;
            }
            try
            {
                watcher = new FileSystemWatcher(path);
                // Only entries directly inside the folder are watched; name, directory-name and
                // last-write changes raise events.
                watcher.IncludeSubdirectories = false;
                watcher.Changed += new FileSystemEventHandler(OnChanged);
                watcher.Created += new FileSystemEventHandler(OnChanged);
                watcher.Deleted += new FileSystemEventHandler(OnChanged);
                watcher.Renamed += new RenamedEventHandler(OnRenamed);
                watcher.NotifyFilter = NotifyFilters.FileName |
                                    NotifyFilters.DirectoryName |
                                    NotifyFilters.LastWrite;
                watcher.EnableRaisingEvents = true;
            }
            catch (Exception)
            {
                // If the watcher cannot be created, the timer still starts without one.
                watcher = null;
            }

            timer.Start();
        }

        protected void OnChanged(Object source, FileSystemEventArgs e)
        {
            // Runs on watcher threads, so the flag and tracker change only while updateLock is
            // held.
            lock (updateLock)
            {
                updated = true;
                long now = GlobalWatch.ElapsedMs();
                notifyIdle.Do(now);
                if (!updated)
                {
                    processIdle.Do(now);
                }
            }
        }

        protected void OnRenamed(Object source, RenamedEventArgs e)
        {
            lock (updateLock)
            {
                updated = true;
                long now = GlobalWatch.ElapsedMs();
                notifyIdle.Do(now);
                if (!updated)
                {
                    processIdle.Do(now);
                }
            }
        }

        protected void ProcessUpdates()
        {
            lock (updateLock)
            {
                if (!updated)
                {
                    return;
                }

                // The listing works from the shell item's absolute ID list, read here on the
                // calling thread, not from the folder path.
                listTask = new TargetListTask();
                listTask.Idl = doc.Targets.ShellItem.AbsoluteIdl;
                listThread = new Thread(listTask.Exec);
                // SetApartmentState only works before Start, which is why it is called first.
                listThread.SetApartmentState(ShellFolder.ApartmentStateFor());
                ThreadManager.Get.Setup(listThread);
                listThread.Start();
                // Clearing the flag under the lock means changes that arrive while the thread runs
                // set it again, leading to another listing after this one ends.
                updated = false;
            }
        }

        protected void ProcessFinished()
        {
            TargetList list = listTask.List;
            // A null List leaves the document's targets as they were.
            if (list == null)
            {
                return;
            }

            doc.UpdateTargets(list);
        }

        protected void OnTimer(Object sender, EventArgs e)
        {
            if (listThread == null)
            {
                // アイドル待ちする
                long now = GlobalWatch.ElapsedMs();
                // Returns while neither tracker reports idle. ProcessUpdates then does nothing
                // unless a change was recorded.
                if (!notifyIdle.IsIdle(now) && !processIdle.IsIdle(now))
                {
                    return;
                }

                // アイドルなのでスレッドを起動する
                ProcessUpdates();
            }
            else
            {
                // A running thread is only polled, never waited on, so the UI thread stays free.
                if (listThread.IsAlive)
                {
                    return;
                }

                // スレッドが終了したので後始末を行う
                ProcessFinished();
                // Clearing listThread after ProcessFinished lets a later tick start the next
                // listing.
                listThread = null;
            }
        }

        protected void Puts(TargetList targets)
        {
            for (int i = 0; i < targets.Count; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("  ");
                sb.Append(targets[i].Name);
                sb.Append(", ");
                sb.Append(targets[i].Path);
                Log.Puts(sb.ToString());
            }
        }

        /// <summary>
        /// Calls to this method and the other Conditional loggers are compiled away unless the
        /// named symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("UPDATE_LOG")]
        protected void UpdatePuts(TargetList targets)
        {
            Log.Puts("New Targets {");
            Puts(targets);
            Log.Puts("}");
        }

        [System.Diagnostics.Conditional("THREAD_LOG")]
        protected void ThreadPuts(String str)
        {
            Log.Puts(str);
        }

        [System.Diagnostics.Conditional("WATCHER_LOG")]
        protected void WatcherPuts()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Wacther: ");
            if (null == watcher)
            {
                sb.Append("(null)");
            }
            else
            {
                sb.Append(watcher.Path);
            }
            Log.Puts(sb.ToString());
        }

        [System.Diagnostics.Conditional("NOTIFY_LOG")]
        protected void NotifyPuts(String str)
        {
            Log.Puts(str);
        }
    }
}
