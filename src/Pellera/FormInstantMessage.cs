/*
 * Shows a borderless popup that never takes focus, centred over a control, and fades it out. Show
 * sizes the window to the text, displays it and starts a timer. Each tick measures the time since
 * Show: until span passes the popup stays opaque, over the next fadeSpan milliseconds its opacity
 * falls linearly, and then it hides.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;

// ☆☆

namespace Pellera {
	// -------- FormInstantMessage

	public class FormInstantMessage : Form {
		public FormInstantMessage(System.Windows.Forms.Form owner, Control control) {
			InitializeComponent();

			textBox.Font = FontPool.Get.GetFont(textBox.Font.SizeInPoints);
			Owner = owner;
			this.control = control;
			timer = new Timer();
			// 1000 / 60 truncates to a 16 ms tick.
			timer.Interval = (int)(1000 / FrameRate);
			timer.Tick += this.OnTimer;
		}

		Control control;
		Timer timer;
		long start;
		double FrameRate = 60;
		/// <summary>
		/// Show replaces span on each call; fadeSpan stays at 1000 ms.
		/// </summary>
		long span = 100;
		long fadeSpan = 1000;

		public void Show(string str, long span) {
			this.span = span;
			Opacity = 1.0;
			textBox.Text = str;
			this.RecalcLayout();
			WinApi.ShowNA(this);
			// A topmost owner would cover a normal popup, so the popup is made topmost without
			// moving, resizing or activating it.
			if (Owner.TopMost) {
				WinApi.SetWindowPos(Handle, WinApi.HWND_TOPMOST, 0, 0, 0, 0,
										  SWP.NOSIZE | SWP.NOMOVE | SWP.NOACTIVATE);
			}
			start = GlobalWatch.ElapsedMs();
			timer.Start();
		}

		public void Hide() {
			// This pushes the elapsed time past the fade, so any later tick that still arrives
			// just hides the window.
			start -= span + fadeSpan; // to be transparent
			timer.Stop();
			Visible = false;
		}

		void RecalcLayout() {
			Size oldSize = textBox.Size;
			using (Graphics g = textBox.CreateGraphics()) {
				// Measured as the text box draws (GDI on Windows, its own layout on Mono), which is
				// wider than GDI+'s MeasureString: with that, Mono wrapped the last word out of sight.
				Size newSize = TextRenderer.MeasureText(g, textBox.Text, textBox.Font, new Size(65535, 0), TextFormatFlags.WordBreak);

				// The width changes by the difference between the unwrapped text width and the
				// text box width, and is capped at 600. The text box is anchored on all four
				// sides, so it follows the form.
				int dw = newSize.Width - oldSize.Width;
				if (Width + dw <= 600) {
					Width += dw;
				} else {
					Width = 600;
				}

				// The text is measured again, wrapped to the new box width, to get its height, and
				// the form height is capped at 480.
				Size newSize2 = TextRenderer.MeasureText(g, textBox.Text, textBox.Font, new Size(textBox.Width, 0), TextFormatFlags.WordBreak);
				int dh = newSize2.Height - oldSize.Height;
				if (Height + dh < 480) {
					Height += dh;
				} else {
					Height = 480;
				}
			}

			{
				Rectangle rc = control.RectangleToScreen(control.ClientRectangle);
				Location = SizeUtil.Centering(rc, Size);
			}
		}

		public void OnTimer(Object sender, EventArgs e) {
			long ms = GlobalWatch.ElapsedMs() - start;

			if (ms <= span) {
				return;
			} else if (ms > span + fadeSpan) {
				timer.Stop();
				Visible = false;
				return;
			} else {
				// For example, with span 100 and ms 600, opacity is 1 - 500/1000 = 0.5.
				Opacity = 1.0 - (double)(ms - span) / fadeSpan;
				return;
			}
		}

		// -------- override

		protected override CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x08000000; // WS_EX_NOACTIVATE
				return cp;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// -------- component

		private System.ComponentModel.IContainer components;
		private TextBox textBox;

		private void InitializeComponent() {
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox.Location = new System.Drawing.Point(10, 12);
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.ReadOnly = true;
			this.textBox.Size = new System.Drawing.Size(101, 12);
			this.textBox.TabIndex = 0;
			this.textBox.TabStop = false;
			this.textBox.Text = "Sample text";
			// 
			// FormInstantMessage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(121, 36);
			this.Controls.Add(this.textBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInstantMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FormInstantMessage";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
