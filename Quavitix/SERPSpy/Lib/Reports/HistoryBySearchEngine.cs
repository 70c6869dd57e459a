using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Quavitix.SERPSpy.Lib.Reports
{
    /// <summary>
    /// Rank history report with one group per search engine and a row per keyword
    /// </summary>
    public class HistoryBySearchEngine : XtraReport
    {
        /// <summary>
        /// Initializes a new instance of the HistoryBySearchEngine
        /// report from the collected entries
        /// </summary>
        public HistoryBySearchEngine(SERPSpyProject project, SERPSpyReportOptions options,
                                     List<KeywordDatabaseEntry> entries, Image logo)
        {
            HistoryReportLayout.Layout(this, project, options, entries, logo, false);
        }
    }
}
