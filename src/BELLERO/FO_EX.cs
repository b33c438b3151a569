namespace BELLERO {
	/// <summary>
	/// SHFileOperatorEx's operations: the shell's FO codes plus LINK, which the shell lacks.
	/// </summary>
	public enum FO_EX : uint {
		MOVE = (uint)FO.MOVE,
		COPY = (uint)FO.COPY,
		LINK = 0x0100,
	}
}
