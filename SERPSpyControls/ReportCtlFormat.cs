/*
 * Gathers the settings for one report: grouping, graphs, the unit and count of history, and the
 * output format and filename. The CheckedChanged handlers of the radio buttons keep the dependent
 * controls in step. The interval buttons set the unit label beside the count. The format buttons
 * rewrite the filename's extension and the browse dialog's filter, and CSV also disables the
 * grouping box. The properties turn each radio group into an enum value and fall back to one value
 * when the others are unchecked. Validate should run before OutputFilename is used, since nothing
 * else checks the text.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;

#endregion

namespace SERPSpyControls
{
    /// <summary>
    /// Wizard panel for grouping, graphs, history length and output format and file. Properties
    /// read and write the controls directly, and Validate checks only the filename.
    /// </summary>
    public class ReportCtlFormat : UserControl
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox2;
        /// <summary>
        /// Unit word shown after nudHistory, which makes the count read as a phrase.
        /// </summary>
        private Label lInterval;
        private RadioButton rbIntervalMonth;
        /// <summary>
        /// Count of intervals to report on; the designer sets Minimum to 1 and leaves Maximum at
        /// the control's default.
        /// </summary>
        private NumericUpDown nudHistory;
        private RadioButton rbIntervalWeek;
        private Label label1;
        private RadioButton rbIntervalDay;
        private GroupBox groupBox1;
        private RadioButton rbFormatCSV;
        private TextBox tbFilename;
        private SimpleButton bBrowse;
        private RadioButton rbFormatExcel;
        private RadioButton rbFormatPDF;
        private Label label2;
        /// <summary>
        /// Container for the grouping buttons and cbIncludeGraphs; it is disabled while CSV is the
        /// chosen format.
        /// </summary>
        private GroupBox gbReportType;
        private CheckBox cbIncludeGraphs;
        private RadioButton rbGroupByKeyword;
        private RadioButton rbGroupBySearchEngine;
        /// <summary>
        /// Its Filter is replaced by each format handler when that format becomes checked, so
        /// browsing offers the current format's extension first.
        /// </summary>
        private OpenFileDialog ofdFilename;
        private LabelControl labelControl4;
        #endregion

        #region Constructors

        public ReportCtlFormat()
        {
            InitializeComponent();
            // Defaults to Report.pdf in the user's Personal folder, matching the PDF button the
            // designer checks.
            tbFilename.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Report.pdf");
            // Without this style, setting BackColor to a transparent color throws
            // ArgumentException.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The designer checks rbIntervalDay before wiring its handler, so no event fires and
            // lInterval would keep its designer text; this call sets it to "days."
            rbIntervalDay_CheckedChanged(null, new EventArgs());
        }

        #endregion

        #region Event Handlers

        private void bBrowse_Click(object sender, EventArgs e)
        {
            // ofdFilename has CheckFileExists off, so a name for a file that does not exist yet
            // can be picked.
            if (ofdFilename.ShowDialog(this) == DialogResult.OK)
            {
                // The picked name is taken as is, so a file chosen under "All Files" keeps its own
                // extension even if it does not match the checked format.
                tbFilename.Text = ofdFilename.FileName;
            }
        }

        private void rbFormatCSV_CheckedChanged(object sender, EventArgs e)
        {
            // gbReportType holds the grouping and graph options. This also runs when CSV is
            // unchecked, so choosing another format enables them again.
            gbReportType.Enabled = !rbFormatCSV.Checked;
            try
            {
                if (rbFormatCSV.Checked)
                {
                    // If the text has characters Path.ChangeExtension rejects, it throws, and the
                    // catch leaves both the text and the filter unchanged.
                    tbFilename.Text = Path.ChangeExtension(tbFilename.Text, ".csv");
                    ofdFilename.Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
                }
            }
            catch { }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value is still returned while CSV has disabled gbReportType, so callers that ignore
        /// graphs for CSV must check ReportFormat themselves.
        /// </summary>
        public bool IncludeGraphs
        {
            get { return cbIncludeGraphs.Checked; }
            set { cbIncludeGraphs.Checked = value; }
        }

        /// <summary>
        /// Gets the selected interval unit.
        /// </summary>
        public ReportInterval IntervalUnit
        {
            // Week is returned when neither Day nor Month is checked.
            get
            {
                if (rbIntervalDay.Checked)
                    return ReportInterval.Day;
                else if (rbIntervalMonth.Checked)
                    return ReportInterval.Month;
                else
                    return ReportInterval.Week;
            }
            set
            {
                // Values other than these three leave the selection as it is.
                switch (value)
                {
                    case ReportInterval.Day:
                        rbIntervalDay.Checked = true;
                        break;
                    case ReportInterval.Week:
                        rbIntervalWeek.Checked = true;
                        break;
                    case ReportInterval.Month:
                        rbIntervalMonth.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the size of the selected interval
        /// </summary>
        public int ReportLength
        {
            // nudHistory has a Minimum of 1, so this is at least 1; for example, 3 with Week means
            // the last 3 weeks. Setting a value outside the control's range throws
            // ArgumentOutOfRangeException.
            get { return Convert.ToInt32(nudHistory.Value); }
            set { nudHistory.Value = value; }
        }

        /// <summary>
        /// The getter returns HistoryBySearchEngine whenever the keyword button is unchecked. The
        /// setter maps every value except HistoryBySearchEngine to keyword grouping.
        /// </summary>
        public ReportType ReportType
        {
            get
            {
                if (rbGroupByKeyword.Checked)
                    return ReportType.HistoryByKeyword;
                else
                    return ReportType.HistoryBySearchEngine;
            }
            set
            {
                if (value == ReportType.HistoryBySearchEngine)
                    rbGroupBySearchEngine.Checked = true;
                else
                    rbGroupByKeyword.Checked = true;
            }
        }

        /// <summary>
        /// The text is returned unchecked and may still hold the date and time placeholders that
        /// Validate strips only for its own test.
        /// </summary>
        public string OutputFilename
        {
            get { return tbFilename.Text; }
            set { tbFilename.Text = value; }
        }

        public ReportFormat ReportFormat
        {
            get
            {
                // CSV is returned when neither PDF nor Excel is checked.
                if (rbFormatPDF.Checked)
                    return ReportFormat.PDF;
                else if (rbFormatExcel.Checked)
                    return ReportFormat.Excel;
                else
                    return ReportFormat.CSV;
            }
            set
            {
                // Checking a button that was not already checked fires its handler, which rewrites
                // the filename's extension and the dialog filter. Set OutputFilename after this to
                // keep a given name.
                switch (value)
                {
                    case ReportFormat.CSV:
                        rbFormatCSV.Checked = true;
                        break;
                    case ReportFormat.Excel:
                        rbFormatExcel.Checked = true;
                        break;
                    case ReportFormat.PDF:
                        rbFormatPDF.Checked = true;
                        break;
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The handler runs for both checking and unchecking; the Checked test limits the work to
        /// the newly chosen button. For example, "Report.pdf" becomes "Report.xls". Unlike the CSV
        /// handler, it leaves gbReportType alone, because unchecking CSV already re-enabled it.
        /// </summary>
        private void rbFormatExcel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFormatExcel.Checked)
                {
                    tbFilename.Text = Path.ChangeExtension(tbFilename.Text, ".xls");
                    ofdFilename.Filter = "Excel Documents (*.xls)|*.xls|All Files (*.*)|*.*";
                }
            }
            catch { }
        }

        /// <summary>
        /// Same pattern as the Excel handler, with ".pdf". It does not run during
        /// InitializeComponent, because Checked is set before the handler is attached, so the
        /// constructor supplies the ".pdf" name itself.
        /// </summary>
        private void rbFormatPDF_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFormatPDF.Checked)
                {
                    tbFilename.Text = Path.ChangeExtension(tbFilename.Text, ".pdf");
                    ofdFilename.Filter = "PDF Documents (*.pdf)|*.pdf|All Files (*.*)|*.*";
                }
            }
            catch { }
        }

        private void rbIntervalDay_CheckedChanged(object sender, EventArgs e)
        {
            // The button being unchecked also raises CheckedChanged; this test stops it from
            // overwriting the label set by the newly checked button.
            if (rbIntervalDay.Checked)
            {
                lInterval.Text = "days.";
            }
        }

        private void rbIntervalWeek_CheckedChanged(object sender, EventArgs e)
        {
            if (rbIntervalWeek.Checked)
            {
                lInterval.Text = "weeks.";
            }
        }

        private void rbIntervalMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (rbIntervalMonth.Checked)
            {
                lInterval.Text = "months.";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates the user's report settings.
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // The date and time placeholders are removed case-insensitively before the character
            // check, so their own characters are not tested.
            string str = Utilities.ReplaceCaseInsensitive(tbFilename.Text, Globals.REPORT_DATE, string.Empty);
            str = Utilities.ReplaceCaseInsensitive(str, Globals.REPORT_TIME, string.Empty);

            // The length test uses the unstripped text, so a name made only of placeholders still
            // passes.
            if (tbFilename.Text.Length < 1 || str.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                // The box is modal, so the caller gets false only after the user dismisses it.
                MessageBox.Show("Please specify a valid filename in the Report Filename field.", "Invalid Filename",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #endregion

        private void cbIncludeGraphs_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Control.Dispose(true) also disposes the child controls held in Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// With DockStyle.Top, the control added last is docked first. That is why labelControl4
        /// ends up at Y 0, gbReportType at 30, groupBox2 at 96 and groupBox1 at 176, and why the
        /// Add calls below run in reverse of the on-screen order.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lInterval = new System.Windows.Forms.Label();
            this.rbIntervalMonth = new System.Windows.Forms.RadioButton();
            this.nudHistory = new System.Windows.Forms.NumericUpDown();
            this.rbIntervalWeek = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbIntervalDay = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbFormatExcel = new System.Windows.Forms.RadioButton();
            this.rbFormatPDF = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFilename = new System.Windows.Forms.TextBox();
            this.rbFormatCSV = new System.Windows.Forms.RadioButton();
            this.bBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.gbReportType = new System.Windows.Forms.GroupBox();
            this.cbIncludeGraphs = new System.Windows.Forms.CheckBox();
            this.rbGroupByKeyword = new System.Windows.Forms.RadioButton();
            this.rbGroupBySearchEngine = new System.Windows.Forms.RadioButton();
            this.ofdFilename = new System.Windows.Forms.OpenFileDialog();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHistory)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gbReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lInterval);
            this.groupBox2.Controls.Add(this.rbIntervalMonth);
            this.groupBox2.Controls.Add(this.nudHistory);
            this.groupBox2.Controls.Add(this.rbIntervalWeek);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.rbIntervalDay);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(415, 80);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "History";
            // 
            // lInterval
            // 
            this.lInterval.Location = new System.Drawing.Point(138, 45);
            this.lInterval.Name = "lInterval";
            this.lInterval.Size = new System.Drawing.Size(83, 20);
            this.lInterval.TabIndex = 4;
            this.lInterval.Text = "label2";
            this.lInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbIntervalMonth
            // 
            this.rbIntervalMonth.Location = new System.Drawing.Point(169, 16);
            this.rbIntervalMonth.Name = "rbIntervalMonth";
            this.rbIntervalMonth.Size = new System.Drawing.Size(80, 24);
            this.rbIntervalMonth.TabIndex = 3;
            this.rbIntervalMonth.Text = "Month";
            this.rbIntervalMonth.CheckedChanged += new System.EventHandler(this.rbIntervalMonth_CheckedChanged);
            // 
            // nudHistory
            // 
            this.nudHistory.Location = new System.Drawing.Point(84, 45);
            this.nudHistory.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHistory.Name = "nudHistory";
            this.nudHistory.Size = new System.Drawing.Size(48, 20);
            this.nudHistory.TabIndex = 4;
            this.nudHistory.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rbIntervalWeek
            // 
            this.rbIntervalWeek.Location = new System.Drawing.Point(90, 16);
            this.rbIntervalWeek.Name = "rbIntervalWeek";
            this.rbIntervalWeek.Size = new System.Drawing.Size(80, 24);
            this.rbIntervalWeek.TabIndex = 2;
            this.rbIntervalWeek.Text = "Week";
            this.rbIntervalWeek.CheckedChanged += new System.EventHandler(this.rbIntervalWeek_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Report on last";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbIntervalDay
            // 
            this.rbIntervalDay.Checked = true;
            this.rbIntervalDay.Location = new System.Drawing.Point(6, 16);
            this.rbIntervalDay.Name = "rbIntervalDay";
            this.rbIntervalDay.Size = new System.Drawing.Size(80, 24);
            this.rbIntervalDay.TabIndex = 1;
            this.rbIntervalDay.TabStop = true;
            this.rbIntervalDay.Text = "Day";
            this.rbIntervalDay.CheckedChanged += new System.EventHandler(this.rbIntervalDay_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbFormatCSV);
            this.groupBox1.Controls.Add(this.tbFilename);
            this.groupBox1.Controls.Add(this.bBrowse);
            this.groupBox1.Controls.Add(this.rbFormatExcel);
            this.groupBox1.Controls.Add(this.rbFormatPDF);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 176);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(415, 88);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Output Format";
            // 
            // rbFormatCSV
            // 
            this.rbFormatCSV.Location = new System.Drawing.Point(169, 16);
            this.rbFormatCSV.Name = "rbFormatCSV";
            this.rbFormatCSV.Size = new System.Drawing.Size(63, 24);
            this.rbFormatCSV.TabIndex = 12;
            this.rbFormatCSV.Text = "CSV";
            this.rbFormatCSV.CheckedChanged += new System.EventHandler(this.rbFormatCSV_CheckedChanged);
            // 
            // rbFormatExcel
            // 
            this.rbFormatExcel.Location = new System.Drawing.Point(90, 16);
            this.rbFormatExcel.Name = "rbFormatExcel";
            this.rbFormatExcel.Size = new System.Drawing.Size(63, 24);
            this.rbFormatExcel.TabIndex = 9;
            this.rbFormatExcel.Text = "Excel";
            this.rbFormatExcel.CheckedChanged += new System.EventHandler(this.rbFormatExcel_CheckedChanged);
            // 
            // rbFormatPDF
            // 
            this.rbFormatPDF.Checked = true;
            this.rbFormatPDF.Location = new System.Drawing.Point(11, 16);
            this.rbFormatPDF.Name = "rbFormatPDF";
            this.rbFormatPDF.Size = new System.Drawing.Size(63, 24);
            this.rbFormatPDF.TabIndex = 8;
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
            this.label2.Text = "Report Filename:";
            // 
            // tbFilename
            // 
            this.tbFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFilename.BackColor = System.Drawing.SystemColors.Window;
            this.tbFilename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFilename.Location = new System.Drawing.Point(8, 62);
            this.tbFilename.Name = "tbFilename";
            this.tbFilename.Size = new System.Drawing.Size(361, 20);
            this.tbFilename.TabIndex = 10;
            // 
            // bBrowse
            // 
            this.bBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bBrowse.Location = new System.Drawing.Point(375, 61);
            this.bBrowse.Name = "bBrowse";
            this.bBrowse.Size = new System.Drawing.Size(34, 23);
            this.bBrowse.TabIndex = 11;
            this.bBrowse.Text = "...";
            this.bBrowse.Click += new System.EventHandler(this.bBrowse_Click);
            // 
            // gbReportType
            // 
            this.gbReportType.Controls.Add(this.cbIncludeGraphs);
            this.gbReportType.Controls.Add(this.rbGroupByKeyword);
            this.gbReportType.Controls.Add(this.rbGroupBySearchEngine);
            this.gbReportType.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbReportType.Location = new System.Drawing.Point(0, 30);
            this.gbReportType.Name = "gbReportType";
            this.gbReportType.Size = new System.Drawing.Size(415, 66);
            this.gbReportType.TabIndex = 0;
            this.gbReportType.TabStop = false;
            this.gbReportType.Text = "Report Type";
            // 
            // cbIncludeGraphs
            // 
            this.cbIncludeGraphs.AutoSize = true;
            this.cbIncludeGraphs.Checked = true;
            this.cbIncludeGraphs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncludeGraphs.Location = new System.Drawing.Point(8, 42);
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
            this.rbGroupBySearchEngine.Location = new System.Drawing.Point(144, 19);
            this.rbGroupBySearchEngine.Name = "rbGroupBySearchEngine";
            this.rbGroupBySearchEngine.Size = new System.Drawing.Size(141, 17);
            this.rbGroupBySearchEngine.TabIndex = 1;
            this.rbGroupBySearchEngine.Text = "Group by Search Engine";
            this.rbGroupBySearchEngine.UseVisualStyleBackColor = true;
            // 
            // ofdFilename
            // 
            this.ofdFilename.CheckFileExists = false;
            this.ofdFilename.Filter = "PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*";
            this.ofdFilename.Title = "Export File";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl4.Location = new System.Drawing.Point(0, 0);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.labelControl4.Size = new System.Drawing.Size(415, 30);
            this.labelControl4.TabIndex = 12;
            this.labelControl4.Text = "Select the desired report type, the amount of historical data to include, and the" +
                " output file format of the report.";
            // 
            // ReportCtlFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbReportType);
            this.Controls.Add(this.labelControl4);
            this.Name = "ReportCtlFormat";
            this.Size = new System.Drawing.Size(415, 282);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudHistory)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbReportType.ResumeLayout(false);
            this.gbReportType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
