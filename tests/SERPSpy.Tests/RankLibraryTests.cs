/*
 * Tests the rank library against files under the folders named in Globals. Search engine templates
 * are saved, loaded and applied to a sample results page. Keyword ranks are stored through
 * KeywordDatabase and read back. Report options, projects, configuration, custom email and single
 * results are each written out and parsed again. Most tests persist an object, load a fresh
 * instance and compare fields, so each one checks a pair of calls rather than either call alone.
 * NewProject and AssertSameOptions are the only helpers the tests share.
 */
using System;
using System.IO;
using System.Text;
using Quavitix.Lib;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;
using Xunit;

namespace SERPSpy.Tests.Library
{
    /// <summary>
    /// The rank library (Quavitix.SERPSpy): search engine templates, the keyword database, report options and
    /// the project, configuration, email and result files.
    /// </summary>
    public class RankLibraryTests : DataFolderTest
    {
        /// <summary>
        /// Sample results page with two list items. The first has an extra attribute after href,
        /// bold markup, and the entities &amp;amp; and &amp;quot; in its text. The second has a
        /// different class and a numeric entity. The parsing test expects tags stripped and
        /// entities decoded in every captured title and description.
        /// </summary>
        const string Page =
            "<ol><li class=\"r\"><a href=\"http://a.com/1\" rel=x>Red <b>shoes</b> &amp; more</a>\n" +
            "<p>Cheap &quot;red&quot; shoes</p></li>\n" +
            "<li class=\"ad\"><a href=\"http://b.com/2\">Boots &#150; sale</a><p>Plain</p></li></ol>";

        [Fact]
        public void TemplateSaveThenLoadRoundTripsEveryField()
        {
            // The template text has a newline in it, so the round trip also checks that a
            // multi-line template survives Save and Load unchanged.
            SearchEngineTemplate saved = new SearchEngineTemplate("My Engine", "<li>\n<a href=\"#URL#\">#TITLE#</a>",
                "http://s.com/?q=#QUERY#", 10, "Agent/1.0", SearchEngineTemplate.TemplateType.Regex);

            Assert.True(saved.Save());
            // The test relies on Save writing the template to USER_TEMPLATE_DIR as its Name plus
            // .ist, because it loads exactly that path.
            SearchEngineTemplate loaded = SearchEngineTemplate.Load(Path.Combine(Globals.USER_TEMPLATE_DIR, "My Engine.ist"));

            // GetNames must list exactly one name, so the saved template must be the only one in
            // the user template folder at this point.
            Assert.Equal(new[] { "My Engine" }, SearchEngineTemplate.GetNames());
            Assert.Equal("My Engine", loaded.Name);
            Assert.Equal(saved.Template, loaded.Template);
            Assert.Equal("http://s.com/?q=#QUERY#", loaded.QueryURL);
            Assert.Equal(10, loaded.ResultsPerPage);
            Assert.Equal("Agent/1.0", loaded.UserAgent);
            Assert.Equal(SearchEngineTemplate.TemplateType.Regex, loaded.Type);
        }

        [Fact]
        public void GetQueryURLFillsKeywordPageAndResultMarkers()
        {
            // Markers are written in mixed case (#page#, #LastResult#, #NEXTRESULT#), and all of
            // them must still be filled.
            SearchEngineTemplate engine = new SearchEngineTemplate("E", "", "http://s.com/?q=#QUERY#&p=#page#&last=#LastResult#&start=#NEXTRESULT#",
                10, "", SearchEngineTemplate.TemplateType.Wildcard);

            // Worked example: the keyword is form-encoded, so spaces become + and & becomes %26.
            // Page 2 goes in as it is. Last result 20 fills #LastResult#, and #NEXTRESULT# gets
            // one more, 21.
            Assert.Equal("http://s.com/?q=red+shoes+%26+co&p=2&last=20&start=21", engine.GetQueryURL("red shoes & co", 2, 20));
        }

