using System;
using System.Collections.Generic;
using System.Text;
using Quavitix.Lib;
using System.IO;
using System.Collections;
using System.Globalization;


namespace Quavitix.SERPSpy.Lib
{
    /// <summary>
    /// Encapsulates a SERPSpy project.
    /// </summary>
    public class SERPSpyProject : QuavitixProject
    {
        #region Constructors / Destructor
        /// <summary>
        /// Default constructor to a new project.
        /// </summary>
        public SERPSpyProject()
        {
            keywords = new string[0];
            searchEngines = new string[0];
            this.reportOptions = new SERPSpyReportOptions();
            this.searchLimit = 100; // Default to 10 pages retrieved
            this.crawlerDelay = 30;
            this.interpageDelay = 5; // 5 seconds b/t result requests by search engine
            this.results = new SERPSpyResult[] { };
        }
        #endregion

        #region Variables and Public Properties
        /// <summary>
        /// Backing variables for public properties.
        /// </summary>
        private string[] searchEngines;
        private string[] keywords;
        private SERPSpyReportOptions reportOptions;
        private int searchLimit;
        private int interpageDelay;
        private SERPSpyResult[] results;

        /// <summary>
        /// Gets an array of keywords that comprise this project.
        /// </summary>
        /// A string array containing keywords.
        public string[] Keywords
        {
            get { return keywords; }
            set
            {
                //Create a temporary Array List.
                List<string> tmpKeywords = new List<string>();

                // Populate the temporary Array List with the non-empty, trimmed keywords
                // in the passed in parameter.
                foreach (string newKeyword in value)
                {
                    // Blank entries are dropped and the rest are stored trimmed.
                    if (newKeyword.Trim() != string.Empty)
                            tmpKeywords.Add(newKeyword.Trim());
                }

                // The project is marked modified when the count of non-blank keywords differs or
                // when a current keyword is missing from the new list. A null value throws in the
                // loop above.
                if (tmpKeywords.Count != keywords.Length)
                    modified = true;
                else // do a value check
                    foreach(string s in keywords)
                        if (tmpKeywords.IndexOf(s) < 0)
                        {
                            modified = true;
                            break;
                        }

                // With the temp Array List, allocate the Keywords array with new memory
                keywords = tmpKeywords.ToArray();
            }
        }
        /// <summary>
        /// Gets an array representing the list of search engines to query.
        /// </summary>
        public string[] SearchEngines
        {
            get { return searchEngines; }
            set
            {
                // The same change check as Keywords applies, but the array is stored as given,
                // without trimming or copying.
                if (value.Length != searchEngines.Length)
                    modified = true;
                else // do value check
                    foreach (string s in searchEngines)
                        if (Array.IndexOf(value, s) < 0)
                        {
                            modified = true;
                            break;
                        }
                searchEngines = value;

            }
        }
        /// <summary>
        /// Gets the search limit to be used by the search engines.
        /// </summary>
        public int SearchLimit
        {
            get { return searchLimit; }
            set
            {
                if (value != searchLimit)
                    modified = true;
                searchLimit = value;
            }
        }
        /// <summary>
        /// The integer property for the time between requests.
        /// </summary>
        /// The integer property for the time between time requests.
        public int InterpageDelay
        {
            get { return interpageDelay; }
            set
            {
                if (value != interpageDelay)
                    modified = true;
                interpageDelay = value;
            }
        }

        /// <summary>
        /// The Results setter does not set the modified flag, so callers that change results must
        /// call this method for the project to count as unsaved.
        /// </summary>
        public void ResultsChanged()
        {
            modified = true;
        }

        /// <summary>
        /// Gets an array containing the results of the project's execution.
        /// </summary>
        /// An array of SERPSpyResult objects.
        public SERPSpyResult[] Results
        {
            get { return results; }
            set { results = value; }
        }
        /// <summary>
        /// The report options that represent how to generate
        /// the reports.
        /// </summary>
        /// The SERPSpyReportOptions object.
        public SERPSpyReportOptions ReportOptions
        {
            get { return reportOptions; }
            set
            {
                // Any assignment marks the project modified, even when the same options object is
                // assigned again.
                modified = true;
                reportOptions = value;
            }
        }
        #endregion

        #region Public Methods
        #region File I/O
        private string SEARCH_ENGINE = "SearchEngine=";
        private string KEYWORD = "Keyword=";
        private string REPORT_OPTIONS = "ReportOptions=";
        private string SEARCH_LIMIT = "SearchLimit=";
        private string INTER_PAGE_DELAY = "InterpageDelay=";
        private string RR_RESULT = "RankResult=";

