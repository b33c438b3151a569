/*
 * Sends the edit commands cut, copy, delete, paste and paste link to an IEditable view. The Can*
 * checks answer false for a null view and otherwise ask the view. ProcessCmdKey maps shortcuts to
 * the same view methods, so a caller can try it first and fall back to normal key handling when it
 * returns false.
 */
using BELLERO;
using Keys = System.Windows.Forms.Keys;

namespace BELLERO {
	public class EditableUtil {
		
		public delegate bool CanCommand(IEditable view);
		public delegate void Command(IEditable view);
	
		public static void Cut(IEditable view) {
			view.Cut();
		}

		public static void Copy(IEditable view) {
			view.Copy();
		}

		public static void Delete(IEditable view) {
			view.Delete();
		}

		public static void Paste(IEditable view) {
			view.Paste();
		}

		public static void PasteLink(IEditable view) {
			view.PasteLink();
		}

		public static bool CanCut(IEditable view) {
			if(view == null) return false;
			return view.CanCut();
		}

		public static bool CanCopy(IEditable view) {
			if(view == null) return false;
			return view.CanCopy();
		}

		public static bool CanDelete(IEditable view) {
			if(view == null) return false;
			return view.CanDelete();
		}

		public static bool CanPaste(IEditable view) {
			if(view == null) return false;
			return view.CanPaste();
		}

		public static bool CanPasteLink(IEditable view) {
			if(view == null) return false;
			return view.CanPasteLink();
		}
		
		/// <summary>
		/// Splits keyData into key code and modifiers and matches only exact modifier sets: Ctrl+C
		/// or Ctrl+Insert copies, Ctrl+V and Shift+Insert paste, Ctrl+X and Shift+Delete cut, and
		/// plain Delete deletes. Ctrl+Shift+C matches no branch and returns false.
		/// </summary>
		public static bool ProcessCmdKey(
			IEditable view,
			Keys keyData
		){
			var code = (keyData & Keys.KeyCode);
			var modifier = (keyData & Keys.Modifiers);

			if(modifier == Keys.Control) {
				switch(code) {
					case Keys.C: case Keys.Insert : view.Copy();return true;
					case Keys.V: view.Paste();return true;
					case Keys.X: view.Cut();return true;
				}
			}
			else if(modifier == Keys.Shift) {
				switch(code) {
					case Keys.Insert: view.Paste();return true;
					case Keys.Delete: view.Cut();return true;
				}
			}
			else if(modifier == 0) {
				if(code == Keys.Delete) {
					view.Delete();return true;
				}
			}

			return false;
		}
	}
}