        /// <summary>
        /// The same page is parsed with a wildcard template and an equivalent regex template. In
        /// the wildcard form {r,ad} matches either class, * skips text such as rel=x and the
        /// newline, and the #URL#, #TITLE# and #DESC# markers capture. The regex form uses the
        /// named groups url, title and desc instead.
        /// </summary>
        [Theory]
        [InlineData(SearchEngineTemplate.TemplateType.Wildcard, "<li class=\"{r,ad}\"><a href=\"#URL#\"*>#TITLE#</a>*<p>#DESC#</p>")]
        [InlineData(SearchEngineTemplate.TemplateType.Regex, "<li class=\"(r|ad)\"><a href=\"(?<url>[^\"]*)\"[^>]*>(?<title>.*?)</a>\\s*<p>(?<desc>.*?)</p>")]
        public void GetSerpResultsRanksCleanedMatchesAfterResultsSeen(SearchEngineTemplate.TemplateType type, string pattern)
        {
            SearchEngineTemplate engine = new SearchEngineTemplate("E", pattern, "", 10, "", type);

            // The 20 passed here counts results already seen on earlier pages, so the positions
            // assigned on this page start at 21.
            SERPSpyResult[] results = engine.GetSerpResults(Page, "red shoes", 20, "http://s.com/?q=red", Encoding.UTF8);

            Assert.Equal(2, results.Length);
            // The first result is checked field by field. <b> is removed, &amp; and &quot; are
            // decoded, and the query URL is carried through unchanged. MatchStart is the offset of
            // the first <li> in Page.
            Assert.Equal(new object[] { "E", "red shoes", 21, "http://a.com/1", "Red shoes & more", "Cheap \"red\" shoes", "http://s.com/?q=red", Page.IndexOf("<li") },
                new object[] { results[0].SearchEngine, results[0].Keyword, results[0].Position, results[0].URL, results[0].Title, results[0].Description, results[0].QueryURL, results[0].MatchStart });
            // The ad item still counts and is numbered 22. Its &#150; entity is expected as U+2013
            // in the title.
            Assert.Equal(new object[] { 22, "http://b.com/2", "Boots \u2013 sale", "Plain" },
                new object[] { results[1].Position, results[1].URL, results[1].Title, results[1].Description });
        }

        [Fact]
        public void WildcardCommaOutsideBracesIsMatchedAsText()
        {
            // Only commas inside braces separate alternatives. The comma after </b> must match the
            // literal comma in the input.
            SearchEngineTemplate engine = new SearchEngineTemplate("E", "<b>{x,y}</b>, <i>{p,q}</i> <a href=\"#URL#\">",
                "", 10, "", SearchEngineTemplate.TemplateType.Wildcard);

            // The input picks y from the first set and p from the second. The template captures
            // only #URL#, so the test checks that exactly one result comes back and looks at its
            // URL.
            SERPSpyResult[] results = engine.GetSerpResults("<b>y</b>, <i>p</i> <a href=\"http://a.com/1\">", "red", 0, "", Encoding.UTF8);

            Assert.Equal("http://a.com/1", Assert.Single(results).URL);
        }

        /// <summary>
        /// Builds an in-memory project with only a name and keywords. Its name becomes the folder
        /// under KeywordDatabase.DATABASE_DIR, as the path in the malformed-line test shows.
        /// </summary>
        static SERPSpyProject NewProject(string name, params string[] keywords)
        {
            SERPSpyProject project = new SERPSpyProject();
            project.Name = name;
            project.Keywords = keywords;
            return project;
        }

