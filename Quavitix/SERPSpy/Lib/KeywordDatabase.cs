using System;
using System.Collections.Generic;
using System.IO;
using Quavitix.Lib;
using System.Web;


namespace Quavitix.SERPSpy.Lib
{
    public class KeywordDatabase
    {
        #region Statics and Constants
        /// <summary>
        /// Gets the path to the directory containing the keyword databases.
        /// </summary>
        public static string DATABASE_DIR = Path.Combine(Globals.COMMON_APP_DIR, "Database");
        #endregion
        #region Constructor
        /// <summary>
        /// Instantiates a new keyword database.
        /// </summary>
        /// <param name="proj">The owning project.</param>
        public KeywordDatabase(SERPSpyProject proj)
        {
            if (!Directory.Exists(DATABASE_DIR))
                Directory.CreateDirectory(DATABASE_DIR);

            // Make a directory to store keyword databases
            thisDBDir = Path.Combine(DATABASE_DIR, proj.Name);
            // Each project has its own folder named after the project, so renaming a project
            // starts with an empty history.
            if (!Directory.Exists(thisDBDir))
                Directory.CreateDirectory(thisDBDir);

            // Get a list of all the databases in this project...
            keywords = new List<string>();
            // Project keywords are added before the folder names, so their original casing
            // survives the case-insensitive dedupe below.
            foreach (string kw in proj.Keywords)
            {
                if (!keywords.Contains(kw))
                    keywords.Add(kw);
            }
            // Histories stored on disk but no longer in the project are still listed. Their folder
            // names are URL-decoded and lower-cased.
            foreach (string dir in Directory.GetDirectories(thisDBDir, "*.keyword"))
            {
                string s = HttpUtility.UrlDecode(Path.GetFileNameWithoutExtension(dir)).ToLower();
                if (!keywords.Contains(s)) keywords.Add(s);
            }

            // Clean up Keywords (remove dupes, etc)
            string[] keywordsAsArray = keywords.ToArray();
            keywords.Clear();
            // The Contains checks above are case-sensitive. Case variants are merged only here,
            // and the final list is sorted.
            keywords.AddRange(Globals.GetUniqueKeywords(keywordsAsArray));
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a list of all the keywords stored in this database.
        /// </summary>
        public string[] Keywords
        {
            get { return keywords.ToArray(); }
        }
        /// <summary>
        /// Gets a keyword database history,
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        /// <returns>A history database.</returns>
        public KeywordDatabaseHistory GetKeywordHistory(string keyword)
        {
            return new KeywordDatabaseHistory(thisDBDir, keyword);
        }
        /// <summary>
        /// Deletes the entire history for a keyword
        /// </summary>
        /// <param name="keyword">The keyword to remove.</param>
        public void DeleteKeywordHistory(string keyword)
        {
            KeywordDatabaseHistory.Delete(thisDBDir, keyword);
        }
        /// <summary>
        /// Appends and saves without looking up the previous rank.
        /// </summary>
        public void QuickAddEntry(KeywordDatabaseEntry kde)
        {
            KeywordDatabaseHistory history = new KeywordDatabaseHistory(thisDBDir, kde.Keyword);

            // always add
            history.Add(kde);
            history.Save();
        }
        /// <summary>
        /// Adds an entry to the keyword database.
        /// </summary>
        /// <param name="kde">The keyword database entry to add.</param>
        /// <returns>The previous rank, -1 for first entry.</returns>
        public int AddEntry(KeywordDatabaseEntry kde)
        {
            // Get the existing keyword database for this keyword
            KeywordDatabaseHistory history = new KeywordDatabaseHistory(
                thisDBDir,kde.Keyword);

            // Get the previous entry results
            KeywordDatabaseEntry prevKde =
                history.GetNearestEntry(DateTime.Now, kde.SearchEngine);

            // Log the entry
            history.Add(kde);
            history.Save();

            // -1 means there was no earlier entry for this engine.
            if (prevKde == null)
                return -1;
            else
                return prevKde.Rank;
        }
        #endregion

       
        #region Private Variables
        /// <summary>
        /// The common directory.
        /// </summary>
        private string thisDBDir;

        /// <summary>
        /// The actual keywords in use within this database.
        /// </summary>
        private List<string> keywords;
        #endregion
    }
}
