using System.Collections.Generic;

namespace Pellera
{
	/// <summary>
	/// One row of frames kept by FrameCache, in left-to-right order.
	/// </summary>
	class FrameLine
	{
		public List<Frame> Frames = new List<Frame>();
	}
}
