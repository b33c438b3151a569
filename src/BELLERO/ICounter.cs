namespace BELLERO {
	/// <summary>
	/// What ReferenceCounter counts on.
	/// </summary>
	public interface ICounter {
		void Increment();
		void Decrement();
	}
}
