/*
 * Switches a form between its normal frame and a borderless window that covers its screen, then
 * restores the saved border style, window state, TopMost and bounds on the way back.
 * LocationChanged and SizeChanged keep NormalBounds up to date only while the form is Normal and
 * not fullscreen, so it holds the last restored-window rectangle. Leaving fullscreen and
 * StoreSettings both use that rectangle. SetFullscreen raises IsFullscreenChanged after each real
 * switch, and RestoreSettings and StoreSettings copy the state to and from a WindowSetting.
 */
namespace BELLERO {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class FullscreenManager {
		private bool fullscreen;
		public bool IsFullscreen {
			get { return this.fullscreen; }
			set { this.SetFullscreen(value); }
		}

		/// <summary>
		/// Holds the form's TopMost from before fullscreen. Entering fullscreen overwrites it, and
		/// leaving fullscreen puts the form back to it.
		/// </summary>
		private bool topMost;
		public bool TopMost {
			get { return this.topMost; }
			set { this.topMost = value; }
		}

		private bool topMostOnFullscreen;
		public bool TopMostOnFullscreen {
			get { return this.topMostOnFullscreen; }
			set {
				this.topMostOnFullscreen = value;
				// Takes effect at once while fullscreen. It only clears TopMost when the saved
				// pre-fullscreen value was false.
				if(this.fullscreen && this.topMostOnFullscreen) {
					this.form.TopMost = true;
				} else if(this.fullscreen && !this.topMostOnFullscreen && !this.topMost) {
					this.form.TopMost = false;
				}
			}
		}

		private FormBorderStyle styleBeforeFullscreen;
		private FormWindowState stateBeforeFullscreen;
		private Form form;

		public Rectangle NormalBounds;

		public event EventHandler IsFullscreenChanged;

		public FullscreenManager(Form form) {
			this.form = form;

			this.NormalBounds = form.Bounds;
			form.LocationChanged += LocationChanged;
			form.SizeChanged += SizeChanged;
		}

		public Form Form { get { return this.form; } }

		public void FlipFullscreen() {
			this.IsFullscreen = !this.IsFullscreen;
		}

		public void SetFullscreen(bool fullscreen) {
			if(this.fullscreen == fullscreen) {
				return;
			}

			if(fullscreen) {
				// The flag is set before the form is resized, so the size and location events
				// fired below see IsFullscreen as true and leave NormalBounds alone.
				this.fullscreen = fullscreen;
				this.stateBeforeFullscreen = this.form.WindowState;
				this.styleBeforeFullscreen = this.form.FormBorderStyle;
				this.topMost = this.form.TopMost;
				this.form.FormBorderStyle = FormBorderStyle.None;

				if(this.form.WindowState != FormWindowState.Normal) {
					this.form.WindowState = FormWindowState.Normal;
				}

				// The screen is picked from the form's current bounds, so fullscreen covers the
				// monitor the window mostly sits on.
				Screen sc = Screen.FromRectangle(this.form.Bounds);

				if(this.topMostOnFullscreen) {
					this.form.TopMost = true;
				}
				this.form.Bounds = sc.Bounds;
				
			} else {
				if(this.form.TopMost != this.topMost) {
					this.form.TopMost = this.topMost;
				}
				this.form.WindowState = this.stateBeforeFullscreen;
				this.form.FormBorderStyle = this.styleBeforeFullscreen;
				this.form.Bounds = this.NormalBounds;

				// The flag stays true until the bounds are restored, so the events those changes
				// fire don't record a fullscreen or maximized rectangle as NormalBounds.
				this.fullscreen = fullscreen;
			}

			if(this.IsFullscreenChanged != null) {
				this.IsFullscreenChanged(this, EventArgs.Empty);
			}
		}

		private void LocationChanged(object sender, EventArgs e) {
			if(this.form.WindowState == FormWindowState.Normal) {
				if(!this.IsFullscreen) {
					this.NormalBounds = this.form.Bounds;
				}
			}
		}

		private void SizeChanged(object sender, EventArgs e) {
			if(this.form.WindowState == FormWindowState.Normal) {
				if(!this.IsFullscreen) {
					this.NormalBounds = this.form.Bounds;
				}
			}
		}


		public void RestoreSettings(WindowSetting setting) {
			if(SizeUtil.IsSize(setting.NormalBounds)) {
				this.form.Bounds = SizeUtil.ForceInside(setting.NormalBounds, FormUtil.DesktopBounds());
			}

			// If both are stored, fullscreen takes priority over maximized.
			if(setting.IsFullscreen) {
				this.SetFullscreen(true);
			} else if(setting.IsMaximized) {
				this.form.WindowState = FormWindowState.Maximized;
			}
		}

		public void StoreSettings(WindowSetting setting) {
			// NormalBounds is saved rather than the form's current Bounds, so a maximized or
			// fullscreen window still saves its restored size.
			setting.IsMaximized = (this.form.WindowState == FormWindowState.Maximized);
			setting.IsFullscreen = this.IsFullscreen;
			setting.NormalBounds = this.NormalBounds;
		}
	}
}
