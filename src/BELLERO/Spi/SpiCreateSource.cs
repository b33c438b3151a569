/*
 * Decodes an image stream into a WPF BitmapSource through a Susie plugin. CreateFromStream reads
 * the first 2048 bytes into a buffer sized for the whole stream, finds a plugin that supports the
 * data and keeps the stream. GetPicutureInfo and ExecImpl read the rest of the stream before
 * calling the plugin, so creation must come first. The decoded bitmap is kept in Source and
 * released by Dispose.
 */
namespace BELLERO.Spi {
using System;
using System.IO;
using System.Windows.Media.Imaging;
using BELLERO.Imaging;

public class SpiCreateSource : Task, IDisposable {
	public BitmapSource Source;

	public void Dispose() {
		WicUtil.DisposeSetBitmapSource(ref this.Source, null);
	}

	public bool CreateFromStream(Stream stream, string filename) {
		FillMemInit(stream);
		// The plugin is chosen from the filename and the partly filled buffer.
		plugin = SusiePluginManager.Get.FindIsSupportedIn(filename, mem);
		if (plugin == null) { return false; }
		this.stream = stream;
		return true;
	}

	public static SpiCreateSource FromStream(Stream stream, string filename) {
		SpiCreateSource res = new SpiCreateSource();
		// Returns null instead of throwing when no plugin supports the data.
		if (!res.CreateFromStream(stream, filename)) { return null; }
		return res;
	}

	public void GetPicutureInfo(out PictureInfo info) {
		FillMem(stream);
		int r = plugin.GetPictureInfo(mem, out info);
		if (r != (int)SusieError.NoError) {
			throw new Exception(String.Format(Properties.Resources.StringErrGetPictureInfo, r));
		}
	}

	public override bool ExecImpl() {
		FillMem(stream);
		IntPtr pHBInfo, pHBm;
		// An error result after termination was requested returns false; any other error throws
		// with the plugin's code.
		int r = plugin.GetPicture(out pHBInfo, out pHBm, mem, ProgressCallback, 0);
		if (r != (int)SusieError.NoError) {
			if (terminated) { return false; }
			throw new Exception(String.Format(Properties.Resources.StringErrGetPicture, r));
		}
		// The plugin returns two local memory handles, one for the info header and one for the
		// pixel bits; each is attached for freeing and locked while DibUtil builds the source.
		using (LocalMemory infoA = new LocalMemory())
		using (LocalMemory bmpA = new LocalMemory()) {
		using (LocalLocker infoL = new LocalLocker())
		using (LocalLocker bmpL = new LocalLocker()) {
			infoA.Attach(pHBInfo);
			bmpA.Attach(pHBm);
			IntPtr pInfo = infoL.Lock(pHBInfo);
			IntPtr pBm = bmpL.Lock(pHBm);
			Source = DibUtil.SourceFromDib(pInfo, pBm);
		} } //using LocalLock,LocalMemory
		return true;
	}

	protected void FillMemInit(Stream stream) {
		// A stream longer than int.MaxValue bytes cannot fit in one array and is rejected.
		if (stream.Length > int.MaxValue) {
			throw new Exception(BELLERO.Properties.Resources.StringErrTooLargeStream);
		}
		mem_total = (int)stream.Length;

		// A short stream still gets a 2048-byte buffer, so a 100-byte stream fills 100 bytes and
		// leaves the rest zero. A longer stream gets a buffer of its exact size, with only the
		// first 2048 bytes read here.
		if (mem_total < 2048) { //CheckArchive() may read outside of the buffer.
			mem = new byte[2048];
			mem_filled = stream.Read(mem, 0, mem_total);
			if (mem_filled < mem_total) {
				throw new Exception(BELLERO.Properties.Resources.StringErrReadStream);
			}
		} else {
			mem = new byte[mem_total];
			mem_filled = stream.Read(mem, 0, 2048);
			if (mem_filled < 2048) {
				throw new Exception(BELLERO.Properties.Resources.StringErrReadStream);
			}
		}
	}

	protected void FillMem(Stream stream) {
		// Does nothing once the buffer is full, so repeated calls don't read again; otherwise it
		// reads the remainder in one Read call and throws if that call returns short.
		if (mem_filled < mem_total) {
			mem_filled += stream.Read(mem, mem_filled, mem_total - mem_filled);
			if (mem_filled < mem_total) {
				throw new Exception(BELLERO.Properties.Resources.StringErrReadStream);
			}
		}
	}

	private int mem_total;
	private int mem_filled;
	private byte[] mem;
	private SusiePlugin plugin;
	private Stream stream;
	/// <summary>
	/// Returns 1 once termination is requested and 0 otherwise; ExecImpl turns the plugin error
	/// that follows into a false result.
	/// </summary>
	private int ProgressCallback(int nNum, int nDenom, int lData) { if (terminated) { return 1; } return 0; }
}
}
