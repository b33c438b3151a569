using System;
using System.Drawing;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	/// <summary>
	/// Red, green and blue balance of the ColorBalance effect: each value is a power of two applied
	/// to its channel, kept within -1..1 (half to double). The changes apply live through Changed.
	/// </summary>
	public partial class FormColorBalance : Form
	{
		public event EventHandler Changed;

		public double ColorBalanceR = Default.ColorBalanceR;
		public double ColorBalanceG = Default.ColorBalanceG;
		public double ColorBalanceB = Default.ColorBalanceB;

		private string[] balances = { "-1.0", "-0.5", "0", "0.5", "1.0" };
		private ComboBox[] comboBoxes;
		private TrackBar[] trackBars;

		public FormColorBalance()
		{
			InitializeComponent();
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));
			comboBoxes = new ComboBox[] { comboBoxR, comboBoxG, comboBoxB };
			trackBars = new TrackBar[] { trackBarR, trackBarG, trackBarB };
		}

		// Channel 0, 1, 2 is red, green, blue.
		private double GetBalance(int channel)
		{
			return channel == 0 ? ColorBalanceR : channel == 1 ? ColorBalanceG : ColorBalanceB;
		}

		/// <summary>
		/// The value is bounded to -1..1; Changed is raised only on a real change.
		/// </summary>
		public void SetBalance(int channel, double value)
		{
			value = Math.Max(-1.0, Math.Min(1.0, value));
			bool changed =
				channel == 0 ? Util.CompareSet(ref ColorBalanceR, value) :
				channel == 1 ? Util.CompareSet(ref ColorBalanceG, value) :
				Util.CompareSet(ref ColorBalanceB, value);
			if (changed && Changed != null) Changed(this, EventArgs.Empty);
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

		private void FormColorBalance_Shown(object sender, EventArgs e)
		{
			for (int i = 0; i < 3; i++) {
				FormUtil.AddValues<string>(comboBoxes[i], balances);
				comboBoxes[i].Text = GetBalance(i).ToString();
				FormUtil.SetTrackbarValue(trackBars[i], NoUtil.RoundD(GetBalance(i), 1));
			}
		}

		// Text that does not parse is ignored and the value kept.
		private void comboBox_TextChanged(object sender, EventArgs e)
		{
			int i = Array.IndexOf(comboBoxes, sender);
			double value;
			if (i < 0 || !Double.TryParse(comboBoxes[i].Text, out value)) return;
			SetBalance(i, value);
			FormUtil.SetTrackbarValue(trackBars[i], NoUtil.RoundD(GetBalance(i), 1));
		}

		// The track bars run in tenths.
		private void trackBar_Scroll(object sender, EventArgs e)
		{
			int i = Array.IndexOf(trackBars, sender);
			SetBalance(i, trackBars[i].Value / 10.0);
			comboBoxes[i].Text = GetBalance(i).ToString();
		}
	}
}
