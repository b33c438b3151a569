/*
 * Edits three spotlight values: radius, minimum and power. Each value has a track bar paired with
 * a combo box. The Set methods store a value and raise Changed only when it differs, so each real
 * change is reported once. Moving either control of a pair updates the other. When the form is
 * shown, both controls take the current field values and the combo boxes get their preset lists.
 * Show increments ModelessCounter and OnClosed decrements it, which brackets the form's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;

// ☆☆

namespace Pellera {
	// -------- FormSpotlight

	public class FormSpotlight : Form {
		/// <summary>
		/// Raised by SetRadius, SetMin and SetPower, only when the value actually changes.
		/// </summary>
		public event EventHandler Changed = null;

		public int SpotlightRadius = 300;
		public int SpotlightMin = 50;
		public int SpotlightPower = 7;

		// ========

		int[] radiuss = { 50, 100, 200, 300, 400, 500, 600, 700, 800 };
		int[] powers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		List<int> mins = new List<int>();

		public FormSpotlight() {
			InitializeComponent();
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));
			// Adds 0, 10, …, 250, which is 26 entries.
			for (int min = 0; min <= 250; min += 10) {
				mins.Add(min);
			}
		}

		public void SetRadius(int value) {
			// This equality check stops echo events: a track bar scroll sets the combo text, whose
			// TextChanged calls SetRadius again with the same value.
			if (value == SpotlightRadius) {
				return;
			}

			SpotlightRadius = value;
			if (Changed != null) {
				Changed(this, EventArgs.Empty);
			}
		}

		public void SetMin(int value) {
			if (value == SpotlightMin) {
				return;
			}

			SpotlightMin = value;
			if (Changed != null) {
				Changed(this, EventArgs.Empty);
			}
		}

		public void SetPower(int value) {
			if (value == SpotlightPower) {
				return;
			}

			SpotlightPower = value;
			if (Changed != null) {
				Changed(this, EventArgs.Empty);
			}
		}

		public void Show(Control control) {
			// Incremented before showing; OnClosed makes the matching Decrement.
			ModelessCounter.Get.Increment();
			Rectangle rc = control.RectangleToScreen(control.ClientRectangle);
			Location = SizeUtil.Centering(rc, Size);
			base.Show(control);
		}

		// -------- event

		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			ModelessCounter.Get.Decrement();
		}

		private void FormSpotlight_Shown(object sender, EventArgs e) {
			int radius = SpotlightRadius;
			FormUtil.SetTrackbarValue(trackBarRadius, radius);
			// Setting the text fires TextChanged, which calls SetRadius with the unchanged value,
			// so no Changed event is raised.
			comboBoxRadius.Text = NoUtil.FormatNo(radius);
			FormUtil.AddValues<int>(comboBoxRadius, radiuss);

			int min = SpotlightMin;
			FormUtil.SetTrackbarValue(trackBarMin, min);
			comboBoxMin.Text = NoUtil.FormatNo(min);
			FormUtil.AddValues<int>(comboBoxMin, mins);

			int power = SpotlightPower;
			FormUtil.SetTrackbarValue(trackBarPower, power);
			comboBoxPower.Text = NoUtil.FormatNo(power);
			FormUtil.AddValues<int>(comboBoxPower, powers);
		}

		private void comboBoxRadius_TextChanged(object sender, EventArgs e) {
			var box = sender as ComboBox;
			try {
				// Parse throws on empty or non-numeric text while the user types; the catch
				// ignores it and keeps the last value.
				int value = Int32.Parse(box.Text);
				SetRadius(value);
				FormUtil.SetTrackbarValue(trackBarRadius, value);

			} catch {
				;
			}
		}

		private void trackBarRadius_Scroll(object sender, EventArgs e) {
			var trackBar = sender as TrackBar;
			int value = trackBar.Value;
			SetRadius(value);
			// Updating the combo text fires its TextChanged, which parses the same value and ends
			// at the equality check in SetRadius.
			comboBoxRadius.Text = NoUtil.FormatNo(value);
		}

		private void comboBoxMin_TextChanged(object sender, EventArgs e) {
			var box = sender as ComboBox;
			try {
				// As with radius, unparsable text is ignored.
				int value = Int32.Parse(box.Text);
				SetMin(value);
				FormUtil.SetTrackbarValue(trackBarMin, value);

			} catch {
				;
			}
		}

		private void trackBarMin_Scroll(object sender, EventArgs e) {
			var trackBar = sender as TrackBar;
			int value = trackBar.Value;
			SetMin(value);
			// The echo through comboBoxMin_TextChanged stops at the equality check in SetMin.
			comboBoxMin.Text = NoUtil.FormatNo(value);
		}

		private void comboBoxPower_TextChanged(object sender, EventArgs e) {
			var box = sender as ComboBox;
			try {
				// As with radius, unparsable text is ignored.
				int value = Int32.Parse(box.Text);
				SetPower(value);
				FormUtil.SetTrackbarValue(trackBarPower, value);

			} catch {
				;
			}
		}

		private void trackBarPower_Scroll(object sender, EventArgs e) {
			var trackBar = sender as TrackBar;
			int value = trackBar.Value;
			SetPower(value);
			// The echo through comboBoxPower_TextChanged stops at the equality check in SetPower.
			comboBoxPower.Text = NoUtil.FormatNo(value);
		}

		// -------- override

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// -------- component

		private System.ComponentModel.IContainer components;
		private TrackBar trackBarRadius;
		private ComboBox comboBoxRadius;
		private Label label2;
		private TrackBar trackBarPower;
		private ComboBox comboBoxPower;
		private Label label1;
		private TrackBar trackBarMin;
		private ComboBox comboBoxMin;
		private Label label3;

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpotlight));
			this.trackBarRadius = new System.Windows.Forms.TrackBar();
			this.comboBoxRadius = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.trackBarPower = new System.Windows.Forms.TrackBar();
			this.comboBoxPower = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.trackBarMin = new System.Windows.Forms.TrackBar();
			this.comboBoxMin = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRadius)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMin)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBarRadius
			// 
			resources.ApplyResources(this.trackBarRadius, "trackBarRadius");
			this.trackBarRadius.Maximum = 800;
			this.trackBarRadius.Minimum = 100;
			this.trackBarRadius.Name = "trackBarRadius";
			this.trackBarRadius.TickFrequency = 100;
			this.trackBarRadius.Value = 100;
			this.trackBarRadius.Scroll += new System.EventHandler(this.trackBarRadius_Scroll);
			// 
			// comboBoxRadius
			// 
			this.comboBoxRadius.DropDownHeight = 400;
			this.comboBoxRadius.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxRadius, "comboBoxRadius");
			this.comboBoxRadius.Name = "comboBoxRadius";
			this.comboBoxRadius.TextChanged += new System.EventHandler(this.comboBoxRadius_TextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// trackBarPower
			// 
			resources.ApplyResources(this.trackBarPower, "trackBarPower");
			this.trackBarPower.LargeChange = 1;
			this.trackBarPower.Name = "trackBarPower";
			this.trackBarPower.Scroll += new System.EventHandler(this.trackBarPower_Scroll);
			// 
			// comboBoxPower
			// 
			this.comboBoxPower.DropDownHeight = 400;
			this.comboBoxPower.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPower, "comboBoxPower");
			this.comboBoxPower.Name = "comboBoxPower";
			this.comboBoxPower.TextChanged += new System.EventHandler(this.comboBoxPower_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// trackBarMin
			// 
			resources.ApplyResources(this.trackBarMin, "trackBarMin");
			this.trackBarMin.Maximum = 255;
			this.trackBarMin.Name = "trackBarMin";
			this.trackBarMin.TickFrequency = 5;
			this.trackBarMin.Value = 1;
			this.trackBarMin.Scroll += new System.EventHandler(this.trackBarMin_Scroll);
			// 
			// comboBoxMin
			// 
			this.comboBoxMin.DropDownHeight = 400;
			this.comboBoxMin.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxMin, "comboBoxMin");
			this.comboBoxMin.Name = "comboBoxMin";
			this.comboBoxMin.TextChanged += new System.EventHandler(this.comboBoxMin_TextChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// FormSpotlight
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.trackBarMin);
			this.Controls.Add(this.comboBoxMin);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.trackBarRadius);
			this.Controls.Add(this.comboBoxRadius);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.trackBarPower);
			this.Controls.Add(this.comboBoxPower);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSpotlight";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.FormSpotlight_Shown);
			((System.ComponentModel.ISupportInitialize)(this.trackBarRadius)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMin)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
