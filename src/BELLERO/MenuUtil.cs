/*
 * Helpers for WinForms ToolStrip menus. They walk up from an item to the drop-down or strip at its
 * root, test whether any drop-down of a menu bar is open, and build radio-style item arrays whose
 * Tag holds a value index. They also insert items at a position, wire Click handlers, and check
 * items by index or by Tag.
 */
namespace BELLERO {
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Windows.Forms;

	public static class MenuUtil {
		public static ToolStripDropDown TopLevelDropDown(ToolStripMenuItem item) {
			// Climbs through parent menu items as long as the parent has a drop-down, and returns
			// the drop-down of the highest one. For a top-level item this is its own DropDown.
			ToolStripMenuItem pitem = item.OwnerItem as ToolStripMenuItem;
			if(pitem == null || pitem.DropDown == null) {
				return item.DropDown;
			}

			return TopLevelDropDown(pitem);
		}

		public static void Close(ToolStripMenuItem item) {
			ToolStripDropDown dd = TopLevelDropDown(item);
			if(dd != null) {
				dd.Close();
			}
		}

		/// <summary>
		/// A drop-down owned by an item is followed up through that item. The recursion stops at a
		/// strip with no owning item.
		/// </summary>
		public static ToolStrip TopLevelMenu(ToolStrip item) {
			ToolStripDropDown down = item as ToolStripDropDown;
			if(down != null && down.OwnerItem != null) {
				return TopLevelMenu(down.OwnerItem);
			}
			return item;
		}

		/// <summary>
		/// Prefers the strip that hosts the item and falls back to the owning item. Null means the
		/// item is attached to neither.
		/// </summary>
		public static ToolStrip TopLevelMenu(ToolStripItem item) {
			if(item.Owner != null) {
				return TopLevelMenu(item.Owner);
			} else if(item.OwnerItem != null) {
				return TopLevelMenu(item.OwnerItem);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Only the bar's direct ToolStripMenuItems are checked. The result is true as soon as one
		/// of their drop-downs is visible.
		/// </summary>
		public static bool AvoidAutoHide(MenuStrip menu) {
			if(menu == null) {
				return false;
			}

			for(int i=0; i < menu.Items.Count; i++) {
				ToolStripMenuItem item = menu.Items[i] as ToolStripMenuItem;
				if(item != null) {
					if(MenuUtil.AvoidAutoHide(item)) {
						return true;
					}
				}
			}
			return false;
		}

		public static bool AvoidAutoHide(ToolStripDropDownItem menu) {
			if(menu == null) {
				return false;
			}

			return MenuUtil.AvoidAutoHide(menu.DropDown);
		}

		public static bool AvoidAutoHide(this ToolStripDropDown menu) {
			if(menu == null) {
				return false;
			}

			return menu.Visible;
		}

		public static ToolStripRadioButtonMenuItem[] CreateToolStripRadioButtonMenuItems(int w, int h,
			string[] texts)
		{
			int ec = texts.Length;
			ToolStripRadioButtonMenuItem[] items =
				new ToolStripRadioButtonMenuItem[ec];

			for(int i = 0; i < ec; i++) {
				items[i] = new ToolStripRadioButtonMenuItem();
				items[i].CheckOnClick = false;
				items[i].Size = new System.Drawing.Size(w, h);
				items[i].Text = texts[i];
				// Tag holds the item's index in texts, so a shared Click handler can read which
				// value was picked.
				items[i].Tag = i;
			}

			return items;
		}

		public static ToolStripItem[] CreateRadioButtonMenuItemsEx(int w, int h, string[] texts) {
			int ec = texts.Length;
			ToolStripItem[] items = new ToolStripItem[ec];

			// ri counts only real items, so separators don't shift the values. For example, texts
			// {"A", "", "B"} give Tags 0 and 1 with a separator between them.
			int ri = 0;	// index for value

			for(int i = 0; i < ec; i++) {
				if(String.IsNullOrEmpty(texts[i])) {
					ToolStripSeparator sep = new ToolStripSeparator();
					items[i] = sep;
				} else {
					ToolStripRadioButtonMenuItem m = new ToolStripRadioButtonMenuItem();
					m.CheckOnClick = false;
					m.Size = new System.Drawing.Size(w, h);
					m.Text = texts[i];
					m.Tag = ri;
					items[i] = m;

					ri++;
				}
			}

			return items;
		}

		/// <summary>
		/// With itemAfter null, the items are appended. Otherwise they are inserted at itemAfter's
		/// current index, so they end up ahead of it.
		/// </summary>
		public static void InsertMenuItems(ToolStripDropDown menu, ToolStripItem itemAfter,
			IEnumerable<ToolStripItem> items)
		{
			int i;
			if(itemAfter == null) {
				i = menu.Items.Count;
			} else {
				i = menu.Items.IndexOf(itemAfter);
			}

			foreach(ToolStripItem item in items) {
				menu.Items.Insert(i, item);
				// Advancing i keeps the inserted items in their given order instead of reversing
				// them.
				i++;
			}
		}

		public static void MenuItems_Click(this IEnumerable<ToolStripItem> items, EventHandler handler) {
			foreach(ToolStripItem item in items) {
				item.Click += handler;
			}
		}

		public static void MenuItems_Check(IList<ToolStripRadioButtonMenuItem> items, int index) {
			// Out-of-range indexes are ignored, and no other item is unchecked here.
			if(index >= 0 && index < items.Count) {
				items[index].Checked = true;
			}
		}

		/// <summary>
		/// Checks the items whose Tag equals tag and unchecks the rest.
		/// </summary>
		public static void MenuItems_CheckTag<T>(this IList<ToolStripRadioButtonMenuItem> items, T tag) {
			foreach(ToolStripRadioButtonMenuItem item in items) {
				// object.Equals compares the boxed values, so an int tag matches the int indexes
				// set by the creators above. A tag of another numeric type, such as long, does not
				// match.
				item.Checked = Equals(item.Tag, tag);
			}
		}

		/// <summary>
		/// MenuItems_CheckTag over a mixed list, such as one from CreateRadioButtonMenuItemsEx;
		/// separators and other items are skipped.
		/// </summary>
		public static void MenuItems_CheckTagEx<T>(this ToolStripItem[] items, T tag) {
			foreach(ToolStripItem item in items) {
				ToolStripRadioButtonMenuItem m = item as ToolStripRadioButtonMenuItem;
				if(m != null) {
					m.Checked = Equals(m.Tag, tag);
				}
			}
		}

		public static void SetKeyboardActive(this MenuStrip menu, bool active) {
			Type t = typeof(MenuStrip);
			// KeyboardActive is a non-public MenuStrip property, so it is reached through
			// reflection.
			PropertyInfo pi = t.GetProperty("KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic);
			pi.SetValue(menu, active, null);
		}
	}
}
