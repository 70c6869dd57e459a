/*
 * Matches file names against wildcard filters, ignoring letter case, where '*' stands for any run
 * of characters.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;

namespace BrivaVio {
	public class FilenameFilterComparer {

		public Regex[] rFilters;

		public FilenameFilterComparer(string[] filters) {
			// Escaping makes every character literal; the escaped asterisk then becomes ".*".
			// Patterns are unanchored, so "*.pdf" also matches "a.pdf.bak".
			rFilters = new Regex[filters.Length];
			for (int i = 0; i < filters.Length; ++i)				
				rFilters[i] = new Regex(Regex.Escape(filters[i]).Replace(@"\*", ".*"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
		}

		public bool IsMatch(string filename) {
			if (rFilters.Length == 0)
				return true;
			filename = Path.GetFileName(filename);
			foreach (Regex r in rFilters)
				if (r.IsMatch(filename))
					return true;
			return false;
		}
	}
}
