/*
 * Collects small WinForms helpers: a component that wraps the winmm multimedia timer and raises
 * Elapsed, an idle tracker and a cursor-hiding subclass of it, a shared stopwatch, a layered
 * rubber-band selection window, a file name that sorts directories first, a recorder of
 * control-tree layout, and comparison helpers. MultimediaTimer keeps one native timer id and a
 * pinned callback delegate from Start until Stop, and can route each tick through an optional
 * synchronizing object. AutoHideCursor inherits Idle, so callers report activity with Do and poll
 * Process with the current tick. FormRubberBand renders a premultiplied 32-bit DIB on each Update
 * and pushes it to the screen with UpdateLayeredWindow.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BELLERO {
	///////////////////////////////////////////////////////////////////////////
	// MultimediaTimer
	///////////////////////////////////////////////////////////////////////////

	[DefaultProperty("Interval"), DefaultEvent("Elapsed")]
	public class MultimediaTimer : Component {
		/// <summary>
		/// Mirrors the native TIMECAPS pair of minimum and maximum timer periods in milliseconds;
		/// its 8-byte size is the value MaximumInterval passes to timeGetDevCaps.
		/// </summary>
		private struct TimeCaps {
			public int Min;
			public int Max;
		}

		// イベントを一意に識別するためのキー
		private static readonly object EventElapsed = new object();

		// コールバックの形式
		private delegate void TickedCallback(
			int id, int uiNo, IntPtr user, IntPtr reserved1, IntPtr reserved2);

		// イベントタイプ
		[FlagsAttribute]
		private enum TimerEventTypes {
			OneShot = 0,  // 一度だけイベント発生する。
			Periodic = 1, // イベント発生を繰り返す。
		}

		[DllImport("winmm.dll", EntryPoint = "timeGetDevCaps")]
		private static extern int GetDeviceCaps(out TimeCaps ptc, int cbtc);
		/// <summary>
		/// timeSetEvent returns a nonzero timer id on success and zero on failure, which Start
		/// checks; the callback delegate is called on a system thread, not on the UI thread.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint = "timeSetEvent")]
		private static extern int SetTimeEvent(
			int delay, int resolution, TickedCallback ticked, IntPtr user, TimerEventTypes type);
		[DllImport("winmm.dll", EntryPoint = "timeKillEvent")]
		private static extern int KillTimeEvent(int id);

		// 諸フィールド
		private int timerId;
		/// <summary>
		/// Keeps the delegate passed to timeSetEvent reachable so the garbage collector cannot
		/// collect it while native code may still call it; allocated in Start and freed in
		/// StopInternal or after a one-shot tick.
		/// </summary>
		private GCHandle callback;
		private ISynchronizeInvoke syncObj;
		/// <summary>
		/// Argument array reused for every synchronized Invoke; it is built when
		/// SynchronizingObject is set to a non-null value, so ticks do not allocate it.
		/// </summary>
		private object[] invokeArgs;
		private int interval = 1000; // 1000 ms
		private bool autoReset = true;
		private bool disposed;

		// デフォルト コンストラクタ
		public MultimediaTimer() {
			InitializeComponent();
		}

		void InitializeComponent() {}

		[Category("Behavior"), Description("タイマの間隔。")]
		[DefaultValue(1000)]
		public int Interval {
			get {
				return interval;
			}
			// Accepts 1 through MaximumInterval, which queries the device on every read; 0, a
			// negative value or a value above the device maximum throws before any state changes.
			set {
				// １以上 MaximumInterval 以下
				if (value <= 0 || value > MaximumInterval) {
					throw new ArgumentOutOfRangeException(
						"value", value, Properties.Resources.StringMultimediaTimerIntervalOutOfRange);
				}
				// A running timer is killed and recreated so the native timer picks up the new
				// period; at design time only the field changes.
				if (Enabled && !DesignMode) {
					Stop();
					interval = value;
					Start();
				} else {
					interval = value;
				}
			}
		}

		[Category("Behavior"), Description("Elapsed イベントを繰り返し発生させる場合は true")]
		[DefaultValue(true)]
		public bool AutoReset {
			get {
				return autoReset;
			}
			set {
				// Only a real change restarts a running timer, because the periodic or one-shot
				// choice is fixed when timeSetEvent is called.
				if (autoReset != value) {
					if (Enabled && !DesignMode) {
						Stop();
						autoReset = value;
						Start();
					} else {
						autoReset = value;
					}
				}
			}
		}

		// ISynchronizeInvoke を実装しているオブジェクトを返します。（そのオブジェクトからイベントが発生）
		// 発生可能なイベントは Elapsed
		[Category("Behavior"), Description("同期処理を行うオブジェクト"), DefaultValue(null)]
		public ISynchronizeInvoke SynchronizingObject {
			get {
				// In the designer, with nothing assigned, the root component of the design surface
				// becomes the default if it implements ISynchronizeInvoke, and it is cached in the
				// field.
				if (syncObj == null && DesignMode) {
					IDesignerHost dh = GetService(typeof(IDesignerHost)) as IDesignerHost;
					if (dh != null) {
						syncObj = dh.RootComponent as ISynchronizeInvoke;
					}
				}
				return syncObj;
			}
			set {
				if (syncObj != value) {
					invokeArgs = (value != null) ? new object[] { this, EventArgs.Empty } : null;
					syncObj = value;
				}
			}
		}

		// Start/Stop はマルチスレッドセーフでは無い。それと、Stop が呼び出されても実行中の Elapsed イベントは終るまで実行される。
		[Category("Behavior"), DefaultValue(false), Description("タイマを実行するかどうかを示します。")]
		public bool Enabled {
			get {
				// Running state is encoded in timerId: zero means stopped, and a real timer id, or
				// -2 set at design time, means running.
				return timerId != 0;
			}
			set {
				if (DesignMode) {
					// At design time no native timer is created; -2 only marks Enabled as true so
					// the designer can keep the value.
					timerId = value ? -2 : 0;
					return;
				}
				if (Enabled) {
					if (!value) {
						Stop();
					}
				} else if (value) {
					Start();
				}
			}
		}

		public static int MaximumInterval {
			get {
				TimeCaps tc;
				// The second argument is the 8-byte size of TimeCaps; the device is queried again
				// on every read.
				GetDeviceCaps(out tc, 8);
				return tc.Max;
			}
		}

		[Category("Behavior"), Description("指定した間隔が経過すると発生します。")]
		public event EventHandler Elapsed {
			add {
				// Handlers are stored in the component's EventHandlerList under the static key,
				// which OnTicked looks up on each tick.
				Events.AddHandler(EventElapsed, value);
			}
			remove {
				Events.RemoveHandler(EventElapsed, value);
			}
		}

		public void Start() {
			// Does nothing in the designer or when already running, so repeated Start calls keep a
			// single native timer.
			if (DesignMode || Enabled) return;
			if (disposed) {
				throw new ObjectDisposedException(
					"MultimediaTimer", Properties.Resources.StringMultimediaTimerDisposed);
			}
			// Elapsed イベント生成処理
			TickedCallback callback_ = new TickedCallback(OnTicked);
			// Stop が呼び出されるまで callback_ を保持する必要がある。
			this.callback = GCHandle.Alloc(callback_);
			// A resolution of 0 requests the finest timer accuracy available; AutoReset selects
			// between a periodic and a single-shot native timer.
			this.timerId = SetTimeEvent(
				this.interval, 0, callback_, IntPtr.Zero, 
				autoReset ? TimerEventTypes.Periodic : TimerEventTypes.OneShot);
			// On failure the pinned handle is released and timerId stays zero, so Enabled remains
			// false.
			if (timerId == 0) {
				callback.Free();
				throw new InvalidOperationException(
					Properties.Resources.StringMultimediaTimerSetFailed);
			}
		}

		public void Stop() {
			if (DesignMode) {
				// A design-time stop only clears the marker that Enabled set; no native timer
				// exists then.
				timerId = 0;
				return;
			}
			StopInternal();
		}

		private void StopInternal() {
			// Calls on a stopped timer are ignored, so Stop and Dispose can both run; the native
			// timer is killed before its delegate handle is released.
			if (!Enabled) return;
			KillTimeEvent(timerId);
			if (callback.IsAllocated) callback.Free();
			timerId = 0;
		}

		// Tick イベントハンドラ
		private void OnTicked(int id, int uiNo, IntPtr user, IntPtr reserved1, IntPtr reserved2) {
			// Callbacks whose id differs from the current timerId, such as ones from a timer that
			// has since been stopped or replaced, are dropped.
			if (id != timerId) return;
			if (!autoReset) { // 自動リセットされないタイマーはここで終わり。
				// Clearing the id first makes Enabled false before the handlers run, so an Elapsed
				// handler can call Start to schedule another shot.
				timerId = 0;
				if (callback.IsAllocated) callback.Free();
			}
			EventHandler ea = Events[EventElapsed] as EventHandler;
			if (ea != null) {
				// When the synchronizing object needs marshaling, Invoke blocks this callback
				// thread until the handler has finished on that object's thread; otherwise the
				// handler runs directly on the timer's callback thread.
				if (syncObj != null && syncObj.InvokeRequired) {
					// ここで Elapsed イベントは Invoke される。
					syncObj.Invoke(ea, invokeArgs);
				} else ea(this, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing) {
			// The native timer is stopped on both the dispose and the finalize paths; the managed
			// references are dropped only when disposing is true.
			StopInternal();
			if (disposing) {
				syncObj = null;
				invokeArgs = null;
			}
			base.Dispose(disposing);
		}
	}

	///////////////////////////////////////////////////////////////////////////
	// IDListEventArgs
	///////////////////////////////////////////////////////////////////////////

	public class IDListEventArgs : EventArgs {
		public ItemIDList IDList;

		public IDListEventArgs(ItemIDList idl) {
			IDList = idl;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	// Idle
	///////////////////////////////////////////////////////////////////////////

	public class Idle {
		/// <summary>
		/// ticksIdle is the quiet period that IsIdle compares against; tickPrev starts at zero, so
		/// the first check measures from tick zero.
		/// </summary>
		public Idle(int ticksIdle) {
			this.ticksIdle = ticksIdle;
			tickPrev = 0;
		}

		private int ticksIdle;
		public int TicksIdle {
			get {
				return ticksIdle;
			}
			set {
				ticksIdle = value;
			}
		}

		/// <summary>
		/// Records activity at the given tick; it must use the same units as ticksIdle and the
		/// ticks passed to IsIdle.
		/// </summary>
		public void Do(long tick) {
			tickPrev = tick;
		}
		public void Do(long tick, Point pt) {
			// Activity counts only when the point differs from the last one seen, so polling with
			// an unmoved mouse lets idle time build up.
			if (ptPrev == pt) return;
			ptPrev = pt;
			Do(tick);
		}

		public bool IsIdle(long tick) {
			// Time since the last activity, narrowed to int; for example ticksIdle 3000, last
			// activity at 1000 and tick 4500 give 3500, which reports idle.
			int d = (int)(tick - tickPrev);
			return d >= ticksIdle;
		}

		private long tickPrev;
		private Point ptPrev;
	}

	///////////////////////////////////////////////////////////////////////////
	// GlobalWatch
	///////////////////////////////////////////////////////////////////////////

	public class GlobalWatch {
		/// <summary>
		/// Started when the type is initialized, giving one monotonic clock that code anywhere can
		/// read in milliseconds or raw ticks.
		/// </summary>
		public static Stopwatch watch = Stopwatch.StartNew();
		public static long ElapsedMs() { return watch.ElapsedMilliseconds; }
		public static long ElapsedTicks() { return watch.ElapsedTicks; }
	}

	///////////////////////////////////////////////////////////////////////////
	// FormRubberBand
	///////////////////////////////////////////////////////////////////////////

	public class FormRubberBand : Form {
		/// <summary>
		/// StartPoint and EndPoint are in Client's client coordinates; Update clips the band to the
		/// client area and converts it to screen coordinates. Client must be set before Update.
		/// </summary>
		public System.Drawing.Point StartPoint, EndPoint;
		public Control Client;
		/// <summary>
		/// Color is the translucent fill and EdgeColor the opaque outline; CalcColor premultiplies
		/// both at render time.
		/// </summary>
		public System.Drawing.Color EdgeColor, Color;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// FormRubberBand
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRubberBand";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FormRubberBand";
			this.ResumeLayout(false);
		}

		#endregion

		public FormRubberBand() {
			InitializeComponent();

			// 線の色作る
			Color bgrHighlight = SystemColors.Highlight;
			// The fill takes the system highlight color at alpha 76 of 255, about 30 percent, and
			// the edge takes the same color fully opaque.
			this.Color = System.Drawing.Color.FromArgb(
				76, bgrHighlight.R, bgrHighlight.G, bgrHighlight.B);
			this.EdgeColor = System.Drawing.Color.FromArgb(
				255, bgrHighlight.R, bgrHighlight.G, bgrHighlight.B);
		}

		public void ShowNA() {
			WinApi.ShowNA(this); // キーボード フォーカスを奪わずに表示する。
			// Owner must be set before calling; when it is topmost, the band is also made topmost
			// without moving, sizing or activating it, so it is not hidden under its owner.
			if (Owner.TopMost) { // オーナーが最上位の場合は、
				WinApi.SetWindowPos(this.Handle, WinApi.HWND_TOPMOST, 0, 0, 0, 0, SWP.NOSIZE | SWP.NOMOVE | SWP.NOACTIVATE);
			}
		}

		///////////////////////////////////////////////////////////////////////

		public Rectangle RubberBounds {
			get {
				// Normalizes the two corners so the size is never negative whichever way the drag
				// goes; for example Start (50,40) and End (10,90) give X 10, Y 40, width 40 and
				// height 50.
				Rectangle re = new Rectangle();
				if (StartPoint.X < EndPoint.X) {
					re.X = StartPoint.X;
					re.Width = EndPoint.X - StartPoint.X;
				} else {
					re.X = EndPoint.X;
					re.Width = StartPoint.X - EndPoint.X;
				}

				if (StartPoint.Y < EndPoint.Y) {
					re.Y = StartPoint.Y;
					re.Height = EndPoint.Y - StartPoint.Y;
				} else {
					re.Y = EndPoint.Y;
					re.Height = StartPoint.Y - EndPoint.Y;
				}

				return re;
			}
		}

		///////////////////////////////////////////////////////////////////////

		public void UpdateStart(Point ptStart) {
			// Moves the anchor and redraws with the current end point.
			this.StartPoint = ptStart;
			Update(this.EndPoint);
		}

		public void Update(Point pt) {
			this.EndPoint = pt;
			Rectangle rc_c = Client.ClientRectangle;
			// Each flag is true when the start point lies on the inner side of that client edge;
			// Render draws the matching outline only for flags that are true.
			bool left   = this.StartPoint.X >= rc_c.Left;
			bool right  = this.StartPoint.X <  rc_c.Right;
			bool top    = this.StartPoint.Y >= rc_c.Top;
			bool bottom = this.StartPoint.Y <  rc_c.Bottom;

			Rectangle re = RubberBounds;
			// An empty intersection gives a zero-sized rectangle, and Redraw then returns without
			// drawing.
			Rectangle rc = Rectangle.Intersect(re, rc_c);
			Rectangle pc = Client.RectangleToScreen(rc);
			Redraw(pc, left, top, right, bottom);
			// Bounds is set after the image is pushed so the form's own location and size match
			// the drawn band.
			this.Bounds = pc;
		}

		public void Redraw(Rectangle bounds, bool left, bool top, bool right, bool bottom) {
			// An empty band draws nothing, so the window keeps its previous image.
			if (bounds.Width <= 0 || bounds.Height <= 0) {
				return;
			}

			using (ScreenDC dc_s = new ScreenDC()) {
				using (MemoryDC dc_m = new MemoryDC())
				using (DibSection dib = new DibSection())
				using (ObjectSelector os_m = new ObjectSelector()) {
					// GDI では、透過値やアルファ値を扱う手段を持っていない。
					dib.Create(dc_s.Handle, bounds.Size, 32);
					// Render writes straight into the DIB's pixel memory; the DIB is then selected
					// into a memory DC so UpdateLayeredWindow can copy it with per-pixel alpha,
					// and 255 leaves that alpha unscaled.
					Render(dib.Bits, bounds.Width, bounds.Height, left, top, right, bottom);

					dc_m.CreateDC(dc_s.Handle);

					// デバイスコンテキストにビットマップを選択する。
					os_m.SelectObject(dc_m.Handle, dib.Handle);

					WinApi.UpdateLayeredWindow(this.Handle, dc_s.Handle, bounds, dc_m.Handle, 255);
				}
			}
		}

		/// <summary>
		/// Returns bytes in B, G, R, A order, as a 32-bit DIB stores them, with the color channels
		/// premultiplied by alpha as layered windows expect; for example R 0, G 120, B 215 at A 76
		/// give 64, 35, 0, 76.
		/// </summary>
		protected byte[] CalcColor(Color color) {
			byte[] rgba = new byte[4];
			rgba[0] = (byte)(color.B * color.A / 255);
			rgba[1] = (byte)(color.G * color.A / 255);
			rgba[2] = (byte)(color.R * color.A / 255);
			rgba[3] = color.A;
			return rgba;
		}

		protected void Render(IntPtr bits, int w, int h, bool left, bool top, bool right, bool bottom) {
			byte[] rgba        = CalcColor(Color);
			byte[] rgbaOutline = CalcColor(EdgeColor);

			// wl is the byte length of one 32-bit row, and rows of 32-bit pixels need no padding.
			int wl = w*4;
			byte[] bytes = new byte[wl]; // 1ライン

			if (top || bottom) {
				for (int i = 0; i < w; i++) {
					bytes[i*4 + 0] = rgbaOutline[0];
					bytes[i*4 + 1] = rgbaOutline[1];
					bytes[i*4 + 2] = rgbaOutline[2];
					bytes[i*4 + 3] = rgbaOutline[3];
				}
				// The DIB is stored bottom-up, so the last row in memory is the visible top edge
				// and the first row is the bottom edge.
				if (top) // top
					Marshal.Copy(bytes, 0, PtrUtil.Add(bits, wl * (h - 1)), wl);
				if (bottom) // bottom
					Marshal.Copy(bytes, 0, bits, wl);
			}

			for (int i = 0; i < w; i++) {
				bytes[i*4 + 0] = rgba[0];
				bytes[i*4 + 1] = rgba[1];
				bytes[i*4 + 2] = rgba[2];
				bytes[i*4 + 3] = rgba[3];
			}
			// Interior rows get the fill color, and their first and last pixels take the outline
			// color when that side is enabled.
			if (left) {
				bytes[0] = rgbaOutline[0];
				bytes[1] = rgbaOutline[1];
				bytes[2] = rgbaOutline[2];
				bytes[3] = rgbaOutline[3];
			}
			if (right) {
				bytes[(w - 1)*4 + 0] = rgbaOutline[0];
				bytes[(w - 1)*4 + 1] = rgbaOutline[1];
				bytes[(w - 1)*4 + 2] = rgbaOutline[2];
				bytes[(w - 1)*4 + 3] = rgbaOutline[3];
			}

			// DIBは下から上なので、上下反転
			IntPtr p = bits;
			// Rows that already hold a top or bottom outline are skipped; for example h 5 with
			// both flags copies the interior row to memory rows 1 through 3.
			if (bottom) p = PtrUtil.Add(p, wl);
			for (int i = bottom ? 1 : 0; i < (top ? h - 1 : h); i++) {
				Marshal.Copy(bytes, 0, p, wl);
				p = PtrUtil.Add(p, wl);
			}
		}

		protected override CreateParams CreateParams {
			get {
				// Layered lets UpdateLayeredWindow supply the image with per-pixel alpha,
				// transparent passes mouse input to the windows beneath, tool window keeps it out
				// of the task switcher, and no-activate stops it from taking focus.
				CreateParams cp = base.CreateParams;

				// 透過レイヤード ウィンドウ
				cp.ExStyle |= 
					  0x20       // WS_EX_TRANSPARENT
					| 0x80       // WS_EX_TOOLWINDOW
					| 0x00080000 // WS_EX_LAYERED
					| 0x08000000 // WS_EX_NOACTIVATE
					;
				return cp;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	// FilenameAttr
	///////////////////////////////////////////////////////////////////////////

	// 属性付きファイル名クラス（ディレクトリを先に並べる）
	public class FilenameAttr : Filename {
		public System.IO.FileAttributes Attributes;
		public FilenameAttr() : base("") {
			this.Attributes = 0;
		}
		public FilenameAttr(string value, System.IO.FileAttributes attr) : base(value) {
			this.Attributes = attr;
		}
		public bool IsDirectory() {
			return (this.Attributes & System.IO.FileAttributes.Directory) != 0;
		}
		/// <summary>
		/// Directories sort before non-directories; two directories, or two non-directories, are
		/// ordered by the base Filename comparison.
		/// </summary>
		public int CompareTo(FilenameAttr other) {
			bool d0 = this.IsDirectory();
			bool d1 = other.IsDirectory();
			if (d0 && !d1) {
				return -1;
			} else if (!d0 && d1) {
				return 1;
			}
			return base.CompareTo(other);
		}
		public override int CompareTo(object obj) {
			FilenameAttr o = obj as FilenameAttr;
			// Any object that is not a FilenameAttr, null included, compares as equal.
			if (o == null) return 0;
			return CompareTo(o);
		}
	}

	///////////////////////////////////////////////////////////////////////////

	public class ControlLayout {
		/// <summary>
		/// bounds and splitterDistances hold one entry per control in depth-first pre-order, while
		/// fonts holds only the root's font unless child fonts are stored.
		/// </summary>
		protected System.Collections.Generic.List<Rectangle> bounds;
		protected System.Collections.Generic.List<Font> fonts;
		protected System.Collections.Generic.List<int> splitterDistances;
		protected bool storeChildFont;

		public void Store(Control root, bool storeChildFont) {
			bounds = new System.Collections.Generic.List<Rectangle>();
			fonts = new System.Collections.Generic.List<Font>();
			splitterDistances = new System.Collections.Generic.List<int>();
			this.storeChildFont = storeChildFont;
			StoreImpl(root);
		}

		protected void StoreImpl(Control root) {
			bounds.Add(root.Bounds);
			// With storeChildFont false, only the first control visited, the root, adds a font, so
			// Restore sets a font on the root alone.
			if (storeChildFont || fonts.Count == 0) fonts.Add(root.Font);
			SplitContainer se = root as SplitContainer;
			if (se != null) {
				splitterDistances.Add(se.SplitterDistance);
			} else {
				// Controls that are not splitters store 0 so every list stays aligned with bounds
				// by index.
				splitterDistances.Add(0);
			}
			if (root.HasChildren) {
				foreach (Control subroot in root.Controls) {
					StoreImpl(subroot);
				}
			}
		}

		public void Restore(Control root) {
			int pos = 0;
			RestoreImpl(ref pos, root);
		}

		/// <summary>
		/// Assumes the tree has the same shape and child order as when Store ran, because pos
		/// advances in the same pre-order; a tree with more controls throws once pos passes the
		/// stored count.
		/// </summary>
		protected void RestoreImpl(ref int pos, Control root) {
			if (pos < fonts.Count) root.Font = fonts[pos];
			root.Bounds = bounds[pos];
			SplitContainer se = root as SplitContainer;
			if (se != null) se.SplitterDistance = splitterDistances[pos];
			++pos;
			if (root.HasChildren) {
				foreach (Control subroot in root.Controls) {
					RestoreImpl(ref pos, subroot);
				}
			}
		}

		public Rectangle RootBounds {
			get {
				// Empty before any Store.
				if (bounds == null || bounds.Count == 0) return Rectangle.Empty;
				return bounds[0];
			}
		}

		/// <summary>
		/// Store must have run; returns the bounds stored at target's pre-order index under root,
		/// or Empty when target is not in that tree.
		/// </summary>
		public Rectangle GetBounds(Control root, Control target) {
			int pos = 0;
			if (!FindControlImpl(ref pos, root, target)) return Rectangle.Empty;
			return bounds[pos];
		}

		protected bool FindControlImpl(ref int pos, Control root, Control target) {
			if (root == target) return true;
			// Each control visited before the target advances pos, so on success pos is the
			// target's index; for example root is 0, its first child 1, and that child's first
			// child 2.
			++pos;
			if (root.HasChildren) {
				foreach (Control subroot in root.Controls) {
					if (FindControlImpl(ref pos, subroot, target)) return true; 
				}
			}
			return false;
		}
	}

	public static class CompareUtil {
		/// <summary>
		/// Three-way comparison that avoids subtraction, so large long values cannot overflow; for
		/// doubles, NaN compared with anything gives 0.
		/// </summary>
		public static int Compare(long a, long b) {
			if (a > b) return +1;
			if (a < b) return -1;
			return 0;
		}
		public static int Compare(double a, double b) {
			if (a > b) return +1;
			if (a < b) return -1;
			return 0;
		}
	}

	public class CastException : System.Exception {
		public CastException(string message) : base(message) {}
	}

	public class AutoHideCursor : Idle {
		public delegate bool ForceShowHandler(object sender);
		protected Control control;
		/// <summary>
		/// Tracks the visibility this class last set, because Cursor.Show and Cursor.Hide are
		/// counted and must stay balanced.
		/// </summary>
		protected bool cursorShow = true;
		/// <summary>
		/// Optional predicates that Process checks first; ForceShow takes precedence over
		/// ForceHide.
		/// </summary>
		public AutoHideCursor.ForceShowHandler ForceShow, ForceHide;

		public AutoHideCursor(Control control, int ticksIdle) : base(ticksIdle) {
			this.control = control;
		}

		/// <summary>
		/// Changes visibility only when it differs from the tracked state, and returns whether a
		/// change happened.
		/// </summary>
		private bool ShowCursor(bool show, string debug) {
			if (cursorShow == show) return false;

			if (show) {
				Cursor.Show();
			} else {
				Cursor.Hide();
			}
			cursorShow = show;
			return true;
		}

		/// <summary>
		/// Checks in this order: forced show, forced hide, show when the control's window is not
		/// the active form or the pointer is outside its client area, hide once idle, otherwise
		/// show. Returns true only when the visibility changed; idle time restarts only through Do.
		/// </summary>
		public bool Process(long tick) {
			Point pt = Cursor.Position;
			Point pt2 = control.PointToClient(pt);

			// 強制表示
			if (ForceShow != null && ForceShow(this)) return ShowCursor(true, "ForceShow");
			// 強制非表示
			if (ForceHide != null && ForceHide(this)) return ShowCursor(false, "ForceHide");
			// フォアグラウンドが当フォームではない
			if (control.TopLevelControl != Form.ActiveForm) return ShowCursor(true, "ActiveFormShow");
			// ウインドウの外側
			if (!control.ClientRectangle.Contains(pt2)) return ShowCursor(true, "NonClientShow");
			// アイドル状態
			if (IsIdle(tick)) return ShowCursor(false, "IdleHide");

			return ShowCursor(true, "NoIdleShow");
		}
	}
}
