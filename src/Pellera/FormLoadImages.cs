/*
 * Borderless progress window that prepares a folder for viewing without taking focus. When shown
 * without Targets it lists the folder on a background thread; once a list exists it resolves the
 * selected index and queues image loaders on a worker pool. A 100 ms timer polls the listing
 * thread, then the pool's progress, updates the label and bar, and closes with OK at 100 or more.
 * Cancel and Abort go through CloseDialog, which stops the timer and threads; Err gathers errors
 * for the caller.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Text;
using BELLERO;
using BELLERO.ImageLoaderNS;

using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
class FormLoadImages : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonAbort;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label labelProgress;
    private System.Windows.Forms.PictureBox pictureBox;
    private System.Windows.Forms.TextBox textBox;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoadImages));
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonAbort = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.labelProgress = new System.Windows.Forms.Label();
        this.pictureBox = new System.Windows.Forms.PictureBox();
        this.textBox = new System.Windows.Forms.TextBox();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
        this.SuspendLayout();
        // 
        // progressBar
        // 
        resources.ApplyResources(this.progressBar, "progressBar");
        this.progressBar.Name = "progressBar";
        // 
        // buttonCancel
        // 
        resources.ApplyResources(this.buttonCancel, "buttonCancel");
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += this.buttonCancel_Click;
        // 
        // buttonAbort
        // 
        resources.ApplyResources(this.buttonAbort, "buttonAbort");
        this.buttonAbort.Name = "buttonAbort";
        this.buttonAbort.UseVisualStyleBackColor = true;
        this.buttonAbort.Click += this.buttonAbort_Click;
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        // 
        // labelProgress
        // 
        resources.ApplyResources(this.labelProgress, "labelProgress");
        this.labelProgress.Name = "labelProgress";
        // 
        // pictureBox
        // 
        resources.ApplyResources(this.pictureBox, "pictureBox");
        this.pictureBox.Image = global::Pellera.Properties.Resources._48;
        this.pictureBox.Name = "pictureBox";
        this.pictureBox.TabStop = false;
        // 
        // textBox
        // 
        resources.ApplyResources(this.textBox, "textBox");
        this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.textBox.Name = "textBox";
        this.textBox.ReadOnly = true;
        // 
        // FormLoadImages
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.Controls.Add(this.textBox);
        this.Controls.Add(this.pictureBox);
        this.Controls.Add(this.labelProgress);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.buttonAbort);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.progressBar);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormLoadImages";
        this.ShowInTaskbar = false;
        this.Shown += FormLoadImages_Shown;
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public int ThreadCount = 1;
    public int ThumbnailSize = 300;
    /// <summary>
    /// Cap on how many list positions get a loader unless the sort needs image info for all.
    /// </summary>
    public int MaxCount = 10;
    public long MaxSize = 1024 * 1024;

    public DocChangeEventArgs EventArgs;
    public TargetList Targets;

    /// <summary>
    /// Starts at -1 so the first timer tick always sees a change and sets the bar.
    /// </summary>
    private int thumbProgress = -1;
    private TimeSpan remain = new TimeSpan(0);

    public System.Exception Err;

    private ShellListNextTask listNextTask;
    private Thread listThread;
    private WorkerPool<ImageLoader> thumbThreads;

    private System.Windows.Forms.Timer timer;
    private EventHandler timerEvent;

    private Stopwatch watch;

    public FormLoadImages()
    {
        InitializeComponent();

        textBox.Text = TweetManager.Get.Next();
        FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));

        // A default Load event; callers can replace EventArgs or set Targets before showing.
        EventArgs = new DocChangeEventArgs(DocChangeType.Load);
    }

    /// <summary>
    /// The modeless count raised here is lowered in OnClosed. The window is centered over the
    /// control's client area in screen coordinates, work starts before it appears, and it becomes
    /// topmost when Owner is, so Owner must be set.
    /// </summary>
    public void Show(Control control)
    {
        ModelessCounter.Get.Increment();

        Rectangle rect = control.RectangleToScreen(control.ClientRectangle);
        Location = SizeUtil.Centering(rect, Size);

        FormLoadImages_Shown(this, null);
        WinApi.ShowNA(this);
        if (Owner.TopMost)
            WinApi.SetWindowPos(Handle, WinApi.HWND_TOPMOST, 0, 0, 0, 0, SWP.NOSIZE | SWP.NOMOVE | SWP.NOACTIVATE);
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);

        ModelessCounter.Get.Decrement();
    }

    protected override CreateParams CreateParams
    {
        get
        {
            var cp = base.CreateParams;
            cp.ExStyle |= 0x08000000; // (int)WS_EX_NOACTIVATE
            return cp;
        }
    }

    /// <summary>
    /// The thread gets the apartment state ShellFolder asks for and is registered with
    /// ThreadManager before it starts; CheckForNext decides what the lister treats as folders.
    /// </summary>
    private void ListTargets()
    {
        ItemIDList folderIdl;
        FnameFromPath(out folderIdl);

        Text = Pellera.Properties.Resources.StringNowListing;

        TargetListTask listTask = new TargetListTask();
        listNextTask = new ShellListNextTask(listTask);
        listNextTask.SkipEmptyFolder = (Settings.Get.OpenNextFlags).HasFlag(OpenNextFlags.SkipEmptyFolder);
        listNextTask.Skip = EventArgs.Skip;
        listNextTask.Idl = folderIdl;
        listNextTask.Check = CheckForNext;
        listThread = new Thread(listNextTask.Exec);
        listThread.SetApartmentState(ShellFolder.ApartmentStateFor());
        ThreadManager.Get.Setup(listThread);
        listThread.Start();
    }

    /// <summary>
    /// Parse failures are swallowed and the special folders Pictures, Documents and Desktop are
    /// tried in that order; if none resolves, an error dialog is shown and FileNotFoundException is
    /// thrown.
    /// </summary>
    private void FnameFromPath(out ItemIDList folderIdl)
    {
        bool lastSlash;
        ItemIDList idl;

        try
        {
            idl = ILParser.FromString(EventArgs.Path, Handle, out lastSlash, out this.Err);
            if (idl != null)
            {
                // A path without the final separator that parsed without error opens its folder
                // and selects it; anything else is taken as the folder itself.
                if (lastSlash == false && Err == null)
                {
                    folderIdl = idl.Parent;
                    EventArgs.Fname = idl.GetParseName();
                }
                else
                {
                    folderIdl = idl;
                    EventArgs.Fname = null;
                }
                return;
            }
        }
        catch
        {
        }

        CSIDL[] folders = { CSIDL.MYPICTURES, CSIDL.PERSONAL, CSIDL.DESKTOP };
        foreach (CSIDL csidl in folders)
        {
            try
            {
                folderIdl = ItemIDList.CreateSpecialFolder(Handle, csidl);
                EventArgs.Fname = null;
                return;
            }
            catch
            {
            }
        }

        string message = String.Format(Pellera.Properties.Resources.StringErrNoIdlFound, EventArgs.Path);
        new FormError().ShowDialog(this, message);
        throw new FileNotFoundException(message);
    }

    /// <summary>
    /// An unmatched name becomes Err only when no error is set yet; with both names set, the
    /// archive entry message wins because it is assigned last.
    /// </summary>
    private void IndexFromFname()
    {
        EventArgs.IndexFromFname(Targets);
        if (EventArgs.Index >= 0)
            return; // OK
        if (Err != null)
            return; // もういっぱいいっぱい

        if (!String.IsNullOrEmpty(EventArgs.Fname))
            Err = new Exception(String.Format(Pellera.Properties.Resources.StringErrorFileNotFound, EventArgs.Fname));
        if (!String.IsNullOrEmpty(EventArgs.EntryPath))
            Err = new Exception(String.Format(Pellera.Properties.Resources.StringErrorArchiveEntryNotFound, EventArgs.EntryPath));
    }

    /// <summary>
    /// Hidden items are never targets; filesystem folders and files an archiver can open are both
    /// reported as folders.
    /// </summary>
    public SLT_CHECK CheckForNext(ShellFolder shellFolder, ItemIDList idl)
    {
        SFGAO attr = SFGAO.HIDDEN | SFGAO.FILESYSANCESTOR | SFGAO.FILESYSTEM;
        shellFolder.GetAttributesOf(idl, ref attr);
        if ((attr & SFGAO.HIDDEN) != 0)
            return SLT_CHECK.NON_TARGET;
        if ((attr & SFGAO.FILESYSANCESTOR) != 0)
            return SLT_CHECK.FOLDER;
        string fpath = shellFolder.GetDisplayNameOf(idl, SHGDN.FORPARSING);
        if (BELLERO.Archive.ArchiverManager.Get.CanOpen(fpath))
            return SLT_CHECK.FOLDER;

        return SLT_CHECK.NON_TARGET;
    }

    /// <summary>
    /// Order is from Index to the end, then backward from Index - 1, so items near the selection
    /// come first. remainCount also counts IsSize items that get no loader. With Index 15, 20
    /// targets and MaxCount 10, positions 15 to 19 and then 14 down to 10 are visited.
    /// </summary>
    private void LoadThumbnails()
    {
        Text = Pellera.Properties.Resources.StringNowLoadingThumbnails;

        thumbThreads = new WorkerPool<ImageLoader>();
        thumbThreads.ThreadStarted += ThreadManager.Get.OnStarted;
        thumbThreads.ThreadCount = ThreadCount;

        Queue<ImageLoader> loaders = new Queue<ImageLoader>();
        if (Targets != null)
        {
            ImageLoaderOption option = ImageLoaderOption.OnlyInfo;
            int count = MaxCount;
            if (EventArgs.NeedImageInfo) count = int.MaxValue;

            int i = EventArgs.Index;
            int remainCount = 0;
            int begin = i >= 0 ? i : 0;
            for (int j = begin; j < Targets.Count; j++)
            {
                if (remainCount >= count) break;
                ++remainCount;
                if (Targets[j].IsSize) continue;
                loaders.Enqueue(Targets[j].CreateLoader(null, option));
            }
            for (int j = i - 1; 0 <= j; --j)
            {
                if (remainCount >= count) break;
                ++remainCount;
                if (Targets[j].IsSize) continue;
                loaders.Enqueue(Targets[j].CreateLoader(null, option));
            }
        }
        thumbThreads.SetTasks(loaders);

        thumbThreads.Start();
    }

    /// <summary>
    /// With Targets already given, only the file name is taken from the path before loading; the
    /// timer then polls the work until it closes the dialog.
    /// </summary>
    private void FormLoadImages_Shown(object sender, EventArgs e)
    {
        watch = Stopwatch.StartNew();

        if (Targets == null)
            ListTargets();
        else
        {
            ItemIDList folderIdl;
            FnameFromPath(out folderIdl);
            IndexFromFname();
            LoadThumbnails();
        }

        timer = new System.Windows.Forms.Timer();
        timerEvent = OnTimer;
        timer.Interval = 100;
        timer.Start();
        timer.Tick += timerEvent;
    }

    /// <summary>
    /// On cancel the finished loaders are disposed without touching targets. Otherwise info is
    /// applied when it was requested or carries an error, and each frame bitmap is detached and
    /// stored at FrameBegin + i before the loader is disposed.
    /// </summary>
    private void ProcessThumbnails(bool canceled)
    {
        if (canceled)
        {
            foreach (var loader in thumbThreads.FinishedTasks)
            {
                loader.Dispose();
            }
            return;
        }

        foreach (var loader in thumbThreads.FinishedTasks)
        {
            Target target = (Target)loader.Param;
            // 画面サイズ等はセットされているけど、スレッドでセットする様な情報が返ってきていない場合に。
            if (loader.Info != null)
            {
                if ((loader.Option & ImageLoaderOption.LoadInfo) != 0 || loader.Info.Err != null)
                    target.SetInfo(loader.Info, loader.IsMemory);
            }

            int count = loader.Count;
            for (int i = 0; i < count; i++)
                target.SetThumbnailBitmap(i + loader.FrameBegin, loader.PerFrameInfos[i], loader.DetachBitmap(i), Font);

            loader.Dispose();
        }
    }

    /// <summary>
    /// The timer stops first so OnTimer cannot run during shutdown. A running listing is terminated
    /// and joined, keeping its error if none is set; otherwise the pool is stopped and its results
    /// applied, discarded only for Cancel.
    /// </summary>
    private void CloseDialog(DialogResult result)
    {
        if (timer != null)
            timer.Stop();

        if (listThread != null)
        {
            listNextTask.Terminate();
            listThread.Join();
            if (Err == null)
                Err = listNextTask.Err;
        }
        else
        {
            thumbThreads.TerminateJoin();
            ProcessThumbnails(result == DialogResult.Cancel);
        }

        DialogResult = result;
        Close();
    }

    private void OnTimer(object sender, EventArgs e)
    {
        if (listThread != null)
        {
            if (listThread.IsAlive)
                return;
            listThread.Join();
            listThread = null;

            TargetListTask listTask = listNextTask.ListTask;

            Targets = listTask.List;
            // The list task's error fills an empty Err, but the lister's own error replaces
            // whatever is there.
            if (Err == null)
                Err = listTask.Err;
            if (listNextTask.Err != null)
                Err = listNextTask.Err;

            IndexFromFname();
            LoadThumbnails();
        }

        int finishedCount = thumbThreads.FinishedCount;
        int totalCount = thumbThreads.TotalCount;
        int newThumbProgress = thumbThreads.Progress;
        if (newThumbProgress != thumbProgress)
        {
            // The estimate waits for more than 100 finished loaders: 10 s elapsed with 200 of 1000
            // done gives 10 × 800 / 200 = 40 s left. Elapsed includes listing time.
            if (100 < finishedCount)
            {
                TimeSpan elapsed = watch.Elapsed;
                double remainTicks = (double)elapsed.Ticks * (totalCount - finishedCount) / finishedCount;
                remain = new TimeSpan((long)remainTicks);
            }
        }

        StringBuilder sb = new StringBuilder();
        sb.Append(String.Format(Pellera.Properties.Resources.StringLoadingImages, finishedCount, totalCount));
        if (remain.Ticks != 0)
        {
            string remainString = TimeUtil.ToString(remain);
            sb.Append(String.Format(Pellera.Properties.Resources.StringLoadingImagesRemain, remainString));
        }
        // The label is refreshed every tick; the bar and the closing check run only when progress
        // changed.
        labelProgress.Text = sb.ToString();

        if (newThumbProgress == thumbProgress)
            return;

        progressBar.Value = newThumbProgress;
        thumbProgress = newThumbProgress;

        if (newThumbProgress < 100)
            return;

        CloseDialog(DialogResult.OK);
    }

    private void buttonAbort_Click(object sender, EventArgs e)
    {
        CloseDialog(DialogResult.Abort);
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        CloseDialog(DialogResult.Cancel);
    }
}
}
