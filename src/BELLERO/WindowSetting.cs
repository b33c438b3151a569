using System.Drawing;

namespace BELLERO {
	/// <summary>
	/// The window state FullscreenManager saves and restores; Pellera's Settings provides it.
	/// </summary>
	public interface WindowSetting {
		bool IsFullscreen { get; set; }
		bool IsMaximized { get; set; }
		Rectangle NormalBounds { get; set; }
	}
}
