// Stand-in for XNA 4.0 textures (Microsoft.Xna.Framework.Graphics), which can't be had here: a texture
// keeps its pixels in a 32bpp GDI+ bitmap, and SetData/GetData move them in GDI+ byte order (B, G, R, A).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics {
	public enum SurfaceFormat { Color }
	public enum DepthFormat { None, Depth24 }
	public enum RenderTargetUsage { DiscardContents, PreserveContents }

	public abstract class GraphicsResource : IDisposable {
		public GraphicsDevice GraphicsDevice { get; internal set; }
		public virtual void Dispose() {
		}
	}

	public abstract class Texture : GraphicsResource {
		public SurfaceFormat Format { get; internal set; }
	}

	public class Texture2D : Texture {
		internal Bitmap Bitmap;

		public Texture2D(GraphicsDevice graphicsDevice, int width, int height) {
			GraphicsDevice = graphicsDevice;
			Format = SurfaceFormat.Color;
			Bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
		}
		public int Width { get { return Bitmap.Width; } }
		public int Height { get { return Bitmap.Height; } }

		/// <summary>Fills the whole texture from data, row after row, 4 bytes a pixel in GDI+ order.</summary>
		public void SetData<T>(T[] data) where T : struct {
			Copy(data, ImageLockMode.WriteOnly);
		}
		public void GetData<T>(T[] data) where T : struct {
			Copy(data, ImageLockMode.ReadOnly);
		}
		void Copy<T>(T[] data, ImageLockMode mode) where T : struct {
			int rowBytes = Width * 4;
			if (Marshal.SizeOf(typeof(T)) * data.Length < rowBytes * Height) {
				throw new ArgumentException("The array is smaller than the texture.", "data");
			}
			GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
			BitmapData bd = Bitmap.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height), mode, PixelFormat.Format32bppArgb);
			try {
				IntPtr array = pin.AddrOfPinnedObject();
				byte[] row = new byte[rowBytes];
				for (int y = 0; y < Height; y++) {
					IntPtr pixels = bd.Scan0 + y * bd.Stride;
					Marshal.Copy(mode == ImageLockMode.WriteOnly ? array + y * rowBytes : pixels, row, 0, rowBytes);
					Marshal.Copy(row, 0, mode == ImageLockMode.WriteOnly ? pixels : array + y * rowBytes, rowBytes);
				}
			} finally {
				Bitmap.UnlockBits(bd);
				pin.Free();
			}
		}
		public override void Dispose() {
			Bitmap.Dispose();
		}
	}

	/// <summary>A texture that the device can draw into; its content is never lost.</summary>
	public class RenderTarget2D : Texture2D {
		public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap,
				SurfaceFormat preferredFormat, DepthFormat preferredDepthFormat, int preferredMultiSampleCount,
				RenderTargetUsage usage) : base(graphicsDevice, width, height) {
			Format = preferredFormat;
			DepthStencilFormat = preferredDepthFormat;
			MultiSampleCount = preferredMultiSampleCount;
		}
		public bool IsContentLost { get { return false; } }
		public DepthFormat DepthStencilFormat { get; private set; }
		public int MultiSampleCount { get; private set; }
	}
}
