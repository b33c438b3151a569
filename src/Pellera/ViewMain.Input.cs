using System;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;

namespace Pellera {
	/// <summary>
	/// Mouse, wheel, keys, context menus, drag and drop, selection and editing.
	/// </summary>
	partial class ViewMain {
		ViewMainCmdKey cmdKey;
		ViewMainDrop viewDrop;
		ViewMainTouchCtrler touchCtrler;
		SimpleDragState dragState, rdragState;
		FrameCache frameCache;
		FormRubberBand rubberBand = new FormRubberBand();
		BorderScrollerHorz borderScroller = new BorderScrollerHorz();
		ContextMenuStrip imageMenu, spaceMenu;

		Point downPoint;
		Point? bandStart;		// rubber-band selection
		Point? panPoint;		// moving a zoomed image
		Point? zoomStart;		// right-drag zooming
		int zoomSteps;
		Point? dragStartPoint;	// dragging targets out
		int? contextIndex;
		Point? contextPoint;
		bool closingMenu;
		bool closing;

		const int ZoomDragStep = 32;

		#region mouse

		/// <summary>
		/// Each button goes through its own SimpleDragState, which tells a click, a drag and a
		/// long push apart. In touch mode the touch controller sets up the left one.
		/// </summary>
		void CreateDragStates() {
			dragState = new SimpleDragState(MouseButtons.Left);
			dragState.DragStart += (s, e) => BeginDrag(MouseButtons.Left);
			dragState.DragMove += drag_Move;
			dragState.DragEnd += drag_End;
			dragState.MouseClick += (s, e) => LeftClick(e.Location);
			dragState.LongPush += dragState_LongPush;
			rdragState = new SimpleDragState(MouseButtons.Right);
			rdragState.DragStart += (s, e) => BeginDrag(MouseButtons.Right);
			rdragState.DragMove += drag_Move;
			rdragState.DragEnd += drag_End;
			rdragState.MouseClick += (s, e) => RightClick(e.Location);
			touchCtrler.SetDragState(dragState);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			Focus();
			contextIndex = null;
			contextPoint = null;
			downPoint = e.Location;
			if (touchCtrler.OnMouseDown(e)) { return; }
			if (layoutRenderer.EtcRenderer != null && layoutRenderer.EtcRenderer.OnMouseDown(this, e)) { return; }
			dragState.SuppressDrag = false;
			dragState.SuppressClick = closingMenu;
			dragState.SuppressLongPush = Settings.Get.LLongPushAction == LLongPushAction.None;
			dragState.OnMouseDown(this, e);
			rdragState.OnMouseDown(this, e);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			dragState.OnMouseMove(this, e);
			rdragState.OnMouseMove(this, e);
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			if (layoutRenderer.EtcRenderer != null) {
				layoutRenderer.EtcRenderer.OnMouseUp(this, e);
			}
			dragState.OnMouseUp(this, e);
			rdragState.OnMouseUp(this, e);
			closingMenu = false;
		}

		/// <summary>
		/// A folder opens; an image flips between one row and the rows before.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			base.OnMouseDoubleClick(e);
			Target t = TargetAt(e.Location);
			if (e.Button != MouseButtons.Left || t == null) { return; }
			if (t.IsFolderLike) {
				new OpenTargetCommand(main, t).Do();
			} else {
				FlipRows(targets.IndexOf(t), e.Location);
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			Wheel(e.Delta, e.Location);
		}

		void panel_Wheel(object sender, MouseEventArgs e) {
			Wheel(e.Delta, null);
		}

		/// <summary>
		/// Ctrl zooms, Shift steps one frame, otherwise the wheel scrolls or pages.
		/// </summary>
		void Wheel(int delta, Point? pt) {
			Settings s = Settings.Get;
			delta = delta * s.WheelSense / 1000;
			if (s.InvertScroll) {
				delta = -delta;
			}
			if (delta == 0) { return; }
			if (ModifierKeys == Keys.Control) {
				ZoomInOutDelta(delta, pt);
			} else if (ModifierKeys == Keys.Shift) {
				FrameDelta(delta);
			} else if (!CheckWheelIdleIgnore(delta)) {
				if (s.WheelScrollType == WheelScrollType.Page) {
					PageDelta(delta);
				} else {
					ScrollDelta(delta);
				}
			}
		}

