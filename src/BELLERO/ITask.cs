namespace BELLERO {
	/// <summary>
	/// A unit of work that ThreadPool and WorkerPool run; Task is the usual implementation.
	/// </summary>
	public interface ITask {
		void Exec();
		bool IsCompleted { get; }
		/// <summary>
		/// Asks a running Exec to stop; it may return before the task has stopped.
		/// </summary>
		void Terminate();
	}
}
