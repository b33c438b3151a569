/*
 * Extends the shell file operator with a link operation that writes .lnk shortcut files into a
 * single destination folder. It can also fill in its sources, destination, operation and flags
 * from a file list on the clipboard. Copy, move, delete and rename still go through the base
 * Execute; for a link, Execute walks the sources one at a time and calls CreateLink for each.
 * CreateLink picks a free file name and saves a ShellLink there. It records every path it writes
 * in OutputPathes, which each link run resets. Failures are collected and reported afterwards
 * through a dialog or an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BELLERO
{
    public class SHFileOperatorEx : SHFileOperator
    {
        /// <summary>
        /// Holds the extended operation; when it is LINK, info.wFunc holds COPY so that ErrTitle
        /// and the base class still see a valid shell operation.
        /// </summary>
        protected FO_EX funcEx;
        public FO_EX FuncEx
        {
            get { return funcEx; }
            set
            {
                funcEx = value;
                if( value == FO_EX.LINK )
                    base.Func = FO.COPY;
                else
                    base.Func = (FO)value;
            }
        }

        /// <summary>
        /// Hides the base Func so that setting it here also resets funcEx; because this hides and
        /// does not override, assigning Func through an SHFileOperator reference leaves funcEx
        /// unchanged.
        /// </summary>
        new public FO Func
        {
            get { return info.wFunc; }
            set
            {
                info.wFunc = value;
                funcEx = (FO_EX)value;
            }
        }

        /// <summary>
        /// Paths of the .lnk files written by the most recent link Execute; null until a link run
        /// happens.
        /// </summary>
        protected List<string> outputPathes;

        public List<string> OutputPathes
        {
            get { return outputPathes; }
        }

        /// <summary>
        /// Returns false, leaving the operation untouched, unless the clipboard holds a non-empty
        /// file drop list and an acceptable preferred drop effect; otherwise it sets From, To, the
        /// operation and the flags and returns true.
        /// </summary>
        public bool SetPasteParamFromClipboard( bool link, string pathTo )
        {
            DragDropEffects     effect;

            effect = ClipboardUtil.GetPreferredDropEffect();

            // Pasting as a link is allowed only when the preferred effect includes Copy.
            if( link )
            {
                if( (effect & DragDropEffects.Copy) == 0 )
                    return false;
            }
            else
            {
                if( (effect & DragDropEffects.Copy) == 0 && (effect & DragDropEffects.Move) == 0 && (effect & DragDropEffects.Link) == 0 )
                    return false;
            }

            if( !Clipboard.ContainsFileDropList() )
                return false;

            StringCollection    from = Clipboard.GetFileDropList();
            if( from.Count == 0 )
                return false;

            SetFrom( from );
            SetTo( pathTo );

            // Precedence is Copy, then Link, then Move, so an effect of Copy|Move becomes a copy,
            // and a Link-only effect creates shortcuts.
            if( link )
            {
                FuncEx  = FO_EX.LINK;
                Flags   = FOF.RENAMEONCOLLISION | FOF.ALLOWUNDO;
            }
            else if( (effect & DragDropEffects.Copy) != 0 )
            {
                FuncEx  = FO_EX.COPY;
                Flags   = FOF.RENAMEONCOLLISION | FOF.ALLOWUNDO;
            }
            else if( (effect & DragDropEffects.Link) != 0 )
            {
                FuncEx  = FO_EX.LINK;
                Flags   = FOF.RENAMEONCOLLISION | FOF.ALLOWUNDO;
            }
            else if( (effect & DragDropEffects.Move) != 0 )
            {
                FuncEx  = FO_EX.MOVE;
                // A move gets no RENAMEONCOLLISION, unlike the other cases.
                Flags   = FOF.ALLOWUNDO;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Declared with new, so it runs only when called through an SHFileOperatorEx reference;
        /// every operation except LINK is handed to the base Execute unchanged.
        /// </summary>
        public new void Execute()
        {
            if( funcEx != FO_EX.LINK )
            {
                base.Execute();
                return;
            }

            if( from == null || to == null )
                Marshal.ThrowExceptionForHR( unchecked( (int)0x80070057 ) );

            // A link run needs at least one source and exactly one destination folder.
            if( from.Length < 1 || to.Length != 1 )
                Marshal.ThrowExceptionForHR( unchecked( (int)0x80070057 ) );

            List<string>    errPathes = new List<string>();

            // Matches a trailing " (n)" numbering suffix such as " (2)"; CreateLink uses it to
            // strip that suffix from source names that are already .lnk files.
            Regex rx = new Regex( " \\(\\d*\\)$", RegexOptions.Compiled );

            outputPathes = new List<string>();

            // Each source is handled on its own, so one failure does not stop the rest; the failed
            // paths are gathered for a single report.
            foreach( string fromPath in from )
            {
                try
                {
                    CreateLink( fromPath, rx );
                }
                catch
                {
                    errPathes.Add( fromPath );
                }
            }

            if( errPathes.Count > 0 )
            {
                SHFileOperationException ex;
                ex = new SHFileOperationException( Properties.Resources.StringErrSHLink, 1, errPathes );

                // Without NOERRORUI the error is shown in a dialog owned by this operator and the
                // method returns normally; with it the exception is thrown to the caller.
                if( (Flags & FOF.NOERRORUI) == 0 )
                {
                    new FormError().ShowDialog( this, "", ex );
                    return;
                }

                throw ex;
            }
        }

        /// <summary>
        /// Builds the shortcut name from the source's file name in the destination folder and tries
        /// " (2)", " (3)" and so on while a file of that name exists, as long as RENAMEONCOLLISION
        /// is set.
        /// </summary>
        protected void CreateLink( string path, Regex regex )
        {
            //何かしらの ErrorCode を吐くエラーは投げる。そうでないものは除外。

            using( ShellLink shell = ShellLink.CreateInstance() )
            {
                shell.TargetPath = path;

                Filename    fname;
                PathUtil.FolderPath( path, out fname );

                int         oldNumber = 1;
                string      oldFname;

                // No extension keeps the name; a .lnk source (case-insensitive) keeps its base
                // name; any other extension stays inside the name, so "report.txt" becomes
                // "report.txt.lnk".
                if( String.IsNullOrEmpty( fname.Ext ) )
                {
                    oldFname = fname.Name;
                }
                else if( String.Compare( fname.Ext, ".lnk", true ) == 0 )
                {
                    Match   match;

                    match = regex.Match( fname.Name );
                    if( match.Success )
                    {
                        // For "Foo (3).lnk" the base becomes "Foo" and numbering starts at 2, so
                        // the first candidate is "Foo (2).lnk", not "Foo.lnk".
                        oldNumber = 2;
                        oldFname = fname.Name.Substring( 0, match.Index );
                    }
                    else
                    {
                        oldFname  = fname.Name;
                    }
                }
                else
                {
                    oldFname    = fname.Name + fname.Ext;
                }

                string      toFRoot;
                toFRoot = to[0];
                toFRoot = PathUtil.Append( toFRoot, oldFname );

                // Each pass builds one candidate path and either continues with the next number,
                // throws, or saves and breaks.
                for( ;; )
                {
                    StringBuilder   newPath = new StringBuilder();

                    newPath.Append( toFRoot );

                    if( oldNumber != 1 )
                    {
                        newPath.Append( " (" );
                        newPath.Append( oldNumber );
                        newPath.Append( ")" );
                    }

                    newPath.Append( ".lnk" );

                    // When RENAMEONCOLLISION is cleared, an existing file raises a Win32
                    // exception, which Execute adds to its failed paths.
                    if( File.Exists( newPath.ToString() ) )
                    {
                        if( (Flags & FOF.RENAMEONCOLLISION) != 0 )
                        {
                            oldNumber++;
                            continue;
                        }
                        else
                        {
                            WinError.ThrowWin32Exception( 183 );
                        }
                    }

                    // The path is added before Save, so OutputPathes also lists a path whose Save
                    // then threw.
                    outputPathes.Add( newPath.ToString() );
                    shell.Save( newPath.ToString() );
                    break;
                }
            }
        }
    }
}