        [Fact]
        public void AddEntryReturnsThePreviousRankOfTheSameEngine()
        {
            KeywordDatabase db = new KeywordDatabase(NewProject("P", "red shoes"));
            DateTime now = DateTime.Now;

            // AddEntry returns the latest earlier rank for the same keyword and engine, or -1 if
            // there is none. Worked through: the first Google entry gives -1 and the second gives
            // 5. Bing gives -1 despite the Google history. The last Google entry gives 3.
            Assert.Equal(-1, db.AddEntry(new KeywordDatabaseEntry("red shoes", now.AddDays(-2), 5, "Google")));
            Assert.Equal(5, db.AddEntry(new KeywordDatabaseEntry("red shoes", now.AddDays(-1), 3, "Google")));
            Assert.Equal(-1, db.AddEntry(new KeywordDatabaseEntry("red shoes", now.AddDays(-1), 9, "Bing")));
            Assert.Equal(3, db.AddEntry(new KeywordDatabaseEntry("red shoes", now.AddMinutes(-1), 7, "Google")));

            // A fresh database over a project with no keywords still reads the history from disk.
            // This shows AddEntry persisted every entry, returned oldest first, with Bing's rank
            // kept in its own history.
            KeywordDatabaseEntry[] stored = new KeywordDatabase(NewProject("P")).GetKeywordHistory("red shoes").GetHistory("Google");
            Assert.Equal(new[] { 5, 3, 7 }, Array.ConvertAll(stored, e => e.Rank));
        }

        [Fact]
        public void AMalformedHistoryLineIsSkippedAndTheEntriesAfterItAreSavedAgain()
        {
            KeywordDatabase db = new KeywordDatabase(NewProject("P", "boots"));
            DateTime now = DateTime.Now;
            // Two entries stored with QuickAddEntry become the two lines read back from the Google
            // history file below.
            db.QuickAddEntry(new KeywordDatabaseEntry("boots", now.AddDays(-3), 30, "Google"));
            db.QuickAddEntry(new KeywordDatabaseEntry("boots", now.AddDays(-2), 20, "Google"));
            // Histories live at DATABASE_DIR/<project>/<keyword>.keyword/<engine>.hst, one entry
            // per line.
            string file = Path.Combine(KeywordDatabase.DATABASE_DIR, "P", "boots.keyword", "Google.hst");
            string[] lines = File.ReadAllLines(file);
            // An unparseable line is slipped between the two valid ones.
            File.WriteAllLines(file, new[] { lines[0], "not a date|x", lines[1] });

            // AddEntry still finds 20 as the previous rank, passing over the bad line. The file is
            // then rewritten without the bad line: the two old lines followed by the new entry's
            // ToString.
            Assert.Equal(20, db.AddEntry(new KeywordDatabaseEntry("boots", now.AddMinutes(-1), 10, "Google")));
            Assert.Equal(new[] { lines[0], lines[1], new KeywordDatabaseEntry("boots", now.AddMinutes(-1), 10, "Google").ToString() },
                File.ReadAllLines(file));
        }

        [Fact]
        public void GetNearestEntryTakesTheClosestEarlierEntry()
        {
            KeywordDatabase db = new KeywordDatabase(NewProject("P", "boots"));
            DateTime now = DateTime.Now;
            // Entries sit at -5, -2 and +1 days. The +1 entry lies after now, so the nearest-entry
            // lookup must never pick it.
            db.QuickAddEntry(new KeywordDatabaseEntry("boots", now.AddDays(-5), 50, "Google"));
            db.QuickAddEntry(new KeywordDatabaseEntry("boots", now.AddDays(-2), 20, "Google"));
            db.QuickAddEntry(new KeywordDatabaseEntry("boots", now.AddDays(1), 10, "Google"));
            KeywordDatabaseHistory history = db.GetKeywordHistory("boots");

            // Traced: from now the closest earlier entry is two days back, rank 20. From three
            // days back it is the one five days back, rank 50. Six days back has nothing earlier,
            // so the result is null. An engine with no history also gives null.
            Assert.Equal(20, history.GetNearestEntry(now, "Google").Rank);
            Assert.Equal(50, history.GetNearestEntry(now.AddDays(-3), "Google").Rank);
            Assert.Null(history.GetNearestEntry(now.AddDays(-6), "Google"));
            Assert.Null(history.GetNearestEntry(now, "Bing"));
        }

