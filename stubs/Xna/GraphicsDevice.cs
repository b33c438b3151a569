// Stand-in for the XNA 4.0 graphics device (Microsoft.Xna.Framework.Graphics), which can't be had here:
// the back buffer and the render targets are GDI+ bitmaps, and Present copies the back buffer onto a
// window through System.Drawing. No shaders, no game loop, no input or audio.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Microsoft.Xna.Framework.Graphics {
	public enum GraphicsProfile { Reach, HiDef }

	public class GraphicsAdapter {
		static readonly GraphicsAdapter defaultAdapter = new GraphicsAdapter();
		GraphicsAdapter() {
		}
		public static GraphicsAdapter DefaultAdapter { get { return defaultAdapter; } }
	}

	public class DisplayMode {
		internal DisplayMode() {
		}
		public SurfaceFormat Format { get { return SurfaceFormat.Color; } }
	}

	public class PresentationParameters {
		public int BackBufferWidth { get; set; }
		public int BackBufferHeight { get; set; }
		public SurfaceFormat BackBufferFormat { get; set; }
		public DepthFormat DepthStencilFormat { get; set; }
		public int MultiSampleCount { get; set; }
		public IntPtr DeviceWindowHandle { get; set; }
	}

	/// <summary>What a ContentManager asks its service provider for, to reach the device.</summary>
	public interface IGraphicsDeviceService {
		GraphicsDevice GraphicsDevice { get; }
	}

	public class GraphicsDevice : IDisposable {
		RenderTarget2D backBuffer;
		RenderTarget2D renderTarget;

		public GraphicsDevice(GraphicsAdapter adapter, GraphicsProfile graphicsProfile, PresentationParameters presentationParameters) {
			DisplayMode = new DisplayMode();
			Reset(presentationParameters);
		}
		public PresentationParameters PresentationParameters { get; private set; }
		public DisplayMode DisplayMode { get; private set; }

		/// <summary>Makes a new back buffer of the size the parameters give (at least 1x1).</summary>
		public void Reset(PresentationParameters presentationParameters) {
			PresentationParameters = presentationParameters;
			if (backBuffer != null) {
				backBuffer.Dispose();
			}
			backBuffer = new RenderTarget2D(this, Math.Max(1, presentationParameters.BackBufferWidth),
				Math.Max(1, presentationParameters.BackBufferHeight), false, presentationParameters.BackBufferFormat,
				presentationParameters.DepthStencilFormat, presentationParameters.MultiSampleCount, RenderTargetUsage.PreserveContents);
		}

		/// <summary>Null draws into the back buffer again.</summary>
		public void SetRenderTarget(RenderTarget2D renderTarget) {
			this.renderTarget = renderTarget;
		}
		internal Texture2D Target { get { return renderTarget ?? backBuffer; } }

		public void Clear(Color color) {
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(Target.Bitmap)) {
				g.Clear(color.ToDrawing());
			}
		}

		/// <summary>
		/// Copies sourceRectangle of the back buffer (all of it when null) to destinationRectangle of the
		/// window (the same size at 0,0 when null); the window is overrideWindowHandle, or else the
		/// parameters' DeviceWindowHandle.
		/// </summary>
		public void Present(Rectangle? sourceRectangle, Rectangle? destinationRectangle, IntPtr overrideWindowHandle) {
			IntPtr hwnd = overrideWindowHandle != IntPtr.Zero ? overrideWindowHandle : PresentationParameters.DeviceWindowHandle;
			Rectangle src = sourceRectangle ?? new Rectangle(0, 0, backBuffer.Width, backBuffer.Height);
			Rectangle dst = destinationRectangle ?? new Rectangle(0, 0, src.Width, src.Height);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(hwnd)) {
				g.CompositingMode = CompositingMode.SourceCopy;
				g.DrawImage(backBuffer.Bitmap, new System.Drawing.Rectangle(dst.X, dst.Y, dst.Width, dst.Height),
					new System.Drawing.Rectangle(src.X, src.Y, src.Width, src.Height), GraphicsUnit.Pixel);
			}
		}

		public void Dispose() {
			backBuffer.Dispose();
		}
	}
}