		/// <summary>
		/// Left: a zoomed image moves, a target is dragged out, empty space starts a rubber band.
		/// Right: drag and drop or zooming, as RDragAction says.
		/// </summary>
		void BeginDrag(MouseButtons button) {
			Point start = downPoint;
			RDragAction rdrag = Settings.Get.RDragAction;
			if (button == MouseButtons.Left && layout.Param.Rate != 0) {
				panPoint = start;
			} else if (button == MouseButtons.Right && rdrag == RDragAction.Zooming) {
				zoomStart = start;
				zoomSteps = 0;
			} else if (button == MouseButtons.Left || rdrag == RDragAction.RDragAndDrop) {
				Target t = TargetAt(start);
				if (t != null && CanEdit) {
					DragOut(t, start);
				} else if (t == null && button == MouseButtons.Left) {
					frameCache = new FrameCache();
					bandStart = start;
					selectManager.BeginDragSelect();
					rubberBand.StartPoint = rubberBand.EndPoint = start;
					rubberBand.ShowNA();
				}
			}
		}

		void drag_Move(object sender, MouseEventArgs e) {
			if (panPoint != null) {
				Pan(e.Location);
			} else if (bandStart != null) {
				UpdateRubberBand(e.Location);
			} else if (zoomStart != null) {
				ZoomDrag(e.Location);
			}
		}

		void drag_End(object sender, MouseEventArgs e) {
			if (bandStart != null) {
				selectManager.EndDragSelect(frameCache.NearestTarget(layout, rubberBand.RubberBounds, e.Location));
				rubberBand.Hide();
				bandStart = null;
			}
			panPoint = null;
			zoomStart = null;
		}

		void DragOut(Target t, Point start) {
			try {
				selectManager.BeginDrag(t);
				DataObject data = EditTargets().GetDataObject(Handle);
				if (data == null) { return; }
				dragStartPoint = start;
				try {
					DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
				} finally {
					dragStartPoint = null;
				}
			} catch (Exception e) {
				new FormError().ShowDialog(this, "", e);
			}
		}

		/// <summary>
		/// The band starts where the drag began, even once that has scrolled out of view.
		/// </summary>
		void UpdateRubberBand(Point pt) {
			rubberBand.UpdateStart(frameCache.CalcDragStartPoint(bandStart.Value, layout));
			rubberBand.Update(pt);
			selectManager.DragSelect(frameCache.CalcTargets(layout, rubberBand.RubberBounds));
		}

		/// <summary>
		/// The zoomed image follows the pointer; the fixed point is kept inside the image.
		/// </summary>
		void Pan(Point pt) {
			if (panPoint == null || layout.Param.Rate == 0 || layout.Frames.Length == 0) { return; }
			Point p0 = panPoint.Value;
			panPoint = pt;
			Frame frame = layout.Frames[0];
			Rectangle rect = frame.ImageRect;
			layout.UpdateFixedFromImageLayout(frame);
			if (rect.Width > 0) {
				layout.Param.FixedX -= (double)(pt.X - p0.X) / rect.Width;
			}
			if (rect.Height > 0) {
				layout.Param.FixedY -= (double)(pt.Y - p0.Y) / rect.Height;
			}
			layout.CalcImageLayout();
			layout.UpdateFixedFromImageLayout(frame);
			Invalidate();
		}

