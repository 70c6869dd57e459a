using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Quavitix.SERPSpy.Lib.Reports
{
    /// <summary>
    /// Rank history report with one group per keyword and a row per search engine
    /// </summary>
    public class HistoryByKeyword : XtraReport
    {
        /// <summary>
        /// Initializes a new instance of the HistoryByKeyword
        /// report from the collected entries
        /// </summary>
        public HistoryByKeyword(SERPSpyProject project, SERPSpyReportOptions options,
                                List<KeywordDatabaseEntry> entries, Image logo)
        {
            HistoryReportLayout.Layout(this, project, options, entries, logo, true);
        }
    }
}
