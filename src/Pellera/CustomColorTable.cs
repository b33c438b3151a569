/*
 * Menu strip colour table whose gradient starts and ends on the system Control colour, so the menu
 * strip background is flat.
 */
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	// 指定パレットを使用する
	class CustomColorTable : ProfessionalColorTable
	{
		public override System.Drawing.Color MenuStripGradientBegin { get { return System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control); } }
		public override System.Drawing.Color MenuStripGradientEnd   { get { return System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control); } }
	}
}
