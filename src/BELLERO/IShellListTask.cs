namespace BELLERO {
	/// <summary>
	/// Marks a task that lists the children of a shell folder.
	/// </summary>
	public interface IShellListTask {
	}
}
