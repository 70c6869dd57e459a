using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections.Generic;
using BrivaVio;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;

namespace Quavitix.SERPSpy
{
    /// <summary>
    /// This is a container for the search engine templates.  The constructor
    /// has the title, template for results, URL for queries, number of
    /// results per page, user agent for queries and template type.
    /// </summary>
    public class SearchEngineTemplate
    {
        #region Template Members

        /// <summary>
        /// The kind of pattern a template holds
        /// </summary>
        public enum TemplateType
        {
            /// <summary>
            /// Wildcard, globbing-type pattern that is converted to a regular expression
            /// </summary>
            Wildcard,
            /// <summary>
            /// Regular expression used as it is
            /// </summary>
            Regex
        } ;

        #region Instance Variables
        /// <summary>
        /// This is a template name.  It is usually just a title, ie Ask, and never has a slash
        /// character in it
        /// </summary>
        private string name;
        /// <summary>
        /// This is the template. The format is {,,} with # wrapped unique identifiers
        /// in between the comma.  For example: {*So",' said*
		/// href="\\#URL\\#"' onthing*,*I think*">\\#TITLE\\#</}
        /// There are currently no guarantees on how many matches it will provide, but the first
        /// match is <b>always</B> the all-encompassing one.
        /// </summary>
        private string template;
        /// <summary>
        /// This is the URL for the search engine where queries are sent.
        /// Replace literally with SERP_SPY_QUERY, SERP_SPY_PAGE
        /// </summary>
        private string queryURL;
        /// <summary>
        /// This is the user agent we send on HTTP requests.  Can vary from search engine
        /// to search engine to attempt to get pages.
        /// </summary>
        private string userAgent;
        /// <summary>
        /// This is the type of template (currently either Wildcard or Regex)
        /// </summary>
        private TemplateType type;
        /// <summary>
        /// How many results should be tested (not displayed) per page.
        /// </summary>
        private int resultsPerPage;

        private HTMLEntityProcessor htmlEntityProcessor;

        #endregion

        public SearchEngineTemplate(string title, string template, string queryURL,
            int resultsPerPage, string userAgent, TemplateType type)
        {
            this.name = title;
            this.template = template;
            this.queryURL = queryURL;
            this.resultsPerPage = resultsPerPage;
            this.userAgent = userAgent;
            this.type = type;
            this.htmlEntityProcessor = new HTMLEntityProcessor();
        }


        public String Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Replace any occurrence of a template's query with something appropriate for it (ie
        /// .Replace(SERP_SPY_QUERY, myQuery)
        /// </summary>
        public string GetQueryURL(string keyword, int page, int resultsSeen)
        {
            // The keyword is URL-encoded before it is inserted. The other values are plain
            // integers.
            string query = CustomEmail.ReplaceCaseInsensitive(this.queryURL, Globals.QUERY_PATTERN, HttpUtility.UrlEncode(keyword));
            query = CustomEmail.ReplaceCaseInsensitive(query, Globals.PAGE_PATTERN, page.ToString());
            // With resultsSeen 20, the last-result marker becomes 20 and the next-result marker
            // becomes 21.
            query = CustomEmail.ReplaceCaseInsensitive(query, Globals.LASTRESULT_PATTERN, resultsSeen.ToString());
            query = CustomEmail.ReplaceCaseInsensitive(query, Globals.NEXTRESULT_PATTERN, (resultsSeen+1).ToString());
            return query;
        }

        /// <summary>
        /// This is a template.  Be careful here when converting to different template types. This is the
        /// TEMPLATE specific to the Wildcard/Regex types
        /// </summary>
        public string Template
        {
            get { return this.template; }
            set { this.template = value; }
        }

        /// <summary>
        /// The HTML tags are removed from titles and descriptions, and results are ranked
        /// from resultsSeen+1 onwards.
        /// </summary>
        /// <returns></returns>
        public SERPSpyResult[] GetSerpResults(string pageBody, string keyword, int resultsSeen, string queryURL, Encoding encoding)
        {
            List<SERPSpyResult> results = new List<SERPSpyResult>();
            int count = 1;
            foreach (Match aMatch in GetRegex().Matches(pageBody))
            {
                // Tags are stripped before entities are decoded. If the order were reversed, a
                // decoded &lt;b&gt; would turn into <b> and be stripped as a real tag. A group the
                // pattern does not define gives an empty string.
                string desc = HTML_REGEX.Replace(aMatch.Groups[Globals.DESC_GROUP].Value, String.Empty);
                string title = HTML_REGEX.Replace(aMatch.Groups[Globals.TITLE_GROUP].Value, String.Empty);

                //this fixes the +/- characters left in desc and title that come from HTML entries.
                desc = htmlEntityProcessor.ProcessHTMLEscapes(desc, encoding);
                title = htmlEntityProcessor.ProcessHTMLEscapes(title, encoding);

                // Ranks continue from earlier pages: with resultsSeen 20 the matches get ranks 21,
                // 22 and so on.
                SERPSpyResult result = new SERPSpyResult(Name, keyword, title, desc, aMatch.Groups[Globals.URL_GROUP].Value,
                                                           count+resultsSeen, queryURL, aMatch.Index, aMatch.Length);
                results.Add(result);
                count++;
            }
            return results.ToArray();
        }

