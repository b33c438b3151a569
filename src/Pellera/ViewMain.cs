/*
 * Keeps the shown targets (the document's list after search, file-name filters and sort), lays
 * them out and drives everything time-based from one timer tick. Document events arrive through
 * doc_Changing, which stops worker processing, and doc_Changed, which rebuilds targets with
 * UpdateTargets, picks the index to show and calls Relayout. The targets and selection lists are
 * shared with selectManager from the constructor on, so targets is refilled in place rather than
 * replaced. SetMain must run before RestoreSettings, which starts the timer and uses the panels,
 * the auto-hide managers and main; SetDoc hooks the document events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELLERO;

namespace Pellera {
	/// <summary>
	/// The main view: it shows the document's targets through a layout, moves between layouts
	/// with queued actions and motions, and drives loading, panels and the slideshow from its
	/// timer. ViewMain.Device.cs hosts the XNA device, ViewMain.Action.cs the navigation and
	/// ViewMain.Input.cs the mouse, keys, drag and drop and editing.
	/// </summary>
	partial class ViewMain : Control, IEditable, IPauseTask {
		/// <summary>
		/// Each raise passes EventArgs.Empty; ApplyLayoutSetting raises the six layout events
		/// together, and the PageEffect, Loop and AutoSkip setters raise theirs on every set, even
		/// with an unchanged value.
		/// </summary>
		public event EventHandler OpenModeChanged;
		public event EventHandler RateChanged;
		public event EventHandler FrameRatioTypeChanged;
		public event EventHandler RowsChanged;
		public event EventHandler SortTypeChanged;
		public event EventHandler SearchSettingChanged;
		public event EventHandler PageEffectChanged;
		public event EventHandler LoopChanged;
		public event EventHandler AutoSkipChanged;

		FormMain main;
		DocMain doc;
		PanelMenu menuPanel;
		PanelSide sidePanel;
		PanelPlay playPanel;
		VScrollBar vScrollBar = new VScrollBar();
		AutoHideManager menuAutoHide, sideAutoHide, playAutoHide;
		AutoHideCursor autoHideCursor;
		FormInstantMessage instantMessage;

		ViewMainTimer timer;
		ViewMainWorkerPool workerPool = new ViewMainWorkerPool();
		/// <summary>
		/// Starts from the saved buffer size; RestoreSettings sets the limit again from the
		/// settings it receives.
		/// </summary>
		MemoryLimitter limitter = new MemoryLimitter(Settings.Get.BufferSize);
		/// <summary>
		/// Pausing clears the worker pool's processing and resuming resets it through ResetWorker,
		/// so no images load while paused.
		/// </summary>
		DelayResetPause pause = new DelayResetPause();

		// shown targets: the document's, filtered and sorted
		TargetList targets = new TargetList();
		TargetList selection = new TargetList();
		SelectManager<Target> selectManager = new SelectManager<Target>();
		/// <summary>
		/// Cleared by UpdateTargets once it is no longer shown; ActiveIndex and RestoreTarget read
		/// it.
		/// </summary>
		Target activeTarget;

		SortType sortType = Default.SortType;
		SearchSetting searchSetting = Default.SearchSetting;
		/// <summary>
		/// Null means no search text; SetSearch compiles it from searchSetting and keeps the last
		/// working pattern when a new one fails.
		/// </summary>
		Regex searchRegex;
		Exception searchErr;
		FrameRatioType frameRatioType = Default.FrameRatioType;
		double customFrameRatio = 1;
		/// <summary>
		/// Not used in layout here; StoreSetting saves them and ApplyLayoutSetting takes them back
		/// as they are.
		/// </summary>
		int zoomingRows = 5;
		int rateRows = 5;

		PageEffect pageEffect = Default.PageEffect;
		bool playing, loop, autoSkip;
		/// <summary>
		/// Time in ms the slideshow interval counts from; starting or stopping play, a period
		/// change and each slide step reset it.
		/// </summary>
		long slideTick;
		/// <summary>
		/// Makes layoutRenderer.Finished run once when layout.Finished turns true, not on every
		/// tick after it.
		/// </summary>
		bool finishedNotified;

		const long InstantMessageSpan = 1000;
		const int CursorIdleMs = 3000;

		public ViewMain() {
			// The device draws the whole client area, so the background erase is turned off to
			// avoid a flash before each paint.
			SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
			AllowDrop = true;
			timer = new ViewMainTimer(this);
			timer.Tick += timer_Tick;
			cmdKey = new ViewMainCmdKey(this);
			viewDrop = new ViewMainDrop(this);
			touchCtrler = new ViewMainTouchCtrler(this);
			// Runs after touchCtrler is created, since it hands the left drag state to it.
			CreateDragStates();
			vScrollBar.Dock = DockStyle.Right;
			vScrollBar.Scroll += vScrollBar_Scroll;
			Controls.Add(vScrollBar);

			// selectManager works on these two list objects directly, which is why UpdateTargets
			// copies into targets instead of assigning a new list.
			selectManager.SetTargets(targets, selection);
			selectManager.SelectionChanged += selectManager_SelectionChanged;

			pause.PauseEvent += pause_PauseEvent;
			pause.ResumeEvent += pause_ResumeEvent;
			wheelIdle = new WheelIdle(Settings.Get.StopScrollPeriod);
			// While a rubber band nears the top or bottom edge, the border scroller scrolls one
			// wheel step at a time.
			borderScroller.ScrollUp += (s, e) => ScrollDelta(WinUtil.WheelDelta(true));
			borderScroller.ScrollDown += (s, e) => ScrollDelta(WinUtil.WheelDelta(false));

			SettingsManager sm = SettingsManager.Get;
			sm.FnameFilterChanged += settings_FnameFilterChanged;
			sm.ShowInfoChanged += settings_ShowInfoChanged;
			sm.ShowScrollBarChanged += settings_ShowScrollBarChanged;
			sm.SlideShowPeriodChanged += settings_SlideShowPeriodChanged;
			sm.EffectChanged += settings_EffectChanged;

			// A grid of two rows with a frame ratio of 1, no zoom rate, the fixed point centred
			// and no frames, so painting and ticking work before any document loads.
			layout = new Layout();
			layout.Param = MakeParam(2, 1, RateType.Fit, 0, 0.5, 0.5, Default.OpenMode);
			layout.Frames = new Frame[0];
			motion = LayoutMotionManager.CreateNone();
		}

		#region panels / document

		/// <summary>
		/// The panels are siblings of the view on the form, laid out by FormMain.OnLayout.
		/// </summary>
		public void SetMain(FormMain main) {
			this.main = main;
			menuPanel = new PanelMenu();
			sidePanel = new PanelSide();
			playPanel = new PanelPlay();
			// The panel's own hide handler is added before the touch controller's, so both run on
			// each hide.
			menuAutoHide = CreateAutoHide(menuPanel, Side.Top, menuPanel.AutoHide_Hide);
			menuAutoHide.ForceShow = menuPanel.AutoHide_ForceShow;
			sideAutoHide = CreateAutoHide(sidePanel, Side.Left, sidePanel.AutoHide_Hide);
			playAutoHide = CreateAutoHide(playPanel, Side.Bottom, playPanel.AutoHide_Hide);
			main.Controls.AddRange(new Control[] { menuPanel, sidePanel, playPanel });
			menuPanel.SetMain(main);
			playPanel.SetMain(main);

			menuPanel.Navigate += menuPanel_Navigate;
			menuPanel.Wheel += panel_Wheel;
			playPanel.Wheel += panel_Wheel;
			LoopChanged += menuPanel.view_LoopChanged;
			AutoSkipChanged += menuPanel.view_AutoSkipChanged;
			PageEffectChanged += menuPanel.view_PageEffectChanged;
			sidePanel.OpenIDList += (s, e) => new ChangeFolderCommand(main, e.IDList).Do();

			playPanel.Play += (s, e) => Playing = !Playing;
			playPanel.Next += playPanel_Next;
			playPanel.Prev += PrevCommand.ClickS;
			playPanel.PageUp += (s, e) => PageDelta(WinUtil.WheelDelta(true));
			playPanel.PageDown += (s, e) => PageDelta(WinUtil.WheelDelta(false));
			playPanel.OpenParent += OpenParentCommand.ClickS;
			playPanel.Fullscreen += (s, e) => main.FullscreenManager.FlipFullscreen();
			playPanel.LoopChanged += (s, e) => Loop = playPanel.Loop;
			playPanel.AutoSkipChanged += (s, e) => AutoSkip = playPanel.AutoSkip;
			playPanel.PageEffectChanged += (s, e) => PageEffect = playPanel.PageEffect;
			playPanel.RowsChanged += (s, e) => SetRows(playPanel.Rows);
			// The track reports a page position; the layout turns it into the target index the
			// queued action pages to.
			playPanel.Track.Scroll += (s, e) => Queue(new ActionPageTo(true, layout.IndexFromPagePos(e.NewValue), null));
			main.FullscreenManager.IsFullscreenChanged += playPanel.IsFullscreenChanged;

			touchCtrler.SetPanels(menuPanel, playPanel, sidePanel, vScrollBar);

			autoHideCursor = new AutoHideCursor(this, CursorIdleMs);
			// The cursor stays visible while closing and whenever the window is not fullscreen.
			autoHideCursor.ForceShow = sender => closing || !main.FullscreenManager.IsFullscreen;
			instantMessage = new FormInstantMessage(main, this);
			rubberBand.Client = this;
			rubberBand.Owner = main;
		}

		/// <summary>
		/// Reads the main field, so it only works after SetMain has stored it.
		/// </summary>
		AutoHideManager CreateAutoHide(Control panel, Side side, System.ComponentModel.CancelEventHandler hide) {
			AutoHideManager a = new AutoHideManager(main, panel);
			a.side = side;
			a.Hide += hide;
			a.Hide += touchCtrler.autoHide_Hide;
			a.Show += touchCtrler.autoHide_Show;
			return a;
		}

		public void SetDoc(DocMain doc) {
			this.doc = doc;
			doc.Changing += doc_Changing;
			doc.Changed += doc_Changed;
			doc.LoadCanceled += doc_LoadCanceled;
		}

		public PanelMenu MenuPanel { get { return menuPanel; } }
		public PanelSide SidePanel { get { return sidePanel; } }
		public PanelPlay PlayPanel { get { return playPanel; } }

		public bool IsMenuPinned {
			get { return menuAutoHide.IsPinned; }
			set { menuAutoHide.IsPinned = value; main.PerformLayout(); }
		}

		public bool IsSidePinned {
			get { return sideAutoHide.IsPinned; }
			set { sideAutoHide.IsPinned = value; main.PerformLayout(); }
		}

		public void ReloadSide() {
			sidePanel.Reload();
		}

		void menuPanel_Navigate(object sender, EventArgs e) {
			NaviHistory.Get.UpdateNow(true);
			DocChangeEventArgs args = new DocChangeEventArgs(DocChangeType.Load);
			string path = menuPanel.Address;
			if (UI.FolderLike(path)) PathUtil.AddLastSlash(ref path);
			args.Path = path;
			main.LoadFromPath(args);
		}

		void playPanel_Next(object sender, EventArgs e) {
			// Next pages within the shown targets while a further page exists, otherwise opens the
			// next folder.
			if (CanPage(false)) {
				Page0(true);
			} else {
				OpenNextCommand.ClickS(sender, e);
			}
		}

		/// <summary>
		/// Queued loading is dropped before the document's list changes under it.
		/// </summary>
		void doc_Changing(object sender, DocChangeEventArgs e) {
			workerPool.ProcessClear();
		}

		/// <summary>
		/// e.Index and e.FromIndex count in the document's list; the shown list is filtered and
		/// sorted, so the targets are looked up again.
		/// </summary>
		void doc_Changed(object sender, DocChangeEventArgs e) {
			// Both indexes count in the document's list and are resolved before UpdateTargets; an
			// index out of range gives null.
			Target shown = TargetAt(doc.Targets, e.Index);
			Target from = TargetAt(doc.Targets, e.FromIndex);
			if (e.LayoutSetting != null) {
				ApplyLayoutSetting(e.LayoutSetting);
			} else if (!e.IsUpdateLike && !Settings.Get.MaintainSearchSetting && !string.IsNullOrEmpty(searchSetting.Text)) {
				SetSearch(new SearchSetting("", searchSetting.Option));
				SearchSettingChanged?.Invoke(this, EventArgs.Empty);
			}
			// Captured before UpdateTargets replaces the shown list, so an update can keep the
			// same target first.
			Target anchor = layout.Frames.Length > 0 ? layout.Frames[0].Target : null;
			TargetList old = UpdateTargets();

			// The order of choice: the from target when it must stay visible, then the shown
			// target, then for an update the old first target kept as first; otherwise the first
			// page.
			int index = 0;
			bool asFirst = false;
			if (e.EnsureVisibleFrom && from != null) {
				index = targets.IndexOf(from);
			} else if (shown != null) {
				index = targets.IndexOf(shown);
			} else if (e.IsUpdateLike) {
				index = AnchorIndex(anchor, old);
				asFirst = true;
			}
			if (!e.IsUpdateLike) {
				// A load makes the shown or from target active; an update keeps the active target,
				// which UpdateTargets already cleared if it vanished.
				activeTarget = targets.Contains(shown) ? shown : (targets.Contains(from) ? from : null);
			}
			// In grid mode with a Mean or Median frame ratio, the ratio is recalculated from the
			// new targets before laying out.
			if (layout.Param.Rate == 0 && (frameRatioType == FrameRatioType.Mean || frameRatioType == FrameRatioType.Median)) {
				layout.Param = ActionRatio.CalcNewParam(layout.Param, targets.CalcRatio(frameRatioType, customFrameRatio));
			}
			Relayout(layout.Param, index, asFirst);
			if (layoutRenderer.FolderInfoRenderer != null) {
				layoutRenderer.FolderInfoRenderer.FromTarget = targets.Contains(from) ? from : null;
			}

			// The address bar and the side tree follow the folder now shown.
			string path = targets.PathForRestore;
			menuPanel.Address = path;
			sidePanel.SelectPath(path, e.SideView);
		}

		/// <summary>
		/// The shown folder stays; the address and the side tree go back to it.
		/// </summary>
		void doc_LoadCanceled(object sender, DocChangeEventArgs e) {
			string path = targets.PathForRestore;
			// With nothing shown there is no folder to go back to, so the panels stay as they are.
			if (string.IsNullOrEmpty(path)) { return; }
			menuPanel.Address = path;
			sidePanel.SelectPath(path, SideView.Undefined);
		}

		static Target TargetAt(TargetList list, int index) {
			// Any index outside the list, -1 included, gives null instead of throwing.
			return (index >= 0 && index < list.Count) ? list[index] : null;
		}

		/// <summary>
		/// Rebuilds the shown list from the document: the search, then every file-name filter in
		/// use, then the sort. The selection follows, and targets no longer shown free their
		/// images. Returns the previous contents.
		/// </summary>
		TargetList UpdateTargets() {
			TargetList list = new TargetList();
			list.Filter(doc.Targets, searchRegex);
			foreach (NamedRegex filter in FnameFilterSetting.Get.Items) {
				if (filter.Use) {
					list.RemoveElements(filter.CompiledRegex);
				}
			}
			list.Sort(sortType);
			list.UpdateIndices();

			// A copy is needed because targets is overwritten in place by the next steps.
			TargetList old = new TargetList();
			old.Copy(targets);
			// TargetsChanging and TargetChanged bracket the copy so selectManager sees the list
			// before and after.
			selectManager.TargetsChanging(list);
			targets.Copy(list);
			selectManager.TargetChanged();
			if (!targets.Contains(activeTarget)) {
				activeTarget = null;
			}
			// Only targets that dropped out are released; for old {a, b, c} and new {b, c, d} just
			// a frees its image.
			HashSet<Target> shown = new HashSet<Target>(targets);
			TargetList gone = new TargetList();
			gone.AddRange(old.FindAll(t => !shown.Contains(t)));
			TargetSweeper.ReleaseAll(gone);
			return old;
		}

		/// <summary>
		/// After a filter change the first shown target stays first when it is still shown.
		/// </summary>
		void Refilter() {
			Target anchor = layout.Frames.Length > 0 ? layout.Frames[0].Target : null;
			TargetList old = UpdateTargets();
			Relayout(layout.Param, AnchorIndex(anchor, old), true);
		}

		/// <summary>
		/// When the anchor is gone, the layout's first index is mapped from the old list to the new
		/// one by AdjustIndex.
		/// </summary>
		int AnchorIndex(Target anchor, TargetList old) {
			int index = targets.IndexOf(anchor);
			if (index < 0) {
				index = layout.FirstTargetIndex;
				targets.AdjustIndex(ref index, old);
			}
			return index;
		}

		#endregion

		#region settings

		public void RestoreSettings(Settings s) {
			// The timer starts here, so ticks only begin once the panels from SetMain exist.
			timer.Start();
			workerPool.ThreadCount = s.ThreadCount;
			workerPool.Font = s.ViewFont;
			workerPool.ThumbnailSize = s.ThumbnailSize;
			limitter.Limit = s.BufferSize;
			wheelIdle.TicksIdle = s.StopScrollPeriod;
			borderScroller.FastPeriod = s.DragScrollFast;
			borderScroller.SlowPeriod = s.DragScrollSlow;
			PageEffect = s.PageEffect;
			Loop = s.SlideShowLoop;
			AutoSkip = s.SlideShowAutoSkip;
			vScrollBar.Visible = s.ShowScrollBar;
			menuAutoHide.IsPinned = s.IsMenuPinned;
			sideAutoHide.IsPinned = s.IsSidePinned;
			menuPanel.SearchPanelWidth = s.SearchPanelWidth;
			sidePanel.RestoreSettings(s);
			main.PerformLayout();
			// Returns null without a device; a background image error is only shown and the
			// remaining settings still apply.
			Exception err = CreateRenderers();
			if (err != null) {
				new FormError().ShowDialog(this, "", err);
			}
		}

		public void RestoreLayoutSettings(Settings s) {
			ApplyLayoutSetting(new ViewMainLayoutSetting(s));
			// The first shown target stays first under the restored layout.
			Relayout(layout.Param, layout.FirstTargetIndex, true);
		}

		public void StoreSettings(Settings s) {
			ViewMainLayoutSetting ls = new ViewMainLayoutSetting();
			StoreSetting(ls);
			ls.CopyTo(s);
			s.IsMenuPinned = IsMenuPinned;
			s.IsSidePinned = IsSidePinned;
			sidePanel.StoreSettings(s);
			// A negative width is not saved, so the settings keep their earlier value.
			if (menuPanel.SearchPanelWidth >= 0) {
				s.SearchPanelWidth = menuPanel.SearchPanelWidth;
			}
			s.PageEffect = PageEffect;
			s.SlideShowLoop = Loop;
			s.SlideShowAutoSkip = AutoSkip;
			string entryPath;
			// Saved as the start path together with the side panel's current view.
			string path = GetPathForRestore(out entryPath);
			s.SetInitialPath(sidePanel.SelectedView, path, entryPath);
		}

		public void StoreSetting(ViewMainLayoutSetting ls) {
			LayoutParam p = layout.Param;
			ls.SortType = sortType;
			ls.SearchSetting = searchSetting;
			ls.OpenMode = p.OpenMode;
			ls.FrameRatioType = frameRatioType;
			ls.FrameRatio = p.Ratio;
			ls.CustomFrameRatio = customFrameRatio;
			ls.Rows = p.Rows;
			ls.ZoomingRows = zoomingRows;
			ls.RateType = p.RateType;
			ls.Rate = p.Rate;
			ls.RateRows = rateRows;
			ls.FixedX = p.FixedX;
			ls.FixedY = p.FixedY;
		}

		/// <summary>
		/// Takes the settings into the state and the layout parameters and tells every listener;
		/// the caller lays out.
		/// </summary>
		void ApplyLayoutSetting(ViewMainLayoutSetting ls) {
			sortType = ls.SortType;
			SetSearch(ls.SearchSetting);
			frameRatioType = ls.FrameRatioType;
			customFrameRatio = ls.CustomFrameRatio;
			zoomingRows = ls.ZoomingRows;
			rateRows = ls.RateRows;
			layout.Param = MakeParam(ls.Rows, ls.FrameRatio, ls.RateType, ls.Rate, ls.FixedX, ls.FixedY, ls.OpenMode);
			// Each listener is raised even for values that did not change; a null handler is
			// skipped.
			foreach (EventHandler changed in new EventHandler[] { SortTypeChanged, SearchSettingChanged, FrameRatioTypeChanged, RowsChanged, RateChanged, OpenModeChanged }) {
				changed?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// With rate 0 the parameters give a grid of the given rows and that row count's margin;
		/// otherwise one row zoomed by rateType and rate around the fixed point. Both use the
		/// current client size.
		/// </summary>
		LayoutParam MakeParam(int rows, double ratio, RateType rateType, double rate, double fixedX, double fixedY, OpenMode openMode) {
			Settings s = Settings.Get;
			Size size = ClientSize;
			LayoutParam p = new LayoutParam();
			if (rate == 0) {
				p.CalcLayoutParams(size.Width, size.Height, rows, s.GetMargin(rows), ratio, false, false);
			} else {
				p.CalcLayoutParams(size.Width, size.Height, 1, s.GetMargin(rate, 1), ratio, rateType, rate, fixedX, fixedY, null, false, false);
			}
			p.OpenMode = openMode;
			return p;
		}

		void settings_FnameFilterChanged(object sender, EventArgs e) {
			Refilter();
		}

		void settings_ShowInfoChanged(object sender, EventArgs e) {
			layoutRenderer.RenderInfo = Settings.Get.ShowInfo;
			if (layoutRenderer.InfoRenderer != null) {
				layoutRenderer.InfoRenderer.ShowInfo = Settings.Get.ShowInfo;
			}
			Invalidate();
		}

		void settings_ShowScrollBarChanged(object sender, EventArgs e) {
			vScrollBar.Visible = Settings.Get.ShowScrollBar;
		}

		void settings_SlideShowPeriodChanged(object sender, EventArgs e) {
			// Restarts the interval so the new period counts from now.
			slideTick = GlobalWatch.ElapsedMs();
		}

		void settings_EffectChanged(object sender, EventArgs e) {
			Invalidate();
		}

		#endregion

		#region state

		public TargetList Targets { get { return targets; } }
		public Layout LayoutNow { get { return layout; } }
		public SelectManager<Target> SelectManager { get { return selectManager; } }
		public OpenMode OpenMode { get { return layout.Param.OpenMode; } }
		public double Rate { get { return layout.Param.Rate; } }
		public double Ratio { get { return layout.Param.Ratio; } }
		public int Rows { get { return layout.Param.Rows; } }
		public FrameRatioType FrameRatioType { get { return frameRatioType; } }
		public SortType SortType { get { return sortType; } }
		public Exception SearchErr { get { return searchErr; } }

		/// <summary>
		/// A pattern that does not compile is kept as text and reported in SearchErr; the shown
		/// targets stay as they were.
		/// </summary>
		public SearchSetting SearchSetting {
			get { return searchSetting; }
			set {
				// Nothing is refiltered or raised when the text and option are unchanged or the
				// pattern fails.
				if (SetSearch(value)) {
					Refilter();
					SearchSettingChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Returns true when the filter changed.
		/// </summary>
		bool SetSearch(SearchSetting value) {
			// Empty text leaves regex null, which clears the search.
			Regex regex = null;
			try {
				if (!string.IsNullOrEmpty(value.Text)) {
					regex = value.CreateRegex();
				}
			} catch (ArgumentException ex) {
				searchSetting = value;
				searchErr = ex;
				return false;
			}
			// Leaving an error always counts as a change, because the shown targets still followed
			// the older working pattern.
			bool changed = searchSetting.Text != value.Text || searchSetting.Option != value.Option || searchErr != null;
			searchSetting = value;
			searchRegex = regex;
			searchErr = null;
			return changed;
		}

		void SetFrameRatioTypeValue(FrameRatioType type) {
			// No event when the type is unchanged.
			if (frameRatioType == type) { return; }
			frameRatioType = type;
			FrameRatioTypeChanged?.Invoke(this, EventArgs.Empty);
		}

		public PageEffect PageEffect {
			get { return pageEffect; }
			set {
				pageEffect = value;
				playPanel.PageEffect = value;
				PageEffectChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool Playing {
			get { return playing; }
			set {
				playing = value;
				// Starting or stopping play restarts the slideshow interval.
				slideTick = GlobalWatch.ElapsedMs();
				playPanel.Playing = value;
			}
		}

		public bool Loop {
			get { return loop; }
			set {
				loop = value;
				playPanel.Loop = value;
				LoopChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool AutoSkip {
			get { return autoSkip; }
			set {
				autoSkip = value;
				playPanel.AutoSkip = value;
				AutoSkipChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public void InstantMessage(string text) {
			instantMessage.Show(text, InstantMessageSpan);
		}

		/// <summary>
		/// -1 when no target is active.
		/// </summary>
		int ActiveIndex { get { return activeTarget != null ? targets.IndexOf(activeTarget) : -1; } }

		/// <summary>
		/// The active target while it is shown, else the first shown one.
		/// </summary>
		Target RestoreTarget {
			get {
				// The active target only counts while the layout shows it.
				if (activeTarget != null && layout.HasTarget(activeTarget)) {
					return activeTarget;
				}
				// Null when the first index is outside the list.
				return TargetAt(targets, layout.FirstTargetIndex);
			}
		}

		public string GetPathForRestore(out string entryPath) {
			return targets.GetPathForRestore(out entryPath, RestoreTarget);
		}

		/// <summary>
		/// The current target as one file-system path, an archive entry appended to its archive's
		/// path (the form that ShellLinkEx splits again); the folder's path with no target.
		/// </summary>
		public string GetPathEx() {
			Target t = RestoreTarget;
			if (t == null) {
				// No target and no shell item give an empty string.
				return targets.ShellItem != null ? targets.ShellItem.Path : "";
			}
			if (String.IsNullOrEmpty(t.EntryPath)) {
				return t.PathForBrowse;
			}
			// An entry such as d/e.jpg has its slashes turned into the platform separator before
			// PathUtil.Append joins it to the archive's path.
			return PathUtil.Append(t.PathForBrowse, t.EntryPath.Replace('/', System.IO.Path.DirectorySeparatorChar));
		}

		#endregion

		#region pause

		public void PauseTask() {
			pause.PauseTask();
		}

		public void ResumeTask() {
			pause.ResumeTask();
		}

		public void ResumeTask(long ms) {
			pause.ResumeTask(ms);
		}

		public bool Paused { get { return pause.Paused; } }

		/// <summary>
		/// Pausing drops queued loads; resuming rebuilds the pool from the current targets, layout
		/// and motion.
		/// </summary>
		void pause_PauseEvent(object sender, EventArgs e) {
			workerPool.ProcessClear();
		}

		void pause_ResumeEvent(object sender, EventArgs e) {
			ResetWorker();
		}

		void ResetWorker() {
			// Does nothing while paused; the resume event calls it again.
			if (!pause.Paused) {
				workerPool.Reset(targets, layout, motion, limitter);
			}
		}

		#endregion

		#region tick

		/// <summary>
		/// The heartbeat: loaded images, the next queued action, the motion, animations, the
		/// slideshow and the auto-hiding panels and cursor.
		/// </summary>
		internal void timer_Tick(object sender, EventArgs e) {
			// A tick already waiting in Invoke when the timer stops still runs after the view has
			// closed; the timer does not wait for it.
			if (closing) { return; }
			long tick = GlobalWatch.ElapsedMs();
			// Lets the delayed resume take effect once its time has come.
			if (pause.Paused) {
				pause.CheckedResume();
			}
			bool invalidate = false;
			bool visibleChanged = false;
			// The image layout is only recalculated when processing changed something visible;
			// RaiseParamChanged compares the old and new parameters.
			if (workerPool.Process(ref visibleChanged) && visibleChanged) {
				LayoutParam old = layout.Param;
				layout.CalcImageLayout();
				RaiseParamChanged(old, layout.Param);
				invalidate = true;
			}
			invalidate |= ProcessAction();

			Point pt = PointToClient(Cursor.Position);
			// The non-short-circuit | makes all three tick every time, whatever the earlier
			// results.
			invalidate |= layout.Tick(tick, pt) | layout.ProcessAnimation(tick) | layoutRenderer.Tick(tick, pt);
			if (!finishedNotified && layout.Finished) {
				finishedNotified = true;
				layoutRenderer.Finished(tick);
			}
			ProcessSlideshow(tick);
			Point ptMain = main.PointToClient(Cursor.Position);
			// Here too each manager processes, and one layout pass covers any panel that moved.
			if (menuAutoHide.Process(ptMain) | sideAutoHide.Process(ptMain) | playAutoHide.Process(ptMain)) {
				main.PerformLayout();
			}
			autoHideCursor.Do(tick, Cursor.Position);
			autoHideCursor.Process(tick);
			// During a rubber band, frames that moved under it change what it covers, so it is
			// recomputed whenever the view changed.
			if (bandStart != null) {
				borderScroller.Process(tick, ClientRectangle, Settings.Get.DragScrollWidth, bandStart.Value.Y, pt.Y);
				if (invalidate) {
					UpdateRubberBand(pt);
				}
			}
			// The etc renderer can ask for a repaint on its own.
			if (invalidate || (layoutRenderer.EtcRenderer != null && layoutRenderer.EtcRenderer.IsDirty)) {
				Invalidate();
			}
		}

		/// <summary>
		/// Every SlideShowPeriod ms, once the page is loaded and still, the next page; at the end
		/// Loop goes back to the first page and AutoSkip opens the next folder.
		/// </summary>
		void ProcessSlideshow(long tick) {
			if (!playing || pause.Paused) { return; }
			if (tick - slideTick < Settings.Get.SlideShowPeriod) { return; }
			// slideTick is not moved while waiting, so once a slow page finishes past the period
			// the next one follows at once; with a 3000 ms period and a page ready at 4000 ms, it
			// advances at 4000 ms.
			if (actions.Count > 0 || !motion.IsEnd() || !layout.Finished) { return; }
			slideTick = tick;
			if (CanPage(false)) {
				Page0(true);
			} else if (loop) {
				Queue(new ActionPageTo(true, 0, null));
			} else if (autoSkip) {
				OpenNextCommand.ClickS(this, EventArgs.Empty);
			} else {
				Playing = false;
				InstantMessage(Properties.Resources.StringSlideshowFinished);
			}
		}

		#endregion

		public void OnFormClosing() {
			// Set first, so a tick that is already waiting returns at once.
			closing = true;
			timer.Stop();
			workerPool.ProcessClear();
			instantMessage.Hide();
			rubberBand.Hide();
			// With closing set, ForceShow holds, so this last pass runs with the cursor forced
			// visible.
			autoHideCursor.Process(GlobalWatch.ElapsedMs());
			// Done last, after the timer and workers have stopped using the renderers.
			DisposeDevice();
		}
	}
}
