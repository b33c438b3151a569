/*
 * Opens files read-only: one copies a whole file into memory and closes it, and the other returns
 * a FileStream that still lets others write or delete the file.
 */
using System.IO;

namespace BELLERO
{

	public static class StreamUtil
	{
		public static MemoryStream MemoryStreamFromFile( string path )
		{
			using ( Stream src = new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.Read ) )
			{
				long len = src.Length;
				// Arrays take an int length, so larger files are refused.
				if ( len > int.MaxValue )
					throw new System.Exception( Properties.Resources.StringErrMemoryStreamFromFileTooHuge );

				int len32 = ( int )len;
				byte[] b = new byte[len32];
				src.Read( b, 0, len32 );
				return new MemoryStream( b );
			}
		}

		public static FileStream SharedStreamFromFile( string path )
		{
			return new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete );
		}
	}
}
