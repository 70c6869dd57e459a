/*
 * Holds one rank that a keyword had on one search engine at a given time, and turns it into a
 * single text line and back. ToString writes only the date and the rank, split by a bar and both
 * in the invariant culture. FromString reverses this and takes the keyword and engine from its
 * caller, since the line does not carry them.
 */
using System;
using System.Globalization;
using System.Text;
using Babel.Code;

namespace Quavitix.SERPSpy.Lib
{
	[Obfuscate(false)]
	public class KeywordDatabaseEntry //I'm serializing this class manually, introsepction could bloat this info
	{
		#region private fields
		private DateTime date;
		private int rank;
		private string searchEngine;
		private string keyword;
		#endregion

		#region constructor
		public KeywordDatabaseEntry(string keyword, DateTime date, int rank, string searchEngine)
		{
			this.date = date;
			this.rank = rank;
			this.searchEngine = searchEngine;
			this.keyword = keyword;
		}
		#endregion

		#region properties
		public string SearchEngine
		{
			get {return this.searchEngine;} 
			set {this.searchEngine = value;}
		}
		public int Rank
		{
			get {return this.rank;}
			set {this.rank = value;}
		}
		public DateTime Date
		{
			get {return this.date;}
			set {this.date = value;}
		}
		public string Keyword
		{
			get {return keyword;}
			set {keyword = value;}
		}
		#endregion
		#region methods
		/// <summary>
		/// The output is the invariant-culture date text, a bar, then the rank; with rank 3 the
		/// line ends in "|3".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(date.ToString(CultureInfo.InvariantCulture));
			sb.Append("|"); //could be a problem if the string happens to have this w/in it
			sb.Append(rank.ToString(CultureInfo.InvariantCulture));
			return sb.ToString();
		}
		public static KeywordDatabaseEntry FromString(string s, string keyword, string searchEngine)
		{
			// Only the first two pieces are read and any further pieces are ignored. A line with
			// no bar, or with a date or rank that will not parse, makes this throw, so callers
			// reading many lines handle that for each line.
			string[] parts = s.Split('|');
			DateTime dt = DateTime.Parse(parts[0],CultureInfo.InvariantCulture);
			int rank = int.Parse(parts[1],CultureInfo.InvariantCulture);
			return new KeywordDatabaseEntry(keyword,dt,rank,searchEngine);
		}
		#endregion

	}
}
