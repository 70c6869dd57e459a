/*
 * Exception holding a WebLink and a message; URL and Referrer read straight through to that link.
 */
using System;

namespace BrivaVio
{
	public class CrawlerURLException : System.Exception
	{
		private WebLink url;
		private string message;

		public CrawlerURLException(WebLink offendingLink, string message)
		{
			this.url = offendingLink;
			this.message = message;
		}

		/// <summary>
		/// Returns the message passed to the constructor rather than the base class's.
		/// </summary>
		public override string Message { get{ return message; } }
		public string URL { get{ return url.URL; } }
		public string Referrer{ get { return url.Referer; } }
	}
}
