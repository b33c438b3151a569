using System.Windows.Forms;

namespace BELLERO {
	/// <summary>
	/// A mouse button of a drag, as read from DragEventArgs.KeyState.
	/// </summary>
	public enum DragMouseButton {
		None,
		L,
		R,
		M,
	}

	/// <summary>
	/// Reads DragEventArgs.KeyState: 1 left, 2 right, 4 Shift, 8 Ctrl, 16 middle button, 32 Alt.
	/// </summary>
	public static class DragUtil {
		const int LBUTTON = 1, RBUTTON = 2, SHIFT = 4, CTRL = 8, MBUTTON = 16, ALT = 32;

		/// <summary>
		/// The button held, or None when no button or more than one is held.
		/// </summary>
		public static DragMouseButton SingleMouseButton(int keyState) {
			switch (keyState & (LBUTTON | RBUTTON | MBUTTON)) {
			case LBUTTON: return DragMouseButton.L;
			case RBUTTON: return DragMouseButton.R;
			case MBUTTON: return DragMouseButton.M;
			}
			return DragMouseButton.None;
		}

		/// <summary>
		/// The keys that make a drop a shortcut, as in Explorer: Ctrl+Shift, or Alt.
		/// </summary>
		public static bool IsKeyStateLink(int keyState) {
			return (keyState & (SHIFT | CTRL)) == (SHIFT | CTRL) || (keyState & ALT) != 0;
		}

		public static bool IsLink(DragDropEffects effect) {
			return (effect & DragDropEffects.Link) != 0;
		}
	}
}
