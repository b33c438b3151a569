namespace BELLERO {
	/// <summary>
	/// A view that takes the clipboard and delete commands; EditableUtil dispatches to it.
	/// </summary>
	public interface IEditable {
		bool CanCut();
		bool CanCopy();
		bool CanDelete();
		bool CanPaste();
		bool CanPasteLink();
		void Cut();
		void Copy();
		void Delete();
		void Paste();
		void PasteLink();
	}
}
