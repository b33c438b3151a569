/*
 * Exception that holds only a message and adds nothing to the base Exception. It is used to report
 * archive input that cannot be read as given.
 */
using System;

namespace BELLERO.Archive
{
    /////////////////////////////////////////////////////////////////////////////
    // Exceptions

    /// <summary>
    /// 間違ったデータが与えられたことによる例外。
    /// 行儀の良さは期待しない。
    /// </summary>
    public class ArchiveWrongPasswordException : Exception
    {
        public ArchiveWrongPasswordException(string message) : base(message) { }
    }
}
