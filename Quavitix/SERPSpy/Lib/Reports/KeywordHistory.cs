using System;
using System.Collections.Generic;

namespace Quavitix.SERPSpy.Lib.Reports
{
    /// <summary>
    /// Class which sorts keyword database entries into lists by 
    /// date
    /// </summary>
    class HistorySorter
    {
        /// <summary>
        /// Both lists hold the same entries, indexed once by engine and once by keyword. A
        /// keyword's list is keyed only by day, so if entries from several engines were added, each
        /// keyword would keep just the first one per day.
        /// </summary>
        SortedList<string, HistoryByDate>  historiesBySearchEngine;
        SortedList<string, HistoryByDate> historiesByKeyword;

        /// <summary>
        /// Initializes a new instance of the HistorySorter
        /// object
        /// </summary>
        public HistorySorter()
        {
            historiesBySearchEngine = new SortedList<string, HistoryByDate>();
            historiesByKeyword = new SortedList<string, HistoryByDate>();
        }

        /// <summary>
        /// Adds an item to the history.
        /// </summary>
        /// <param name="item"></param>
        public void Add(KeywordDatabaseEntry item)
        {
            // Lists are created on first use, so GetKeywords and GetSearchEngines return only keys
            // that received an entry.
            if (!historiesBySearchEngine.ContainsKey(item.SearchEngine))
            {
                historiesBySearchEngine.Add(item.SearchEngine, new HistoryByDate());
            }
            if (!historiesByKeyword.ContainsKey(item.Keyword))
            {
                historiesByKeyword.Add(item.Keyword, new HistoryByDate());
            }
            historiesBySearchEngine[item.SearchEngine].Add(item);
            historiesByKeyword[item.Keyword].Add(item);
        }

        /// <summary>
        /// Gets a list of all unique dates in all searches.
        /// </summary>
        /// <returns></returns>
        public IList<DateTime> GetDates()
        {
            List<DateTime> dates = new List<DateTime>();

            foreach (HistoryByDate historyByDate in historiesBySearchEngine.Values)
            {
                dates.AddRange(historyByDate.GetDates());
            }

            // Sorting first lets duplicates be dropped by comparing each date only with the one
            // before it.
            dates.Sort();

            //Remove duplicates
            DateTime lastAdded = DateTime.MinValue;

            List<DateTime> uniqueDates = new List<DateTime>();
            foreach (DateTime d in dates)
            {
                if (d != lastAdded)
                {
                    uniqueDates.Add(d);
                    lastAdded = d;
                }
            }

            return uniqueDates;
        }

        /// <summary>
        /// Gets an entry by search engine and date
        /// </summary>
        /// <returns></returns>
        public KeywordDatabaseEntry GetEntryBySearchEngine(string searchEngine,  DateTime date)
        {
            
            if (!historiesBySearchEngine.ContainsKey(searchEngine))
            {
                return null;
            }

            return historiesBySearchEngine[searchEngine].GetEntry(date);
            
        }

        /// <summary>
        /// Gets an entry by keyword and date
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public KeywordDatabaseEntry GetEntryByKeyword(string keyword, DateTime date)
        {

            if (!historiesByKeyword.ContainsKey(keyword))
            {
                return null;
            }

            return historiesByKeyword[keyword].GetEntry(date);

        }

        internal IEnumerable<string> GetSearchEngines()
        {
            return this.historiesBySearchEngine.Keys;

        }

        internal IEnumerable<string> GetKeywords()
        {
            return this.historiesByKeyword.Keys;
        }

        /// <summary>
        /// Programmatically calculates the position performance for 
        /// the given search engine
        /// </summary>
        /// <param name="searchEngine"></param>
        /// <returns></returns>
        public bool  GetStartEndRankBySearchEngine (string searchEngine, out int startRank, out int endRank)
        {
            // The indexer throws KeyNotFoundException for an engine with no entries, so pass a
            // name from GetSearchEngines.
            IList<DateTime> dates = historiesBySearchEngine[searchEngine].GetDates();
            startRank = 0;
            endRank = 0;
            if (dates.Count <= 0)
            {
                return false;
            }

            int i=0;

            // Leading negative ranks are skipped. If every rank is negative, startRank ends as the
            // last one. GetEntry cannot return null here, because each date comes from the same
            // list's keys.
            do
            {
                startRank= historiesBySearchEngine[searchEngine].GetEntry(dates[i]).Rank;
                i++;
            } while (startRank < 0 && i < dates.Count);

            // The end rank is taken as it is, even when negative.
            endRank = historiesBySearchEngine[searchEngine].GetEntry(dates[dates.Count - 1]).Rank;

            return true;
        }

        /// <summary>
        /// Programmatically calculates the position performance for 
        /// the given keyword
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public bool GetStartEndRankByKeyword(string keyword, out int startRank, out int endRank)
        {
            // The indexer throws KeyNotFoundException for a keyword with no entries, so pass a
            // name from GetKeywords.
            IList<DateTime> dates = historiesByKeyword[keyword].GetDates();
            startRank = 0;
            endRank = 0;
            if (dates.Count <= 0)
            {
                return false;
            }

            int i = 0;

            do
            {
                startRank = historiesByKeyword[keyword].GetEntry(dates[i]).Rank;
                i++;
            } while (startRank < 0 && i<dates.Count);

            endRank = historiesByKeyword[keyword].GetEntry(dates[dates.Count-1]).Rank;

            return true;
        }



    }

    /// <summary>
    /// Class which sorts all entries by the date they are accessed
    /// </summary>
    class HistoryByDate
    {
        SortedList<DateTime , KeywordDatabaseEntry> items;

        /// <summary>
        /// Initializes a new instance of the HistoryByDate
        /// object
        /// </summary>
        public HistoryByDate()
        {
            items = new SortedList<DateTime , KeywordDatabaseEntry>();
        }

        /// <summary>
        /// Adds an item to the list
        /// </summary>
        /// <param name="entry"></param>
        public void Add(KeywordDatabaseEntry entry)
        {
            //Strip time from the parameter
            DateTime d = entry.Date.Date;         

            // Only the first entry per calendar day is kept, and later entries on that day are
            // dropped.
            if (!items.ContainsKey(d))
            {
                items.Add(d, entry);
            }
            
        }

        /// <summary>
        /// Gets a list of all dates
        /// </summary>
        /// <returns></returns>
        public IList<DateTime > GetDates()
        {
            return items.Keys;
        }

        /// <summary>
        /// Gets an entry by date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public KeywordDatabaseEntry GetEntry(DateTime date)
        {
            // The time is stripped to match how keys are stored in Add.
            date = date.Date;

            if (items.ContainsKey(date))
            {
                return items[date];
            }

            return null;
        }

    }
}
