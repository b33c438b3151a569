using System;

namespace BELLERO {
	/// <summary>タスクの一時停止と再開</summary>
	/// @code
	/// using (TaskPauser pauser = new TaskPauser(pausableTask)) {
	///   // 一時停止中
	/// } // ここで再開
	/// @endcode
	/// @attention using()で宣言してください
	internal class TaskPauser : IDisposable {
		private IPauseTask client;
		private bool disposed;

		/// <summary>タスクを一時停止する</summary>
		public TaskPauser(IPauseTask client) {
			this.client = client;
			disposed = false;
			// The pause happens inside the constructor, so the task is already paused when the
			// using block begins.
			client.PauseTask();
		}

		/// <summary>再開</summary>
		public void Dispose() {
			// The flag makes a second Dispose harmless, so ResumeTask is called at most once for
			// each pause.
			if (disposed) return;
			disposed = true;
			client.ResumeTask();
		}
	}
}