		/// <summary>
		/// Every ZoomDragStep pixels towards ZoomDirection zoom in one step, back out again.
		/// </summary>
		void ZoomDrag(Point pt) {
			Point s = zoomStart.Value;
			int d;
			switch (Settings.Get.ZoomDirection) {
			case ZoomDirection.Left: d = s.X - pt.X; break;
			case ZoomDirection.Right: d = pt.X - s.X; break;
			case ZoomDirection.Top: d = s.Y - pt.Y; break;
			default: d = pt.Y - s.Y; break;
			}
			int steps = d / ZoomDragStep;
			while (zoomSteps != steps) {
				bool zoomIn = steps > zoomSteps;
				zoomSteps += zoomIn ? 1 : -1;
				ZoomInOutDelta(WinUtil.WheelDelta(!zoomIn), s);
			}
		}

		/// <summary>
		/// Holding the left button still sets the rate LLongPushAction names there.
		/// </summary>
		void dragState_LongPush(object sender, MouseEventArgs e) {
			int index = layout.FindTargetIndex(e.Location);
			switch (Settings.Get.LLongPushAction) {
			case LLongPushAction.Original: SetRate(RateType.Custom, 1.0, index, e.Location); break;
			case LLongPushAction.Fit: SetRate(RateType.Fit, 1.0, index, e.Location); break;
			case LLongPushAction.Full: SetRate(RateType.Full, 1.0, index, e.Location); break;
			}
		}

		Target TargetAt(Point pt) {
			if (!layout.Param.OnCells(pt)) { return null; }
			Frame frame = layout.FindFrame(pt);
			return frame != null ? frame.Target : null;
		}

		void LeftClick(Point pt) {
			Target t = TargetAt(pt);
			selectManager.Click(t);
			if (t != null) {
				activeTarget = t;
			}
			Invalidate();
		}

		/// <summary>
		/// Remembers what the menu was opened on, then shows the image menu over a target and the
		/// space menu elsewhere.
		/// </summary>
		void RightClick(Point pt) {
			Target t = TargetAt(pt);
			selectManager.RClick(t);
			contextIndex = t != null ? targets.IndexOf(t) : (int?)null;
			contextPoint = pt;
			(t != null ? imageMenu : spaceMenu).Show(this, pt);
		}

		#endregion

		#region context menu

		public ContextMenuStrip ImageMenu {
			set {
				imageMenu = value;
				value.Closed += menu_Closed;
			}
		}

		public ContextMenuStrip SpaceMenu {
			set {
				spaceMenu = value;
				value.Closed += menu_Closed;
			}
		}

