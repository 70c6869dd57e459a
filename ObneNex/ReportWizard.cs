/*
 * Walks the user through three pages that share one spot on the form: search engines, then
 * keywords, then output format, each prefilled from the project passed in. ShowPage is the only
 * place that changes which page shows and which buttons work. Next and Finish first call
 * ValidatePage, which checks only the page on screen. Finish replaces the project's ReportOptions
 * with a new object built from all three controls and sets DialogResult to OK, which closes the
 * modal dialog. The constructor only reads the project, so Cancel leaves it unchanged.
 */
using System;
using System.Windows.Forms;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;

namespace ObneNex
{
	/// <summary>
	/// The report wizard: the search engines, the keywords of the project's history, then the
	/// format. Each page must validate before Next and Finish; Finish stores the choices in the
	/// project's ReportOptions.
	/// </summary>
	public class ReportWizard : System.Windows.Forms.Form
		{
		private SERPSpyControls.ReportCtlSearchEngines ctlSearchEngines;
		private SERPSpyControls.ReportCtlKeywords ctlKeywords;
		private SERPSpyControls.ReportCtlFormat ctlFormat;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.Button bNext;
		private System.Windows.Forms.Button bFinish;
		private System.Windows.Forms.Button bCancel;

		private SERPSpyProject project;
		/// <summary>
		/// Index of the visible page, 0 to 2; ShowPage is the only method that sets it.
		/// </summary>
		private int page;

		public ReportWizard(SERPSpyProject project)
			{
			InitializeComponent();
			this.project = project;
			ctlSearchEngines.SearchEngines = SearchEngineTemplate.GetNames();
			ctlSearchEngines.CheckedSearchEngines = project.SearchEngines;
			// The keywords offered come from the project's KeywordDatabase, and the ones checked
			// are the project's current Keywords.
			ctlKeywords.Keywords = new KeywordDatabase(project).Keywords;
			ctlKeywords.CheckedKeywords = project.Keywords;
			SERPSpyReportOptions options = project.ReportOptions;
			ctlFormat.ReportType = options.ReportType;
			ctlFormat.IncludeGraphs = options.IncludeGraphs;
			ctlFormat.IntervalUnit = options.Interval;
			ctlFormat.ReportLength = options.ReportLength;
			ctlFormat.ReportFormat = options.Format;
			ctlFormat.OutputFilename = options.OutputFilename;
			ShowPage(0);
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ctlSearchEngines = new SERPSpyControls.ReportCtlSearchEngines();
            this.ctlKeywords = new SERPSpyControls.ReportCtlKeywords();
            this.ctlFormat = new SERPSpyControls.ReportCtlFormat();
            this.bBack = new System.Windows.Forms.Button();
            this.bNext = new System.Windows.Forms.Button();
            this.bFinish = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ctlSearchEngines
            // 
            this.ctlSearchEngines.Location = new System.Drawing.Point(12, 12);
            this.ctlSearchEngines.Name = "ctlSearchEngines";
            this.ctlSearchEngines.Size = new System.Drawing.Size(415, 282);
            this.ctlSearchEngines.TabIndex = 0;
            // 
            // ctlKeywords
            // 
            this.ctlKeywords.Location = new System.Drawing.Point(12, 12);
            this.ctlKeywords.Name = "ctlKeywords";
            this.ctlKeywords.Size = new System.Drawing.Size(415, 282);
            this.ctlKeywords.TabIndex = 1;
            // 
            // ctlFormat
            // 
            this.ctlFormat.Location = new System.Drawing.Point(12, 12);
            this.ctlFormat.Name = "ctlFormat";
            this.ctlFormat.Size = new System.Drawing.Size(415, 282);
            this.ctlFormat.TabIndex = 2;
            // 
            // bBack
            // 
            this.bBack.Location = new System.Drawing.Point(109, 305);
            this.bBack.Name = "bBack";
            this.bBack.Size = new System.Drawing.Size(75, 23);
            this.bBack.TabIndex = 3;
            this.bBack.Text = "< Back";
            this.bBack.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bNext
            // 
            this.bNext.Location = new System.Drawing.Point(190, 305);
            this.bNext.Name = "bNext";
            this.bNext.Size = new System.Drawing.Size(75, 23);
            this.bNext.TabIndex = 4;
            this.bNext.Text = "Next >";
            this.bNext.Click += new System.EventHandler(this.bNext_Click);
            // 
            // bFinish
            // 
            this.bFinish.Location = new System.Drawing.Point(271, 305);
            this.bFinish.Name = "bFinish";
            this.bFinish.Size = new System.Drawing.Size(75, 23);
            this.bFinish.TabIndex = 5;
            this.bFinish.Text = "Finish";
            this.bFinish.Click += new System.EventHandler(this.bFinish_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(352, 305);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 6;
            this.bCancel.Text = "Cancel";
            // 
            // ReportWizard
            // 
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(439, 340);
            this.Controls.Add(this.ctlSearchEngines);
            this.Controls.Add(this.ctlKeywords);
            this.Controls.Add(this.ctlFormat);
            this.Controls.Add(this.bBack);
            this.Controls.Add(this.bNext);
            this.Controls.Add(this.bFinish);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generate Report";
            this.ResumeLayout(false);

		}
		#endregion

		private void ShowPage(int index)
			{
			page = index;
			ctlSearchEngines.Visible = page == 0;
			ctlKeywords.Visible = page == 1;
			ctlFormat.Visible = page == 2;
			// Back is off on page 0 and Next is off on page 2, so the two click handlers can never
			// move page outside 0..2. Finish works only on page 2.
			bBack.Enabled = page > 0;
			bNext.Enabled = page < 2;
			bFinish.Enabled = page == 2;
			}

		private bool ValidatePage()
			{
			switch (page)
				{
				case 0:
					return ctlSearchEngines.Validate();
				case 1:
					return ctlKeywords.Validate();
				// This covers page 2, the only other value page can take.
				default:
					return ctlFormat.Validate();
				}
			}

		private void bBack_Click(object sender, System.EventArgs e)
			{
			ShowPage(page - 1);
			}

		private void bNext_Click(object sender, System.EventArgs e)
			{
			if (ValidatePage())
				ShowPage(page + 1);
			}

		private void bFinish_Click(object sender, System.EventArgs e)
			{
			if (!ValidatePage())
				return;
			// All three pages are read here. The first two were validated when Next left them, and
			// reaching page 2 again after Back always passes through Next.
			project.ReportOptions = new SERPSpyReportOptions(ctlFormat.OutputFilename,
				ctlSearchEngines.CheckedSearchEngines, ctlKeywords.CheckedKeywords, ctlFormat.ReportLength,
				ctlFormat.IntervalUnit, ctlFormat.ReportFormat, ctlFormat.ReportType, ctlFormat.IncludeGraphs);
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
	}