        /// <summary>
        /// This gets a compiled regex from the template.  This one does any conversion to
        /// differing types, if necessary.
        /// </summary>
        /// <returns></returns>
        private Regex GetRegex()
        {
            // Singleline lets . match newlines, so one result pattern can span several lines of
            // the page.
            RegexOptions opts = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline;
            //We get a wildcard template, we need to convert to a regex.
            if (type == TemplateType.Regex)
            {
                return new Regex(template, opts);
            }
            else
            {
                return new Regex(ConvertToRegex(template), opts);
            }
        }

        /// <summary>
        /// This method converts a wildcard, extended globbing-type template into a
        /// regular expression.
        /// All characters are prepended with \ for escaping.
        /// {*,*} become (*|*)
        /// \\#KEYWORD\\# becomes a named group keyword
        /// </summary>
        /// <param name="globbing">the globbing string to be converted</param>
        /// <returns>The regular expression</returns>
        private static string ConvertToRegex(string globbing)
        {
            //first, escape the build everything as a reg-ex to start and escape all special characters
            globbing = Regex.Escape(globbing);

            //first, we handle the wildcard matches, where we just have random values, and we must escape the * and {}s
            globbing = globbing.Replace("\\*", "[^<>]*?");
            //replace { with ((
            globbing = globbing.Replace("\\{", "((").Replace("}","))");
            //put \{ back as \\{ so it'll match which is actually \
            globbing = globbing.Replace("\\\\((","\\{").Replace("\\\\))","\\}");
            //first, handle the commas
            Match comma;
            // Each pass takes the first ((…,…)) span whose comma lies before its own )), and
            // turns its commas into ")|(", so ((a,b)) becomes ((a)|(b)). The rewritten span has no
            // commas left, which lets the next pass move on. Commas outside braces stay literal
            // text.
            while ((comma=Regex.Match(globbing,"\\(\\((?:(?!\\)\\)).)*?,.*?\\)\\)", RegexOptions.IgnoreCase)).Length > 0)
            {
                string splitPart = globbing.Substring(comma.Index, comma.Length);
                //We replace the commas with the end of the paren and an alternation, which lets us skip
                //it next iteration
                globbing = globbing.Replace(splitPart,splitPart.Replace(",", ")|("));
            }

            //now handle the matches, where we gotta do named reg-ex matches
            Match marker;
            // Regex.Escape turned each # into \#, so #TITLE# in the template is \#TITLE\# here.
            // Every pass removes one such pair, which ends the loop.
            while ((marker = Regex.Match(globbing,"\\\\#.*?\\\\#", RegexOptions.IgnoreCase)).Length > 0)
            {
                string splitPart = globbing.Substring(marker.Index, marker.Length);
                // Substring(2, Length-4) drops the two-character \# at each end. For \#TITLE\#
                // that leaves TITLE. EOL is compared exactly, while URL is compared in any case.
                if (splitPart.Substring(2, splitPart.Length-4)=="EOL")
                {
                    globbing = globbing.Replace(splitPart,"\n");
					
                }
                else if (splitPart.Substring(2,splitPart.Length-4).ToUpper() =="URL")
                {
                    // The URL group uses [^<>]*? so a link can never run across a tag boundary.
                    // Other groups use .*?, which with Singleline can span tags and newlines.
                    // Group names are lowercased, so \#TITLE\# becomes (?<title>.*?).
                    globbing = globbing.Replace(splitPart, "(?<"+splitPart.Substring(2, splitPart.Length-4).ToLower()+">[^<>]*?)");
                }
				else
                {
                    globbing = globbing.Replace(splitPart, "(?<"+splitPart.Substring(2, splitPart.Length-4).ToLower()+">.*?)");
                }
            }
            return globbing;
        }
        #endregion
        
        /// <summary>
        /// This gets the regex that matches the HTML, for removing HTML tags from our results.
        /// </summary>
        private static Regex HTML_REGEX = new Regex("<.*?>", RegexOptions.Compiled);

        #region Serialization

