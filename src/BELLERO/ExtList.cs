/*
 * Holds a lowercase, duplicate-free list of extensions parsed from a separated string. It answers
 * whether a file's extension is among them, ignoring case and a leading dot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELLERO
{
    public class ExtList : List<string>
    {
        public void FromSeparatedString(string str)
        {
            char[] seps = { ';', ' ', '　' };
            FromSeparatedString(str, seps);
        }

        /// <summary>
        /// Clears first, so each call replaces the list. Empty pieces from adjacent separators are
        /// skipped, so "JPG; png;jpg" gives jpg and png.
        /// </summary>
        public void FromSeparatedString(string str, char[] seps)
        {
            this.Clear();

            // sepで分割
            string[] strArray = str.Split(seps);

            // 小文字化
            // その際、要素が重複していたら無視
            foreach (string s in strArray)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    string lower = s.ToLower();
                    if (!Contains(lower))
                    {
                        Add(lower);
                    }
                }
            }
        }


        public bool ContainsPath(string path)
        {
            Filename fname;
            PathUtil.FolderPath(path, out fname);
            return Contains(fname);
        }

        public bool Contains(Filename fname)
        {
            if (string.IsNullOrEmpty(fname.Ext))
            {
                return false;
            }

            string ext;
            // Strips one leading dot, so ".TXT" matches a stored "txt".
            if (fname.Ext[0] == '.')
            {
                ext = fname.Ext.Substring(1);
            }
            else
            {
                ext = fname.Ext;
            }


            return Contains(ext);
        }

        /// <summary>
        /// Lowercases the argument because entries are stored lowercase; a null value throws.
        /// </summary>
        public bool Contains(string value)
        {
            return base.Contains(value.ToLower());
        }
    }
}
