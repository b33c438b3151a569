using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using BELLERO;

namespace Pellera {
	/// <summary>
	/// Hosts the XNA device: the view is the device service that the ContentManager finds in
	/// the service container. The back buffer only grows, and each paint presents the part the
	/// view covers.
	/// </summary>
	partial class ViewMain : IGraphicsDeviceService {
		GraphicsDevice graphicsDevice;
		ServiceContainer services = new ServiceContainer();
		ContentManager content;
		SpriteBatch spriteBatch;
		LayoutRenderer layoutRenderer = new LayoutRenderer();
		Exception deviceErr;

		public GraphicsDevice GraphicsDevice { get { return graphicsDevice; } }

		protected override void OnCreateControl() {
			base.OnCreateControl();
			if (graphicsDevice == null && !DesignMode) {
				CreateDevice();
			}
		}

		/// <summary>
		/// The effects are loaded once the device exists; a failure is shown in place of the view.
		/// </summary>
		void CreateDevice() {
			try {
				PresentationParameters pp = new PresentationParameters();
				pp.BackBufferWidth = Math.Max(ClientSize.Width, 1);
				pp.BackBufferHeight = Math.Max(ClientSize.Height, 1);
				pp.BackBufferFormat = SurfaceFormat.Color;
				pp.DepthStencilFormat = DepthFormat.Depth24;
				pp.DeviceWindowHandle = Handle;
				graphicsDevice = new GraphicsDevice(GraphicsAdapter.DefaultAdapter, GraphicsProfile.HiDef, pp);
				services.AddService<IGraphicsDeviceService>(this);
				content = new ContentManager(services, "Content");
				ImageFilter.LoadContent(content);
				LayoutMotionManager.LoadContent(content);
				SceneFilterManager.Get.LoadContent(content);
				SettingsManager.Get.FireEffectChanged();
				spriteBatch = new SpriteBatch(graphicsDevice);
				CreateRenderers();
			} catch (Exception ex) {
				deviceErr = ex;
				DisposeDevice();
			}
		}

		/// <summary>
		/// Builds the renderers from the design settings. Returns the background image's error.
		/// </summary>
		Exception CreateRenderers() {
			if (graphicsDevice == null) { return null; }
			GraphicsDevice gd = graphicsDevice;
			Exception err;
			layoutRenderer.BkRenderer = Design.CreateBkRenderer(gd, out err);
			layoutRenderer.ActiveRenderer = Design.CreateActiveRenderer(gd);
			layoutRenderer.SelectRenderer = Design.CreateSelectRenderer(gd);
			layoutRenderer.FrameRenderer = Design.CreateFrameRenderer(gd);
			layoutRenderer.ImageRenderer = new ImageRenderer();
			layoutRenderer.StateRenderer = new StateRenderer(Frame.GetImageRect);
			layoutRenderer.InfoRenderer = Design.CreateInfoRenderer(gd);
			layoutRenderer.FolderInfoRenderer = Design.CreateFolderInfoRenderer(gd);
			layoutRenderer.EtcRenderer = Design.CreateEtcRenderer(this, gd);
			layoutRenderer.EtcRenderer.RecalcLayout(ClientSize.Width, ClientSize.Height);
			Design.PrepareNoFont(gd);
			layoutRenderer.BackColor = XnaUtil.From(Color.FromArgb(Settings.Get.BackColor));
			layoutRenderer.RenderInfo = Settings.Get.ShowInfo;
			Invalidate();
			return err;
		}

		void DisposeDevice() {
			Design.DisposeNoFont();
			layoutRenderer.BkRenderer = null;
			layoutRenderer.ActiveRenderer = null;
			layoutRenderer.SelectRenderer = null;
			layoutRenderer.FrameRenderer = null;
			layoutRenderer.StateRenderer = null;
			layoutRenderer.InfoRenderer = null;
			layoutRenderer.FolderInfoRenderer = null;
			layoutRenderer.EtcRenderer = null;
			if (spriteBatch != null) {
				spriteBatch.Dispose();
				spriteBatch = null;
			}
			if (graphicsDevice != null) {
				graphicsDevice.Dispose();
				graphicsDevice = null;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e) {
		}

		/// <summary>
		/// Draws the running motion, or the layout once it has ended.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			if (graphicsDevice == null) {
				e.Graphics.Clear(Color.FromArgb(Settings.Get.BackColor));
				if (deviceErr != null) {
					e.Graphics.DrawString(deviceErr.Message, Font, Brushes.White, ClientRectangle);
				}
				return;
			}
			Size size = ClientSize;
			PresentationParameters pp = graphicsDevice.PresentationParameters;
			if (size.Width > pp.BackBufferWidth || size.Height > pp.BackBufferHeight) {
				pp.BackBufferWidth = Math.Max(size.Width, pp.BackBufferWidth);
				pp.BackBufferHeight = Math.Max(size.Height, pp.BackBufferHeight);
				graphicsDevice.Reset(pp);
			}
			if (motion.IsEnd()) {
				layoutRenderer.Draw(spriteBatch, layout, ActiveIndex, true);
			} else {
				motion.Draw(spriteBatch, ActiveIndex, layoutRenderer);
			}
			graphicsDevice.Present(new Microsoft.Xna.Framework.Rectangle(0, 0, size.Width, size.Height), null, Handle);
		}

		/// <summary>
		/// The layout follows the new size as a queued action.
		/// </summary>
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			Queue(new ActionRecalc(false, ClientSize.Width, ClientSize.Height));
			if (layoutRenderer.EtcRenderer != null) {
				layoutRenderer.EtcRenderer.RecalcLayout(ClientSize.Width, ClientSize.Height);
			}
			Invalidate();
		}
	}
}
