using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib.Reports;

namespace Quavitix.SERPSpy.Lib
{
    /// <summary>
    /// Options for generating a report on search engine rank history
    /// </summary>
    public enum ReportType
    {
        HistoryByKeyword,
        HistoryBySearchEngine
    };

    /// <summary>
    /// The various types of PDF or Excel files that can be generated
    /// </summary>
    public enum ReportFormat
    {
        PDF,
        Excel,
        CSV
    }

    /// <summary>
    /// An enum that tells the report engine the desired interval for data reporting
    /// </summary>
    public enum ReportInterval
    {
        Day,
        Week,
        Month
    };

    /// <summary>
    /// This class represents the report engine.  It performs the reporting task as requested 
    /// from the options dialog.
    /// 
    /// All important report options will be stored within the SERPSpyReportOptions object, 
    /// suitable for serialization.
    /// 
    /// </summary>
    public class ReportEngine
    {

        const string TAG_DATE = "#Date#";
        const string TAG_TIME = "#Time#";
        const string TAG_URL = "#URL#";
        const string TAG_PROJECT = "#Project#";
        const string TAG_TABLE = "#History#";

        SERPSpyReportOptions options;
        SERPSpyProject currentProject;

        private QuavitixVersion version;
        private bool requestCancel;

        private int progress;
        private string status = string.Empty;
        private int phase;
        private const int DEMO_LIMIT = 10;

        public ReportEngine(SERPSpyProject proj, SERPSpyReportOptions opt, QuavitixVersion version)
        {
            options = opt;
            currentProject = proj;
            this.version = version;
        }

        /// <summary>
        /// calculates the number of iterations it will take to complete the request (for 
        /// use in a status/progress bar).
        /// </summary>
        /// <returns></returns>
        public int GetLength()
        {

            // This is one lookup per engine, keyword and interval. For example, 2 engines, 5
            // keywords and 12 intervals give 120. Progress reaches this value only when ten or
            // fewer keywords are selected.
            return options.SearchEngines.Length * options.Keywords.Length * options.ReportLength;
        }

        /// <summary>
        /// Gets/Sets the that the report engine should be canceling its job
        /// </summary>
        public bool RequestCancel
        {
            get { return requestCancel; }
            set { requestCancel = value; }
        }

        /// <summary>
        /// Runs the report engine synchronously
        /// </summary>
        /// <returns></returns>
        public bool Run()
        {

            //Expand tag information sent to the report
            options.ExpandFilename();

            // ExpandFilename must run before either generator, because both write to
            // ExpandedOutputFilename. A cancelled run returns false. A format outside this switch
            // produces no file, yet true is still returned.
            bool written = true;
            switch (options.Format)
            {
                case ReportFormat.PDF:
                case ReportFormat.Excel:
                    written = GeneratePDForExcel();
                    break;

                case ReportFormat.CSV:
                    written = GenerateCSV();
                    break;
            }

            return written;
        }

