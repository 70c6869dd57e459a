/*
 * Exercises the crawler library's building blocks one at a time, with no network. The tests cover
 * HTML entity decoding, and the exclusion rules and crawl path checks that decide which URLs a
 * crawl may visit. They also cover the pipe-separated string forms of links, password sites and
 * exclusion paths, the crawler's first-in-first-out queue and visited-URL set, and the mappers
 * that sort pages by MIME type and file name. Each test builds its object from literal values and
 * compares the result with literal expectations.
 */
using System.Text;
using BrivaVio;
using Quavitix.Crypto;
using Xunit;

namespace SERPSpy.Tests.Library
{
    /// <summary>
    /// The crawler library (BrivaVio): entity decoding, crawl paths, exclusions and the
    /// crawler's queue and visited set.
    /// </summary>
    public class CrawlerLibraryTests
    {
        /// <summary>
        /// Named, decimal and hex escapes are all decoded, and decimal 150 and 153 come out as an
        /// en dash and a trademark sign. An unknown name is left as written, while a number that is
        /// too big, empty or not valid hex becomes a question mark.
        /// </summary>
        [Theory]
        [InlineData("Tom &amp; Jerry &copy; &eacute;t&eacute;", "Tom & Jerry \u00a9 \u00e9t\u00e9")]
        [InlineData("&#65;&#169;", "A\u00a9")]
        [InlineData("a &#150; b &#153;", "a \u2013 b \u2122")]
        [InlineData("&#x41;&#x2014;", "A\u2014")]
        [InlineData("&nosuch; stays", "&nosuch; stays")]
        [InlineData("&#99999; &#; &#xZZ;", "? ? ?")]
        public void ProcessHTMLEscapesDecodesNamedNumericAndHexEscapes(string body, string expected)
        {
            Assert.Equal(expected, new HTMLEntityProcessor().ProcessHTMLEscapes(body, Encoding.UTF8));
        }

        [Fact]
        public void ExcludedPathManagerAppliesTheFirstMatchingRuleOnRootAndAliases()
        {
            // Order matters: the first rule that matches decides, so the Include for /docs/public/
            // must come before the wider /docs/ Exclude.
            ExclusionPath[] rules = {
                new ExclusionPath("/docs/public/*", ExclusionType.Include),
                new ExclusionPath("/docs/*", ExclusionType.Exclude),
                new ExclusionPath("*.pdf", ExclusionType.Exclude) };
            // The root carries a port and a folder, and site.net is an alias of it.
            ExcludedPathManager manager = new ExcludedPathManager(rules, "http://www.site.com:8080/dir/", new[] { "site.net" }, 60);

            Assert.True(manager.IsExcluded("http://www.site.com/docs/a.html"));
            // Host case and port are ignored when the URL is matched against the root.
            Assert.True(manager.IsExcluded("http://WWW.SITE.COM:8080/docs/a.html"));
            Assert.True(manager.IsExcluded("http://site.net/docs/a.html"));
            Assert.False(manager.IsExcluded("http://www.site.com/docs/public/a.html"));
            // *.pdf excludes a PDF under the root's /dir/ folder, yet the next line shows that one
            // in /other/ is left alone.
            Assert.True(manager.IsExcluded("http://www.site.com/dir/sub/report.pdf"));
            Assert.False(manager.IsExcluded("http://www.site.com/other/report.pdf"));
            Assert.False(manager.IsExcluded("http://www.site.com/dir/page.html"));
            // Only its length differs from the accepted page.html above, so the length alone is
            // what excludes it.
            Assert.True(manager.IsExcluded("http://www.site.com/dir/" + new string('a', 50) + ".html"));
        }

        [Fact]
        public void PathCheckerAcceptsOnlyTheRootFoldersOnAnyPortAndAlias()
        {
            // The root's folder, /dir/, is what counts; its file name and port do not.
            PathChecker checker = new PathChecker(new[] { "http://www.site.com:8080/dir/index.html" }, new[] { "site.net" });

            Assert.True(checker.IsInCrawlPath("http://www.site.com/dir/page.html"));
            // Scheme, host case, port and query string are all ignored.
            Assert.True(checker.IsInCrawlPath("https://WWW.SITE.COM:81/dir/sub/page.html?id=1"));
            Assert.True(checker.IsInCrawlPath("http://site.net/dir/page.html"));
            // /dirt/ only shares a prefix with /dir/, so the folder is matched as a whole.
            Assert.False(checker.IsInCrawlPath("http://www.site.com/dirt/page.html"));
            Assert.False(checker.IsInCrawlPath("http://www.site.com/page.html"));
            Assert.False(checker.IsInCrawlPath("http://other.com/dir/page.html"));
        }

        [Fact]
        public void WebLinkStringRoundTripsEveryFieldWithPipesInTheURL()
        {
            WebLink link = new WebLink("http://a.com/x?a=1|2", "http://ref.com/", true, 3);
            link.SetServerResponseURL("http://a.com/y|z");
            link.Count = 4;

            string text = link.ToString();
            WebLink back = WebLink.FromString(text);

            // Six pieces, one per field, even though both URLs hold a pipe, so pipes inside a
            // field are escaped in the text and restored on reading.
            Assert.Equal(6, text.Split('|').Length);
            Assert.Equal("http://a.com/x?a=1|2", back.URL);
            Assert.Equal("http://ref.com/", back.Referer);
            Assert.True(back.External);
            Assert.Equal(3, back.LinkDepth);
            Assert.Equal("http://a.com/y|z", back.ServerResponseURL);
            Assert.Equal(4, back.Count);
        }

