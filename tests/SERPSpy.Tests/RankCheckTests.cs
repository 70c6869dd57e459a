using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ObneNex;
using Quavitix.SERPSpy.Lib;
using Xunit;

namespace SERPSpy.Tests
{
    /// <summary>
    /// The rank check behind Go, against a search engine the test serves on 127.0.0.1.
    /// </summary>
    public class RankCheckTests : DataFolderTest
    {
        /// <summary>
        /// A project on the local engine with both delays at zero and the given keywords.
        /// </summary>
        private static SERPSpyProject Project(params string[] keywords)
        {
            SERPSpyProject project = new SERPSpyProject();
            project.Name = "Shop";
            project.RootURL = "http://www.shop.example/";
            project.Keywords = keywords;
            project.SearchEngines = new[] { "Local" };
            project.InterpageDelay = 0;
            project.CrawlerDelay = 0;
            return project;
        }

        [Fact]
        public void GoShowsEachKeywordsRankAndRecordsIt()
        {
            // Queries with shoes get the shop's page second; all others get only the other site.
            LocalEngine.Start("Local", query => query.Contains("shoes")
                ? LocalEngine.Page("http://www.other.example/", "http://www.shop.example/shoes.html")
                : LocalEngine.Page("http://www.other.example/"));
            using (SERPSpyMainForm form = new SERPSpyMainForm())
            {
                form.Show();
                Ui.Get<TextBox>(form, "tbURL").Text = "http://www.shop.example/";
                Ui.Get<TextBox>(form, "tbKeywords").Text = "shoes\r\nhats";
                Ui.Get<CheckedListBox>(form, "clbSearchEngines").SetItemChecked(0, true);
                // The form's current project, reached by field name, so its delays and limit can
                // be set for the run.
                SERPSpyProject project = Ui.Get<SERPSpyProject>(form, "currentProject");
                project.CrawlerDelay = 0;
                project.InterpageDelay = 0;
                project.SearchLimit = 10;

                Ui.Click(form, "Go");
                // Go is disabled while the check runs; messages are pumped until it comes back on,
                // so the results are in place before the asserts.
                BarLargeButtonItem go = Ui.Get<BarLargeButtonItem>(form, "bGo");
                while (!go.Enabled) Application.DoEvents();

                ListView results = Ui.Get<ListView>(form, "lvResults");
                // Each row gives engine, keyword and rank, with - for a keyword not found.
                Assert.Equal(new[] { "Local shoes 2", "Local hats -" }, results.Items.Cast<ListViewItem>()
                    .Select(item => item.SubItems[0].Text + " " + item.SubItems[1].Text + " " + item.SubItems[2].Text));
                Assert.True(project.Modified);
                KeywordDatabase database = new KeywordDatabase(project);
                Assert.Equal(2, database.GetKeywordHistory("shoes").GetNearestEntry(System.DateTime.Now, "Local").Rank);
                // A keyword not found is kept in history with rank -1.
                Assert.Equal(-1, database.GetKeywordHistory("hats").GetNearestEntry(System.DateTime.Now, "Local").Rank);

                Ui.Click(form, "Clear Results");
                Assert.Empty(results.Items);
            }
        }

        [Fact]
        public void SearchLimitStopsPagingAndAliasDomainsCount()
        {
            List<string> requests = new List<string>();
            string[] tenOthers = Enumerable.Range(1, 10).Select(i => "http://www.other.example/" + i).ToArray();
            // Only the start=0 request gets the page of ten other sites; any later page leads with
            // the alias URL.
            LocalEngine.Start("Local", query => query.EndsWith("start=0")
                ? LocalEngine.Page(tenOthers)
                : LocalEngine.Page("http://www.alias.example/shoes.html"), requests);

            SERPSpyProject project = Project("shoes");
            project.SearchLimit = 10;
            // With a limit of 10 only the first page is read, so there is one request and no rank.
            Assert.Equal(-1, new RankCheck(project, status => { }).Run()[0].Position);
            Assert.Single(requests);

            project.SearchLimit = 20;
            // With 20 the second page is read, but its alias URL doesn't count until the alias is
            // listed.
            Assert.Equal(-1, new RankCheck(project, status => { }).Run()[0].Position);
            project.DomainAliases = new[] { "www.alias.example" };
            SERPSpyResult found = new RankCheck(project, status => { }).Run()[0];
            // The first page holds ten results, so the first on the second page is position 11.
            Assert.Equal(11, found.Position);
            Assert.Equal("http://www.alias.example/shoes.html", found.URL);
        }

        [Fact]
        public void StopLeavesOutTheKeywordWhoseSearchItCutShort()
        {
            string[] tenOthers = Enumerable.Range(1, 10).Select(i => "http://www.other.example/" + i).ToArray();
            LocalEngine.Start("Local", query => query.Contains("shoes")
                ? LocalEngine.Page("http://www.shop.example/shoes.html")
                : LocalEngine.Page(tenOthers));
            SERPSpyProject project = Project("shoes", "boots", "hats");
            project.SearchLimit = 20;
            // check is declared first so the status callback can reach it; Stop fires as soon as a
            // status line names boots.
            RankCheck check = null;
            // Stop comes while the first of the two pages for "boots" is read.
            check = new RankCheck(project, status => { if (status.Contains("\"boots\"")) check.Stop(); });

            Assert.Equal(new[] { "shoes" }, check.Run().Select(result => result.Keyword));
            // Only the shoes search finished, so only its result and one change are kept, and
            // boots gets no history entry.
            Assert.Single(check.Changes);
            Assert.Null(new KeywordDatabase(project).GetKeywordHistory("boots").GetNearestEntry(System.DateTime.Now, "Local"));
        }
    }
}
