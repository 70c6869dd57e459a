using System.Collections;
using BrivaVio;

namespace Quavitix.Lib
{
    /// <summary>
    /// The settings every Quavitix project holds: its name, root URL and crawler options. A product
    /// adds its own settings and reads and writes the project file.
    /// </summary>
    public abstract class QuavitixProject
    {
        #region Variables
        /// <summary>
        /// The name of the project made when none exists; the main form's PROJ_DEFAULT.
        /// </summary>
        public const string DefaultName = "Default";

        protected string name;
        /// <summary>
        /// True when the project has changes not yet written. Setters raise it only when the
        /// value changes, and WriteProject and ReadProject clear it.
        /// </summary>
        protected bool modified;
        /// <summary>
        /// The request timeout in seconds.
        /// </summary>
        protected int crawlerTimeout;
        /// <summary>
        /// The delay between requests in seconds.
        /// </summary>
        protected decimal crawlerDelay;
        protected string userAgent;
        protected string[] additionalRootURLs = new string[0];
        protected string[] domainAliases = new string[0];

        private string rootURL = string.Empty;
        private ExclusionPath[] excludedURLs = new ExclusionPath[0];
        private PassSite[] passwords = new PassSite[0];
        private bool useCookieCatcher;
        private bool crawlerProcessJavaScript;
        private bool useJavaScriptHeuristics;
        #endregion

        #region Public Properties
        public string Name
        {
            get { return name; }
            set { Set(ref name, value); }
        }

        public bool Modified
        {
            get { return modified; }
        }

        public string RootURL
        {
            get { return rootURL; }
            set { Set(ref rootURL, value); }
        }

        public ExclusionPath[] ExcludedURLs
        {
            get { return excludedURLs; }
            set { Set(ref excludedURLs, value); }
        }

        public PassSite[] Passwords
        {
            get { return passwords; }
            set { Set(ref passwords, value); }
        }

        public bool UseCookieCatcher
        {
            get { return useCookieCatcher; }
            set { Set(ref useCookieCatcher, value); }
        }

        public bool CrawlerProcessJavaScript
        {
            get { return crawlerProcessJavaScript; }
            set { Set(ref crawlerProcessJavaScript, value); }
        }

        public bool UseJavaScriptHeuristics
        {
            get { return useJavaScriptHeuristics; }
            set { Set(ref useJavaScriptHeuristics, value); }
        }

        public decimal CrawlerDelay
        {
            get { return crawlerDelay; }
            set { Set(ref crawlerDelay, value); }
        }

        public int CrawlerTimeout
        {
            get { return crawlerTimeout; }
            set { Set(ref crawlerTimeout, value); }
        }

        public string UserAgent
        {
            get { return userAgent; }
            set { Set(ref userAgent, value); }
        }

        public string[] AdditionalRootURLs
        {
            get { return additionalRootURLs; }
            set { Set(ref additionalRootURLs, value); }
        }

        public string[] DomainAliases
        {
            get { return domainAliases; }
            set { Set(ref domainAliases, value); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads the project from a file. Returns true on success.
        /// </summary>
        public abstract bool ReadProject(string filename);

        /// <summary>
        /// Writes the project to a file. Returns true on success.
        /// </summary>
        public abstract bool WriteProject(string filename);
        #endregion

        /// <summary>
        /// Stores a value, marking the project modified only when it differs from the old one.
        /// Arrays are compared item by item.
        /// </summary>
        private void Set<T>(ref T field, T value)
        {
            if (!StructuralComparisons.StructuralEqualityComparer.Equals(field, value))
                modified = true;
            field = value;
        }
    }
}
