/*
 * Reads typed values from WPF BitmapMetadata queries and turns every failure into a false return
 * instead of an exception. Each loader leaves the ref target unchanged unless it returns true. The
 * range overloads read into a temporary first, so an out-of-range value is never stored.
 */
using System.Windows.Media.Imaging;
using System.Text;

namespace BELLERO.Imaging
{
    public class MetadataReader
    {
        /// <summary>
        /// GetQuery can throw for a path that is not there. The unboxing cast throws unless the
        /// stored object is exactly a ushort, for example when it is a boxed uint. Both cases
        /// return false.
        /// </summary>
        public bool LoadUshort(ref int value, BitmapMetadata md, string query)
        {
            try
            {
                object v = md.GetQuery(query);
                if (v == null) return false;

                value = (ushort)v;
                return true;
            }
            catch
            {
                return false; // no metadata
            }
        }

        public bool LoadUshort(ref int value, BitmapMetadata md, string query, int min, int max)
        {
            int tmp = 0;

            if (!LoadUshort(ref tmp, md, query)) return false;
            if (!Util.InRange(tmp, min, max)) return false;

            value = tmp;

            return true;
        }

        public bool LoadBool(ref bool value, BitmapMetadata md, string query)
        {
            try
            {
                object v = md.GetQuery(query);
                if (v == null) return false;

                value = (bool)v;
                return true;
            }
            catch
            {
                return false; // no metadata
            }
        }

        public bool LoadByte(ref int value, BitmapMetadata md, string query)
        {
            try
            {
                object v = md.GetQuery(query);
                if (v == null) return false;

                value = (byte)v;
                return true;
            }
            catch
            {
                return false; // no metadata
            }
        }

        public bool LoadByte(ref int value, BitmapMetadata md, string query, int min, int max)
        {
            int tmp = 0;

            if (!LoadByte(ref tmp, md, query)) return false;
            if (!Util.InRange(tmp, min, max)) return false;

            value = tmp;

            return true;
        }

        public bool LoadBytes(ref byte[] value, BitmapMetadata md, string query)
        {
            try
            {
                object v = md.GetQuery(query);
                if (v == null) return false;

                value = (byte[])v;
                return true;
            }
            catch
            {
                return false; // no metadata
            }
        }

        /// <summary>
        /// Decodes the bytes as ASCII, so bytes above 0x7F become '?' and any trailing zero bytes
        /// stay in the string.
        /// </summary>
        public bool LoadBytes(ref string value, BitmapMetadata md, string query)
        {
            byte[] b = null;

            if (!LoadBytes(ref b, md, query)) return false;

            value = Encoding.ASCII.GetString(b);

            return true;
        }
    }
}
