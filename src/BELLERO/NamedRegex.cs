/*
 * Holds a named pattern with an enable flag and compiles it on demand into a case-insensitive
 * Regex, cached until the pattern changes. Name, Regex and Use form the XML-serialized state,
 * while the compiled form is excluded.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BELLERO
{
    public class NamedRegex : ICloneable, ISimpleListViewItemData
    {
        protected string name;
        protected string regex;

        protected Regex compiled;
        protected bool use = true;

        public NamedRegex()
        {
            name = null;
            regex = null;
            compiled = null;
        }

        public NamedRegex(string name, string regex)
        {
            this.name = name;
            this.regex = regex;
            compiled = null;
        }

        public object Clone()
        {
            // The shallow copy shares the cached compiled Regex with the original.
            return MemberwiseClone();
        }

        public bool Equals(NamedRegex x)
        {
            // Compares name, pattern and flag, ignoring the compiled cache.
            return name == x.name && regex == x.regex && use == x.use;
        }

        public ListViewItem CreateListViewItem()
        {
            var lvi = new ListViewItem(Name);
            lvi.SubItems.Add(Regex);
            return lvi;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Regex
        {
            get { return regex; }
            // Dropping the cache forces a recompile with the new pattern.
            set { regex = value;  compiled = null; }
        }

        public bool Use
        {
            get { return use; }
            set { use = value; }
        }

        [XmlIgnore]
        public Regex CompiledRegex
        {
            get
            {
                // An invalid or null pattern makes the Regex constructor throw; that is swallowed
                // and null returned, and compiling is retried on each read.
                try
                {
                    CacheRegex();
                    return compiled;
                }
                catch { }

                return null;
            }
        }

        public void CacheRegex()
        {
            if (compiled != null) return;

            compiled = new Regex(regex, RegexOptions.IgnoreCase | RegexOptions.Compiled);
        }
    }
}
