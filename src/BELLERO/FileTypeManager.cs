/*
 * Builds open-file dialog filters and a matching regular expression from named groups of
 * extensions added with Add. OpenFilter produces pipe-separated description and pattern pairs:
 * first a combined entry covering every group, then one entry per group, then an all-files entry.
 * FilterRegex joins per-extension alternatives that match names ending in each extension.
 */
using System.Collections.Generic;
using System.Text;
using BELLERO.Properties;
namespace BELLERO {
public class FileTypeManager {
    class Item {
        public string Name;
        public string[] Exts;
        public Item(string name, string[] exts) {
            Name = name;
            Exts = exts;
        }
        /// <summary>
        /// Joins the group's extensions as wildcard patterns: {"jpg","png"} gives "*.jpg;*.png".
        /// </summary>
        public string Filter {
            get {
                StringBuilder buf = new StringBuilder();
                int count = Exts.Length;
                for (int i = 0; i < count; i++) {
                    if (i > 0) { buf.Append(";"); }
                    buf.Append("*.");
                    buf.Append(Exts[i]);
                }
                return buf.ToString();
            }
        }
        /// <summary>
        /// Adds one anchored alternative per extension: {"jpg","png"} gives \.jpg$|\.png$.
        /// </summary>
        public string FilterRegex {
            get {
                StringBuilder buf = new StringBuilder();
                int count = Exts.Length;
                for (int i = 0; i < count; i++) {
                    if (i > 0) { buf.Append("|"); }
                    buf.Append("\\."); // 拡張子の '.' はエスケープする
                    buf.Append(Exts[i]);
                    buf.Append("$");
                }
                return buf.ToString();
            }
        }
    }
    List<Item> items = new List<Item>();
    public void Add(string name, string[] exts) {
        items.Add(new Item(name, exts));
    }
    public string OpenFilter {
        get {
            StringBuilder buf = new StringBuilder();
            int count = items.Count;
            // With no groups, the filter offers only the all-files entry.
            if (count == 0) {
                buf.Append(Resources.StringFileTypeAll);
                buf.Append("(*.*)|*.*");
                return buf.ToString();
            }
            buf.Append(Resources.StringFileTypeAllType);
            buf.Append("(");
            // The combined entry writes all group patterns twice: once inside the visible
            // description and once as the actual pattern.
            for (int i = 0; i < count; i++) {
                if (i > 0) { buf.Append(";"); }
                buf.Append(items[i].Filter);
            }
            buf.Append(")|");
            for (int i = 0; i < count; i++) {
                if (i > 0) { buf.Append(";"); }
                buf.Append(items[i].Filter);
            }
            for (int i = 0; i < count; i++) {
                buf.Append("|");
                buf.Append(items[i].Name);
                buf.Append("(");
                buf.Append(items[i].Filter);
                buf.Append(")|");
                buf.Append(items[i].Filter);
            }
            // With one group "Image" holding jpg, the result is the all-types text,
            // "(*.jpg)|*.jpg|Image(*.jpg)|*.jpg|", the all-files text and "(*.*)|*.*".
            buf.Append("|");
            buf.Append(Resources.StringFileTypeAll);
            buf.Append("(*.*)|*.*");
            return buf.ToString();
        }
    }
    public string FilterRegex {
        get {
            StringBuilder buf = new StringBuilder();
            int count = items.Count;
            for (int i = 0; i < count; i++) {
                if (i > 0) { buf.Append("|"); }
                buf.Append(items[i].FilterRegex);
            }
            return buf.ToString();
        }
    }
}
}
