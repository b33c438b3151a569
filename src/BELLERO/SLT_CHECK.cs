namespace BELLERO {
	/// <summary>
	/// How ShellListTask.Check classes a child of the folder.
	/// </summary>
	public enum SLT_CHECK {
		NON_TARGET,
		FILE,
		FOLDER,
	}
}
