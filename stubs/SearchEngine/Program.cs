// Stand-in for a search engine, which the rank check can't reach here; not a real search engine.
// A small HTTP server on 127.0.0.1 that searches a corpus file (one document a line:
// url TAB title TAB text) and serves GET /search?q=WORDS&start=N, ten results a page, ranked by
// how often the query's words occur in title and text. LocalSearch.ist beside it is the template
// whose pattern matches the result lines this server writes.
// Usage: mono SearchEngineStub.exe CORPUS [PORT]   (default port 8765; stop it with Ctrl+C)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace SearchEngineStub
{
    public class Program
    {
        private const int ResultsPerPage = 10;
        private static readonly Regex WordRegex = new Regex(@"\w+");

        private class Document
        {
            public string Url;
            public string Title;
            public string Text;
            public string[] Words;
        }

        public static void Main(string[] args)
        {
            List<Document> corpus = new List<Document>();
            foreach (string line in File.ReadAllLines(args[0], Encoding.UTF8))
            {
                if (line.Length == 0)
                    continue;
                string[] fields = line.Split('\t');
                corpus.Add(new Document { Url = fields[0], Title = fields[1], Text = fields[2], Words = GetWords(fields[1] + " " + fields[2]) });
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8765;

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Searching " + corpus.Count + " documents at http://127.0.0.1:" + port + "/search?q=WORDS&start=N");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerResponse response = context.Response;
                if (context.Request.Url.AbsolutePath == "/search")
                {
                    string query = context.Request.QueryString["q"] ?? "";
                    int start = int.Parse(context.Request.QueryString["start"] ?? "0");
                    byte[] body = Encoding.UTF8.GetBytes(ResultPage(corpus, query, start));
                    response.ContentType = "text/html; charset=utf-8";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }

        private static string[] GetWords(string text)
        {
            return WordRegex.Matches(text.ToLowerInvariant()).Cast<Match>().Select(m => m.Value).ToArray();
        }

        /// <summary>
        /// Ranks the documents in which the query's words occur (most occurrences first, ties in
        /// corpus order) and writes the page of results that begins at the 0-based offset start.
        /// </summary>
        private static string ResultPage(List<Document> corpus, string query, int start)
        {
            string[] queryWords = GetWords(query).Distinct().ToArray();
            List<Document> hits = corpus
                .Select(d => new { Document = d, Count = d.Words.Count(w => queryWords.Contains(w)) })
                .Where(h => h.Count > 0)
                .OrderByDescending(h => h.Count)
                .Select(h => h.Document)
                .ToList();

            StringBuilder page = new StringBuilder();
            page.Append("<html><head><title>").Append(WebUtility.HtmlEncode(query)).Append(" - Local Search</title></head><body>\n");
            page.Append("<p>").Append(hits.Count).Append(" results</p>\n");
            foreach (Document d in hits.Skip(start).Take(ResultsPerPage))
            {
                page.Append("<div class=\"r\"><a href=\"").Append(d.Url).Append("\">").Append(WebUtility.HtmlEncode(d.Title))
                    .Append("</a><p>").Append(WebUtility.HtmlEncode(d.Text)).Append("</p></div>\n");
            }
            if (start + ResultsPerPage < hits.Count)
            {
                page.Append("<a class=\"next\" href=\"/search?q=").Append(WebUtility.UrlEncode(query)).Append("&amp;start=")
                    .Append(start + ResultsPerPage).Append("\">Next</a>\n");
            }
            page.Append("</body></html>\n");
            return page.ToString();
        }
    }
}
