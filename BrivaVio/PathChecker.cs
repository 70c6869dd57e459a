/*
 * Tells whether a URL lies under one of the crawl roots, or under the same root on an alias
 * domain. Protocol, port and file name are stripped from both the roots and the tested URL, and
 * each root gets a trailing separator, so matching is a case-insensitive prefix test.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BrivaVio {
	class PathChecker {
		string[] normalizedPaths;
		static Regex PORT_REGEX = new Regex(@"\:\d+", RegexOptions.Compiled);
		public PathChecker(string[] rootURLs, string[] domainAliases) {
			List<string> paths = new List<string>();


			// A null alias list counts as empty, so only the roots themselves are checked.
			if (domainAliases == null)
				domainAliases = new string[0];


			List<string> rootPaths = new List<string>();
			
			foreach (string url in rootURLs)
				rootPaths.Add(PrepURL(url));

			// Each root is added once as given and once per alias with its domain swapped.
			foreach (string url in rootPaths) {
				paths.Add(url);
				foreach (string alias in domainAliases)
					paths.Add(Crawler.SwapDomain(url, alias));
			}
			
			normalizedPaths = paths.ToArray();
		}

		public bool IsInCrawlPath(string url) {


			url = Crawler.StripProtocolPrefix(url);
			url = Crawler.StripFilename(url);
			url = PORT_REGEX.Replace(url, string.Empty);
			foreach (string root in normalizedPaths) {
				if (url.StartsWith(root, System.StringComparison.InvariantCultureIgnoreCase))
					return true;
					


			}
			return false;    
		}

		internal string PrepURL(string url) {
			url = Crawler.StripProtocolPrefix(url);
			url = PORT_REGEX.Replace(url, string.Empty);
			url = Crawler.StripFilename(url);
			
			if (!url.EndsWith(Crawler.PATH_SEPERATOR))
				url = url + Crawler.PATH_SEPERATOR;
			
			return url;
		}
		
		
	}


}
