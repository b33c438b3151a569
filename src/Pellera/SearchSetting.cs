/*
 * Pairs a search pattern with SearchOption flags and builds a Regex from them; Text is used as a
 * pattern unchanged, so its metacharacters keep their regex meaning.
 */
using BELLERO;
using System.Text.RegularExpressions;

namespace Pellera {
    /// <summary>
    /// Name should be enough.
    /// </summary>
    public struct SearchSetting {
        public string Text;
        public SearchOption Option;

        public SearchSetting(string text, SearchOption searchOption) {
            Text = text;
            Option = searchOption;
        }

        public Regex CreateRegex() {
            return new Regex(Text, RegexOptions);
        }

        public RegexOptions RegexOptions {
            get {
                RegexOptions options = RegexOptions.None;
                // Every regex is compiled, and IgnoreCase is the only flag carried over from
                // SearchOption.
                options |= RegexOptions.Compiled;
                if ((Option & SearchOption.IgnoreCase) != 0) {
                    options |= RegexOptions.IgnoreCase;
                }
                return options;
            }
        }
    }
}
