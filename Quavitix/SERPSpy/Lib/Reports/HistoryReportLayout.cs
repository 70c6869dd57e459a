using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Quavitix.SERPSpy.Lib.Reports
{
    /// <summary>
    /// Lays out a rank history report, shared by HistoryByKeyword and HistoryBySearchEngine
    /// </summary>
    internal static class HistoryReportLayout
    {
        /// <summary>
        /// Adds the project's title, then one group per keyword (or per search engine) holding a
        /// row of dated ranks per search engine (or keyword) and, when the options ask for graphs,
        /// a chart of rank over time.
        /// </summary>
        public static void Layout(XtraReport report, SERPSpyProject project, SERPSpyReportOptions options,
                                  List<KeywordDatabaseEntry> entries, Image logo, bool byKeyword)
        {
            report.AddImage(logo);
            report.AddTitle(project.Name);
            report.AddText(project.RootURL);

            // One sorter per group holds only that group's entries, so its other index (engine
            // within a keyword, or keyword within an engine) keeps every row's entry per day.
            SortedList<string, HistorySorter> groups = new SortedList<string, HistorySorter>();
            foreach (KeywordDatabaseEntry entry in entries)
            {
                string key = byKeyword ? entry.Keyword : entry.SearchEngine;
                if (!groups.ContainsKey(key))
                {
                    groups.Add(key, new HistorySorter());
                }
                groups[key].Add(entry);
            }

            foreach (KeyValuePair<string, HistorySorter> group in groups)
            {
                HistorySorter sorter = group.Value;
                IList<DateTime> dates = sorter.GetDates();

                List<string> header = new List<string>();
                header.Add(byKeyword ? "Search Engine" : "Keyword");
                foreach (DateTime d in dates)
                {
                    header.Add(d.ToShortDateString());
                }
                header.Add("Start");
                header.Add("End");

                List<string[]> rows = new List<string[]>();
                List<LineSeries> lines = new List<LineSeries>();
                foreach (string name in byKeyword ? sorter.GetSearchEngines() : sorter.GetKeywords())
                {
                    List<string> row = new List<string>();
                    LineSeries line = new LineSeries(name);
                    row.Add(name);
                    foreach (DateTime d in dates)
                    {
                        KeywordDatabaseEntry entry = byKeyword ? sorter.GetEntryBySearchEngine(name, d)
                                                               : sorter.GetEntryByKeyword(name, d);
                        row.Add(entry == null ? "-" : RankText(entry.Rank));
                        if (entry != null && entry.Rank >= 0)
                        {
                            line.AddPoint(d, entry.Rank);
                        }
                    }

                    int startRank, endRank;
                    if (byKeyword)
                    {
                        sorter.GetStartEndRankBySearchEngine(name, out startRank, out endRank);
                    }
                    else
                    {
                        sorter.GetStartEndRankByKeyword(name, out startRank, out endRank);
                    }
                    row.Add(RankText(startRank));
                    row.Add(RankText(endRank));
                    rows.Add(row.ToArray());
                    lines.Add(line);
                }

                report.AddHeading((byKeyword ? "Keyword: " : "Search Engine: ") + group.Key);
                report.AddTable(header.ToArray(), rows);
                if (options.IncludeGraphs)
                {
                    report.AddLineChart("Rank over time: " + group.Key, lines);
                }
            }
        }

        /// <summary>
        /// A rank as text, "-" when it is negative (not found)
        /// </summary>
        private static string RankText(int rank)
        {
            return rank < 0 ? "-" : rank.ToString();
        }
    }
}