		/// <summary>
		/// A menu closed without a choice forgets where it was opened.
		/// </summary>
		void menu_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
			closingMenu = true;
			if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked) {
				contextIndex = null;
				contextPoint = null;
			}
		}

		public bool ClosingMenu { get { return closingMenu; } }

		public Target ContextMenuTarget() {
			return contextIndex != null ? TargetAt(targets, contextIndex.Value) : null;
		}

		/// <summary>
		/// Without a menu target, the active target while shown, else the first shown one.
		/// </summary>
		public int ContextMenuTargetIndex() {
			return contextIndex ?? Math.Max(targets.IndexOf(RestoreTarget), 0);
		}

		public int? ContextMenuTargetIndexNullable() {
			return contextIndex;
		}

		public Point? ContextMenuPoint() {
			return contextPoint;
		}

		/// <summary>
		/// The selection when the menu was opened on a selected target, else that target alone.
		/// </summary>
		public TargetList ContextMenuTargets {
			get {
				TargetList list = new TargetList();
				Target t = ContextMenuTarget();
				if (t != null && t.IsSelected) {
					list.AddRange(selection);
				} else if (t != null) {
					list.Add(t);
				}
				return list;
			}
		}

		public bool IsContextMenuTargets { get { return ContextMenuTargets.Count > 0; } }

		#endregion

		#region keys

		protected override bool IsInputKey(Keys keyData) {
			return cmdKey.IsInputKey(keyData) || base.IsInputKey(keyData);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			return cmdKey.ProcessCmdKey(ref msg, keyData) || base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			cmdKey.OnKeyDown(e);
		}

		#endregion

		#region drag and drop

		protected override void OnDragEnter(DragEventArgs e) {
			base.OnDragEnter(e);
			viewDrop.DragEnter(this, e);
		}

		protected override void OnDragOver(DragEventArgs e) {
			base.OnDragOver(e);
			viewDrop.DragOver(this, e);
		}

		protected override void OnDragDrop(DragEventArgs e) {
			base.OnDragDrop(e);
			viewDrop.DragDrop(this, e);
		}

		protected override void OnDragLeave(EventArgs e) {
			base.OnDragLeave(e);
			viewDrop.DragLeave(this, e);
		}

		public Point? DragStartPoint { get { return dragStartPoint; } }

		#endregion

		#region selection / IEditable

		void selectManager_SelectionChanged(object sender, EventArgs e) {
			selection.UpdateSelectedIndices();
			Invalidate();
		}

		/// <summary>
		/// Files of an archive or with editing disabled are not edited.
		/// </summary>
		bool CanEdit {
			get { return !Settings.Get.DisableEdit && targets.Archiver == null && targets.ShellItem != null; }
		}

		/// <summary>
		/// The menu's targets when a menu was opened, else the selection.
		/// </summary>
		TargetList EditTargets() {
			if (contextIndex != null) {
				return ContextMenuTargets;
			}
			TargetList list = new TargetList();
			list.AddRange(selection);
			return list;
		}

		public bool CanCut() {
			return CanEdit && EditTargets().Count > 0;
		}

		public bool CanCopy() {
			return CanCut();
		}

		public bool CanDelete() {
			return CanEdit && (EditTargets().Count > 0 || layout.Frames.Length > 0);
		}

		public bool CanPaste() {
			return CanEdit && Clipboard.ContainsFileDropList();
		}

		public bool CanPasteLink() {
			return CanPaste();
		}

		public void Cut() {
			CopyImpl(DragDropEffects.Move);
		}

		public void Copy() {
			CopyImpl(DragDropEffects.Copy);
		}

		/// <summary>
		/// Cut targets are drawn dimmed until the next cut or copy.
		/// </summary>
		void CopyImpl(DragDropEffects effect) {
			TargetList list = EditTargets();
			if (!CanEdit || list.Count == 0) { return; }
			// Ctrl+C and Ctrl+X come here straight from the keys, so the failure is reported here
			// as Edit > Copy reports it.
			try {
				DataObject data = list.GetDataObject(Handle);
				ClipboardUtil.SetPreferredDropEffect(data, effect);
				Clipboard.SetDataObject(data, true);
			} catch (Exception e) {
				new FormError().ShowDialog(this, "", e);
				return;
			}
			targets.SetCut(false);
			list.SetCut(effect == DragDropEffects.Move);
			Invalidate();
		}

		/// <summary>
		/// With nothing selected the shown files are deleted, after asking when
		/// QueryDeleteVisibleFiles is set.
		/// </summary>
		public void Delete() {
			if (!CanEdit) { return; }
			TargetList list = EditTargets();
			if (list.Count == 0) {
				foreach (Frame frame in layout.Frames) {
					list.Add(frame.Target);
				}
				if (list.Count == 0) { return; }
				if (Settings.Get.QueryDeleteVisibleFiles &&
					new FormQuery().QueryYesNo(this, Properties.Resources.StringQueryYesNoDeleteVisibleFiles) != DialogResult.Yes) {
					return;
				}
			}
			UI.DeleteFiles(this, list.GetPathes());
		}

		public void Paste() {
			PasteImpl(false);
		}

		public void PasteLink() {
			PasteImpl(true);
		}

		void PasteImpl(bool link) {
			if (!CanEdit) { return; }
			SHFileOperatorEx op = new SHFileOperatorEx();
			op.Hwnd = Handle;
			if (op.SetPasteParamFromClipboard(link, targets.ShellItem.Path)) {
				op.Execute();
			}
		}

		#endregion
	}
}