        [Fact]
        public void KeywordsListsStoredHistoriesUntilTheirDeletion()
        {
            SERPSpyProject project = NewProject("P", "red shoes", "Boots");
            KeywordDatabase db = new KeywordDatabase(project);
            db.QuickAddEntry(new KeywordDatabaseEntry("Boots", DateTime.Now, 1, "Google"));
            // "Old Keyword" is stored even though it is not one of the project's keywords.
            db.QuickAddEntry(new KeywordDatabaseEntry("Old Keyword", DateTime.Now, 2, "Google"));

            // Keywords merges the project's keywords with those that have stored history, in
            // sorted order. The stored-only keyword comes back lower-cased, while "Boots", a
            // project keyword, keeps its case.
            Assert.Equal(new[] { "Boots", "old keyword", "red shoes" }, new KeywordDatabase(project).Keywords);

            // Deleting the history removes the keyword from the list, and afterwards no entry can
            // be found for it.
            db.DeleteKeywordHistory("Old Keyword");
            Assert.Equal(new[] { "Boots", "red shoes" }, new KeywordDatabase(project).Keywords);
            Assert.Null(db.GetKeywordHistory("Old Keyword").GetNearestEntry(DateTime.Now, "Google"));
        }

        /// <summary>
        /// Compares the eight values the SERPSpyReportOptions constructor takes.
        /// ExpandedOutputFilename is not compared, so #DATE# stays unexpanded on both sides.
        /// </summary>
        static void AssertSameOptions(SERPSpyReportOptions expected, SERPSpyReportOptions actual)
        {
            Assert.Equal(expected.Keywords, actual.Keywords);
            Assert.Equal(expected.SearchEngines, actual.SearchEngines);
            Assert.Equal(expected.OutputFilename, actual.OutputFilename);
            Assert.Equal(expected.ReportLength, actual.ReportLength);
            Assert.Equal(expected.Interval, actual.Interval);
            Assert.Equal(expected.Format, actual.Format);
            Assert.Equal(expected.ReportType, actual.ReportType);
            Assert.Equal(expected.IncludeGraphs, actual.IncludeGraphs);
        }

        [Fact]
        public void ReportOptionsStringRoundTripsAndReadsLegacyTemplates()
        {
            // The output name has spaces and a #DATE# marker, and both must survive the text round
            // trip.
            SERPSpyReportOptions options = new SERPSpyReportOptions("/tmp/My Reports/r #DATE#.xls", new[] { "Google", "Bing" },
                new[] { "red shoes", "boots" }, 12, ReportInterval.Month, ReportFormat.Excel, ReportType.HistoryBySearchEngine, true);

            AssertSameOptions(options, SERPSpyReportOptions.FromString(options.ToString()));

            // A string with only keyword and reportfilename keys. The .rdlc report name maps to
            // HistoryBySearchEngine, and the missing length and interval fall back to 6 and Week.
            SERPSpyReportOptions legacy = SERPSpyReportOptions.FromString("keyword=x|reportfilename=History By Search Engine.rdlc");
            Assert.Equal(ReportType.HistoryBySearchEngine, legacy.ReportType);
            Assert.Equal(6, legacy.ReportLength);
            Assert.Equal(ReportInterval.Week, legacy.Interval);
        }

