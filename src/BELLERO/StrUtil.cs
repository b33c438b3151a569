/*
 * Null-tolerant string helpers for lengths, searching, joining, case-insensitive comparison under
 * the current culture, and length-capped appending to a StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace BELLERO
{
    public class StrUtil
    {
        public static int Length(string text)
        {
            if (text == null)
                return 0;
            return text.Length;
        }

        public static string ToStr(object o)
        {
            if (o == null)
                return "(null)";
            return o.ToString();
        }

        public static int IndexOfNotAny(string text, char[] anyOf)
        {
            if (text == null)
                return -1;
            return IndexOfNotAny(text, anyOf, 0, text.Length);
        }

        /// <summary>
        /// Scans count characters from startIndex and returns the absolute index of the first one
        /// not in anyOf, or -1 if all of them match.
        /// </summary>
        public static int IndexOfNotAny(string text, char[] anyOf, int startIndex, int count)
        {
            if (text == null)
                return -1;

            for (int i = 0; i < count; i++)
                if (System.Array.IndexOf<char>(anyOf, text[startIndex + i]) < 0)
                    return startIndex + i;
            return -1;
        }

        /// <summary>
        /// Puts separator between items and, when last is set, once more at the end: {"a","b"} with
        /// "/" gives "a/b/", and an empty sequence gives just "/".
        /// </summary>
        public static string Cat(IEnumerable<string> coll, string separator, bool last)
        {
            bool first = true;
            StringBuilder sb = new StringBuilder();
            foreach (string component in coll)
            {
                if (!first)
                    sb.Append(separator);
                first = false;
                sb.Append(component);
            }

            if (last)
                sb.Append(separator);

            return sb.ToString();
        }

        public static bool EqualsNoCase(string a, string b)
        {
            return String.Equals(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool StartsWithNoCase(string text, string prefix)
        {
            return text.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool EndsWithNoCase(string text, string postfix)
        {
            return text.EndsWith(postfix, StringComparison.CurrentCultureIgnoreCase);
        }

        public static void CopyIf(ref string dst, string src)
        {
            if (!String.IsNullOrEmpty(src))
                dst = src;
        }

        /// <summary>
        /// Each search resumes one past the previous hit, so "a,b,,c" with ',' counts 3.
        /// </summary>
        public static int CountOf(string text, char value)
        {
            if (text == null)
                return 0;

            int i = 0;
            int found = 0;
            while ((found = text.IndexOf(value, found)) >= 0)
            {
                ++found;
                ++i;
            }
            return i;
        }

        /// <summary>
        /// Longer values are cut so the result including "..." is exactly max long: "abcdefgh" with
        /// max 6 appends "abc...".
        /// </summary>
        public static void Append(StringBuilder sb, string value, int max)
        {
            if (value.Length <= max)
            {
                sb.Append(value);
            }
            else
            {
                sb.Append(value, 0, max - 3);
                sb.Append("...");
            }
        }

        /// <summary>
        /// For a long value, a terminator from terms within the first max+1 characters cuts the
        /// text just before it with no "..."; for example "hello world" with terms " " and max 8
        /// appends "hello". Without a terminator it falls back to the "..." cut.
        /// </summary>
        public static void Append(StringBuilder sb, string value, string terms, int max)
        {
            if (value.Length <= max)
            {
                sb.Append(value);
                return;
            }

            for (int i = 0; i <= max; ++i)
            {
                if (terms.IndexOf(value[i]) >= 0)
                {
                    sb.Append(value, 0, i);
                    return;
                }
            }

            sb.Append(value, 0, max - 3);
            sb.Append("...");
        }
    }
}
