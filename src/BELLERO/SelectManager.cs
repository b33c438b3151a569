/*
 * Keeps a list of selected items in step with each item's IsSelected flag, turning clicks, right
 * clicks, drags and rubber-band selection with Ctrl and Shift into changes of both. The lists
 * given to SetTargets are held by reference, and the selection list is rewritten in place, so the
 * caller sees each change. shiftIndex is the anchor for Shift ranges. A rubber-band drag snapshots
 * the selection and mode in BeginDragSelect, recomputes from that snapshot on each DragSelect, and
 * clears it in EndDragSelect. When the targets change, TargetsChanging must get the new list
 * before it is installed, and TargetChanged must run afterwards; every change goes through
 * OnSelectionChanged, which sets dirty and raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Forms = System.Windows.Forms;

namespace BELLERO
{
	////////////////////////////////////////
	// Good to implement only immutable targets

	/// <summary>Responsible for mouse selection</summary>
	public class SelectManager<T> where T : class, ISelectable
	{
		public EventHandler SelectionChanged;
		protected List<T> targets;
		protected List<T> selection;
		protected int shiftIndex;
		protected List<T> selectionBegin = new List<T>();
		protected SelectType selectTypeBegin;
		protected bool dirty;
		protected bool changedInTargetsChanging;

		public void SetTargets(List<T> targets, List<T> selection) {
			this.targets = targets;
			this.selection = selection;
			OnSelectionChanged(EventArgs.Empty);
		}

		public void TargetsChanging(List<T> newTargets) {
			// shift index
			int shift = 0;
			// Counts targets before the anchor that are missing from the new list, so the anchor
			// stays on the same item: with targets A B C D, the anchor 3 on D and B removed, shift
			// is 1 and the anchor becomes 2, still D.
			for (int i = 0; i < shiftIndex; ++i) {
				if (!newTargets.Contains(targets[i])) {
					++shift;
				}
			}
			shiftIndex -= shift;
			Util.BoundIndex(ref shiftIndex, newTargets.Count);
			// selection
			int selectionCount = selection.Count;
			// Drops selected items that are not in the new list; IsSelected flags are not touched
			// here.
			RemoveInvalids(selection, newTargets);
			// Only the shift and any removal from the selection are recorded here; TargetChanged
			// raises the event later, after the new targets are in place.
			changedInTargetsChanging = (shift > 0) || (selection.Count != selectionCount);
 		}

		public void TargetChanged() {
			if (changedInTargetsChanging) {
				OnSelectionChanged(EventArgs.Empty);
				changedInTargetsChanging = false;
			}
		}

		public bool IsDirty {
			get { return dirty; }
			set { dirty = value; }
		}
		
		public bool IsSelectedAll {
			get { return IsSelectedAll_(targets, true); }
		}

		public bool IsDeselectedAll {
			get { return IsSelectedAll_(targets, false); }
		}
		
		public bool SelectAll() {
			// With no targets, IsSelectedAll is true, so this returns false and raises no event;
			// DeselectAll behaves the same way.
			if (IsSelectedAll) {
				return false;
			}
			Copy(selection, targets);
			SetSelected(targets, true);
			OnSelectionChanged(EventArgs.Empty);
			return true;
		}
		
		/// <summary>call when folder changed</summary>
		public void ClearSelection()
		{
			// The anchor is reset even when nothing was selected.
			shiftIndex = 0;
			DeselectAll();
		}

		/// <summary>call when race cancel</summary>
		public bool DeselectAll() {
			if (IsDeselectedAll) {
				return false;
			}
			selection.Clear();
			SetSelected(targets, false);
			OnSelectionChanged(EventArgs.Empty);
			return true;
		}

		public void StoreBegin() {
			Copy(selectionBegin, selection);
		}

		public void StoreBegin(SelectType type) {
			selectTypeBegin = type;
			Copy(selectionBegin, selection);
		}

		// for shift + (mouseWheel or "Down" or "Up")
		public int ShiftIndex {
			set {
				// Clamps to the valid range: 5 with three targets gives 2, and a negative value or
				// an empty list gives 0.
				if (value < 0 || targets.Count == 0) {
					shiftIndex = 0;
				}
				else if (value >= targets.Count) {
					shiftIndex = targets.Count - 1;
				}
				else {
					shiftIndex = value;
				}
			}
		}
		
		/// <summary>call on ListView.MouseDown/Up</summary>
		/// <returns>Changed.</returns>
		public bool Click() {
			var keys = Forms.Control.ModifierKeys;
			// Clicking empty space clears the selection only when neither Ctrl nor Shift is held.
			if ((keys & Forms.Keys.Control) != 0) {
				return false;
			}
			if ((keys & Forms.Keys.Shift) != 0) {
				return false;
			}
			return DeselectAll();
		}

		/// <summary>call on ListView.MouseUp</summary>
		/// <returns>Changed.</returns>
		public bool Click(T target) {
			if (target == null) {
				return Click();
			}

			var keys = Forms.Control.ModifierKeys;
			bool shift = (keys & Forms.Keys.Shift) != 0;
			bool ctrl = (keys & Forms.Keys.Control) != 0;
			if (shift) {
				if (targets.Count == 0) {
					return false;
				}
				// Selects the inclusive range between the anchor and the clicked item without
				// moving the anchor: anchor 5 and a click on item 2 select items 2 to 5. With Ctrl
				// also held the range is added to the selection; otherwise it replaces it.
				int begin = shiftIndex;
				int end = targets.IndexOf(target);
				if (end < 0) {
					return false;
				}
				int a = Math.Min(begin, end);
				int b = Math.Max(begin, end);
				var list = new List<T>();
				for (int i = a; i <= b; ++i) {
					list.Add(targets[i]);
				}
				return Select(list, ctrl ? SelectType.Union : SelectType.None);
			}
			else if (ctrl) {
				// restore shiftIndex later if target == null (click vacant area)
				shiftIndex = targets.IndexOf(target);
				if (shiftIndex < 0) {
					shiftIndex = 0;
				}

				// Toggles the flag, then rebuilds the selection list from the flags in target
				// order.
				target.IsSelected = !target.IsSelected;
				return UpdateFromSelected();
			}
			else {
				shiftIndex = targets.IndexOf(target);
				if (shiftIndex < 0) {
					shiftIndex = 0;
				}
				// A plain click only moves the anchor and leaves the selection as it is.
				return false;
			}
		}
		
		public bool RClick(T target) {
			var keys = Forms.Control.ModifierKeys;
			if ((keys & Forms.Keys.Control) != 0) {
				return false;
			}
			if (target == null) {
				return DeselectAll();
			}
			// A selected item keeps the whole selection; an unselected item or empty space clears
			// it, and with Ctrl held nothing changes.
			if (target.IsSelected) {
				return false;
			}
			return DeselectAll();
		}
		
		public bool BeginDrag(T target) {
			if (target == null) {
				return false;
			}
			var keys = Forms.Control.ModifierKeys;
			bool shift = (keys & Forms.Keys.Shift) != 0;
			bool ctrl = (keys & Forms.Keys.Control) != 0;
			// Shift acts as a range click whatever the item's state; otherwise an already selected
			// item leaves the selection unchanged, Ctrl toggles the item, and no modifier selects
			// only it.
			if (shift) {
				return Click(target);
			}
			if (target.IsSelected) {
				return false;
			}
			if (ctrl) {
				return Click(target);
			}
			var list = new List<T>();
			list.Add(target);
			return Select(list);
		}

		public void BeginDragSelect() {
			var keys = Forms.Control.ModifierKeys;
			if ((keys & Forms.Keys.Control) != 0) {
				StoreBegin(SelectType.Invert);
			}
			else if ((keys & Forms.Keys.Shift) != 0) {
				StoreBegin(SelectType.Union);
			}
			else {
				// Without modifiers the selection is cleared before the snapshot, so the drag
				// starts from nothing; Ctrl inverts and Shift adds, both relative to the selection
				// at the start.
				DeselectAll();
				StoreBegin(SelectType.None);
			}
		}
		
		public bool DragSelect(List<T> targets) {
			// The argument holds the items inside the rectangle; each call starts again from the
			// snapshot, so items that leave the rectangle return to their state at the start of
			// the drag.
			return SelectImpl(targets, selectionBegin, selectTypeBegin);
		}
		
		public void EndDragSelect(T target) {
			// The anchor moves to the given item only when it is among the targets.
			int fit = targets.IndexOf(target);
			if (fit >= 0) {
				shiftIndex = fit;
			}
			selectionBegin.Clear();
		}
		
		//--------------------------------------
		// Select: independent

		public bool Select(List<T> targets) {
			// Replaces the selection outright; an equal list returns false with no event.
			if (CollUtil.Equals(selection, targets)) {
				return false;
			}
			Copy(selection, targets);
			SetSelected(this.targets, false);
			SetSelected(selection, true);
			OnSelectionChanged(EventArgs.Empty);
			return true;
		}

		public bool Select(List<T> targets, SelectType type) {
			return SelectImpl(targets, selection, type);
		}

		//--------------------------------------
		// private implementation

		protected void OnSelectionChanged(EventArgs e) {
			dirty = true;
			if (SelectionChanged != null) {
				SelectionChanged(this, e);
			}
		}

		protected bool SelectImpl(
			List<T> targets, List<T> selectionBegin, SelectType type)
		{
			if (type == SelectType.None) {
				return Select(targets);
			}
			// All flags are cleared and the base list restored before the given items are inverted
			// or added, so the result depends only on the base list and these items.
			SetSelected(this.targets, false);
			SetSelected(selectionBegin, true);
			switch (type) {
			case SelectType.Invert:
				InvertSelected(targets);
				break;
			case SelectType.Union:
				SetSelected(targets, true);
				break;
			default:
				return false;
			}
			return UpdateFromSelected();
		}

		protected void RemoveInvalids(List<T> targets, List<T> valids) {
			// The index advances only when nothing was removed, so the element that slides into
			// the current slot is still checked.
			for (int i = 0; i < targets.Count; ) {
				if (!valids.Contains(targets[i])) {
					targets.RemoveAt(i);
				}
				else {
					++i;
				}
			}
		}
		
		protected void Copy(List<T> dst, List<T> src) {
			dst.Clear();
			foreach (var e in src) {
				dst.Add(e);
			}
		}

		protected List<T> FromSelected(List<T> targets) {
			var sel = new List<T>();
			foreach (var e in targets) {
				if (e.IsSelected) {
					sel.Add(e);
				}
			}
			return sel;
		}
		
		protected bool UpdateFromSelected() {
			List<T> sel = FromSelected(targets);
			if (CollUtil.Equals(selection, sel)) {
				return false;
			}
			Copy(selection, sel);
			OnSelectionChanged(EventArgs.Empty);
			return true;
		}

		protected bool IsSelectedAll_(List<T> targets, bool selected) {
			foreach (var e in targets) {
				if (e.IsSelected != selected) {
					return false;
				}
			}
			return true;
		}
		
		protected void SetSelected(List<T> targets, bool selected) {
			foreach (var e in targets) {
				e.IsSelected = selected;
			}
		}
		
		protected void InvertSelected(List<T> targets) {
			foreach (var e in targets) {
				e.IsSelected = !e.IsSelected;
			}
		}

		/// <summary>
		/// Calls to this method are dropped unless SELECTION_LOG is defined.
		/// </summary>
		[Conditional("SELECTION_LOG")]
		void SelectionLog() {
			Log.Puts(DebugUtil.CallStackLine(7));
			Log.Puts(string.Format("{0} {{", shiftIndex));
			if (this.selection == null) {
				Log.Puts("  null");
			}
			else {
				foreach (var e in this.selection) {
					Log.Puts("  " + e.ToString());
				}
			}
			Log.Puts("}");
		}

		/// <summary>
		/// Calls to this method are dropped unless CHECK_CONSISTENCY is defined.
		/// </summary>
		[Conditional("CHECK_CONSISTENCY")]
		void CheckConsistency() {
			if (targets == null) {
				return;
			}
			if (this.selection != null) {
				foreach (var e in this.selection) {
					// dummy access
				}
			}
			if (selectionBegin != null) {
				foreach (var e in selectionBegin) {
					// dummy access
				}
			}
			int selectedCount = 0;
			foreach (var e in targets) {
				if (e.IsSelected) {
					++selectedCount;
				}
			}
			_ = selection.Count;
			_ = shiftIndex;
			if (shiftIndex != 0) {
				_ = shiftIndex;
				_ = targets.Count;
			}
		}
	}
}
