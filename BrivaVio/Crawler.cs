namespace BrivaVio {
	/// <summary>
	/// The URL helpers the crawl path and exclusion rules share. URLs here are text: "host/path",
	/// with or without a protocol prefix such as "http://".
	/// </summary>
	public static class Crawler {
		/// <summary>
		/// A string, not a char: net48 has no EndsWith(char).
		/// </summary>
		public const string PATH_SEPERATOR = "/";
		const string PROTOCOL_SEPERATOR = "://";

		/// <summary>
		/// "http://www.site.com/dir/" gives "www.site.com/dir/"; text without a protocol is returned
		/// as it is.
		/// </summary>
		internal static string StripProtocolPrefix(string url) {
			return url.Substring(HostStart(url));
		}

		/// <summary>
		/// Drops the file name and any query from a URL without its protocol, leaving its folder:
		/// "www.site.com/dir/page.html?id=1" gives "www.site.com/dir/". A last part without a dot is
		/// a folder and stays ("www.site.com/dir" is kept), and a bare host gets the separator
		/// ("www.site.com" gives "www.site.com/").
		/// </summary>
		internal static string StripFilename(string url) {
			int query = url.IndexOf('?');
			if (query >= 0)
				url = url.Substring(0, query);
			int slash = url.LastIndexOf(PATH_SEPERATOR);
			if (slash < 0)
				return url + PATH_SEPERATOR;
			if (url.IndexOf('.', slash) >= 0)
				return url.Substring(0, slash + 1);
			return url;
		}

		/// <summary>
		/// Puts alias in place of the URL's host (and port), keeping any protocol and the path:
		/// ("http://www.site.com/dir/", "site.net") gives "http://site.net/dir/".
		/// </summary>
		internal static string SwapDomain(string url, string alias) {
			int start = HostStart(url);
			int end = url.IndexOf(PATH_SEPERATOR, start);
			if (end < 0)
				end = url.Length;
			return url.Substring(0, start) + alias + url.Substring(end);
		}

		/// <summary>
		/// Makes path a full URL. A path with a protocol is kept, one starting with the separator
		/// goes on the host of pageURL (rootURL when pageURL is null), and any other goes on its
		/// folder, as StripFilename finds it. With rootURL "http://www.site.com/dir/",
		/// "/private/*" gives "http://www.site.com/private/*" and "*.pdf" gives
		/// "http://www.site.com/dir/*.pdf". stripAnchor drops a "#..." part from path.
		/// </summary>
		internal static string NormalizeURL(string path, string rootURL, string pageURL, bool stripAnchor) {
			if (stripAnchor && path.IndexOf('#') >= 0)
				path = path.Substring(0, path.IndexOf('#'));
			if (path.IndexOf(PROTOCOL_SEPERATOR) >= 0)
				return path;
			string baseURL = pageURL ?? rootURL;
			int start = HostStart(baseURL);
			string folder = baseURL.Substring(0, start) + StripFilename(baseURL.Substring(start));
			if (path.StartsWith(PATH_SEPERATOR))
				return folder.Substring(0, folder.IndexOf(PATH_SEPERATOR, start)) + path;
			return folder + path;
		}

		/// <summary>
		/// Where the host begins: after "://", or 0 without a protocol.
		/// </summary>
		static int HostStart(string url) {
			int protocol = url.IndexOf(PROTOCOL_SEPERATOR);
			return protocol < 0 ? 0 : protocol + PROTOCOL_SEPERATOR.Length;
		}
	}
}
