using System;
using System.Drawing;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	/// <summary>
	/// The input levels that the Level effect stretches to the full range. The changes apply live
	/// through Changed.
	/// </summary>
	public partial class FormLevel : Form
	{
		public event EventHandler Changed;

		public int LevelMin = Default.LevelMin;
		public int LevelMax = Default.LevelMax;

		private int[] levels = { 0, 16, 32, 64, 96, 128, 160, 192, 224, 235, 255 };

		public FormLevel()
		{
			InitializeComponent();
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));
		}

		/// <summary>
		/// Bounded as Settings.LoadSettings bounds them: min within 0..255, max within min..255, so a
		/// min above max pushes max up. Changed is raised only on a real change.
		/// </summary>
		public void SetLevel(int min, int max)
		{
			Util.Bound(ref min, 0, 255);
			Util.Bound(ref max, min, 255);
			if (min == LevelMin && max == LevelMax) return;
			LevelMin = min;
			LevelMax = max;
			if (Changed != null) Changed(this, EventArgs.Empty);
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

		// The box being typed in keeps its text; the other controls follow the bounded values.
		private void ShowMin()
		{
			FormUtil.SetTrackbarValue(trackBarMin, LevelMin);
			comboBoxMin.Text = LevelMin.ToString();
		}

		private void ShowMax()
		{
			FormUtil.SetTrackbarValue(trackBarMax, LevelMax);
			comboBoxMax.Text = LevelMax.ToString();
		}

		private void FormLevel_Shown(object sender, EventArgs e)
		{
			FormUtil.AddValues<int>(comboBoxMin, levels);
			FormUtil.AddValues<int>(comboBoxMax, levels);
			ShowMin();
			ShowMax();
		}

		private void comboBoxMin_TextChanged(object sender, EventArgs e)
		{
			int value;
			if (!Int32.TryParse(comboBoxMin.Text, out value)) return;
			SetLevel(value, LevelMax);
			FormUtil.SetTrackbarValue(trackBarMin, LevelMin);
			ShowMax();
		}

		private void comboBoxMax_TextChanged(object sender, EventArgs e)
		{
			int value;
			if (!Int32.TryParse(comboBoxMax.Text, out value)) return;
			SetLevel(LevelMin, value);
			FormUtil.SetTrackbarValue(trackBarMax, LevelMax);
		}

		private void trackBarMin_Scroll(object sender, EventArgs e)
		{
			SetLevel(trackBarMin.Value, LevelMax);
			ShowMin();
			ShowMax();
		}

		private void trackBarMax_Scroll(object sender, EventArgs e)
		{
			SetLevel(LevelMin, trackBarMax.Value);
			ShowMax();
		}
	}
}
