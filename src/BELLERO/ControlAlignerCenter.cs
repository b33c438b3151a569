/*
 * Centres one control on a given x and lines up two ControlAligner groups against its left and
 * right edges, each one margin away.
 */
namespace BELLERO {
	using System.Windows.Forms;

	public class ControlAlignerCenter {
		public Control Center;
		public ControlAligner Lefts;
		public ControlAligner Rights;

		public ControlAlignerCenter(Control center, Control[] lefts, Control[] rights, int margin) {
			this.Center = center;
			this.Lefts = new ControlAligner(lefts, margin);
			this.Rights = new ControlAligner(rights, margin);
		}

		public void AlignHorizontal(int center) {
			if(this.Center == null) {
				return;
			}

			// Example: center 200 and width 80 give Left 160, so the left group is aligned to 160
			// minus the margin.
			this.Center.Left = center - this.Center.Width / 2;
			this.Lefts.AlignRight(this.Center.Left - this.Lefts.Margin);
			this.Rights.AlignLeft(this.Center.Right + this.Rights.Margin);
		}
	}
}
