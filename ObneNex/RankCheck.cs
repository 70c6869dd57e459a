using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using BrivaVio;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;

namespace ObneNex
{
	/// <summary>
	/// Checks the rank of every keyword of a project on every chosen search engine, and records
	/// each rank in the keyword database. The window's Go and the command-line run both use it.
	/// </summary>
	public class RankCheck
		{
		public delegate void StatusHandler(string status);

		private SERPSpyProject project;
		private StatusHandler status;
		private volatile bool stopRequested;
		private List<string> changes = new List<string>();

		public RankCheck(SERPSpyProject project, StatusHandler status)
			{
			this.project = project;
			this.status = status;
			}

		/// <summary>
		/// One line for each keyword and search engine whose rank moved from the one recorded
		/// before.
		/// </summary>
		public string[] Changes
			{
			get { return changes.ToArray(); }
			}

		/// <summary>
		/// Ends the check once the page being read is done.
		/// </summary>
		public void Stop()
			{
			stopRequested = true;
			}

		public SERPSpyResult[] Run()
			{
			List<SERPSpyResult> results = new List<SERPSpyResult>();
			KeywordDatabase database = new KeywordDatabase(project);
			List<string> roots = new List<string>(project.AdditionalRootURLs);
			roots.Insert(0, project.RootURL);
			PathChecker checker = new PathChecker(roots.ToArray(), project.DomainAliases);
			bool firstQuery = true;
			foreach (string engine in project.SearchEngines)
				{
				SearchEngineTemplate template = SearchEngineTemplate.Load(
					Path.Combine(Globals.USER_TEMPLATE_DIR, engine + SearchEngineTemplate.TEMPLATE_EXT));
				foreach (string keyword in project.Keywords)
					{
					if (stopRequested)
						return results.ToArray();
					// The crawler delay is kept between queries, the interpage delay between the
					// pages of one query.
					if (!firstQuery)
						Wait((int)(project.CrawlerDelay * 1000));
					firstQuery = false;
					SERPSpyResult found;
					try
						{
						found = CheckKeyword(template, keyword, checker);
						}
					catch (OperationCanceledException)
						{
						// Stop came before this keyword's search ended: it is neither listed nor
						// recorded.
						return results.ToArray();
						}
					if (found == null)
						found = new SERPSpyResult(engine, keyword, string.Empty, string.Empty, string.Empty, -1,
							template.GetQueryURL(keyword, 1, 0), 0, 0);
					int previous = database.AddEntry(new KeywordDatabaseEntry(keyword, DateTime.Now, found.Position, engine));
					if (previous != found.Position)
						changes.Add(string.Format("{0} ({1}): {2} -> {3}", keyword, engine,
							previous > 0 ? previous.ToString() : "-", found.Position > 0 ? found.Position.ToString() : "-"));
					results.Add(found);
					}
				}
			return results.ToArray();
			}

		/// <summary>
		/// Pages through the engine's results up to the project's search limit and gives the first
		/// result inside the project's root, alternate URLs and domain aliases, or null. Stop before
		/// a page is read throws OperationCanceledException.
		/// </summary>
		private SERPSpyResult CheckKeyword(SearchEngineTemplate template, string keyword, PathChecker checker)
			{
			int seen = 0;
			for (int page = 1; seen < project.SearchLimit; page++)
				{
				if (page > 1)
					Wait(project.InterpageDelay * 1000);
				if (stopRequested)
					throw new OperationCanceledException();
				string url = template.GetQueryURL(keyword, page, seen);
				status(string.Format("Checking \"{0}\" on {1}, page {2}...", keyword, template.Name, page));
				string body;
				try
					{
					body = Fetch(url, template.UserAgent == string.Empty ? project.UserAgent : template.UserAgent);
					}
				catch (Exception ex)
					{
					status(string.Format("Unable to read {0}: {1}", url, ex.Message));
					return null;
					}
				SERPSpyResult[] pageResults = template.GetSerpResults(body, keyword, seen, url, Encoding.UTF8);
				if (pageResults.Length == 0)
					return null;
				foreach (SERPSpyResult result in pageResults)
					{
					if (result.Position > project.SearchLimit)
						return null;
					if (checker.IsInCrawlPath(result.URL))
						return result;
					}
				seen += pageResults.Length;
				}
			return null;
			}

		private string Fetch(string url, string userAgent)
			{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.UserAgent = userAgent;
			if (project.CrawlerTimeout > 0)
				request.Timeout = project.CrawlerTimeout * 1000;
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
				return reader.ReadToEnd();
				}
			}

		private void Wait(int milliseconds)
			{
			for (int waited = 0; waited < milliseconds && !stopRequested; waited += 100)
				Thread.Sleep(Math.Min(100, milliseconds - waited));
			}
		}
	}