        /// <summary>
        /// Imports a project from a file.
        /// </summary>
        /// <param name="filename">The filename to read from.</param>
        /// <returns>True on success, False otherwise.</returns>
        public override bool ReadProject(string filename)
        {
            StreamReader reader = null;
            try
            {
                // The name comes from the file name and is set before parsing, so it changes even
                // when the read fails.
                name = Path.GetFileNameWithoutExtension(filename);

                ArrayList alternateURLs = new ArrayList();
                ArrayList eng = new ArrayList();
                ArrayList keyw = new ArrayList();
                List<SERPSpyResult> rr = new List<SERPSpyResult>();
                List<string> domainAliases = new List<string>();

                // open the file and get started...
                reader = new StreamReader(filename, Encoding.UTF8);
                string strFileLine;
                // Each line is a key= prefix. Unknown lines are ignored, and for single-valued
                // keys the last occurrence wins.
                while((strFileLine = reader.ReadLine()) != null)
                {
                    // Look for the big hitters
                    if (strFileLine.StartsWith("RootURL="))
                        RootURL = strFileLine.Substring("RootURL=".Length);
                    else if (strFileLine.ToLower().StartsWith("AlternateURL=".ToLower()))
                        alternateURLs.Add(strFileLine.Substring("AlternateURL=".Length));
                    // Crawler options
                    else if (strFileLine.ToLower().StartsWith("CrawlerTimeout=".ToLower()))
                        crawlerTimeout = int.Parse(strFileLine.Substring(
                            "CrawlerTimeout=".Length), CultureInfo.InvariantCulture);
                    else if (strFileLine.ToLower().StartsWith("CrawlerDelay=".ToLower()))
                        crawlerDelay = decimal.Parse(strFileLine.Substring("CrawlerDelay=".Length), CultureInfo.InvariantCulture);
                    else if (strFileLine.ToLower().StartsWith("UserAgent=".ToLower()))
                        userAgent = strFileLine.Substring("UserAgent=".Length);
                    // the SERPSPY options
                    else if (strFileLine.ToLower().StartsWith(KEYWORD.ToLower()))
                        keyw.Add(strFileLine.Substring(KEYWORD.Length));
                    else if (strFileLine.ToLower().StartsWith(SEARCH_ENGINE.ToLower()))
                        eng.Add(strFileLine.Substring(SEARCH_ENGINE.Length));
                    else if (strFileLine.ToLower().StartsWith(SEARCH_LIMIT.ToLower()))
                        searchLimit = Int32.Parse(strFileLine.Substring(SEARCH_LIMIT.Length));
                    else if (strFileLine.ToLower().StartsWith(INTER_PAGE_DELAY.ToLower()))
                        interpageDelay = Int32.Parse(strFileLine.Substring(INTER_PAGE_DELAY.Length));
                    else if (strFileLine.ToLower().StartsWith("DomainAlias=".ToLower()))
                        domainAliases.Add(strFileLine.Substring("DomainAlias=".Length));
                    else if (strFileLine.ToLower().StartsWith(RR_RESULT.ToLower()))
                    {
                        // A result line that fails to deserialize is skipped, so one bad entry
                        // does not stop the project from loading.
                        try
                        {
                            rr.Add(SERPSpyResult.Deserialize(strFileLine.Substring(RR_RESULT.Length)));
                        }
                        catch { }
                    }
                    else if (strFileLine.ToLower().StartsWith(REPORT_OPTIONS.ToLower()))
                    {
                        // Bad report options leave the options already held in place.
                        try
                        {

                            reportOptions = SERPSpyReportOptions.FromString(strFileLine.Substring(REPORT_OPTIONS.Length));
                        }
                        catch { }
                    }
                }

                // close the file up
                reader.Close();

                // Set the local local variables
                additionalRootURLs = (string[])alternateURLs.ToArray(typeof(string));
                // These setters set the modified flag as a side effect. The reset below must stay
                // after them, or a freshly loaded project would look unsaved.
                this.SearchEngines = (string[])eng.ToArray(typeof(string));
                this.Keywords = (string[])keyw.ToArray(typeof(string));
                this.domainAliases = domainAliases.ToArray();
                this.results = rr.ToArray();
                
                modified = false;
                return true;
            }
            catch (Exception)
            {
                // Any other failure, such as a missing file or a bad number, makes the whole read
                // return false.
                return false;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
        /// <summary>
        /// Exports the project to a file.
        /// </summary>
        /// <param name="filename">The filename to write to.</param>
        /// <returns>True on success, False otherwise.</returns>
        public override bool WriteProject(string filename)
        {
            // write it out...
            StreamWriter writer = new StreamWriter(filename, false, Encoding.UTF8);
            writer.WriteLine("RootURL=" + this.RootURL);
            foreach (string s in additionalRootURLs)
                writer.WriteLine("AlternateURL=" + s);
            foreach(string s in domainAliases)
                writer.WriteLine("DomainAlias=" + s);
            // write the Crawler options
            writer.WriteLine("CrawlerDelay=" + crawlerDelay.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine("CrawlerTimeout=" + crawlerTimeout.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine("UserAgent=" + userAgent);

            // Write the SERPSpy options
            writer.WriteLine(INTER_PAGE_DELAY + interpageDelay);
            foreach (string kw in this.keywords)
                writer.WriteLine(KEYWORD + kw);
            foreach (string se in this.searchEngines)
                writer.WriteLine(SEARCH_ENGINE + se);
            // The report options take up one line, so FromString must accept exactly what ToString
            // writes.
            writer.WriteLine(REPORT_OPTIONS + this.reportOptions.ToString());
            writer.WriteLine(SEARCH_LIMIT + searchLimit);
            foreach (SERPSpyResult rr in results)
                writer.WriteLine(RR_RESULT + rr.Serialize());

            writer.Close();
            modified = false;
            return true;

        }
        #endregion
        #endregion
    }
}
