// Stand-in for the suite's report renderer, written from the callers; not the real thing. Lays a
// report's items out on Letter pages and writes a PDF 1.4 file by hand: base-14 Helvetica (not
// embedded), tables and charts drawn with path operators, the image as a JPEG XObject.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.XtraReports.UI
{
    internal class PdfExport
    {
        /// <summary>
        /// The page is always US Letter with 40-point margins here, whatever paper size and margins
        /// the report sets. The suite's exporter follows the report's own page settings.
        /// </summary>
        const float PageWidth = 612, PageHeight = 792, Margin = 40, RowHeight = 14, CellFont = 9;
        const float Right = PageWidth - Margin;

        // Helvetica advance widths (per 1000 units) of the characters 32 to 126.
        static readonly int[] widths = {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278,
            556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
            1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
            333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
            556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584 };

        static readonly string[] colors = {
            "0 0.3 0.8", "0.85 0.2 0.1", "0.1 0.6 0.2", "0.9 0.6 0", "0.5 0.2 0.7", "0 0.6 0.7", "0.5 0.5 0.5", "0.7 0.4 0.2" };

        readonly List<StringBuilder> pages = new List<StringBuilder>();
        readonly List<Image> images = new List<Image>();
        StringBuilder page;
        float y;

        internal PdfExport(List<object> items)
        {
            NewPage();
            foreach (object item in items)
            {
                // Items are stacked top to bottom in list order, and any other item type is
                // dropped without output. A real report places each control at its own bounds.
                if (item is TextItem)
                    LayText((TextItem)item);
                else if (item is Image)
                    LayImage((Image)item);
                else if (item is TableItem)
                    LayTable((TableItem)item);
                else if (item is ChartItem)
                    LayChart((ChartItem)item);
            }
        }

        void NewPage()
        {
            page = new StringBuilder("0.5 w\n");
            pages.Add(page);
            y = PageHeight - Margin;
        }

        /// <summary>Starts a new page when the height does not fit; true when it did.</summary>
        bool Need(float height)
        {
            if (y - height >= Margin)
                return false;
            NewPage();
            return true;
        }

        void LayText(TextItem item)
        {
            Need(item.Size + 8);
            y -= item.Size + 4;
            Text(Margin, y, item.Size, item.Bold, Fit(item.Text, item.Size, Right - Margin));
            y -= 6;
        }

        void LayImage(Image image)
        {
            // An image is scaled to exactly 60 points tall unless that would be wider than the
            // text area. For example, a 120 by 30 image takes scale min(2, 532/120) = 2 and comes
            // out 240 by 60, so small images are enlarged rather than kept at their own size.
            float scale = Math.Min(60f / image.Height, (Right - Margin) / image.Width);
            float w = image.Width * scale, h = image.Height * scale;
            Need(h + 6);
            y -= h;
            page.AppendFormat("q {0} 0 0 {1} {2} {3} cm /Im{4} Do Q\n", N(w), N(h), N(Margin), N(y), images.Count);
            images.Add(image);
            y -= 6;
        }

        void LayTable(TableItem table)
        {
            int count = table.Header.Length;
            float[] colWidths = new float[count];
            for (int c = 0; c < count; c++)
            {
                colWidths[c] = Width(table.Header[c], CellFont) * 1.1f;
                foreach (string[] row in table.Rows)
                    colWidths[c] = Math.Max(colWidths[c], Width(row[c], CellFont));
                // Column widths come from the cell text, with headers allowed 10% extra, plus 8
                // points of padding, capped at 180 points. Longer cells are cut with "...", unlike
                // the suite's tables, which keep the widths set in the report.
                colWidths[c] = Math.Min(colWidths[c] + 8, 180);
            }

            // Columns that do not fit the page width go on into further blocks, each repeating the
            // first column.
            int next = 1;
            do
            {
                List<int> cols = new List<int>();
                cols.Add(0);
                float total = colWidths[0];
                while (next < count && (cols.Count == 1 || total + colWidths[next] <= Right - Margin))
                {
                    total += colWidths[next];
                    cols.Add(next++);
                }
                Need(RowHeight * 2);
                Row(table.Header, cols, colWidths, true);
                foreach (string[] row in table.Rows)
                {
                    if (Need(RowHeight))
                        Row(table.Header, cols, colWidths, true);
                    Row(row, cols, colWidths, false);
                }
                y -= 10;
            } while (next < count);
        }

        void Row(string[] cells, List<int> cols, float[] colWidths, bool header)
        {
            y -= RowHeight;
            float x = Margin;
            foreach (int c in cols)
            {
                if (header)
                    page.AppendFormat("0.85 g {0} {1} {2} {3} re f 0 g\n", N(x), N(y), N(colWidths[c]), N(RowHeight));
                page.AppendFormat("{0} {1} {2} {3} re S\n", N(x), N(y), N(colWidths[c]), N(RowHeight));
                Text(x + 4, y + 4, CellFont, header, Fit(cells[c], CellFont, colWidths[c] - 8));
                x += colWidths[c];
            }
        }

        void LayChart(ChartItem chart)
        {
            float left = Margin + 30, right = Right - 10, plotHeight = 150;

            List<DateTime> dates = new List<DateTime>();
            int lo = int.MaxValue, hi = int.MinValue;
            foreach (LineSeries s in chart.Series)
                foreach (KeyValuePair<DateTime, int> p in s.Points)
                {
                    if (!dates.Contains(p.Key))
                        dates.Add(p.Key);
                    lo = Math.Min(lo, p.Value);
                    hi = Math.Max(hi, p.Value);
                }
            dates.Sort();
            if (dates.Count == 0)
            {
                lo = 1;
                hi = 2;
            }
            else if (hi == lo)
                hi = lo + 1;

            // The legend is placed first, so the chart's whole height is known before it is drawn.
            float[] legendX = new float[chart.Series.Count];
            int[] legendRow = new int[chart.Series.Count];
            float lx = left;
            int rows = 1;
            for (int i = 0; i < chart.Series.Count; i++)
            {
                float w = 20 + Width(Fit(chart.Series[i].Name, 8, right - left - 20), 8) + 14;
                if (lx + w > right && lx > left)
                {
                    lx = left;
                    rows++;
                }
                legendX[i] = lx;
                legendRow[i] = rows - 1;
                lx += w;
            }

            Need(20 + plotHeight + 22 + rows * 12);
            Text(Margin, y - 12, 10, true, Fit(chart.Title, 10, Right - Margin));
            float top = y - 20, bottom = top - plotHeight;
            page.AppendFormat("{0} {1} {2} {3} re S\n", N(left), N(bottom), N(right - left), N(plotHeight));

            int step = Math.Max(1, (hi - lo + 4) / 5);
            hi = lo + (hi - lo + step - 1) / step * step;
            for (int r = lo; r <= hi; r += step)
            {
                float ry = top - (r - lo) * plotHeight / (hi - lo);
                page.AppendFormat("0.8 G {0} {1} m {2} {1} l S 0 G\n", N(left), N(ry), N(right));
                string label = r.ToString(CultureInfo.InvariantCulture);
                Text(left - 4 - Width(label, 7), ry - 2.5f, 7, false, label);
            }

            Func<DateTime, float> xOf = d => dates.Count < 2 ? (left + right) / 2 :
                left + (right - left) * (d - dates[0]).Ticks / (dates[dates.Count - 1] - dates[0]).Ticks;
            int every = (dates.Count + 5) / 6;
            for (int i = 0; i < dates.Count; i += every)
            {
                string label = dates[i].ToShortDateString();
                float dx = xOf(dates[i]);
                page.AppendFormat("{0} {1} m {0} {2} l S\n", N(dx), N(bottom), N(bottom - 3));
                Text(dx - Width(label, 7) / 2, bottom - 11, 7, false, label);
            }

            for (int i = 0; i < chart.Series.Count; i++)
            {
                LineSeries s = chart.Series[i];
                string color = colors[i % colors.Length];
                page.AppendFormat("{0} RG {0} rg 1.2 w\n", color);
                for (int p = 0; p < s.Points.Count; p++)
                {
                    float px = xOf(s.Points[p].Key), py = top - (s.Points[p].Value - lo) * plotHeight / (hi - lo);
                    page.AppendFormat("{0} {1} {2}\n", N(px), N(py), p == 0 ? "m" : "l");
                }
                if (s.Points.Count > 1)
                    page.Append("S\n");
                else
                    page.Append("n\n");
                foreach (KeyValuePair<DateTime, int> p in s.Points)
                    page.AppendFormat("{0} {1} 3 3 re f\n", N(xOf(p.Key) - 1.5f), N(top - (p.Value - lo) * plotHeight / (hi - lo) - 1.5f));
                float ly = bottom - 26 - legendRow[i] * 12;
                page.AppendFormat("{0} {1} m {2} {1} l S 0 G 0 g 0.5 w\n", N(legendX[i]), N(ly + 2.5f), N(legendX[i] + 16));
                Text(legendX[i] + 20, ly, 8, false, Fit(s.Name, 8, right - left - 20));
            }
            y = bottom - 22 - rows * 12 - 10;
        }

        void Text(float x, float ty, float size, bool bold, string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in text)
            {
                if (ch == '(' || ch == ')' || ch == '\\')
                    escaped.Append('\\');
                // Characters above 255 and control characters become '?', because the Type1 fonts
                // here carry only single-byte text. The suite's exporter embeds fonts and keeps
                // Unicode text.
                escaped.Append(ch > 255 || ch < 32 ? '?' : ch);
            }
            page.AppendFormat("BT /{0} {1} Tf {2} {3} Td ({4}) Tj ET\n", bold ? "F2" : "F1", N(size), N(x), N(ty), escaped);
        }

        static float Width(string text, float size)
        {
            float w = 0;
            foreach (char ch in text)
                w += ch >= 32 && ch <= 126 ? widths[ch - 32] : 556;
            return w * size / 1000;
        }

        /// <summary>Cuts the text, ending it with "...", so that it fits the width.</summary>
        static string Fit(string text, float size, float width)
        {
            if (Width(text, size) <= width)
                return text;
            while (text.Length > 0 && Width(text + "...", size) > width)
                text = text.Substring(0, text.Length - 1);
            return text + "...";
        }

        static string N(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        internal void Write(string filename)
        {
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            List<long> offsets = new List<long>();
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                Action<string> write = s => { byte[] b = latin1.GetBytes(s); fs.Write(b, 0, b.Length); };
                Action<string, byte[]> obj = (dict, stream) =>
                {
                    offsets.Add(fs.Position);
                    write((offsets.Count) + " 0 obj\n" + dict);
                    if (stream != null)
                    {
                        write("\nstream\n");
                        fs.Write(stream, 0, stream.Length);
                        write("\nendstream");
                    }
                    write("\nendobj\n");
                };

                // Objects: catalog, page tree, two fonts, resources, images, then each page and
                // its content stream.
                int firstPage = 6 + images.Count;
                StringBuilder kids = new StringBuilder();
                StringBuilder xobjects = new StringBuilder();
                for (int i = 0; i < pages.Count; i++)
                    kids.Append(firstPage + 2 * i).Append(" 0 R ");
                for (int i = 0; i < images.Count; i++)
                    xobjects.AppendFormat("/Im{0} {1} 0 R ", i, 6 + i);

                write("%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
                obj("<< /Type /Catalog /Pages 2 0 R >>", null);
                obj("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>", null);
                obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>", null);
                obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>", null);
                obj("<< /Font << /F1 3 0 R /F2 4 0 R >> /XObject << " + xobjects + ">> >>", null);
                foreach (Image image in images)
                {
                    byte[] jpeg;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        image.Save(ms, ImageFormat.Jpeg);
                        jpeg = ms.ToArray();
                    }
                    obj(string.Format("<< /Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB " +
                        "/BitsPerComponent 8 /Filter /DCTDecode /Length {2} >>", image.Width, image.Height, jpeg.Length), jpeg);
                }
                for (int i = 0; i < pages.Count; i++)
                {
                    byte[] content = latin1.GetBytes(pages[i].ToString());
                    obj("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources 5 0 R /Contents " +
                        (firstPage + 2 * i + 1) + " 0 R >>", null);
                    obj("<< /Length " + content.Length + " >>", content);
                }

                long xref = fs.Position;
                StringBuilder sb = new StringBuilder();
                sb.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    sb.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                sb.Append("trailer\n<< /Size ").Append(offsets.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n")
                    .Append(xref).Append("\n%%EOF\n");
                write(sb.ToString());
            }
        }
    }
}
