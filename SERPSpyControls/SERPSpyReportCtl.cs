/*
 * A WinForms panel that collects report settings: grouping, history length and unit, output format
 * and file, and which search engines and keywords to include. The ReportOptions getter packs these
 * into a SERPSpyReportOptions, and its setter pushes a stored object back into the controls. The
 * checked-item setters can only tick entries already added through SearchEngines and Keywords, so
 * those lists are filled first. The format radio handlers keep the filename extension and the
 * browse dialog's filter in step, and the interval handlers keep the unit label in step.
 * ValidateInput reports the first problem it finds in a message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quavitix.SERPSpy.Lib;
using System.IO;
using System.ComponentModel;

namespace SERPSpyControls {
    /// <summary>
    /// User control for displaying/setting report options
    /// </summary>
    public class SERPSpyReportCtl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Holds the grouping radios and the graphs box; the CSV handler disables this whole group
        /// while CSV is chosen.
        /// </summary>
        private System.Windows.Forms.GroupBox gbReportType;
        private System.Windows.Forms.RadioButton rbIntervalDay;
        private System.Windows.Forms.RadioButton rbIntervalWeek;
        private System.Windows.Forms.RadioButton rbIntervalMonth;
        /// <summary>
        /// Its Minimum of 1 makes ReportLength at least 1; the value is read as an int through
        /// Convert.ToInt32.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudHistory;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Unit text after the spinner, rewritten by whichever interval radio becomes checked.
        /// </summary>
        private System.Windows.Forms.Label lInterval;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbFormatExcel;
        private System.Windows.Forms.RadioButton rbFormatPDF;
        /// <summary>
        /// Items are added as strings, which GetSearchEngines and CheckedSearchEngines rely on.
        /// </summary>
        private System.Windows.Forms.CheckedListBox cbSearchEngines;
        private DevExpress.XtraEditors.SimpleButton bBrowse;
        private System.Windows.Forms.TextBox tbFilename;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The format handlers rewrite its Filter, and only the Browse handler reads FileName from
        /// it.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofdFilename;
        /// <summary>
        /// Header box whose check state is copied to every engine in the list.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAllNone;
        private System.Windows.Forms.CheckedListBox clbKeywords;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Header box whose check state is copied to every keyword in the list.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAllKeywords;
        /// <summary>
        /// The only input to ReportType: checked gives HistoryByKeyword, otherwise
        /// HistoryBySearchEngine.
        /// </summary>
        private System.Windows.Forms.RadioButton rbGroupByKeyword;
        private System.Windows.Forms.RadioButton rbGroupBySearchEngine;
        private System.Windows.Forms.CheckBox cbIncludeGraphs;
        /// <summary>
        /// Choosing this format also disables the Report Type group.
        /// </summary>
        private System.Windows.Forms.RadioButton rbFormatCSV;
         /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SERPSpyReportCtl()  {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Path.Combine returns the designer text unchanged if it is already rooted. Otherwise
            // the name is placed in the user's documents folder.
            this.tbFilename.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                this.tbFilename.Text);
            // Lets a host give the control a BackColor with partial transparency; the designer
            // leaves it at SystemColors.Control.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The designer checks Day before wiring its handler, so without this call the unit
            // label would keep its designer text.
            rbIntervalDay_CheckedChanged(null, new EventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // The designer components are released only on an explicit Dispose, not when called
            // from a finalizer.
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gbReportType = new System.Windows.Forms.GroupBox();
            this.cbIncludeGraphs = new System.Windows.Forms.CheckBox();
            this.rbGroupByKeyword = new System.Windows.Forms.RadioButton();
            this.rbGroupBySearchEngine = new System.Windows.Forms.RadioButton();
            this.rbIntervalMonth = new System.Windows.Forms.RadioButton();
            this.rbIntervalWeek = new System.Windows.Forms.RadioButton();
            this.rbIntervalDay = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.nudHistory = new System.Windows.Forms.NumericUpDown();
            this.lInterval = new System.Windows.Forms.Label();
            this.cbSearchEngines = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbFormatCSV = new System.Windows.Forms.RadioButton();
            this.tbFilename = new System.Windows.Forms.TextBox();
            this.bBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.rbFormatExcel = new System.Windows.Forms.RadioButton();
            this.rbFormatPDF = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.ofdFilename = new System.Windows.Forms.OpenFileDialog();
            this.cbAllNone = new System.Windows.Forms.CheckBox();
            this.clbKeywords = new System.Windows.Forms.CheckedListBox();
            this.cbAllKeywords = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gbReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHistory)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbReportType
            // 
            this.gbReportType.Controls.Add(this.cbIncludeGraphs);
            this.gbReportType.Controls.Add(this.rbGroupByKeyword);
            this.gbReportType.Controls.Add(this.rbGroupBySearchEngine);
            this.gbReportType.Location = new System.Drawing.Point(242, 5);
            this.gbReportType.Name = "gbReportType";
            this.gbReportType.Size = new System.Drawing.Size(243, 89);
            this.gbReportType.TabIndex = 0;
            this.gbReportType.TabStop = false;
            this.gbReportType.Text = "Report Type";
            this.gbReportType.Enter += new System.EventHandler(this.gbReportType_Enter);
            // 
            // cbIncludeGraphs
            // 
            this.cbIncludeGraphs.AutoSize = true;
            this.cbIncludeGraphs.Checked = true;
            this.cbIncludeGraphs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncludeGraphs.Location = new System.Drawing.Point(8, 65);
            this.cbIncludeGraphs.Name = "cbIncludeGraphs";
            this.cbIncludeGraphs.Size = new System.Drawing.Size(141, 17);
            this.cbIncludeGraphs.TabIndex = 2;
            this.cbIncludeGraphs.Text = "Show Graphs in Reports";
            this.cbIncludeGraphs.UseVisualStyleBackColor = true;
            this.cbIncludeGraphs.CheckedChanged += new System.EventHandler(this.cbIncludeGraphs_CheckedChanged);
            // 
            // rbGroupByKeyword
            // 
            this.rbGroupByKeyword.AutoSize = true;
            this.rbGroupByKeyword.Checked = true;
            this.rbGroupByKeyword.Location = new System.Drawing.Point(8, 19);
            this.rbGroupByKeyword.Name = "rbGroupByKeyword";
            this.rbGroupByKeyword.Size = new System.Drawing.Size(112, 17);
            this.rbGroupByKeyword.TabIndex = 0;
            this.rbGroupByKeyword.TabStop = true;
            this.rbGroupByKeyword.Text = "Group by Keyword";
            this.rbGroupByKeyword.UseVisualStyleBackColor = true;
            // 
            // rbGroupBySearchEngine
            // 
            this.rbGroupBySearchEngine.AutoSize = true;
            this.rbGroupBySearchEngine.Location = new System.Drawing.Point(8, 42);
            this.rbGroupBySearchEngine.Name = "rbGroupBySearchEngine";
            this.rbGroupBySearchEngine.Size = new System.Drawing.Size(141, 17);
            this.rbGroupBySearchEngine.TabIndex = 1;
            this.rbGroupBySearchEngine.Text = "Group by Search Engine";
            this.rbGroupBySearchEngine.UseVisualStyleBackColor = true;
            // 
            // rbIntervalMonth
            // 
            this.rbIntervalMonth.Location = new System.Drawing.Point(6, 64);
            this.rbIntervalMonth.Name = "rbIntervalMonth";
            this.rbIntervalMonth.Size = new System.Drawing.Size(80, 24);
            this.rbIntervalMonth.TabIndex = 2;
            this.rbIntervalMonth.Text = "Month";
            this.rbIntervalMonth.CheckedChanged += new System.EventHandler(this.rbIntervalMonth_CheckedChanged);
            // 
            // rbIntervalWeek
            // 
            this.rbIntervalWeek.Location = new System.Drawing.Point(6, 40);
            this.rbIntervalWeek.Name = "rbIntervalWeek";
            this.rbIntervalWeek.Size = new System.Drawing.Size(80, 24);
            this.rbIntervalWeek.TabIndex = 1;
            this.rbIntervalWeek.Text = "Week";
            this.rbIntervalWeek.CheckedChanged += new System.EventHandler(this.rbIntervalWeek_CheckedChanged);
            // 
            // rbIntervalDay
            // 
            this.rbIntervalDay.Checked = true;
            this.rbIntervalDay.Location = new System.Drawing.Point(6, 16);
            this.rbIntervalDay.Name = "rbIntervalDay";
            this.rbIntervalDay.Size = new System.Drawing.Size(80, 24);
            this.rbIntervalDay.TabIndex = 0;
            this.rbIntervalDay.TabStop = true;
            this.rbIntervalDay.Text = "Day";
            this.rbIntervalDay.CheckedChanged += new System.EventHandler(this.rbIntervalDay_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(68, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Report on last";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudHistory
            // 
            this.nudHistory.Location = new System.Drawing.Point(144, 18);
            this.nudHistory.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHistory.Name = "nudHistory";
            this.nudHistory.Size = new System.Drawing.Size(48, 20);
            this.nudHistory.TabIndex = 3;
            this.nudHistory.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lInterval
            // 
            this.lInterval.Location = new System.Drawing.Point(190, 18);
            this.lInterval.Name = "lInterval";
            this.lInterval.Size = new System.Drawing.Size(48, 20);
            this.lInterval.TabIndex = 4;
            this.lInterval.Text = "label2";
            this.lInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbSearchEngines
            // 
            this.cbSearchEngines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbSearchEngines.CheckOnClick = true;
            this.cbSearchEngines.Location = new System.Drawing.Point(1, 19);
            this.cbSearchEngines.Name = "cbSearchEngines";
            this.cbSearchEngines.Size = new System.Drawing.Size(235, 122);
            this.cbSearchEngines.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbFormatCSV);
            this.groupBox1.Controls.Add(this.tbFilename);
            this.groupBox1.Controls.Add(this.bBrowse);
            this.groupBox1.Controls.Add(this.rbFormatExcel);
            this.groupBox1.Controls.Add(this.rbFormatPDF);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(242, 198);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(243, 88);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Output Format";
            // 
            // rbFormatCSV
            // 
            this.rbFormatCSV.Location = new System.Drawing.Point(169, 16);
            this.rbFormatCSV.Name = "rbFormatCSV";
            this.rbFormatCSV.Size = new System.Drawing.Size(63, 24);
            this.rbFormatCSV.TabIndex = 2;
            this.rbFormatCSV.Text = "CSV";
            this.rbFormatCSV.CheckedChanged += new System.EventHandler(this.rbFormatCSV_CheckedChanged);
            // 
            // tbFilename
            // 
            this.tbFilename.BackColor = System.Drawing.SystemColors.Window;
            this.tbFilename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFilename.Location = new System.Drawing.Point(8, 56);
            this.tbFilename.Name = "tbFilename";
            this.tbFilename.Size = new System.Drawing.Size(187, 20);
            this.tbFilename.TabIndex = 3;
            // 
            // bBrowse
            // 
            this.bBrowse.Location = new System.Drawing.Point(206, 56);
            this.bBrowse.Name = "bBrowse";
            this.bBrowse.Size = new System.Drawing.Size(24, 20);
            this.bBrowse.TabIndex = 4;
            this.bBrowse.Text = "...";
            this.bBrowse.Click += new System.EventHandler(this.bBrowse_Click);
            // 
            // rbFormatExcel
            // 
            this.rbFormatExcel.Location = new System.Drawing.Point(90, 16);
            this.rbFormatExcel.Name = "rbFormatExcel";
            this.rbFormatExcel.Size = new System.Drawing.Size(63, 24);
            this.rbFormatExcel.TabIndex = 1;
            this.rbFormatExcel.Text = "Excel";
            this.rbFormatExcel.CheckedChanged += new System.EventHandler(this.rbFormatExcel_CheckedChanged);
            // 
            // rbFormatPDF
            // 
            this.rbFormatPDF.Checked = true;
            this.rbFormatPDF.Location = new System.Drawing.Point(11, 16);
            this.rbFormatPDF.Name = "rbFormatPDF";
            this.rbFormatPDF.Size = new System.Drawing.Size(63, 24);
            this.rbFormatPDF.TabIndex = 0;
            this.rbFormatPDF.TabStop = true;
            this.rbFormatPDF.Text = "PDF";
            this.rbFormatPDF.CheckedChanged += new System.EventHandler(this.rbFormatPDF_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Save Report To:";
            // 
            // ofdFilename
            // 
            this.ofdFilename.CheckFileExists = false;
            this.ofdFilename.Filter = "PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*";
            this.ofdFilename.Title = "Export File";
            // 
            // cbAllNone
            // 
            this.cbAllNone.Location = new System.Drawing.Point(3, 0);
            this.cbAllNone.Name = "cbAllNone";
            this.cbAllNone.Size = new System.Drawing.Size(204, 24);
            this.cbAllNone.TabIndex = 5;
            this.cbAllNone.Text = "Include Search Engines:";
            this.cbAllNone.CheckedChanged += new System.EventHandler(this.cbAllNone_CheckedChanged);
            // 
            // clbKeywords
            // 
            this.clbKeywords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clbKeywords.CheckOnClick = true;
            this.clbKeywords.Location = new System.Drawing.Point(1, 161);
            this.clbKeywords.Name = "clbKeywords";
            this.clbKeywords.Size = new System.Drawing.Size(235, 122);
            this.clbKeywords.TabIndex = 8;
            // 
            // cbAllKeywords
            // 
            this.cbAllKeywords.Location = new System.Drawing.Point(2, 141);
            this.cbAllKeywords.Name = "cbAllKeywords";
            this.cbAllKeywords.Size = new System.Drawing.Size(205, 24);
            this.cbAllKeywords.TabIndex = 9;
            this.cbAllKeywords.Text = "Include Keywords:";
            this.cbAllKeywords.CheckedChanged += new System.EventHandler(this.cbAllKeywords_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lInterval);
            this.groupBox2.Controls.Add(this.rbIntervalMonth);
            this.groupBox2.Controls.Add(this.nudHistory);
            this.groupBox2.Controls.Add(this.rbIntervalWeek);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.rbIntervalDay);
            this.groupBox2.Location = new System.Drawing.Point(242, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(243, 92);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "History";
            // 
            // SERPSpyReportCtl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.clbKeywords);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbSearchEngines);
            this.Controls.Add(this.gbReportType);
            this.Controls.Add(this.cbAllNone);
            this.Controls.Add(this.cbAllKeywords);
            this.Name = "SERPSpyReportCtl";
            this.Size = new System.Drawing.Size(489, 289);
            this.gbReportType.ResumeLayout(false);
            this.gbReportType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHistory)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Unchecking also raises CheckedChanged, so the label changes only for the button that
        /// became checked.
        /// </summary>
        private void rbIntervalDay_CheckedChanged(object sender, EventArgs e) {
            if (rbIntervalDay.Checked) lInterval.Text = "days.";
        }
        private void rbIntervalWeek_CheckedChanged(object sender, EventArgs e) {
            if (rbIntervalWeek.Checked) lInterval.Text = "weeks.";
        }
        private void rbIntervalMonth_CheckedChanged(object sender, EventArgs e) {
            if (rbIntervalMonth.Checked) lInterval.Text = "months.";
        }

        /// <summary>
        /// CopyTo into a string array requires every checked item to be a string; any other item
        /// type throws.
        /// </summary>
        private string[] GetSearchEngines() {
            // The array is sized to the checked count, so it is empty when nothing is ticked.
            string[] t = new string[cbSearchEngines.CheckedItems.Count];
            cbSearchEngines.CheckedItems.CopyTo(t, 0);
            return t;
        }

        private string[] GetKeywords() {
            // Keywords may come back empty, because ValidateInput does not require any to be
            // checked.
            string[] t = new string[clbKeywords.CheckedItems.Count];
            clbKeywords.CheckedItems.CopyTo(t, 0);
            return t;
        }

        /// <summary>
        /// CheckedChanged also fires on the button losing its check, hence the Checked test.
        /// Path.ChangeExtension throws on invalid path characters, and the catch then keeps both
        /// the typed name and the old filter.
        /// </summary>
        private void rbFormatExcel_CheckedChanged(object sender, EventArgs e) {
            try {
                if (rbFormatExcel.Checked) {
                    this.tbFilename.Text = Path.ChangeExtension(this.tbFilename.Text, ".xls");
                    this.ofdFilename.Filter = "Excel Documents (*.xls)|*.xls|All Files (*.*)|*.*";
                }
            }
            catch { }
        }

        /// <summary>
        /// The same pattern as Excel. For example, "C:\r\rank.xls" becomes "C:\r\rank.pdf", and a
        /// name with no extension gets ".pdf" appended.
        /// </summary>
        private void rbFormatPDF_CheckedChanged(object sender, EventArgs e) {
            try {
                if (rbFormatPDF.Checked) {
                    this.tbFilename.Text = Path.ChangeExtension(this.tbFilename.Text, ".pdf");
                    this.ofdFilename.Filter = "PDF Documents (*.pdf)|*.pdf|All Files (*.*)|*.*";
                }
            }
            catch { }
        }

        /// <summary>
        /// Any state other than Excel or PDF reads as CSV. Setting an unlisted value leaves the
        /// selection unchanged.
        /// </summary>
        private ReportFormat Format {
            get {
                // Excel is tested first, then PDF, so CSV is also what is returned when no format
                // button is checked.
                if (rbFormatExcel.Checked) {
                    return ReportFormat.Excel;
                } else if (rbFormatPDF.Checked) {
                    return ReportFormat.PDF;
                } else {
                    return ReportFormat.CSV;
                }
            }
            set {
                // Checking one button unchecks its siblings, and the handlers then run, so the
                // filename extension and dialog filter change too.
                switch (value) {
                    case ReportFormat.Excel:
                        rbFormatExcel.Checked = true;
                        break;
                    case ReportFormat.PDF:
                        rbFormatPDF.Checked = true;
                        break;
                    case ReportFormat.CSV:
                        rbFormatCSV.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Weekly is the fallback when neither Day nor Month is checked.
        /// </summary>
        private ReportInterval Interval {
            get {
                // Day is tested before Month, so the order matters only if a host leaves more than
                // one button checked.
                if (rbIntervalDay.Checked) {
                    return ReportInterval.Day;
                } else if (rbIntervalMonth.Checked) {
                    return ReportInterval.Month;
                } else return ReportInterval.Week;
            }
            set {
                // Checking a button fires its handler, so lInterval follows the new value.
                switch (value) {
                    case ReportInterval.Day:
                        rbIntervalDay.Checked = true;
                        break;
                    case ReportInterval.Week:
                        rbIntervalWeek.Checked = true;
                        break;
                    case ReportInterval.Month:
                        rbIntervalMonth.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Appends to the list, so existing entries stay and setting it twice lists each engine
        /// twice.
        /// </summary>
        public string[] SearchEngines {
            set {
                // AddRange throws ArgumentNullException for a null array.
                cbSearchEngines.Items.AddRange(value);
            }
        }

        public string[] Keywords {
            set {
                // Appends like SearchEngines, and nothing here removes existing keywords.
                clbKeywords.Items.AddRange(value);
            }
        }

        /// <summary>
        /// Value must not be null. An empty array keeps the current checks. Otherwise only exact,
        /// case-sensitive matches are checked, and only the first of duplicate entries.
        /// </summary>
        public string[] CheckedSearchEngines {
            set {
                if (value.Length > 0) {
                    for (int i = 0; i < cbSearchEngines.Items.Count; i++ ) {
                        // Every engine is cleared first, so previously ticked engines that are
                        // missing from value end up unticked.
                        cbSearchEngines.SetItemCheckState(i, CheckState.Unchecked);
                    }
                    foreach (string s in value) {
                        int idx = cbSearchEngines.Items.IndexOf(s);
                        if (idx >= 0) {
                            cbSearchEngines.SetItemCheckState(idx, CheckState.Checked);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike CheckedSearchEngines, matching ignores case and every equal item is checked. Null
        /// is accepted and, like an empty array, changes nothing.
        /// </summary>
        public string[] CheckedKeywords {
            set {
                if (value != null && value.Length > 0) {
                    for (int i = 0; i < clbKeywords.Items.Count; i++) {
                        clbKeywords.SetItemCheckState(i, CheckState.Unchecked);
                    }
                    foreach (string s in value) {
                        // Each entry must be non-null, or ToLower throws.
                        string s1 = s.ToLower();
                        for (int i = 0; i < clbKeywords.Items.Count; i++) {
                            // The cast requires every list item to be a string, and the comparison
                            // ignores case, so "SEO" ticks both "seo" and "Seo".
                            if (String.Compare((string)clbKeywords.Items[i],s1,true) == 0) {
                                clbKeywords.SetItemCheckState(i, CheckState.Checked);
                            }
                        }
                    }
                }
            }
        }

        public SERPSpyReportOptions ReportOptions {
            get {
                ReportType reportType;
                // Only the two grouping buttons decide the type.
                if (rbGroupByKeyword.Checked) {
                    reportType = ReportType.HistoryByKeyword;
                } else {
                    reportType = ReportType.HistoryBySearchEngine;
                }
                // ReportLength comes from the spinner, so it is at least 1.
                return new SERPSpyReportOptions(tbFilename.Text,
                    GetSearchEngines(),
                    GetKeywords(),
                    Convert.ToInt32(nudHistory.Value),
                    Interval,
                    Format,
                    reportType, 
                    this.cbIncludeGraphs.Checked);
            }
            set {
                // Setting Interval checks a radio, which also updates the unit label.
                Interval = value.Interval;
                // Format is set before the filename, so the extension its handler writes is then
                // replaced by the stored name.
                Format = value.Format;
                // Outside the spinner's Minimum of 1 and default Maximum of 100 this throws
                // ArgumentOutOfRangeException, with interval and format already applied.
                nudHistory.Value = value.ReportLength;
                // This replaces whatever extension the Format handler wrote just before.
                tbFilename.Text = value.OutputFilename;
                cbIncludeGraphs.Checked = value.IncludeGraphs;
                // The stored names can only tick items already listed, and a null SearchEngines
                // throws here. A null Keywords is accepted on the next line.
                CheckedSearchEngines = value.SearchEngines;
                CheckedKeywords = value.Keywords;
                // Both buttons are set explicitly so the pair stays consistent whichever one was
                // checked before.
                rbGroupByKeyword.Checked = value.ReportType == ReportType.HistoryByKeyword;
                rbGroupBySearchEngine.Checked = !rbGroupByKeyword.Checked;
            }
        }

        /// <summary>
        /// Stops at the first failed check, shows its message and returns false.
        /// </summary>
        public bool ValidateInput() {
            // Only a truly empty text fails here, so a name of spaces passes this check.
            if (tbFilename.Text == String.Empty) {
                MessageBox.Show("You must specify an output filename.", "Invalid Filename", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // This checks the whole text against the platform's invalid path characters.
            if (tbFilename.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0) {
                MessageBox.Show("The output filename contains invalid characters.", "Invalid Filename", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Only search engines are required, and an empty keyword selection passes.
            if (cbSearchEngines.CheckedItems.Count == 0) {
                MessageBox.Show("You must select at least one search engine's results for report.", "No Search Engine Selected",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Reaching here means the filename is non-empty, has no invalid path characters, and
            // at least one engine is checked.
            return true;
        }

        /// <summary>
        /// The dialog's CheckFileExists is off, so a file that does not exist yet can be chosen.
        /// </summary>
        private void bBrowse_Click(object sender, EventArgs e) {
            // On Cancel the typed filename is left as it was.
            if (ofdFilename.ShowDialog(this) == DialogResult.OK) {
                tbFilename.Text = ofdFilename.FileName; 
            }
        }

        /// <summary>
        /// Checking or unchecking the header box sets every engine to match, overriding individual
        /// choices.
        /// </summary>
        private void cbAllNone_CheckedChanged(object sender, EventArgs e) {
            // Each SetItemChecked call raises the list's ItemCheck event for that item.
            for (int i = 0; i < cbSearchEngines.Items.Count; i++) {
                cbSearchEngines.SetItemChecked(i, cbAllNone.Checked);
            }

        }

        private void gbReportType_Enter(object sender, EventArgs e) {

        }

        /// <summary>
        /// Same all-or-none behaviour for keywords.
        /// </summary>
        private void cbAllKeywords_CheckedChanged(object sender, EventArgs e) {
            // Items are set one at a time, and an empty list leaves nothing to do.
            for (int i = 0; i < clbKeywords.Items.Count; i++) {
                this.clbKeywords.SetItemChecked(i, cbAllKeywords.Checked);
            }
        }

        private void cbIncludeGraphs_CheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// The CSV handler also toggles gbReportType, so it runs on both checking and unchecking.
        /// </summary>
        private void rbFormatCSV_CheckedChanged(object sender, EventArgs e) {
            // This runs outside the try so grouping and graph options are greyed out for CSV. They
            // are re-enabled when another format is chosen, even if the extension change fails.
            this.gbReportType.Enabled = !rbFormatCSV.Checked;
            try {
                if (rbFormatCSV.Checked) {
                    this.tbFilename.Text = Path.ChangeExtension(this.tbFilename.Text, ".csv");
                    this.ofdFilename.Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
                }
            }
            catch { }
        }
    }
}
