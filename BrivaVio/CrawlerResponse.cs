/*
 * Holds the result of fetching one crawled URL: status code, body text or binary content,
 * encoding, content category, last-modified time and redirect target, along with the links found
 * on the page and errors for broken links. Links and link errors are kept in sorted lists keyed by
 * URL. A repeated URL raises the stored entry's Count instead of adding a second entry. The array
 * properties return copies of the stored values in key order. ResponseCodeToString turns a status
 * code into a numbered label for display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

namespace BrivaVio {
	public class CrawlerResponse {
		WebLink url;
		string pageBody;
		ContentType contentType;
		DateTime lastModified;

		System.Text.Encoding pageEncoding;

		HttpStatusCode responseCode;
		SortedList<string, LinkError> linkErrors;
		SortedList<string, WebLink> linksOnThisPage;
		private byte[] binaryContent;
		private string redirectURL;
		bool containsErrorText;

		public bool ContainsErrorText {
			get { return containsErrorText; }
		}

		public string RedirectURL {
			get { return redirectURL; }
			set { redirectURL = value; }
		}

		public byte[] BinaryContent {
			get { return binaryContent; }
			set { binaryContent = value; }
		}

		public CrawlerResponse(WebLink url, string pageBody, HttpStatusCode code, DateTime lastModified, System.Text.Encoding enc, ContentType contentType, bool containsErrorText) {
			this.pageEncoding = enc;
			this.url = url;
			this.pageBody = pageBody;
			responseCode = code;
			this.lastModified = lastModified;
			this.contentType = contentType;
			linkErrors = new SortedList<string,LinkError>();
			linksOnThisPage = new SortedList<string,WebLink>();
			// Stays null until a caller assigns RedirectURL.
			this.redirectURL = null;
			this.containsErrorText = containsErrorText;
		}

		/// <summary>
		/// Changes the link this response is filed under. Being internal, only code in this
		/// assembly can call it.
		/// </summary>
		internal void OverrideURL(WebLink url) {
			this.url = url;
		}

		/// <summary>
		/// Puts the numeric code before a label, so NotFound gives "404 - File Not Found". A code
		/// not listed here still keeps its number, so 418 gives "418 - Unknown Error".
		/// </summary>
		public static string ResponseCodeToString(HttpStatusCode code) {
			string result = string.Empty;
			switch (code) {
				case HttpStatusCode.OK:
					result = ((int)code).ToString() + " - OK";
					break;

				case HttpStatusCode.NotFound:
					result = ((int)code).ToString() + " - File Not Found";
					break;

				case HttpStatusCode.GatewayTimeout:
					result = ((int)code).ToString() + " - Gateway Timeout";
					break;

				case HttpStatusCode.RequestTimeout:
					result = ((int)code).ToString() + " - Request Timeout";
					break;


				case HttpStatusCode.MovedPermanently:
					result = ((int)code).ToString() + " - Permanently Redirected (Moved)";
					break;

				

				case HttpStatusCode.Found:
					result = ((int)code).ToString() + " - Temporarily Redirected (Found)";
					break;

				case HttpStatusCode.TemporaryRedirect:
					result = ((int)code).ToString() + " - Temporarily Redirected";
					break;

				case HttpStatusCode.UseProxy:
					result = ((int)code).ToString() + " - Use Proxy";
					break;


				case HttpStatusCode.Unauthorized:
					result = ((int)code).ToString() + " - Unauthorized";
					break;

				case HttpStatusCode.Forbidden:
					result = ((int)code).ToString() + " - Access Forbidden";
					break;


				case HttpStatusCode.InternalServerError:
					result = ((int)code).ToString() + " - Internal Server Error";
					break;

				case HttpStatusCode.ProxyAuthenticationRequired:
					result = ((int)code).ToString() + " - Proxy Authentication Required";
					break;
				case HttpStatusCode.BadRequest:
					result = ((int)code).ToString() + " - Bad Request";
					break;

				case HttpStatusCode.SeeOther:
					result = ((int)code).ToString() + " - See Other";
					break;

				case HttpStatusCode.MultipleChoices:
					result = ((int)code).ToString() + " - Multiple Choices";
					break;

				case HttpStatusCode.NotModified:
					result = ((int)code).ToString() + " - Not Modified";
					break;


				default:
					result = ((int)code).ToString() + " - Unknown Error";
					break;
			}
			return result;
		}

		public System.Text.Encoding Encoding {
			get { return pageEncoding; }
		}

		/// <summary>
		/// A later error for a URL already stored only adds one to the first error's Count, and the
		/// later error's referer and text are dropped.
		/// </summary>
		public void AddLinkError(LinkError error) {
			if (linkErrors.ContainsKey(error.URL))
				linkErrors[error.URL].Count += 1;
			else
				linkErrors.Add(error.URL, error);
			           
		}

		/// <summary>
		/// Same merge rule as AddLinkError: the first WebLink seen for a URL keeps its referer and
		/// depth, and later ones only raise its Count.
		/// </summary>
		public void AddLink(WebLink l) {
			if (linksOnThisPage.ContainsKey(l.URL))
				linksOnThisPage[l.URL].Count += 1;
			else
				linksOnThisPage.Add(l.URL, l);
		}
	

		public LinkError[] LinkErrors {
			get {
				// Builds a new array on each call, ordered by URL as the SortedList orders its
				// keys. Changing the array leaves the stored list alone, but the LinkError objects
				// in it are the same instances.
				LinkError[] l = new LinkError[linkErrors.Count];
				linkErrors.Values.CopyTo(l, 0);                
				return l;
			}
		}


		public WebLink[] LinksOnPage {
			get {
				WebLink[] l = new WebLink[linksOnThisPage.Count];
				linksOnThisPage.Values.CopyTo(l, 0);
				return l;
			}
		}

		public WebLink URL {
			get { return url; }
		}

		public DateTime LastModified{
			get { return lastModified; }
		}


		public string PageBody {
			get { return pageBody; }
		}
		
		public HttpStatusCode ResponseCode {
			get { return responseCode; }
		}
		public ContentType ContentType {
			get { return contentType; }
		}


	}
}
