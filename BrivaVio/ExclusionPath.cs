/*
 * Holds a path pattern marked Exclude or Include, stored as text in the form path|type, and turns
 * it into a case-insensitive regular expression anchored at the start.
 */
using System;
using System.Text.RegularExpressions;

namespace BrivaVio
{
	public enum ExclusionType
	{
		Exclude,
		Include
	}

	public class ExclusionPath
	{
		protected string path;
		protected ExclusionType exclude;
		protected static char SEPERATOR = '|';

		public ExclusionPath(string path, ExclusionType exType)
		{
			this.exclude = exType;
			this.path = path;			
		}

		public string Path
		{
			get
			{
				return path;
			}
		}

		public ExclusionType ExcludeType
		{
			get
			{
				return exclude;
			}
		}

		public static ExclusionPath FromString(string str)
		{
			string[] ex = str.Split(SEPERATOR);
			// A string with no separator, such as "/admin", defaults to Exclude.
			if (ex.Length == 1)
				return new ExclusionPath(ex[0], ExclusionType.Exclude);
			// The type name is matched ignoring case; an unknown name makes Enum.Parse throw.
			ExclusionType et = (ExclusionType)Enum.Parse(typeof(ExclusionType), ex[1], true);
			return new ExclusionPath(ex[0], et);
		}

		public override string ToString()
		{
			return path + SEPERATOR + exclude.ToString();
		}

		internal Regex NormalizeAndRegex(string rootURL)
		{
			string normalized = Crawler.NormalizeURL(this.path, rootURL, null, true);
			normalized = Crawler.StripProtocolPrefix(normalized);
			// After escaping, each * becomes a lazy wildcard and $ an end anchor, so "a*b" becomes
			// "^a.*?b".
			normalized = "^" + Regex.Escape(normalized).Replace(@"\*", ".*?").Replace(@"\$", "$");
			return new Regex(normalized, RegexOptions.IgnoreCase);
		}
	}
}
