/*
 * Describes one link found while crawling: target URL, referring page, whether it is external, its
 * depth, the URL the server answered with, and how many times it was seen. ToString and FromString
 * turn it into six '|'-joined fields and back, in the order url, referer, external, depth, server
 * response URL, count.
 */
using System;
using System.Text;
using System.Web;


namespace BrivaVio {
	public class WebLink {
		

		int linkDepth;
		string url;
		string referer;
		bool external;
		String serverResponseURL = String.Empty;
		int count;
		
		public WebLink(string url, string referer, bool isExternal, int depth) {
			this.linkDepth = depth;
			this.url = url;
			this.referer = referer;
			this.external = isExternal;
			count = 1;
		}

		public int Count {
			get { return count; }
			set { count = value; }
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			// URL-encoding the text fields percent-encodes any '|' inside them, so the split in
			// FromString falls only on real separators.
			sb.Append(HttpUtility.UrlEncode(url));
			sb.Append("|");
			sb.Append(HttpUtility.UrlEncode(referer));
			sb.Append("|");
			sb.Append(external.ToString());
			sb.Append("|");
			sb.Append(linkDepth.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.Append("|");
			sb.Append(HttpUtility.UrlEncode(serverResponseURL));
			sb.Append("|");
			sb.Append(count.ToString(System.Globalization.CultureInfo.InvariantCulture));

			return sb.ToString();
		}


		public static WebLink FromString(string s) {

			string[] arr = s.Split(new char[] { '|' });
			for (int i = 0; i < arr.Length; ++i)
				arr[i] = HttpUtility.UrlDecode(arr[i]);

			string url = arr[0];
			string referer = arr[1];
			// Fields are decoded before parsing. Boolean.Parse accepts the True/False text that
			// bool.ToString writes, and both numbers use invariant culture on both sides.
			bool ext = Boolean.Parse(arr[2]);
			int depth = int.Parse(arr[3], System.Globalization.CultureInfo.InvariantCulture);
			string svrURL = arr[4];
			int count = int.Parse(arr[5], System.Globalization.CultureInfo.InvariantCulture);
			WebLink wl = new WebLink(url, referer, ext, depth);
			wl.SetServerResponseURL(svrURL);
			wl.Count = count;
			return wl;
		}


		public string URL{
			get { return url; }
		}

		public string ServerResponseURL {
			get {return serverResponseURL; }
		}

		internal void SetServerResponseURL(string url) {
			this.serverResponseURL = url;
		}

		public string Referer {
			get { return referer; }
		}

		public bool External {
			get { return external; }
		}

		public int LinkDepth {
			get { return linkDepth; }
		}
	}
}
