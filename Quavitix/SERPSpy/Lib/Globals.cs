using System;
using System.Collections.Generic;
using System.IO;

namespace Quavitix.SERPSpy.Lib
{
    /// <summary>
    /// Globals and constants.
    /// </summary>
    public abstract class Globals
    {
        /// <summary>
        /// Returns one entry per keyword, compared ignoring case. The first spelling seen is kept,
        /// and the result is ordered by the lower-cased form rather than by input order. For
        /// example, {"Shoes", "shoes", "Boots"} gives {"Boots", "Shoes"}. An empty input gives an
        /// empty array, and a null element throws at ToLower.
        /// </summary>
        public static string[] GetUniqueKeywords(string[] allKeywords)
        {
            // Use a sorted dictionary so duplicate keywords (even with different cases) are removed!
            SortedList<string, string> uniqueKeywords = new SortedList<string, string>();

            string lowerKeyword;
            foreach (string keyword in allKeywords)
            {
                // Add the unique keyword if not found
                lowerKeyword = keyword.ToLower();
                {
                    // The lower-cased keyword is the key and the original spelling is the value,
                    // so a later case variant never replaces the first one.
                    if (!uniqueKeywords.ContainsKey(lowerKeyword))
                        uniqueKeywords.Add(lowerKeyword, keyword);
                }
            }

            // Build a new array and return
            string[] keywords = new string[uniqueKeywords.Count];
            // The values come out in key order, which is why the returned array is sorted.
            uniqueKeywords.Values.CopyTo(keywords, 0);
            return keywords;
        }

        /// <summary>
        /// Gets the common application data directory of SERPSpy.
        /// </summary>
        public static string SERPSPY_COMMON_APP_DIR
        {
            get
            {
                // This resolves under the current user's roaming application data folder, and the
                // trailing backslash is part of the value.
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\Quavitix SerpSpy\";
            }
        }

        /// <summary>
        /// Gets the common application data directory where configs etc are stored.
        /// </summary>
        public static string COMMON_APP_DIR
        {
            get
            {
                // All config, template and database paths below are built from this folder, so
                // changing it moves every stored file.
                return Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData)
                    + @"\Quavitix Rank Reporter\";
            }
        }

        /// <summary>
        /// Gets the path to the user template directory.
        /// </summary>
        public static string USER_TEMPLATE_DIR
        {
            get
            {
                return Path.Combine(COMMON_APP_DIR, "Search Engine Templates");
            }
        }

        /// <summary>
        /// Gets the name of the configuration filename.
        /// </summary>
        public static string CONFIG_FILENAME
        {
            get
            {
                return Path.Combine(COMMON_APP_DIR, "Config.cfg");
            }
        }
        /// <summary>
        /// Options ending in '=' carry a value after the sign, and the others are bare flags.
        /// FromCommandLineString matches these as prefixes, ignoring case.
        /// </summary>
        public static string CL_EMAIL = "-email=";
        public static string CL_CHECKCHANGES = "-changes";
        public static string CL_PROJECT = "-project=";
        public static string CL_OUTPUTFILE = "-filename=";
        public static string CL_ENGINES = "-searchengines=";
        public static string CL_INTERVAL = "-interval=";
        public static string CL_HISTORY = "-history=";
        public static string CL_FORMAT = "-format=";
        public static string CL_TEMPLATE = "-template=";
        public static string CL_REPORTTYPE = "-type=";
        public static string CL_KEYWORDS = "-keywords=";
        public static string CL_ZIP = "-zip";
        public static string CL_GRAPHS = "-graphs";
        /// <summary>
        /// ExpandFilename replaces these markers in the output filename with "yyyy-MM-dd" and
        /// "HH-mm-ss". Hyphens are used because a colon is not allowed in a Windows file name.
        /// </summary>
        public static string REPORT_TIME = "#TIME#";
        public static string REPORT_DATE = "#DATE#";

        public static int E_CRAWLER = 3;
        public static int E_BADPROJ = 2;
        public static int E_EMAIL = 4;
        public static int E_REPORTING = 5;
        public static int E_NOT_REGISTERED = 1;

        /// <summary>
        /// A pattern mark declares a placeholder that will be expanded at the time
        /// a report is generated with the desired data.
        /// </summary>
        public static char PATTERN_MARK = '#';

        /// <summary>
        /// The descriptionpattern
        /// </summary>
        public static string DESC_GROUP = "desc";
        /// <summary>
        /// Static fields are initialized in textual order, so each *_GROUP field must stay declared
        /// above its *_PATTERN field. Moved below, the group is still null when the pattern is
        /// built, and the pattern becomes "##". With the group in place, "#desc#" is the result.
        /// </summary>
        public static string DESC_PATTERN = Globals.PATTERN_MARK + DESC_GROUP + Globals.PATTERN_MARK;

        /// <summary>
        /// The title group
        /// </summary>
        public static string TITLE_GROUP = "title";
        public static string TITLE_PATTERN = Globals.PATTERN_MARK + TITLE_GROUP + Globals.PATTERN_MARK;

        /// <summary>
        /// The URL group name
        /// </summary>
        public static string URL_GROUP = "url";
        public static string URL_PATTERN = Globals.PATTERN_MARK + URL_GROUP + Globals.PATTERN_MARK;

        /// <summary>
        /// The query name.
        /// </summary>
        public static string QUERY_GROUP = "query";
        public static string QUERY_PATTERN = Globals.PATTERN_MARK + QUERY_GROUP + Globals.PATTERN_MARK;
        
        /// <summary>
        /// The page name.
        /// </summary>
        public static string PAGE_GROUP = "page";
        public static string PAGE_PATTERN = Globals.PATTERN_MARK + PAGE_GROUP + Globals.PATTERN_MARK;

        /// <summary>
        /// The last result summary name.
        /// </summary>
        public static string LASTRESULT_GROUP = "lastresult";
        public static string LASTRESULT_PATTERN = Globals.PATTERN_MARK + LASTRESULT_GROUP + Globals.PATTERN_MARK;

        /// <summary>
        /// The next result summary name.
        /// </summary>
        public static string NEXTRESULT_GROUP = "nextresult";
        public static string NEXTRESULT_PATTERN = Globals.PATTERN_MARK + NEXTRESULT_GROUP + Globals.PATTERN_MARK;

        /// <summary>
        /// The file extension for master project files.
        /// </summary>
        public static string MASTER_PROJ = "master.proj";
    }
}
