/*
 * Runs ReportEngine over ranks stored for two keywords on two engines, one entry per week for four
 * weeks. It checks the CSV, PDF and Excel output, and the error raised when nothing is stored.
 * StoreRanks must run before Run for a report to have data. Run builds six-week weekly options
 * with graphs and returns the expanded output path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;
using Xunit;

namespace SERPSpy.Tests.Library
{
    /// <summary>
    /// ReportEngine.Run from stored ranks: two keywords on two engines over four weeks.
    /// </summary>
    public class ReportEngineTests : DataFolderTest
    {
        static readonly string[] Engines = { "Google", "Bing" };
        static readonly string[] Keywords = { "red shoes", "boots" };

        // Ranks by engine, keyword and week, the oldest week first.
        static readonly int[,,] Ranks = {
            { { 12, 9, 5, 3 }, { 30, 25, -1, 18 } },
            { { 8, 7, 7, 4 }, { -1, 40, 35, 33 } } };

        readonly SERPSpyProject project = new SERPSpyProject();
        /// <summary>
        /// Short date strings of the four stored weeks, filled by StoreRanks and used as the
        /// expected column headings.
        /// </summary>
        readonly string[] dates = new string[4];
        readonly string folder = Path.Combine(Globals.COMMON_APP_DIR, "Projects");

        public ReportEngineTests()
        {
            project.Name = "Report Project";
            project.RootURL = "http://www.site.com/";
            project.Keywords = Keywords;
            project.SearchEngines = Engines;
            Directory.CreateDirectory(folder);
        }

        void StoreRanks()
        {
            KeywordDatabase db = new KeywordDatabase(project);
            DateTime now = DateTime.Now;
            for (int week = 0; week < 4; week++)
            {
                // Week 0 is 21 days back and week 3 is today, each a minute earlier, so every
                // entry falls before the report runs.
                DateTime date = now.AddDays(-7 * (3 - week)).AddMinutes(-1);
                dates[week] = date.ToShortDateString();
                for (int e = 0; e < 2; e++)
                    for (int k = 0; k < 2; k++)
                    {
                        // A -1 rank is stored as it is, and every report below shows it as '-'.
                        KeywordDatabaseEntry entry = new KeywordDatabaseEntry(Keywords[k], date, Ranks[e, k, week], Engines[e]);
                        // Google ranks go through AddEntry and Bing ranks through QuickAddEntry,
                        // so entries written both ways feed the same report.
                        if (e == 0)
                            db.AddEntry(entry);
                        else
                            db.QuickAddEntry(entry);
                    }
            }
        }

        string Run(ReportFormat format, ReportType type, string filename)
        {
            SERPSpyReportOptions options = new SERPSpyReportOptions(Path.Combine(folder, filename), Engines, Keywords, 6,
                ReportInterval.Week, format, type, true);
            Assert.True(new ReportEngine(project, options, new QuavitixVersion()).Run());
            // The expanded name has #DATE# replaced, which is the file the report was actually
            // written to.
            return options.ExpandedOutputFilename;
        }

        [Fact]
        public void CsvHasOneColumnPerDateAndADashForMissingRanks()
        {
            StoreRanks();

            string file = Run(ReportFormat.CSV, ReportType.HistoryByKeyword, "ranks #DATE#.csv");

            // #DATE# expands to today's date as yyyy-MM-dd.
            Assert.Equal("ranks " + DateTime.Now.ToString("yyyy-MM-dd") + ".csv", Path.GetFileName(file));
            // Engines keep the given order, keywords within each engine are sorted, and the -1
            // rank prints as '-'.
            Assert.Equal(new[] {
                "Search Engine,Keyword," + string.Join(",", dates),
                "Google,boots,30,25,-,18",
                "Google,red shoes,12,9,5,3",
                "Bing,boots,-,40,35,33",
                "Bing,red shoes,8,7,7,4" }, File.ReadAllLines(file));
        }

        [Fact]
        public void PdfByKeywordHoldsTheProjectNameRanksAndCharts()
        {
            StoreRanks();

            byte[] bytes = File.ReadAllBytes(Run(ReportFormat.PDF, ReportType.HistoryByKeyword, "ranks.pdf"));
            // ISO-8859-1 maps each byte to one character, so PDF text operators can be searched as
            // a string.
            string pdf = Encoding.GetEncoding("iso-8859-1").GetString(bytes);

            Assert.StartsWith("%PDF-", pdf);
            Assert.EndsWith("%%EOF\n", pdf);
            // Each text must appear as a PDF string operand of a Tj operator.
            foreach (string text in new[] { "Report Project", "Keyword: boots", "Keyword: red shoes", "Search Engine",
                dates[0], dates[3], "Google", "Bing", "12", "40", "33", "Rank over time: red shoes", "Rank over time: boots" })
                Assert.Contains("(" + text + ") Tj", pdf);
        }

        [Fact]
        public void ExcelBySearchEngineIsASheetWithTheRanks()
        {
            StoreRanks();

            XmlDocument xls = new XmlDocument();
            xls.Load(Run(ReportFormat.Excel, ReportType.HistoryBySearchEngine, "ranks.xls"));
            XmlNamespaceManager ns = new XmlNamespaceManager(xls.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            List<string> rows = new List<string>();
            foreach (XmlNode row in xls.SelectNodes("/ss:Workbook/ss:Worksheet/ss:Table/ss:Row", ns))
            {
                List<string> cells = new List<string>();
                foreach (XmlNode data in row.SelectNodes("ss:Cell/ss:Data", ns))
                    cells.Add(data.InnerText);
                rows.Add(string.Join(",", cells));
            }

            // Engines are sorted (Bing before Google). Each gets a heading row, then a header row
            // ending in Start and End, one row per keyword, and an empty row. For Bing boots,
            // "-,40,35,33" gives Start 40 and End 33, because the missing first week is skipped.
            Assert.Equal(new[] {
                "Report Project", "http://www.site.com/",
                "Search Engine: Bing", "Keyword," + string.Join(",", dates) + ",Start,End",
                "boots,-,40,35,33,40,33", "red shoes,8,7,7,4,8,4", "",
                "Search Engine: Google", "Keyword," + string.Join(",", dates) + ",Start,End",
                "boots,30,25,-,18,30,18", "red shoes,12,9,5,3,12,3", "" }, rows);
        }

        [Fact]
        public void RunWithoutStoredRanksReportsNoKeywordData()
        {
            // With no stored ranks, Run throws a plain Exception whose message contains "No
            // keyword data".
            Exception error = Assert.Throws<Exception>(() => Run(ReportFormat.PDF, ReportType.HistoryByKeyword, "empty.pdf"));

            Assert.Contains("No keyword data", error.Message);
        }
    }
}
