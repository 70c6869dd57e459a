/*
 * Holds the settings for one ranking report and converts them to and from two text forms. One form
 * is a pipe-separated list of name=value pairs, which SERPSpyProject writes and reads on its
 * ReportOptions= line. The other is a quoted argument string built from the Globals.CL_ switches.
 * FromCommandLineString turns a switch list back into an object: it needs an output filename and
 * uses the full keyword list when no keywords are given. ExpandedOutputFilename is only filled in
 * after ExpandFilename has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Quavitix.Lib;

namespace Quavitix.SERPSpy.Lib
{
    /// <summary>
    /// Summary description for ReportOptions.
    /// </summary>
    public class SERPSpyReportOptions
    {
        /// <summary>
        /// Names written before each "=" by ToString and matched exactly, case-sensitively, in the
        /// switch in FromString.
        /// </summary>
        private const string PREFIX_KEYWORD = "keyword";
        private const string PREFIX_GRAPHS = "graphs";
        private const string PREFIX_OUTPUT = "outputfilename";
        private const string PREFIX_SEARCHENGINE = "searchengine";
        private const string PREFIX_REPORTFILENAME = "reportfilename";
        private const string PREFIX_REPORTTYPE = "reporttype";
        private const string PREFIX_FORMAT = "format";
        private const string PREFIX_INTERVAL = "interval";
        private const string PREFIX_LENGTH = "length";

        /// <summary>
        /// Template file names for which only a report type is stored. Both parsers map these two
        /// names to report types and ignore any other template name.
        /// </summary>
        private const string V2_HISTORY_BY_KEYWORD = "History By Keyword.rdlc";
        private const string V2_HISTORY_BY_SEARCHENGINE = "History By Search Engine.rdlc";

        public bool IncludeGraphs
        {
            get { return includeGraphs; }
            set { includeGraphs = value; }
        }

        /// <summary>
        /// The defaults here are also the starting values in FromString, so any name missing from a
        /// stored string keeps these values. IncludeGraphs stays false.
        /// </summary>
        public SERPSpyReportOptions()
        {
            searchEngines = new string[] {};
            keywords = new string[] {};
            reportLength = 6; // every six weeks...or months, days, hours...
            interval = ReportInterval.Week;
            format = ReportFormat.PDF;
            outputFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Report.pdf");
            reportType = ReportType.HistoryByKeyword;
        }
        /// <summary>
        /// Creates report options with the given values.
        /// </summary>
        public SERPSpyReportOptions(string filename, string[] searchEngines,
                string[] keywords, int length,
                ReportInterval interval, ReportFormat format, ReportType reportType, bool includeCharts)
        {
            // The arrays are stored by reference as given, not copied, so later changes to them
            // show through SearchEngines and Keywords.
            this.outputFilename = filename;
            this.searchEngines = searchEngines;
            this.reportLength = length;
            this.interval = interval; this.format = format;
            this.keywords = keywords;
            this.reportType = reportType;
            this.includeGraphs = includeCharts;
        }

        /// <summary>
        /// The length of the report in the specified format.
        /// </summary>
        /// The report length in the specified format
        public int ReportLength
        {
            get { return reportLength; }
            set { reportLength = value; }
        }
        /// <summary>
        /// The outputfilename for the report. Includes path.
        /// </summary>
        /// The output filename.
        public string OutputFilename
        {
            get { return outputFilename; }
            set { outputFilename = value; }
        }
        /// <summary>
        /// The interested time interval over which to report.
        /// </summary>
        /// The Interval.
        public ReportInterval Interval
        {
            get { return interval; }
            set { interval = value; }
        }
        /// <summary>
        /// The report format to generate.
        /// </summary>
        /// The report format..
        public ReportFormat Format
        {
            get { return format; }
            set { format = value; }
        }
        public ReportType ReportType
        {
            get { return reportType; }
            set { reportType = value; }
        }
        public string[] SearchEngines
        {
           get { return searchEngines; }
            set { searchEngines = value; }
        }
        public string[] Keywords
        {
            get { return keywords; }
            set { keywords = value; }
        }

        /// <summary>
        /// Converts the object to a command line string.
        /// </summary>
        /// <returns></returns>
        public string ToCommandLineString(int allKeywordsLength)
        {
            // Builds space-separated arguments, each wrapped in double quotes except -graphs. With
            // engines {"g","b"} it starts with "-searchengines=g,b" in quotes.
            StringBuilder sb = new StringBuilder();
            sb.Append("\"");
            sb.Append(Globals.CL_ENGINES);
            bool firstDelim = true;
            // firstDelim puts a comma between engine names but not before the first one.
            foreach (string s in SearchEngines)
            {
                if (!firstDelim) sb.Append(",");
                sb.Append(s);

                firstDelim = false;
            }
            sb.Append("\" ");
            // Keywords are written only when the selection differs in count from the project's
            // full list. FromCommandLineString treats a missing keyword switch as meaning all
            // keywords.
            if (Keywords.Length != allKeywordsLength)
            {
                sb.Append("\"");
                sb.Append(Globals.CL_KEYWORDS);
                // Each keyword is followed by a comma and double quotes inside it are
                // backslash-escaped. The comma after the last keyword is removed by the line after
                // the loop.
                foreach (string s in Keywords)
                {
                    // escaped double quotation marks
                    sb.Append(s.Replace("\"", "\\\""));

                    // delimiter
                    sb.Append(",");
                }
                // Removes the final comma: for {"a","b"} this leaves -keywords=a,b.
                sb.Remove(sb.Length-1, 1);
                sb.Append("\"");
                sb.Append(" ");
            }
            sb.Append("\"");
            sb.Append(Globals.CL_REPORTTYPE + this.ReportType.ToString());
            sb.Append("\" ");
            // -graphs is a bare switch with no value. Its presence alone sets includeGraphs when
            // parsed.
            if (this.IncludeGraphs)
                sb.Append(Globals.CL_GRAPHS + " ");
            sb.Append("\"");
            sb.Append(Globals.CL_FORMAT);
            sb.Append(Format.ToString());
            sb.Append("\" ");
            sb.Append("\"");
            sb.Append(Globals.CL_HISTORY);
            sb.Append(ReportLength.ToString());
            sb.Append("\" ");
            sb.Append("\"");
            sb.Append(Globals.CL_INTERVAL);
            sb.Append(Interval.ToString());
            sb.Append("\" ");
            sb.Append("\"");
            sb.Append(Globals.CL_OUTPUTFILE);
            // The output filename is written last, with no trailing space.
            sb.Append(OutputFilename.ToString());
            sb.Append("\"");

            return sb.ToString();

        }

        /// <summary>
        /// Loads report options from a command line string.
        /// </summary>
        public static SERPSpyReportOptions FromCommandLineString(string commandLine, string[] allKeywords)
        {
            // Splits the line with Utilities.Split and passes the pieces to the array overload.
            return FromCommandLineString(Utilities.Split(commandLine, ' ', '\"', true), allKeywords);
        }

        /// <summary>
        /// Loads report options from a command line array.
        /// </summary>
        public static SERPSpyReportOptions FromCommandLineString(string[] args, string[] allKeywords)
        {
            // These locals hold the same defaults as the parameterless constructor. A switch that
            // does not appear leaves its default in place.
            string[] searchEngines = new string[] { };
            ReportFormat fmt = ReportFormat.PDF;
            int length = 6;
            ReportInterval interval = ReportInterval.Week;
            string outputFilename = null;
            string[] keywords = new string[] { };
            bool includeGraphs = false;
            ReportType reportType = ReportType.HistoryByKeyword;

            // Parse the stuff...
            foreach (string s in args)
            {
                // Switch names are compared case-insensitively, and the value is the text after
                // the switch prefix. An unknown argument matches no branch and is ignored.
                if (s.ToLower().StartsWith(Globals.CL_ENGINES.ToLower()))
                    searchEngines = s.Substring(Globals.CL_ENGINES.Length).Split(',');
                else if (s.ToLower().StartsWith(Globals.CL_FORMAT.ToLower()))
                {
                    string strFormat = s.Substring(Globals.CL_FORMAT.Length).ToLower();
                    // A format value of "html" is read as PDF. Other values go to Enum.Parse
                    // ignoring case, which throws on an unknown name.
                    if (strFormat == "html") fmt = ReportFormat.PDF;
                    else
                        fmt = (ReportFormat)Enum.Parse(typeof(ReportFormat), strFormat, true);
                }
                else if (s.ToLower().StartsWith(Globals.CL_HISTORY.ToLower()))
                    length = Int32.Parse(s.Substring(Globals.CL_HISTORY.Length));
                else if (s.ToLower().StartsWith(Globals.CL_INTERVAL.ToLower()))
                    interval = (ReportInterval)Enum.Parse(typeof(ReportInterval), s.Substring(Globals.CL_INTERVAL.Length), true);
                else if (s.ToLower().StartsWith(Globals.CL_OUTPUTFILE.ToLower()))
                    outputFilename = s.Substring(Globals.CL_OUTPUTFILE.Length);
                else if (s.ToLower().StartsWith(Globals.CL_KEYWORDS))
                    keywords = s.Substring(Globals.CL_KEYWORDS.Length).Split(',');
                else if (s.ToLower().StartsWith(Globals.CL_TEMPLATE))
                {
                    // Legacy template names
                    if (s.Substring(Globals.CL_TEMPLATE.Length) == V2_HISTORY_BY_KEYWORD)
                        reportType = ReportType.HistoryByKeyword;
                    else if (s.Substring(Globals.CL_TEMPLATE.Length) == V2_HISTORY_BY_SEARCHENGINE)
                        reportType = ReportType.HistoryBySearchEngine;
                }
                else if (s.ToLower().StartsWith(Globals.CL_GRAPHS))
                    includeGraphs = true;
                else if (s.ToLower().StartsWith(Globals.CL_REPORTTYPE))
                    reportType = (ReportType) Enum.Parse(typeof(ReportType), s.Substring(Globals.CL_REPORTTYPE.Length), true);
            }

            // check parameters...
            if (outputFilename == null)
                throw new Exception("No report parameters found.");

            // Leaving out -keywords= or giving an empty value list selects every keyword passed in
            // allKeywords.
            if (keywords.Length == 0) keywords = allKeywords;

            // The extension follows the format. "out.txt" with format excel becomes "out.xls",
            // with PDF it becomes "out.pdf", and other formats keep their extension.
            if (fmt == ReportFormat.Excel)
                outputFilename = Path.ChangeExtension(outputFilename, "xls");
            else if (fmt == ReportFormat.PDF)
                outputFilename = Path.ChangeExtension(outputFilename, "pdf");

            // Return an object
            return new SERPSpyReportOptions(outputFilename, searchEngines,
                keywords, length, interval, fmt, reportType, includeGraphs);
        }

        /// <summary>
        /// Writes each keyword and engine as its own "keyword=" or "searchengine=" piece, then the
        /// single-valued settings. With keyword "a" and engine "g" it starts
        /// "keyword=a|searchengine=g|graphs=False|". FromString reads this format back.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string keyword in Keywords)
            {
                sb.Append(PREFIX_KEYWORD);
                sb.Append("=");
                sb.Append(keyword);
                sb.Append("|");
               
            }
            foreach (string se in SearchEngines)
            {
                sb.Append(PREFIX_SEARCHENGINE);
                sb.Append("=");
                sb.Append(se);
                sb.Append("|");
            }

            sb.Append(PREFIX_GRAPHS + "=" + this.includeGraphs.ToString() + "|");
            sb.Append(PREFIX_OUTPUT + "=" + this.outputFilename + "|");
            sb.Append(PREFIX_REPORTTYPE + "=" + this.reportType.ToString()  + "|");
            sb.Append(PREFIX_FORMAT + "=" + this.Format.ToString() + "|");
            sb.Append(PREFIX_INTERVAL + "=" + this.Interval.ToString() + "|");
            // length comes last and has no trailing pipe, so the final piece split by FromString
            // has no empty entry.
            sb.Append(PREFIX_LENGTH + "=" + this.ReportLength.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Converts a string to this object.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static SERPSpyReportOptions FromString(string input)
        {
            // Starts from the defaults, so FromString only overrides the names it finds.
            SERPSpyReportOptions opt = new SERPSpyReportOptions();
            string[] data = input.Split('|');

            // lists to hold those things
            List<string> tmpSe = new List<string>();
            List<string> tmpKw = new List<string>();

            // Parse errors from bool.Parse, Enum.Parse or Int32.Parse are not caught here and
            // propagate to the caller. ReadProject catches them and keeps its existing options.
            foreach (string s in data)
            {
                // Only the first equals sign divides, so a path or keyword may hold one.
                string[] nv = s.Split(new char[] { '=' }, 2);
                switch(nv[0])
                {
                    case PREFIX_KEYWORD:
                        tmpKw.Add(nv[1]);
                        break;
                    case PREFIX_GRAPHS:
                        opt.IncludeGraphs = bool.Parse(nv[1]);
                        break;
                    case PREFIX_OUTPUT:
                        opt.OutputFilename = nv[1];
                        break;
                    case PREFIX_SEARCHENGINE:
                        tmpSe.Add(nv[1]);
                        break;
                    // The older form stored a template file name. It is mapped to a report type by
                    // exact match, and any other name leaves the type unchanged.
                    case PREFIX_REPORTFILENAME: // legacy support
                        if (nv[1] == V2_HISTORY_BY_KEYWORD)
                            opt.reportType = ReportType.HistoryByKeyword;
                        else if (nv[1] == V2_HISTORY_BY_SEARCHENGINE)
                            opt.reportType = ReportType.HistoryBySearchEngine;
                        break;
                    case PREFIX_REPORTTYPE:
                        opt.ReportType = (ReportType) Enum.Parse(typeof(ReportType), nv[1], true);
                        break;
                    case PREFIX_FORMAT:
                        opt.Format = (ReportFormat) Enum.Parse(typeof(ReportFormat), nv[1], true);
                        break;
                    case PREFIX_INTERVAL:
                        opt.Interval = (ReportInterval)Enum.Parse(typeof(ReportInterval), nv[1], true);
                        break;
                    case PREFIX_LENGTH:
                        opt.ReportLength = Int32.Parse(nv[1]);
                        break;
                    // Unknown names are skipped, including empty pieces from an empty input
                    // string.
                    default:
                        continue;
                }


            }
            // The collected lists replace the arrays as a whole, so a string with no keyword
            // pieces gives an empty Keywords array.
            opt.Keywords = tmpKw.ToArray();
            opt.SearchEngines = tmpSe.ToArray();
            return opt;
        }
        /// <summary>
        /// The backing-variable for the expanded filename.
        /// </summary>
        private string expandedOutputFilename;
        /// <summary>
        /// The output filename with pattern marks replaced.
        /// </summary>
        public string ExpandedOutputFilename
        {
            get { return expandedOutputFilename; }
        }
        /// <summary>
        /// Expands the output filename to replace pattern marks.
        /// </summary>
        internal void ExpandFilename()
        {
            // Starts again from outputFilename each call, so the placeholders are expanded again
            // with the current time.
            expandedOutputFilename = outputFilename;
            // Replaces #DATE# with the current date as yyyy-MM-dd and #TIME# with the time as
            // HH-mm-ss, ignoring case. Hyphens are used so the result stays a valid file name.
            expandedOutputFilename = Utilities.ReplaceCaseInsensitive(expandedOutputFilename, Globals.REPORT_DATE, DateTime.Now.ToString("yyyy-MM-dd"));
            expandedOutputFilename = Utilities.ReplaceCaseInsensitive(expandedOutputFilename, Globals.REPORT_TIME, DateTime.Now.ToString("HH-mm-ss"));
            // A relative name is resolved against the application's startup folder, not the
            // current working directory.
            if (!Path.IsPathRooted(expandedOutputFilename))
                expandedOutputFilename = Path.Combine(Application.StartupPath, expandedOutputFilename);
        }

        // Public backing variables
        private int reportLength;
        /// <summary>
        /// Interval and ReportLength together set the span of history covered. The defaults of Week
        /// and 6 mean six weeks.
        /// </summary>
        private ReportInterval interval;
        private ReportFormat format;
        private ReportType reportType;
        private string[] searchEngines;
        private string[] keywords;
        private bool includeGraphs;
        private string outputFilename;
    }
}