        [Fact]
        public void ReportOptionsCommandLineRoundTripsKeywordSubsetsAndSpaces()
        {
            // Every keyword has a space and one has quotes, which tests the quoting in the command
            // line form.
            string[] all = { "red shoes", "say \"hi\"", "boots" };
            SERPSpyReportOptions subset = new SERPSpyReportOptions("/tmp/My Reports/rank report.xls", new[] { "Google", "Bing" },
                new[] { "red shoes", "say \"hi\"" }, 10, ReportInterval.Day, ReportFormat.Excel, ReportType.HistoryBySearchEngine, true);
            SERPSpyReportOptions full = new SERPSpyReportOptions("/tmp/My Reports/rank report.txt", new[] { "Google" },
                all, 6, ReportInterval.Week, ReportFormat.PDF, ReportType.HistoryByKeyword, false);

            // ToCommandLineString takes the number of project keywords and FromCommandLineString
            // takes the list itself. That is how a subset of two out of three is written and
            // recovered.
            AssertSameOptions(subset, SERPSpyReportOptions.FromCommandLineString(subset.ToCommandLineString(all.Length), all));

            string line = full.ToCommandLineString(all.Length);
            SERPSpyReportOptions back = SERPSpyReportOptions.FromCommandLineString(line, all);
            // When every project keyword is selected, the keywords switch is left out of the line,
            // and reading it back yields the full list.
            Assert.DoesNotContain(Globals.CL_KEYWORDS, line);
            // The read-back output name ends in .pdf rather than .txt, following the PDF format,
            // so the expected value is changed before comparing.
            full.OutputFilename = "/tmp/My Reports/rank report.pdf";
            AssertSameOptions(full, back);
        }

        [Fact]
        public void ProjectWriteThenReadRestoresEverySetting()
        {
            // Keywords include one with surrounding spaces and an empty one. After reading, they
            // are expected trimmed and the empty one dropped. The name "ignored" is replaced on
            // read.
            SERPSpyProject project = NewProject("ignored", "red shoes", " boots ", "");
            project.RootURL = "http://www.site.com/";
            project.AdditionalRootURLs = new[] { "http://www.site.com/blog/" };
            project.DomainAliases = new[] { "site.net", "www.site.org" };
            project.CrawlerDelay = 2.5m;
            project.CrawlerTimeout = 45;
            project.UserAgent = "Agent/1.0";
            project.InterpageDelay = 7;
            project.SearchLimit = 50;
            project.SearchEngines = new[] { "Google", "Bing" };
            project.ReportOptions = new SERPSpyReportOptions("/tmp/r.csv", new[] { "Bing" }, new[] { "boots" }, 3,
                ReportInterval.Day, ReportFormat.CSV, ReportType.HistoryByKeyword, false);
            // A title containing a pipe and a result at position -1 test how the project file
            // stores results.
            project.Results = new[] {
                new SERPSpyResult("Google", "red shoes", "Red | shoes", "Desc", "http://www.site.com/a", 3, "http://g.com/?q=red", 5, 9),
                new SERPSpyResult("Bing", "boots", "Boots", "", "http://www.site.com/b", -1, "http://b.com/?q=boots", 0, 0) };
            // The Projects folder is created before writing, and the file name supplies the
            // project name read back below.
            string path = Path.Combine(Globals.COMMON_APP_DIR, "Projects", "My Project.proj");
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            Assert.True(project.WriteProject(path));
            SERPSpyProject read = new SERPSpyProject();
            Assert.True(read.ReadProject(path));

            // The name comes from the file name without its .proj extension.
            Assert.Equal("My Project", read.Name);
            Assert.Equal("http://www.site.com/", read.RootURL);
            Assert.Equal(project.AdditionalRootURLs, read.AdditionalRootURLs);
            Assert.Equal(project.DomainAliases, read.DomainAliases);
            Assert.Equal(2.5m, read.CrawlerDelay);
            Assert.Equal(45, read.CrawlerTimeout);
            Assert.Equal("Agent/1.0", read.UserAgent);
            Assert.Equal(7, read.InterpageDelay);
            Assert.Equal(50, read.SearchLimit);
            Assert.Equal(new[] { "red shoes", "boots" }, read.Keywords);
            Assert.Equal(project.SearchEngines, read.SearchEngines);
            AssertSameOptions(project.ReportOptions, read.ReportOptions);
            Assert.Equal(2, read.Results.Length);
            Assert.Equal("Red | shoes", read.Results[0].Title);
            Assert.Equal(-1, read.Results[1].Position);
            // A project just read is not marked Modified.
            Assert.False(read.Modified);
        }

