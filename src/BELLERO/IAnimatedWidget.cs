namespace BELLERO {
	/// <summary>
	/// Something drawn that changes over time.
	/// </summary>
	public interface IAnimatedWidget {
		/// <summary>
		/// Advances to tick with the cursor at pt; true when it needs to be redrawn.
		/// </summary>
		bool Tick(long tick, System.Drawing.Point pt);
	}
}
