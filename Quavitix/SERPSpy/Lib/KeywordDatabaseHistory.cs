using System;
using System.IO;
using System.Collections;
using System.Web;

namespace Quavitix.SERPSpy.Lib
{
	/// <summary>
	/// Rank history for one keyword: one folder with one ".hst" file per engine, each loaded on
	/// first use.
	/// </summary>
	public class KeywordDatabaseHistory
	{
		private SortedList searchEngineHistories;
		private string keyword;
		private string dirname;
		public KeywordDatabaseHistory(string databaseFolder, string keyword)
		{
			searchEngineHistories = new SortedList();
			this.keyword = keyword;
			// "red shoes" gives folder "red+shoes.keyword"; Delete must build the same name to
			// find it.
			string safekw = HttpUtility.UrlEncode(keyword);
			this.dirname = Path.Combine(databaseFolder,safekw + ".keyword");
			if(!Directory.Exists(this.dirname))
			{
				Directory.CreateDirectory(this.dirname);
			}
		}
		/// <summary>
		/// Delete keyword with given name
		/// </summary>
		/// <param name="databaseFolder">Keyword database folder</param>
		/// <param name="keyword">Keyword to delete</param>
		public static void Delete(string databaseFolder, string keyword)
		{
			string safekw = HttpUtility.UrlEncode(keyword);
			string dirname = Path.Combine(databaseFolder,safekw + ".keyword");
			// Recursive, so every engine file in the folder goes too.
			Directory.Delete(dirname,true);
		}
		public bool Save()
		{
			// Writes only engines loaded or added in memory; other files stay as they are. A write
			// error moves on to the next engine and makes the result false.
			bool saved = true;
			foreach(string engine in searchEngineHistories.Keys)
			{
				//get file name
				string filename = Path.Combine(dirname,engine + ".hst");

				//get entries for this engine

				try
				{
					using (StreamWriter sw = new StreamWriter(File.Create(filename)))
					{
						foreach(KeywordDatabaseEntry kde in (ArrayList)searchEngineHistories[engine]) 
						{
							sw.WriteLine(kde.ToString());
						}
					}
				}

				catch
				{
					saved = false;
				}
			}
			return saved;
		}

		private void LoadIfNecessary(string searchEngine)
		{
			if(searchEngineHistories.ContainsKey(searchEngine)) {return;}
			//figure out where the entries are stored
			string filename =  Path.Combine(dirname,searchEngine + ".hst");
			//read the entries--read them all into memory
			ArrayList entries = new ArrayList();
			// A missing file gives an empty list, and a malformed line is skipped so that the
			// entries after it are kept. The list is cached, so the file is never read again.
			try
			{
				using (TextReader tr = new StreamReader(File.OpenRead(filename)))
				{
					string line = tr.ReadLine();
					while(line != null)
					{
						try
						{
							entries.Add(KeywordDatabaseEntry.FromString(line,this.keyword,searchEngine));
						}
						catch {}
						line = tr.ReadLine();
					}
				}
			}
			catch
			{}

			//store the entries in the search engine list
			searchEngineHistories.Add(searchEngine,entries);
		}
		public void Add(KeywordDatabaseEntry kde)
		{
			LoadIfNecessary(kde.SearchEngine);
			//append the entry to the sorted list
			((ArrayList)searchEngineHistories[kde.SearchEngine]).Add(kde);
		}
		public KeywordDatabaseEntry[] GetHistory(string searchEngine)
		{
			//make sure this stuff is loaded
			LoadIfNecessary(searchEngine);
			//fetch the listed history
			try
			{
				return (KeywordDatabaseEntry[])
					((ArrayList)searchEngineHistories[searchEngine]).ToArray(typeof(KeywordDatabaseEntry));
			}
			catch {}
			return new KeywordDatabaseEntry[0];
		}

		public KeywordDatabaseEntry GetNearestEntry(DateTime nearMe, string searchEngine)
		{
			LoadIfNecessary(searchEngine);
			if(searchEngineHistories.IndexOfKey(searchEngine) < 0) {return null;}
			ArrayList entries = (ArrayList)searchEngineHistories[searchEngine];
			double minSecs = TimeSpan.MaxValue.TotalSeconds;
			KeywordDatabaseEntry nearest = null;
			foreach(KeywordDatabaseEntry kde in entries)
			{
				// Later entries are skipped, so with entries two and five days earlier the two-day
				// one wins. Null if every entry is later; on equal distance the first found stays.
				if(kde.SearchEngine != searchEngine || kde.Date > nearMe) {continue;}
				TimeSpan ts = nearMe.Subtract(kde.Date);
				if(Math.Abs(ts.TotalSeconds) < Math.Abs(minSecs))
				{
					minSecs = ts.TotalSeconds;
					nearest = kde;
				}
			}
			return nearest;
		}

	}
}
