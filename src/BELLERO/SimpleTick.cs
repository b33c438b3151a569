/*
 * Collects up to a fixed count of tick values under a title and writes them to the log once,
 * either when the buffer fills or on an explicit Print; SimpleTickDummy offers the same calls and
 * does nothing.
 */
using System.Text;

namespace BELLERO
{
	public class SimpleTick
	{
		public SimpleTick( string title, int count )
		{
			index = 0;
			this.title = title;
			ticks = new long[count];
		}

		public void Tick( long tick )
		{
			if ( index < ticks.Length )
			{
				ticks[index++] = tick;
				if ( index == ticks.Length )
					Print();
			}
		}

		public void Print()
		{
			if ( printed )
				return;
			printed = true;

			StringBuilder sb = new StringBuilder();
			sb.Append( title + "\n" );
			for ( int i = 0; i < index; ++i )
				sb.Append( ticks[i] + "\n" );
			Log.Write( sb.ToString() );
		}

		string title;
		int index;
		long[] ticks;
		bool printed;
	}

	public class SimpleTickDummy
	{
		public SimpleTickDummy( string title, int count ) { }
		public void Tick( long tick ) { }
		public void Print() { }
	}
}
