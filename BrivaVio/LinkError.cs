/*
 * Records one broken link: its URL, the page that referred to it, an error text, and how many
 * times it was seen, starting at one.
 */
using System.Web;

namespace BrivaVio {
	public class LinkError {
		string url;
		string referer;
		string error;
		int count;

		public LinkError(string url, string referer, string error) {

			this.url = url;
			this.referer = referer;
			this.error = error;
			count = 1;
		}


		public int Count {
			get { return count; }
			set { count = value; }
		}

		public string URL {
			get { return url; }
		}

		public string Referer {
			get { return referer; }
		}

		public string Error {
			get { return error; }
		}

	}
}