        [Fact]
        public void PassSiteSerializesCredentialsEncryptedAndReadsModes()
        {
            // The arguments are credentials, mode and login address; Serialize keeps the
            // credentials only in encrypted form.
            string serialized = new PassSite("user:pw", PasswordMode.HTTP, "http://a.com/login").Serialize();
            PassSite back = new PassSite(serialized);

            Assert.DoesNotContain("user:pw", serialized);
            // ToString gives address, mode and credentials in the clear, showing that the
            // serialized form was decrypted on reading.
            Assert.Equal("http://a.com/login|HTTP|user:pw", back.ToString());
            // The string constructor expects the credentials already encrypted, and a mode name it
            // doesn't know falls back to POST.
            Assert.Equal(PasswordMode.POST, new PassSite("http://a.com/|Other|" + CipherUtil.EncryptString("u:p")).Mode);
        }

        [Fact]
        public void ExclusionPathStringRoundTripsAndDefaultsToExclude()
        {
            ExclusionPath back = ExclusionPath.FromString(new ExclusionPath("/private/*", ExclusionType.Include).ToString());

            Assert.Equal("/private/*|Include", back.ToString());
            // The type name is read without regard to case, and with no type part the path is an
            // exclusion.
            Assert.Equal(ExclusionType.Include, ExclusionPath.FromString("/a|include").ExcludeType);
            Assert.Equal(ExclusionType.Exclude, ExclusionPath.FromString("/a").ExcludeType);
            Assert.Equal("/a", ExclusionPath.FromString("/a").Path);
        }

        [Fact]
        public void DiskQueueIsFirstInFirstOutAcrossEmptying()
        {
            DiskQueue queue = new DiskQueue();
            queue.Enqueue(new WebLink("http://a.com/1", "http://a.com/", false, 1));
            queue.Enqueue(new WebLink("http://a.com/2", "http://a.com/1", true, 2));

            Assert.Equal(2, queue.Count);
            Assert.Equal("http://a.com/1", queue.Peek().URL);
            Assert.Equal("http://a.com/1", queue.Dequeue().URL);
            WebLink second = queue.Dequeue();
            Assert.Equal("http://a.com/2", second.URL);
            Assert.True(second.External);
            Assert.Equal(2, second.LinkDepth);
            // Dequeue on an empty queue returns null rather than throwing.
            Assert.Null(queue.Dequeue());

            // The queue keeps working in order after it has been emptied.
            queue.Enqueue(new WebLink("http://a.com/3", "", false, 1));
            queue.Enqueue(new WebLink("http://a.com/4", "", false, 1));
            Assert.Equal("http://a.com/3", queue.Dequeue().URL);
            Assert.Equal("http://a.com/4", queue.Dequeue().URL);
        }

        [Fact]
        public void URLCrawledTreeContainsExactlyTheAddedURLs()
        {
            URLCrawledTree tree = new URLCrawledTree();
            // Only the even pages, 0 to 198, are added.
            for (int i = 0; i < 200; i += 2)
                tree.Add("http://a.com/page" + i + ".html");

            for (int i = 0; i < 200; i++)
                Assert.Equal(i % 2 == 0, tree.Contains("http://a.com/page" + i + ".html"));
            // Lookup is case-sensitive: the upper-case host is not found.
            Assert.False(tree.Contains("http://A.COM/page0.html"));
        }

        /// <summary>
        /// Matching ignores case and anything after the semicolon, and both JavaScript MIME types
        /// map to the same kind.
        /// </summary>
        [Theory]
        [InlineData("Text/HTML; charset=utf-8", ContentType.HTML)]
        [InlineData("text/css", ContentType.CSS)]
        [InlineData("text/javascript", ContentType.JavaScript)]
        [InlineData("application/x-javascript", ContentType.JavaScript)]
        [InlineData("application/pdf", ContentType.PDF)]
        [InlineData("image/png", ContentType.Unsupported)]
        public void ContentTypeMapperMapsMimeTypes(string mime, ContentType expected)
        {
            Assert.Equal(expected, ContentTypeMapper.GetType(mime));
        }

        /// <summary>
        /// A pattern matches only the file name after the last slash, so dir.htm as a folder
        /// doesn't satisfy *.htm.
        /// </summary>
        [Theory]
        [InlineData("http://a.com/dir/PAGE.HTM", true)]
        [InlineData("a.html", true)]
        [InlineData("http://a.com/dir/index.php", true)]
        [InlineData("http://a.com/dir.htm/page.php", false)]
        public void FilenameFilterComparerMatchesWildcardsOnTheFileName(string filename, bool expected)
        {
            Assert.Equal(expected, new FilenameFilterComparer(new[] { "*.htm", "index.*" }).IsMatch(filename));
            // With no patterns, every name matches.
            Assert.True(new FilenameFilterComparer(new string[0]).IsMatch(filename));
        }
    }
}
