using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Quavitix.Lib
{
    /// <summary>
    /// Small text helpers shared by the products.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Splits text at each separator that is not between quotes, the way a command line is
        /// split into arguments. A backslash before a quote makes it a plain quote character. Empty
        /// parts are left out. With dropQuotes, the quotes and those backslashes are removed, so
        /// "\"-keywords=a \\\"b\\\"\" -zip" gives {"-keywords=a \"b\"", "-zip"}.
        /// </summary>
        public static string[] Split(string input, char separator, char quote, bool dropQuotes)
        {
            List<string> parts = new List<string>();
            StringBuilder part = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];
                if (c == '\\' && i + 1 < input.Length && input[i + 1] == quote)
                {
                    if (!dropQuotes)
                        part.Append(c);
                    part.Append(quote);
                    i++;
                }
                else if (c == quote)
                {
                    quoted = !quoted;
                    if (!dropQuotes)
                        part.Append(c);
                }
                else if (c == separator && !quoted)
                {
                    if (part.Length > 0)
                        parts.Add(part.ToString());
                    part.Length = 0;
                }
                else
                    part.Append(c);
            }
            if (part.Length > 0)
                parts.Add(part.ToString());
            return parts.ToArray();
        }

        /// <summary>
        /// Replaces every occurrence of pattern in input, ignoring case. Both pattern and
        /// replacement are plain text, not regular expressions.
        /// </summary>
        public static string ReplaceCaseInsensitive(string input, string pattern, string replacement)
        {
            return Regex.Replace(input, Regex.Escape(pattern), delegate(Match m) { return replacement; },
                RegexOptions.IgnoreCase);
        }
    }
}