        [Fact]
        public void ConfigSaveThenLoadKeepsThePasswordEncryptedOnDisk()
        {
            SERPSpyConfig config = new SERPSpyConfig();
            config.EmailServer = "smtp.site.com";
            config.EmailSender = "ranks@site.com";
            config.EmailUsername = "user";
            config.EmailPassword = "s3cret-pass";
            config.SecurityMode = CustomEmail.MailSecurityMode.SSL;
            config.CheckForUpdates = false;

            Assert.True(config.SaveSettings(Globals.CONFIG_FILENAME));
            SERPSpyConfig loaded = new SERPSpyConfig();
            Assert.True(loaded.LoadSettings(Globals.CONFIG_FILENAME));

            // The password is recovered on load but is not in the file as plain text.
            Assert.DoesNotContain("s3cret-pass", File.ReadAllText(Globals.CONFIG_FILENAME));
            Assert.Equal("smtp.site.com", loaded.EmailServer);
            Assert.Equal("ranks@site.com", loaded.EmailSender);
            Assert.Equal("user", loaded.EmailUsername);
            Assert.Equal("s3cret-pass", loaded.EmailPassword);
            Assert.Equal(CustomEmail.MailSecurityMode.SSL, loaded.SecurityMode);
            Assert.False(loaded.CheckForUpdates);
        }

        [Fact]
        public void CustomEmailLoadsDefaultsThenWhatWasSaved()
        {
            SERPSpyCustomEmail email = new SERPSpyCustomEmail(new QuavitixVersion());

            // With no saved file, Load returns false and the defaults stay in place: a subject
            // with #Project# and #URL# markers and a body containing #CHANGES#.
            Assert.False(email.Load());
            Assert.Equal("Search Engine Ranking Report - #Project# (#URL#)", email.Subject);
            Assert.Contains("#CHANGES#", email.Body);

            email.Subject = "Ranks for #Project#";
            email.Body = "Changes:\r\n#CHANGES#\r\n";
            // Save then Load restores the edited subject and body exactly, CR LF line breaks
            // included.
            Assert.True(email.Save());
            SERPSpyCustomEmail loaded = new SERPSpyCustomEmail(new QuavitixVersion());
            Assert.True(loaded.Load());
            Assert.Equal("Ranks for #Project#", loaded.Subject);
            Assert.Equal("Changes:\r\n#CHANGES#\r\n", loaded.Body);
        }

        [Fact]
        public void ResultSerializeThenDeserializeKeepsPipesInText()
        {
            // The keyword, title and description contain '|', the same character the serialized
            // line uses as its separator.
            string line = new SERPSpyResult("Google", "red|shoes", "Title | x", "a, b | c", "http://a.com/?a=1&b=2", 3,
                "http://g.com/?q=red", 10, 20).Serialize();
            SERPSpyResult back = SERPSpyResult.Deserialize(line);

            // Splitting on '|' gives exactly seven fields: engine, keyword, title, description,
            // URL, position and query URL. So pipes inside the text are encoded, and MatchStart
            // and MatchLength come back as 0 because they are not written.
            Assert.Equal(7, line.Split('|').Length);
            Assert.Equal(new object[] { "Google", "red|shoes", "Title | x", "a, b | c", "http://a.com/?a=1&b=2", 3, "http://g.com/?q=red", 0, 0 },
                new object[] { back.SearchEngine, back.Keyword, back.Title, back.Description, back.URL, back.Position, back.QueryURL, back.MatchStart, back.MatchLength });
        }
    }
}