        #region Load Methods
        /// <summary>
        /// The keys of the lines in a template file.
        /// </summary>
        private static String QUERY="queryurl=";
        private static String PATTERN = "pattern=";
        private static String RESPERPAGE = "resultsperpage=";
        private static String USERAGENT = "useragent=";
        private static string TEMPLATE_TYPE = "type=";

        #endregion
        
        public static string TEMPLATE_EXT = ".ist";

        /// <summary>
        /// Just gets us a list of the known template names
        /// </summary>
        /// <returns></returns>
        public static String[] GetNames()
        {
            String[] names = GetFilenames();
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = Path.GetFileNameWithoutExtension(names[i]);
            }
            return names;
        }

        /// <summary>
        /// Gets the filenames in use.  Called by GetNames() after we parse out extensions
        /// </summary>
        /// <returns></returns>
        public static String[] GetFilenames()
        {
            // The directory is created first so that GetFiles returns an empty array on a fresh
            // install instead of throwing.
            if (!Directory.Exists(Globals.USER_TEMPLATE_DIR))
            {
                Directory.CreateDirectory(Globals.USER_TEMPLATE_DIR);
            }

            // A three-character extension pattern also matches longer extensions that begin with
            // ".ist".
            return Directory.GetFiles(Globals.USER_TEMPLATE_DIR, "*" + TEMPLATE_EXT);
        }

        /// <summary>
        /// Loads an engine from the given filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static SearchEngineTemplate Load(string filename)
        {
            String line;
            // The template name comes from the file name, not from the file contents.
            String name = Path.GetFileNameWithoutExtension(filename);
            String template = String.Empty;
            String queryurl = String.Empty;
            String useragent = String.Empty;
            int resultsPerPage = 100;
            TemplateType type = TemplateType.Wildcard;
            // Keys are matched in any case, and values keep their case. Unknown lines are ignored,
            // and a repeated key overwrites the earlier one. A missing resultsperpage stays at 100
            // and a missing type stays Wildcard.
            using (StreamReader reader = new StreamReader(filename, Encoding.UTF8))
            {
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.ToLower().StartsWith(QUERY))
                    {
                        queryurl = line.Substring(QUERY.Length);
                    }
                    else if (line.ToLower().StartsWith(PATTERN))
                    {
                        // The file is read line by line, so the pattern is stored URL-encoded to keep
                        // its HTML line breaks from splitting it. It must be decoded here to mirror
                        // Save.
                        template = HttpUtility.UrlDecode(line.Substring(PATTERN.Length));
                    }
                    else if (line.ToLower().StartsWith(RESPERPAGE))
                    {
                        // A non-numeric value throws here.
                        resultsPerPage = int.Parse(line.Substring(RESPERPAGE.Length));
                    }
                    else if (line.ToLower().StartsWith(USERAGENT))
                    {
                        useragent = line.Substring(USERAGENT.Length);
                    } else if (line.ToLower().StartsWith(TEMPLATE_TYPE))
                    {
                        type = (TemplateType)Enum.Parse(typeof(TemplateType),line.Substring(TEMPLATE_TYPE.Length),true);
                    }
                }
            }

            return new SearchEngineTemplate(name, template, queryurl, resultsPerPage, useragent,type);
        }

        /// <summary>
        /// This saves our engine to its file in the user template directory.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                // The file name is built from Name, so the file round-trips with Load.
                StreamWriter writer = new StreamWriter(Path.Combine(Globals.USER_TEMPLATE_DIR,Name+TEMPLATE_EXT));

                // The query URL and user agent are written as they are and must not contain line
                // breaks, since Load reads one key per line.
                writer.WriteLine(QUERY + this.queryURL);
                //!!IMPORTANT - These MUST be urlencoded to keep the delimiters - otherwise template's
                //HTML will kill our search engine..
                writer.WriteLine(PATTERN + HttpUtility.UrlEncode(template));
                writer.WriteLine(RESPERPAGE + resultsPerPage.ToString());
                writer.WriteLine(USERAGENT + this.userAgent);
                writer.WriteLine(TEMPLATE_TYPE + type.ToString());
                writer.Close();
                return true;
            }
            catch
            {
                // Any failure to write is reported as false rather than thrown.
                return false;
            }
        }
        #endregion

        public TemplateType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int ResultsPerPage
        {
            get { return this.resultsPerPage; }
            set { this.resultsPerPage = value; }
        }

        public string UserAgent
        {
            get { return this.userAgent; }
            set { this.userAgent = value; }
        }

        public string QueryURL
        {
            get { return this.queryURL; }
            set { this.queryURL = value; }
        }
    }
}
