/*
 * Decides whether a crawled URL is excluded, using one regex per exclusion path built for the root
 * URL and one more for each domain alias. Port numbers are removed from both the root and the
 * tested URL, so a rule applies on any port.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BrivaVio {
	class ExcludedPathManager {
		List<ExcludedPathContainer> _paths;
		string _rootURL;
		static Regex PORT_REGEX = new Regex(@"\:\d+", RegexOptions.Compiled);
		int maxURLLength;
		public ExcludedPathManager(ExclusionPath[] excludePaths, string rootURL, string[] domainAliases, int maxURLLength) {
			_paths = new List<ExcludedPathContainer>();
			this.maxURLLength = maxURLLength;
			rootURL = PORT_REGEX.Replace(rootURL, string.Empty);
			foreach (ExclusionPath exp in excludePaths) {

				_paths.Add(new ExcludedPathContainer(exp, exp.NormalizeAndRegex(rootURL)));

				foreach (string da in domainAliases) {
					_paths.Add(new ExcludedPathContainer(exp, exp.NormalizeAndRegex(Crawler.SwapDomain(rootURL, da))));

				}




			}
			_rootURL = rootURL;
		}


		public bool IsExcluded(string url) {
			url = Crawler.StripProtocolPrefix(url);
			url = PORT_REGEX.Replace(url, string.Empty);

			// A positive maxURLLength excludes longer URLs outright, and zero or less turns the
			// limit off.
			if (maxURLLength > 0 && url.Length > maxURLLength)
				return true;

			// The first matching rule decides, in the order the exclusion paths were given, so a
			// non-exclude rule listed earlier overrides a later exclude rule.
			foreach (ExcludedPathContainer ex in this._paths) {

				if (ex.Regex.IsMatch(url)) {

					if(ex.ExclusionPath.ExcludeType == ExclusionType.Exclude)
						return true;
					return false;
				}
			}


			return false;
		}

	}


	class ExcludedPathContainer {
		Regex regex;
		ExclusionPath exp;

		public ExcludedPathContainer(ExclusionPath exp, Regex regex) {
			this.exp = exp;
			this.regex = regex;
		}

		public Regex Regex {
			get { return regex; }
		}

		public ExclusionPath ExclusionPath {
			get { return exp; }
		}


	}

}
