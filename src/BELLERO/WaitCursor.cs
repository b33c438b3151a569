using System;
using System.Windows.Forms;

namespace BELLERO {
	/// <summary>
	/// Shows the wait cursor over a control until disposed, then puts its cursor back.
	/// </summary>
	public class WaitCursor : IDisposable {
		Control control;
		Cursor cursor;

		public WaitCursor(Control c) {
			control = c;
			cursor = c.Cursor;
			c.Cursor = Cursors.WaitCursor;
		}

		public void Dispose() {
			if (control == null) {
				return;
			}
			control.Cursor = cursor;
			control = null;
		}
	}
}