        /// <summary>
        /// Generates a PDF or Excel report from the engine
        /// </summary>
        /// <returns></returns>
        public bool GeneratePDForExcel()
        {

            try
            {

                // Aggregate data from the keyword database into an intermediate 
                // keyword database that we can pass the to report generator

                KeywordDatabase database = new KeywordDatabase(currentProject);
                List<KeywordDatabaseEntry> reportItems = new List<KeywordDatabaseEntry>();

                System.DateTime now = System.DateTime.Now;

                Phase = 1;
                Status = "(Phase 1/2) Reading Keyword History...";

                //Loop through search engine, keyword, and then specified interval
                foreach (string se in options.SearchEngines)
                {
                    // The counter restarts for each search engine, so every engine gets the first
                    // ten keywords in options.Keywords.
                    int limitCounter = 0;
                    foreach (string keyword in options.Keywords)
                    {
                        limitCounter++;
                        // The counter is incremented before the test, so keywords 1 to 10 pass and
                        // the 11th ends the loop.
                        if (limitCounter > DEMO_LIMIT)
                        {
                            break;
                        }

                        // Interval 0 targets now, and each higher index steps one day, week or
                        // month further back.
                        for (int interval = 0; interval < options.ReportLength; interval++)
                        {
                            Progress += 1;
                            KeywordDatabaseEntry entry = database.GetKeywordHistory(keyword)
                                                                 .GetNearestEntry(
                                                                     GetDateTimeFromInterval(options.Interval, interval,
                                                                                             now), se);

                            //Ignore items with no entries
                            if (entry != null)
                            {
                                reportItems.Add(entry);
                            }

                            // Cancel is polled after every lookup. Returning false here means no
                            // report file has been written.
                            if (requestCancel)
                            {
                                return false;
                            }
                        }
                    }
                }

                // An empty result is an error, so an empty report file is never written.
                if (reportItems.Count <= 0)
                {
                    throw new System.Exception(
                        "No keyword data is available for reporting. Try collecting ranking " +
                        "information or selecting different keywords.");
                }

                // Aggregation step complete, proceed with report 

                Phase = 2;

                Status = "(Phase 2/2) Writing Report File...";

                if (requestCancel)
                {
                    return false;
                }

                //Load the logo
                string logoPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Logo.jpg");

                // A missing or unreadable Logo.jpg is ignored, and the report is built with a null
                // logo.
                Image logo = null;

                //Exception may be thrown..
                try { logo = Image.FromFile(logoPath); }
                catch { }
                
                if (requestCancel)
                {
                    return false;
                }

                // Any report type other than HistoryByKeyword gets the per-engine layout. Any
                // format other than Excel is exported as PDF.
                if (options.ReportType == ReportType.HistoryByKeyword)
                {
                    HistoryByKeyword report = new HistoryByKeyword(currentProject, options, reportItems, logo);
                    if (options.Format == ReportFormat.Excel)
                        report.ExportToXls(options.ExpandedOutputFilename);
                    else
                        report.ExportToPdf(options.ExpandedOutputFilename);
                }
                else
                {
                    HistoryBySearchEngine report = new HistoryBySearchEngine(currentProject, options, reportItems, logo);
                    if(options.Format == ReportFormat.Excel)
                        report.ExportToXls(options.ExpandedOutputFilename);
                    else
                        report.ExportToPdf(options.ExpandedOutputFilename);
                }

                if (logo != null)
                    logo.Dispose();
            }
            catch (System.Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Gets a DateTime that is adjusted from the given base to "intervalsAgo" intervals ago.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="intervalsAgo"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static System.DateTime GetDateTimeFromInterval(ReportInterval interval, int intervalsAgo, System.DateTime dt)
        {
            // Week steps are seven days each, so intervalsAgo 3 goes back 21 days. AddMonths
            // clamps to the month's length, so the 31st minus one month lands on the last day of a
            // shorter month. An unknown interval returns the base date unchanged.
            switch (interval)
            {
                case ReportInterval.Day:
                    return dt.AddDays(-intervalsAgo);
                case ReportInterval.Week:
                    return dt.AddDays(-intervalsAgo * 7);
                case ReportInterval.Month:
                    return dt.AddMonths(-intervalsAgo);
                default:
                    return dt;
            }
        }

        /// <summary>
        /// Gets/Sets the progress of the report job
        /// </summary>
        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        /// <summary>
        /// Gets the status of the report job
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// The current phase of operation for the report engine
        /// </summary>
        public int Phase
        {
            get { return phase; }
            set { phase = value; }
        }

        /// <summary>
        /// Generates a comma seperated value file
        /// </summary>
        private bool GenerateCSV()
        {

            // Aggregate data from the keyword database into an intermediate 
            // keyword database that we can pass the to report generator

            KeywordDatabase database = new KeywordDatabase(currentProject);

            Phase = 1;

            Status = "(Phase 1/2) Reading Keyword History...";

            System.DateTime now = System.DateTime.Now;

            //Key - search, Value - histories[] - Date
            SortedList<string, HistorySorter> searchEngineHistories = new SortedList<string, HistorySorter>();
            List<System.DateTime> uniqueDates = new List<System.DateTime>();
            //Loop through search engine, keyword, and then specified interval
            foreach (string se in options.SearchEngines)
            {
                int limitCounter = 0;
                // There is one sorter per engine, and it keeps at most one entry per keyword and
                // calendar day.
                HistorySorter sorter = new HistorySorter();
                foreach (string keyword in options.Keywords)
                {
                    // The counter is tested before it is incremented, so the same first ten
                    // keywords as the PDF path are taken.
                    if (limitCounter >= DEMO_LIMIT)
                    {
                        break;
                    }
                    limitCounter++;

                    KeywordDatabaseHistory history = database.GetKeywordHistory(keyword);
                    // The oldest interval is read first. When two intervals resolve to entries on
                    // the same calendar day, the sorter keeps the one found first.
                    for (int interval = options.ReportLength-1; interval >= 0; interval--)
                    {
                        progress++;
                        KeywordDatabaseEntry entry = history.GetNearestEntry(GetDateTimeFromInterval(options.Interval, interval, now), se);

                        //Ignore items with no entries
                        if (entry != null)
                        {
                            sorter.Add(entry);
                        }

                        // As on the PDF path, a cancel before the file is opened writes nothing.
                        if (requestCancel)
                        {
                            return false;
                        }
                    }

                }
                // SortedList.Add throws ArgumentException if the same engine name appears twice in
                // options.SearchEngines.
                searchEngineHistories.Add(se, sorter);

                //Log unique dates in unsorted list
                foreach (System.DateTime d in sorter.GetDates())
                {
                   if(!uniqueDates.Contains(d))
                       uniqueDates.Add(d);
                }
            }

            // The dates seen for every engine are merged and sorted, giving one column per day for
            // the whole file.
            uniqueDates.Sort();

            // Aggregation step complete, proceed with report 
            StreamWriter writer = new StreamWriter(options.ExpandedOutputFilename, false);
            Status = "(Phase 2/2) Writing CSV report file...";

            writer.Write("Search Engine,Keyword,");
            int i = uniqueDates.Count;
            foreach (System.DateTime d in uniqueDates)
            {
                i--;
                writer.Write(d.ToShortDateString());
                // The countdown in i leaves the last column without a trailing comma.
                if (i != 0) writer.Write(",");
            }
            writer.WriteLine();

            foreach (string se in options.SearchEngines)
            {
                HistorySorter sorter = searchEngineHistories[se];
                // Only keywords with at least one entry for this engine get a row.
                foreach (string keyword in sorter.GetKeywords())
                {
                    writer.Write(se);
                    writer.Write(",");

                    // A keyword holding a comma or a quote is quoted, so it stays one column.
                    if (keyword.IndexOfAny(new char[] { ',', '"' }) >= 0)
                        writer.Write("\"" + keyword.Replace("\"", "\"\"") + "\"");
                    else
                        writer.Write(keyword);
                    writer.Write(",");

                    i = uniqueDates.Count;
                    foreach (System.DateTime d in uniqueDates)
                    {
                        i--;

                        KeywordDatabaseEntry entry = sorter.GetEntryByKeyword(keyword, d);

                        // Days this keyword lacks, and negative ranks, are written as a dash, so
                        // every row has as many columns as the header.
                        if (entry == null || entry.Rank < 0)
                        {
                            writer.Write("-");
                        }else 
                        {
                            writer.Write(entry.Rank);
                        }

                        if (i != 0) writer.Write(",");
                    }
                    writer.WriteLine();
                }
            }

            writer.Close();
            return true;
        }
    }
}
