/*
 * Static helpers for range checks, clamping values and indices, replacing a referenced value only
 * when it changes or after disposing the old one, choosing a forward or reverse loop, and rounded
 * multiply-divide.
 */
namespace BELLERO
{
	public class Util
	{

		public static bool InRange( int index, int min, int max )
		{
			return min <= index && index <= max;
		}

		public static bool InRange( long index, long min, long max )
		{
			return min <= index && index <= max;
		}

		public static bool InRange( int index, int count )
		{
			return 0 <= index && index < count;
		}

		/// <summary>
		/// Clamps to 0..count-1 and returns 0 for an empty range, e.g. (5, 3) gives 2 and (-1, 3)
		/// gives 0.
		/// </summary>
		public static int BoundIndex( int index, int count )
		{
			if ( index < 0 || count == 0 )
				return 0;
			else if ( index >= count )
				return count - 1;
			else
				return index;
		}

		public static void BoundIndex( ref int index, int count )
		{
			index = BoundIndex( index, count );
		}

		public static int Bound( int index, int min, int max )
		{
			if ( index < min )
				return min;
			else if ( index > max )
				return max;
			else
				return index;
		}

		public static void Bound( ref int index, int min, int max )
		{
			if ( index < min )
				index = min;
			else if ( index > max )
				index = max;
		}

		public static void BoundLower( ref double value, double min )
		{
			if ( value < min )
				value = min;
		}

		public static void BoundLower( ref int value, int min )
		{
			if ( value < min )
				value = min;
		}

		public static void BoundUpper( ref double value, double max )
		{
			if ( value > max )
				value = max;
		}

		public static void BoundUpper( ref int value, int max )
		{
			if ( value > max )
				value = max;
		}

		public static bool Equals<T>( ref T value, T newValue ) where T : class
		{
			if ( value == null )
				return ( newValue == null );

			return value.Equals( newValue );
		}

		/// <summary>
		/// Assigns newValue and returns true only when it differs from value by Equals, with null
		/// equal only to null.
		/// </summary>
		public static bool SetNotEq<T>( ref T value, T newValue ) where T : class
		{
			if ( value == null )
			{
				if ( newValue == null )
					return false;

				value = newValue;
				return true;
			}

			if ( value.Equals( newValue ) )
				return false;

			value = newValue;
			return true;
		}

		/// <summary>
		/// Disposes the old value, if any, before storing newValue.
		/// </summary>
		public static void DisposeSet<T>( ref T value, T newValue ) where T : System.IDisposable
		{
			if ( value != null )
				value.Dispose();

			value = newValue;
		}

		/// <summary>
		/// Disposes the value, if any, and leaves the default (null) in its place.
		/// </summary>
		public static void DisposeSet<T>( ref T value ) where T : System.IDisposable
		{
			DisposeSet( ref value, default( T ) );
		}

		/// <summary>
		/// Yields bounds for a loop of the form i = begin; i != end; i += inc: count 3 gives 0, 3,
		/// 1 forward or 2, -1, -1 reversed.
		/// </summary>
		public static void CalcBeginEnd( out int begin, out int end, out int inc, int count, bool reverse )
		{
			if ( reverse )
			{
				begin = count - 1;
				end = -1;
				inc = -1;
			}
			else
			{
				begin = 0;
				end = count;
				inc = 1;
			}
		}

		/// <summary>
		///		値が同じならfalseを返す
		/// </summary>
		public static bool CompareSet<T>( ref T x, T value )
		{
			if ( x == null && value == null )
				return false;

			if ( x != null && x.Equals( value ) )
				return false;

			x = value;
			return true;
		}

		/// <summary>
		/// Multiplies in double so the product cannot overflow int, and adds 0.5 before truncation,
		/// so 7 * 3 / 2 = 10.5 becomes 11.
		/// </summary>
		public static int MulDivRound( int a, int b, int c )
		{
			return ( int )( a * ( double )b / c + 0.5 );
		}
	}
}
