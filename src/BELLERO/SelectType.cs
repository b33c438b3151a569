namespace BELLERO {
	/// <summary>
	/// How SelectManager combines a list with the starting selection.
	/// </summary>
	public enum SelectType {
		/// <summary>The list replaces the selection.</summary>
		None,
		/// <summary>The list is added to the selection.</summary>
		Union,
		/// <summary>Each item of the list flips its selected state.</summary>
		Invert,
	}
}
