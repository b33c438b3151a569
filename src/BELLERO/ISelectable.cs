namespace BELLERO {
	/// <summary>
	/// An item SelectManager can select; the flag lives on the item itself.
	/// </summary>
	public interface ISelectable {
		bool IsSelected { get; set; }
	}
}
