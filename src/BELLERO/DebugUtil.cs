/*
 * Builds debugging text from the current call stack and turns a file path into its segments in
 * reverse order. AppendCallStack does the stack walk, and the three string wrappers pass start 2.
 * Frame 0 is AppendCallStack and frame 1 is the wrapper, so the listing begins at whoever called
 * the wrapper.
 */
namespace BELLERO
{
    using System;
    using System.Diagnostics;
    using System.Text;
    using System.Runtime.InteropServices;       // DllImport


    public class DebugUtil
    {
        [DllImport("User32.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
        public static extern IntPtr GetFocus();


        /// <summary>
        /// A count of 0 lists every frame from start to the bottom of the stack. Otherwise count
        /// frames are listed, clamped to the stack depth. For example, start 2 and count 3 give
        /// frames 2, 3 and 4, but only 2 and 3 if FrameCount is 4. Each entry is written as
        /// "Type::Method".
        /// </summary>
        public static void AppendCallStack(StringBuilder sb , int start, int count, string sep)
        {
            StackTrace t = new StackTrace();

            if (count == 0) {
                count = t.FrameCount;
            }
            else {
                count += start;
                if (count > t.FrameCount)
                    count = t.FrameCount;
            }

            for (int i = start ; i < count ; i++)
            {
                // The separator goes only between entries, never before the first or after the
                // last.
                if (i > start)
                    sb.Append(sep);
                sb.Append(t.GetFrame(i).GetMethod().ReflectedType.FullName);
                sb.Append("::");
                sb.Append(t.GetFrame(i).GetMethod().Name);
            }
        }


        public static string CallStackToString(int count, string sep)
        {
            StringBuilder sb = new StringBuilder();
            AppendCallStack(sb, 2, count, sep);
            return sb.ToString();
        }


        public static string CallStackLine(int count)
        {
            StringBuilder sb = new StringBuilder();
            AppendCallStack(sb, 2, count, ", ");
            return sb.ToString();
        }


        public static string CallStackLines(int count)
        {
            StringBuilder sb = new StringBuilder();
            AppendCallStack(sb, 2, count, "\n");
            return sb.ToString();
        }


        /// <summary>
        /// Splits on both backslash and slash and rejoins the segments in reverse order with '/'.
        /// For example, "a\b/c" becomes "c/b/a". Empty segments are kept, so "C:\x\" becomes
        /// "/x/C:".
        /// </summary>
        public static string ReversedPath(string path)
        {
            char[] seps = { '\\' , '/' };
            string[] nodes = path.Split(seps);
            StringBuilder sb = new StringBuilder();

            int N = nodes.Length;
            for (int i = 0 ; i < N ; i++) {
                if (i != 0)
                    sb.Append('/');
                sb.Append(nodes[N - i - 1]);
            }

            return sb.ToString();
        }
    }
}
