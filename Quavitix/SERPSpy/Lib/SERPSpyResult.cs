/*
 * Holds one search result found for a keyword on an engine: title, description, URL, position, the
 * query URL that produced it and the span of a match. It shows itself as a list view row and can
 * be saved to one bar-separated line and read back. Serialize writes seven fields in a fixed order
 * and URL-encodes the free text, so a bar inside it cannot add a piece. Deserialize reads them
 * back by index, so the two methods must keep the same order.
 */
using System;
using System.Text;
using System.Web;
using System.Globalization;
using Quavitix.Lib;

namespace Quavitix.SERPSpy.Lib
{
	public class SERPSpyResult : QuavitixListViewable
	{
		/// <summary>
		/// Both Serialize and Deserialize use this separator, so changing it changes the saved line
		/// format.
		/// </summary>
		private static char SEPERATOR = '|';
		
		private string keyword;
		private string desc;
		private string title;
		private string url;
		private string engine;
		private int position;
		private string queryURL;
		private int matchStart;
		private int matchLength;

		public SERPSpyResult(string engine,string keyword,string title
			,string description, string url
			,int position, string queryURL, int matchStart, int matchLen)
		{
			
			this.title = title;
			this.keyword = keyword;
			this.desc = description;
			this.url = url;
			this.position = position;
			this.engine = engine;
			this.queryURL = queryURL;
			this.matchStart = matchStart;
			this.matchLength = matchLen;
		}
		#region public properties
		public string Keyword
		{
			get {return keyword;}
		}
		public string Description
		{
			get {return desc;}
		}
		public string URL
		{
			get {return url;}
		}
		public string SearchEngine
		{
			get {return engine;}
		}
		public string Title
		{
			get {return title;}
		}
		public int Position
		{
			get {return position;}
		}
		public string QueryURL
		{
			get {return queryURL;}
		}
		public int MatchStart
		{
			get {return matchStart;}
		}
		public int MatchLength
		{
			get {return matchLength;}
		}
		#endregion
		#region public methods
		public override QuavitixListViewItem ToListViewItem()
		{
			// A position of zero or below shows as "-" instead of a number; 0 gives "-", 7 gives
			// "7".
			string pos = (position>0) ? position.ToString() : "-";
			// This cell order (engine, keyword, position, URL, title, description) matches the
			// column indexes 0 to 5 that the result comparer sorts by.
			QuavitixListViewItem lvi = new QuavitixListViewItem(
				new string[]{engine,keyword,pos,url,title,desc}
				);

			//make this result the parent of the item
			lvi.QuavitixParent = this;
			return lvi;
		}
		public string Serialize()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(engine);
			sb.Append(SEPERATOR);
			sb.Append(HttpUtility.UrlEncode(keyword));
			sb.Append(SEPERATOR);
			sb.Append(position.ToString(CultureInfo.InvariantCulture));
			sb.Append(SEPERATOR);
			sb.Append(HttpUtility.UrlEncode(url));
			sb.Append(SEPERATOR);
			sb.Append(HttpUtility.UrlEncode(title));
			sb.Append(SEPERATOR);
			sb.Append(HttpUtility.UrlEncode(desc));
			sb.Append(SEPERATOR);
			sb.Append(HttpUtility.UrlEncode(queryURL));
			return sb.ToString();
		}
		public static SERPSpyResult Deserialize(string serialized)
		{
			// Pieces are read by index, so a line with fewer than seven pieces, or a position that
			// will not parse, makes this throw.
			string[] parts = serialized.Split(SEPERATOR);
			
			string engine = parts[0];
			string keyword = HttpUtility.UrlDecode(parts[1]);
			int pos = int.Parse(parts[2]);
			string url = HttpUtility.UrlDecode(parts[3]);
			string title = HttpUtility.UrlDecode(parts[4]);
			string desc = HttpUtility.UrlDecode(parts[5]);
			string queryURL = HttpUtility.UrlDecode(parts[6]);
			// Match start and length are not saved, so a result read back this way always has both
			// set to zero.
			return new SERPSpyResult(engine,keyword,title,desc,url,pos,queryURL,0,0);
		}
		#endregion
	}
}
