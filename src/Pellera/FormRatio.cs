using System;
using System.Drawing;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	/// <summary>
	/// A custom frame ratio typed as width and height. The ratio applies live through RatioChanged;
	/// the owner keeps the width and height when the dialog closes.
	/// </summary>
	public partial class FormRatio : Form
	{
		public event EventHandler RatioChanged;

		public double Ratio = 1;
		public double RatioWidth = 1;
		public double RatioHeight = 1;

		// The frame and point of the click that opened the dialog.
		public int? TargetIndex;
		public Point? ClickPoint;

		public FormRatio()
		{
			InitializeComponent();
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));
		}

		/// <summary>
		/// The ratio is width / height; sizes that are not positive are ignored. RatioChanged is
		/// raised only when the ratio changes.
		/// </summary>
		public void SetRatio(double width, double height)
		{
			if (width <= 0 || height <= 0) return;
			RatioWidth = width;
			RatioHeight = height;
			if (Util.CompareSet(ref Ratio, width / height) && RatioChanged != null) {
				RatioChanged(this, EventArgs.Empty);
			}
		}

		public void Show(Control control)
		{
			// Paired with the Decrement in OnClosed.
			ModelessCounter.Get.Increment();
			Rectangle rc = control.RectangleToScreen(control.ClientRectangle);
			Location = SizeUtil.Centering(rc, Size);
			base.Show(control);
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			ModelessCounter.Get.Decrement();
		}

		private void FormRatio_Shown(object sender, EventArgs e)
		{
			textBoxWidth.Text = RatioWidth.ToString();
			textBoxHeight.Text = RatioHeight.ToString();
		}

		// Waits until both boxes hold a number.
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			double width, height;
			if (!Double.TryParse(textBoxWidth.Text, out width)) return;
			if (!Double.TryParse(textBoxHeight.Text, out height)) return;
			SetRatio(width, height);
		}
	}
}
