/*
 * A single shared navigation history of NaviItem entries, layered over BELLERO.NavigateHistory and
 * exposing a Changed event. Callers either replace the current entry with Update or append one
 * with Push, and use the fire flag to choose whether listeners are told. Forward and Back move
 * within the history without raising Changed, so callers must fire it themselves when needed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace Pellera {

	class NaviHistory {
		static NaviHistory singleton = new NaviHistory();
		public static NaviHistory Get {
			get {
				return singleton;
			}
		}

        protected BELLERO.NavigateHistory<NaviItem> Items;

		//+++++++++++++++++++++++++++++++
		// イベント
		//+++++++++++++++++++++++++++++++

        EventHandler changedHandler;
        public event EventHandler Changed {
            add { changedHandler += value; }
            remove { changedHandler -= value; }
        }

		public NaviHistory()
		{
			Items = new BELLERO.NavigateHistory<NaviItem>();
		}

		public void UpdateNow(bool fire)
		{
			Update(NaviItem.FromNow(), fire);
		}

		public void Update(NaviItem item, bool fire)
		{
			// A null item is dropped without touching the history or firing the event.
			if(item == null) return;
			// Replacement is refused, silently and without an event, unless the history reports
			// IsNow.
			if(Items.IsNow == false) return;
			Items.Now = item;
			if (fire) { FireChanged(); }
		}

		public void PushNow(bool fire)
		{
			Push(NaviItem.FromNow(), fire);
		}

		public void Push(NaviItem item, bool fire)
		{
			if(item == null) return;
			Items.Push(item);
			if (fire) { FireChanged(); }
		}

		public void FireChanged()
		{
            if (changedHandler == null) { return; }
            changedHandler(this, EventArgs.Empty);
		}

		public bool CanForward
		{
			get {
                return Items.CanForward;
			}
		}

		public void Forward()
		{
            Items.Forward();
		}

		public bool CanBack
		{
			get {
                return Items.CanBack;
			}
		}

		public void Back()
		{
            Items.Back();
		}

		public NaviItem Now
		{
			get {
                return Items.Now;
			}
		}

		/// <summary>
		/// Because of the Conditional attribute, every call is removed unless CHANGE_LOG is
		/// defined. The dump lists each entry with an arrow at Pos, a star for Favorite and a
		/// question mark for Undefined, followed by EntryPath in brackets and the reversed path.
		/// </summary>
		[Conditional("CHANGE_LOG")]
		protected void ChangePuts()
		{
			StringBuilder a = new StringBuilder();
			BELLERO.DebugUtil.AppendCallStack(a, 1, 8, " - ");
			a.Append("{\n");

            for (int i = 0; i < Items.Count; i++)
            {
                string path = BELLERO.DebugUtil.ReversedPath(Items[i].Path);
                a.Append(i == Items.Pos ? "→" : "　");
                a.Append(" ");
                if (Items[i].SideView == SideView.Favorite)
                {
                    a.Append("☆");
                }
                else if (Items[i].SideView == SideView.Undefined)
                {
                    a.Append("？");
                }
                a.Append("[" + Items[i].EntryPath + "]");
                a.Append(path);
                a.Append("\n");
			}
			BELLERO.Log.Puts(a.ToString());
		}

	}

}
