/*
 * A sequential-layout struct holding an image's position, size, density and colour depth, plus a
 * raw byte buffer. ToString formats it as "(left, top), (width, height), (x_density, y_density),
 * [colorDepth], " followed by the decoded info text.
 */
namespace BELLERO.Spi {
	using System;
	using System.Runtime.InteropServices;
	using System.Text;
	

	[StructLayout(LayoutKind.Sequential)]
	public struct PictureInfo {
		public Int32 left;
		public Int32 top;
		public Int32 width;
		public Int32 height;
		public UInt16 x_density;
		public UInt16 y_density;
		public Int16 colorDepth;
		public byte[] info;

		public override string ToString() {
			StringBuilder sb = new StringBuilder();

			sb.Append("(");
			sb.Append(left);
			sb.Append(", ");
			sb.Append(top);
			sb.Append("), (");
			sb.Append(width);
			sb.Append(", ");
			sb.Append(height);
			sb.Append("), (");
			sb.Append(x_density);
			sb.Append(", ");
			sb.Append(y_density);
			sb.Append("), [");
			sb.Append(colorDepth);
			sb.Append("], ");
			if(info != null) {
				// info is decoded with code page 932, Shift_JIS. Any zero bytes in it come through
				// as NUL characters in the text.
				sb.Append(Encoding.GetEncoding(932).GetString(info));
			}

			return sb.ToString();
		}
	}
}
