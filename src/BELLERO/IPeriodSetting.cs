namespace BELLERO {
	/// <summary>
	/// The stored stamps PeriodManager reads and writes: M0/M1 hold the start, M2/M3 the last run.
	/// </summary>
	public interface IPeriodSetting {
		string M0 { get; set; }
		string M1 { get; set; }
		string M2 { get; set; }
		string M3 { get; set; }
	}
}
