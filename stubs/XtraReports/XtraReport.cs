// Stand-in for the suite's report renderer, written from the callers; not the real thing. A report
// collects titles, text lines, an image, tables and line charts in order and exports them to a PDF
// (PdfExport) or to a SpreadsheetML 2003 workbook that Excel opens.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// A report: the items added to it, in order, and the two exports.
    /// </summary>
    public class XtraReport
    {
        internal readonly List<object> Items = new List<object>();

        /// <summary>Adds a large bold line.</summary>
        public void AddTitle(string text) { Items.Add(new TextItem(text, 16, true)); }

        /// <summary>Adds a bold line that heads a group.</summary>
        public void AddHeading(string text) { Items.Add(new TextItem(text, 12, true)); }

        /// <summary>Adds a plain line.</summary>
        public void AddText(string text) { Items.Add(new TextItem(text, 10, false)); }

        /// <summary>Adds an image (in the PDF only); a null image adds nothing.</summary>
        public void AddImage(Image image)
        {
            if (image != null)
                Items.Add(image);
        }

        /// <summary>Adds a table: a header row and rows of cells.</summary>
        public void AddTable(string[] header, IList<string[]> rows) { Items.Add(new TableItem(header, rows)); }

        /// <summary>Adds a line chart of rank over time (in the PDF only), rank 1 at the top.</summary>
        public void AddLineChart(string title, IList<LineSeries> series) { Items.Add(new ChartItem(title, series)); }

        /// <summary>Writes the report as a PDF file.</summary>
        public void ExportToPdf(string filename)
        {
            new PdfExport(Items).Write(filename);
        }

        /// <summary>Writes the titles, text lines and tables as a SpreadsheetML 2003 workbook.</summary>
        public void ExportToXls(string filename)
        {
            const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("", "Workbook", ns);
                w.WriteAttributeString("xmlns", "ss", null, ns);
                w.WriteStartElement("", "Styles", ns);
                WriteStyle(w, ns, "t", "16");
                WriteStyle(w, ns, "b", "10");
                w.WriteEndElement();
                w.WriteStartElement("", "Worksheet", ns);
                w.WriteAttributeString("ss", "Name", ns, "Report");
                w.WriteStartElement("", "Table", ns);
                w.WriteStartElement("", "Column", ns);
                w.WriteAttributeString("ss", "Width", ns, "150");
                w.WriteEndElement();
                foreach (object item in Items)
                {
                    TextItem text = item as TextItem;
                    TableItem table = item as TableItem;
                    if (text != null)
                        WriteRow(w, ns, new string[] { text.Text }, text.Size > 12 ? "t" : text.Bold ? "b" : null);
                    if (table != null)
                    {
                        WriteRow(w, ns, table.Header, "b");
                        foreach (string[] row in table.Rows)
                            WriteRow(w, ns, row, null);
                        WriteRow(w, ns, new string[0], null);
                    }
                }
                w.WriteEndDocument();
            }
        }

        static void WriteStyle(XmlWriter w, string ns, string id, string size)
        {
            w.WriteStartElement("", "Style", ns);
            w.WriteAttributeString("ss", "ID", ns, id);
            w.WriteStartElement("", "Font", ns);
            w.WriteAttributeString("ss", "Bold", ns, "1");
            w.WriteAttributeString("ss", "Size", ns, size);
            w.WriteEndElement();
            w.WriteEndElement();
        }

        static void WriteRow(XmlWriter w, string ns, string[] cells, string style)
        {
            w.WriteStartElement("", "Row", ns);
            foreach (string cell in cells)
            {
                bool isNumber = int.TryParse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
                w.WriteStartElement("", "Cell", ns);
                if (style != null)
                    w.WriteAttributeString("ss", "StyleID", ns, style);
                w.WriteStartElement("", "Data", ns);
                w.WriteAttributeString("ss", "Type", ns, isNumber ? "Number" : "String");
                w.WriteString(cell);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }

    /// <summary>
    /// One line of a chart: its name and its (date, rank) points.
    /// </summary>
    public class LineSeries
    {
        internal readonly string Name;
        internal readonly List<KeyValuePair<DateTime, int>> Points = new List<KeyValuePair<DateTime, int>>();

        public LineSeries(string name) { Name = name; }

        public void AddPoint(DateTime date, int rank) { Points.Add(new KeyValuePair<DateTime, int>(date, rank)); }
    }

    internal class TextItem
    {
        internal readonly string Text;
        internal readonly float Size;
        internal readonly bool Bold;
        internal TextItem(string text, float size, bool bold) { Text = text ?? ""; Size = size; Bold = bold; }
    }

    internal class TableItem
    {
        internal readonly string[] Header;
        internal readonly IList<string[]> Rows;
        internal TableItem(string[] header, IList<string[]> rows) { Header = header; Rows = rows; }
    }

    internal class ChartItem
    {
        internal readonly string Title;
        internal readonly IList<LineSeries> Series;
        internal ChartItem(string title, IList<LineSeries> series) { Title = title; Series = series; }
    }
}
