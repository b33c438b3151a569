/*
 * Wraps the shell's SHFileOperation call so that a file copy, move, delete or rename can be set up
 * through properties and then run. Settings live in one native SHFILEOPSTRUCT. The source and
 * target paths are kept as managed arrays until Execute, which marshals them into unmanaged
 * double-null-terminated buffers, makes the call and frees the buffers afterwards. Because the
 * class implements IWin32Window with the struct's hwnd as its Handle, an instance can also serve
 * as the owner window of a dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BELLERO
{
    public class SHFileOperator : IWin32Window
    {
        /// <summary>
        /// Native parameter block passed by ref to SHFileOperation; pFrom and pTo in it are set
        /// only while Execute runs and are zero otherwise.
        /// </summary>
        protected SHFILEOPSTRUCT    info;
        /// <summary>
        /// Source paths, marshalled into info.pFrom by Execute; Execute requires at least one
        /// unless it throws first.
        /// </summary>
        protected string[]          from;
        protected string[]          to;

        // Property

        public FOF Flags
        {
            get { return info.fFlags; }
            set { info.fFlags = value; }
        }

        public IntPtr Hwnd
        {
            get { return info.hwnd; }
            set { info.hwnd = value; }
        }

        /// <summary>
        /// Satisfies IWin32Window by returning the struct's hwnd, which can be IntPtr.Zero if Hwnd
        /// was never set.
        /// </summary>
        public IntPtr Handle
        {
            get { return Hwnd; }
        }

        public FO Func
        {
            get { return info.wFunc; }
            set { info.wFunc = value; }
        }

        public string[] From
        {
            get { return from; }
            set { from = value; }
        }

        public void SetFrom( string path )
        {
            from = new string[1];
            from[0] = path;
        }

        public void SetFrom( StringCollection pathes )
        {
            from = new string[pathes.Count];
            pathes.CopyTo( from, 0 );
        }

        public string[] To
        {
            get { return to; }
            set { to = value; }
        }

        public void SetTo( string path )
        {
            to = new string[1];
            to[0] = path;
        }

        public bool AnyOperationsAborted
        {
            get { return info.fAnyOperationsAborted; }
            set { info.fAnyOperationsAborted = value; }
        }

        public IntPtr NameMappings
        {
            get { return info.hNameMappings; }
            set { info.hNameMappings = value; }
        }

        public string lpszProgressTitle
        {
            get { return info.lpszProgressTitle; }
            set { info.lpszProgressTitle = value; }
        }

        // constructor

        public SHFileOperator()
        {
            // The defaults give a copy that renames on a name clash and can be undone; callers
            // only need to supply paths.
            info.hwnd       = IntPtr.Zero;
            info.wFunc      = FO.COPY;
            info.pFrom      = IntPtr.Zero;
            info.fFlags     = FOF.RENAMEONCOLLISION|FOF.ALLOWUNDO;
            info.pTo        = IntPtr.Zero;
            info.fAnyOperationsAborted = false;
            info.hNameMappings = IntPtr.Zero;
            info.lpszProgressTitle = "";
        }

        /// <summary>
        /// Picks the resource string used as the title of the exception from Execute; any other
        /// operation falls back to the move title.
        /// </summary>
        protected string ErrTitle
        {
            get
            {
                switch( Func )
                {
                    case FO.MOVE:
                        return Properties.Resources.StringErrSHMove;
                    case FO.COPY:
                        return Properties.Resources.StringErrSHCopy;
                    case FO.DELETE:
                        return Properties.Resources.StringErrSHDelete;
                    case FO.RENAME:
                        return Properties.Resources.StringErrSHRename;

                    default:
                        return Properties.Resources.StringErrSHMove;
                }
            }
        }

        /// <summary>
        /// Joins the paths with '\0' and appends one more '\0', giving the double-null-terminated
        /// list that SHFileOperation expects; the returned HGLOBAL belongs to the caller and must
        /// be released with FreeHGlobal.
        /// </summary>
        protected IntPtr NullTerminatedString( string[] pathes )
        {
            if( pathes == null )
                return IntPtr.Zero;
            if( pathes.Length == 0 )
                return IntPtr.Zero;

            StringBuilder   sb;
            sb = new StringBuilder();
            for( int i = 0; i < pathes.Length; i++ )
            {
                if( i > 0 )
                    sb.Append( '\0' );

                sb.Append( pathes[i] );
            }

            // For {"a","b"} the string is "a\0b\0", and StringToHGlobalUni adds its own
            // terminator, so the buffer ends "a\0b\0\0".
            return Marshal.StringToHGlobalUni( sb.ToString() + '\0' );
        }

        public void Execute()
        {
            // Rejects an empty source list before anything is allocated, so the finally block
            // below never runs for this case.
            if( from == null || from.Length < 1 )
                Marshal.ThrowExceptionForHR( unchecked( (int)0x80070057 ) );

            // Delete needs no target; NullTerminatedString turns a null or empty To into
            // IntPtr.Zero for it.
            if( Func != FO.DELETE )
            {
                if( to == null || to.Length < 1 )
                    Marshal.ThrowExceptionForHR( unchecked( (int)0x80070057 ) );
            }

            try
            {
                info.pFrom = NullTerminatedString( from );
                info.pTo = NullTerminatedString( to );

                int res = ShellApi.SHFileOperation( ref info );

                // A nonzero result becomes an exception that carries the source paths only when
                // NOERRORUI is set; without that flag the method returns normally.
                if( res != 0 )
                {
                    if( (Flags & FOF.NOERRORUI) != 0 )
                        throw new SHFileOperationException( ErrTitle, res, new List<string>( from ) );
                }
            }
            finally
            {
                // Runs even if marshalling or the call throws, and resets each pointer to zero so
                // a later Execute on the same instance starts clean.
                if( info.pTo != IntPtr.Zero )
                {
                    Marshal.FreeHGlobal( info.pTo );
                    info.pTo = IntPtr.Zero;
                }

                if( info.pFrom != IntPtr.Zero )
                {
                    Marshal.FreeHGlobal( info.pFrom );
                    info.pFrom = IntPtr.Zero;
                }
            }
        }
    }
}
