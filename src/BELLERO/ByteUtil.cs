/*
 * Static helpers for integer powers and for extracting, testing, checking and moving bits and
 * bytes within byte buffers.
 */
namespace BELLERO
{
    public class ByteUtil
    {
        /// <summary>
        /// Repeated multiplication: Pow(2, 10) gives 1024, and y of zero or below gives 1.
        /// </summary>
        static public int Pow(int x, int y)
        {
            int n = 1;

            for (int i = 0; i < y; i++)
            {
                n *= x;
            }

            return n;
        }

        /// <summary>
        /// Low 0x34 with high 0x12 gives 0x1234.
        /// </summary>
        static public int MakeWord(byte low, byte high)
        {
            return (high << 8) + low;
        }

        /// <summary>
        /// Builds a mask of bitCount ones, then shifts and masks. For 180 (10110100), shift 2,
        /// count 3: 101101 &amp; 111 = 101, which is 5.
        /// </summary>
        static public int ExtractBits(byte value, int bitShift, int bitCount)
        {
            int mask = 0;

            for (int i = 0; i < bitCount; i++)
            {
                mask <<= 1;
                mask |= 1;
            }

            return (value >> bitShift) & mask;
        }

        static public bool Test(byte value, byte bit)
        {
            return (value & bit) == bit;
        }

        static public bool IsZero(byte[] buffer, int offset, int size)
        {
            for (int i = 0; i < size; i++)
            {
                if (buffer[offset + i] != 0) return false;
            }

            return true;
        }

        static public void Copy(byte[] buffer, int src, int dst, int size)
        {
            for (int i = 0; i < size; i++)
            {
                buffer[dst + i] = buffer[src + i];
            }
        }
    }
}
