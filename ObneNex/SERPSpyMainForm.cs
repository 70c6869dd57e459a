/*
 * Adapts the shared QuavitixMainForm project window to rank checking, with a keyword box, a
 * checked list of search engines and a results list. UpdateUI copies the current project into
 * these controls, and ReadUIValues copies them back. Go, report, scheduler and advanced settings
 * each call ReadUIValues first, so unsaved edits go along with the project. A rank check runs on a
 * background thread and hands its results back to the UI thread through Invoke. New projects and
 * the master project start from the master project file when it exists.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Quavitix.Lib;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;

namespace ObneNex
{
	/// <summary>
	/// The rank tracker's own window: the shared project window with the keywords, the search
	/// engines and the rank results.
	/// </summary>
	public class SERPSpyMainForm : QuavitixMainForm
		{
		private System.Windows.Forms.Label lKeywords;
		private System.Windows.Forms.TextBox tbKeywords;
		private System.Windows.Forms.Label lSearchEngines;
		private System.Windows.Forms.CheckedListBox clbSearchEngines;
		private System.Windows.Forms.ListView lvResults;
		private System.Windows.Forms.ColumnHeader chSearchEngine;
		private System.Windows.Forms.ColumnHeader chKeyword;
		private System.Windows.Forms.ColumnHeader chPosition;
		private System.Windows.Forms.ColumnHeader chURL;
		private System.Windows.Forms.ColumnHeader chTitle;
		private System.Windows.Forms.ColumnHeader chDescription;

		/// <summary>
		/// The latest rank check, kept so that Stop can reach it; it is null until Go is first
		/// clicked.
		/// </summary>
		private RankCheck rankCheck;
		private SerpSpyResultComparer resultComparer = new SerpSpyResultComparer();

		public SERPSpyMainForm()
			{
			InitializeComponent();
			this.version = new QuavitixVersion();
			this.Text = version.ProductName() + " Trial";
			// Rank projects keep neither excluded pages nor passwords.
			this.HasExclude = false;
			this.HasPassword = false;
			// The list is Sorted, so its order need not match GetNames. UpdateUI and ReadUIValues
			// therefore match engines by name, not by position.
			this.clbSearchEngines.Items.AddRange(SearchEngineTemplate.GetNames());
			// The window needs a project before LoadProjects selects the first one, since the
			// selection reads the UI into the current project.
			this.currentProject = GetNewProject();
			LoadProjects();
			}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lKeywords = new System.Windows.Forms.Label();
			this.tbKeywords = new System.Windows.Forms.TextBox();
			this.lSearchEngines = new System.Windows.Forms.Label();
			this.clbSearchEngines = new System.Windows.Forms.CheckedListBox();
			this.lvResults = new System.Windows.Forms.ListView();
			this.chSearchEngine = new System.Windows.Forms.ColumnHeader();
			this.chKeyword = new System.Windows.Forms.ColumnHeader();
			this.chPosition = new System.Windows.Forms.ColumnHeader();
			this.chURL = new System.Windows.Forms.ColumnHeader();
			this.chTitle = new System.Windows.Forms.ColumnHeader();
			this.chDescription = new System.Windows.Forms.ColumnHeader();
			this.gbProjectSettings.SuspendLayout();
			this.gbResults.SuspendLayout();
			this.SuspendLayout();
			// 
			// lKeywords
			// 
			this.lKeywords.BackColor = System.Drawing.Color.Transparent;
			this.lKeywords.Location = new System.Drawing.Point(3, 60);
			this.lKeywords.Name = "lKeywords";
			this.lKeywords.Size = new System.Drawing.Size(77, 20);
			this.lKeywords.TabIndex = 13;
			this.lKeywords.Text = "Keywords:";
			// 
			// tbKeywords
			// 
			this.tbKeywords.AcceptsReturn = true;
			this.tbKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tbKeywords.Location = new System.Drawing.Point(75, 60);
			this.tbKeywords.Multiline = true;
			this.tbKeywords.Name = "tbKeywords";
			this.tbKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbKeywords.Size = new System.Drawing.Size(220, 190);
			this.tbKeywords.TabIndex = 14;
			// 
			// lSearchEngines
			// 
			this.lSearchEngines.BackColor = System.Drawing.Color.Transparent;
			this.lSearchEngines.Location = new System.Drawing.Point(305, 60);
			this.lSearchEngines.Name = "lSearchEngines";
			this.lSearchEngines.Size = new System.Drawing.Size(120, 20);
			this.lSearchEngines.TabIndex = 15;
			this.lSearchEngines.Text = "Search Engines:";
			// 
			// clbSearchEngines
			// 
			this.clbSearchEngines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.clbSearchEngines.CheckOnClick = true;
			this.clbSearchEngines.Location = new System.Drawing.Point(305, 80);
			this.clbSearchEngines.Name = "clbSearchEngines";
			this.clbSearchEngines.Size = new System.Drawing.Size(240, 170);
			this.clbSearchEngines.Sorted = true;
			this.clbSearchEngines.TabIndex = 16;
			// 
			// gbProjectSettings
			// 
			this.gbProjectSettings.Controls.Add(this.lKeywords);
			this.gbProjectSettings.Controls.Add(this.tbKeywords);
			this.gbProjectSettings.Controls.Add(this.lSearchEngines);
			this.gbProjectSettings.Controls.Add(this.clbSearchEngines);
			// 
			// lvResults
			// 
			this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chSearchEngine,
			this.chKeyword,
			this.chPosition,
			this.chURL,
			this.chTitle,
			this.chDescription});
			this.lvResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvResults.FullRowSelect = true;
			this.lvResults.Name = "lvResults";
			this.lvResults.TabIndex = 63;
			this.lvResults.View = System.Windows.Forms.View.Details;
			this.lvResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvResults_ColumnClick);
			// 
			// chSearchEngine
			// 
			this.chSearchEngine.Text = "Search Engine";
			this.chSearchEngine.Width = 110;
			// 
			// chKeyword
			// 
			this.chKeyword.Text = "Keyword";
			this.chKeyword.Width = 120;
			// 
			// chPosition
			// 
			this.chPosition.Text = "Position";
			this.chPosition.Width = 60;
			// 
			// chURL
			// 
			this.chURL.Text = "URL";
			this.chURL.Width = 200;
			// 
			// chTitle
			// 
			this.chTitle.Text = "Title";
			this.chTitle.Width = 150;
			// 
			// chDescription
			// 
			this.chDescription.Text = "Description";
			this.chDescription.Width = 250;
			// 
			// gbResults
			// 
			this.gbResults.Controls.Add(this.lvResults);
			this.lvResults.BringToFront();
			this.gbProjectSettings.ResumeLayout(false);
			this.gbProjectSettings.PerformLayout();
			this.gbResults.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private SERPSpyProject Project
			{
			// The cast assumes the base holds only projects of this type, such as those
			// GetNewProject makes here.
			get { return (SERPSpyProject)currentProject; }
			}

		/// <summary>
		/// When the saved configuration asks for it, the start checks for a newer version and
		/// speaks only when there is one.
		/// </summary>
		protected override void OnShown(EventArgs e)
			{
			base.OnShown(e);
			SERPSpyConfig config = new SERPSpyConfig();
			// When LoadSettings returns false, no update check is made.
			if (config.LoadSettings(Globals.CONFIG_FILENAME) && config.CheckForUpdates)
				{
				About.CheckForUpdates(version, true);
				}
			}

		protected override string ProjectDir
			{
			get { return Path.Combine(Globals.COMMON_APP_DIR, "Projects"); }
			}

		protected override string HelpFile
			{
			get { return Path.Combine(Application.StartupPath, "SERPSpy.chm"); }
			}

		/// <summary>
		/// New projects start from the master project when there is one.
		/// </summary>
		protected override QuavitixProject GetNewProject()
			{
			SERPSpyProject project = new SERPSpyProject();
			// Without a master file, a new project keeps SERPSpyProject's defaults.
			if (File.Exists(MasterProjectFile))
				{
				project.ReadProject(MasterProjectFile);
				}
			return project;
			}

		private static string MasterProjectFile
			{
			get { return Path.Combine(Globals.COMMON_APP_DIR, Globals.MASTER_PROJ); }
			}

		protected override void UpdateUI()
			{
			base.UpdateUI();
			this.tbKeywords.Lines = Project.Keywords;
			for (int i = 0; i < clbSearchEngines.Items.Count; i++)
				{
				// An engine is checked only if its name is in the project's SearchEngines. Names
				// in the project that are missing from the list are not shown.
				clbSearchEngines.SetItemChecked(i, Array.IndexOf(Project.SearchEngines, clbSearchEngines.Items[i]) >= 0);
				}
			ShowResults();
			}

		protected override void ReadUIValues()
			{
			base.ReadUIValues();
			// Lines gives one keyword per line, blank lines included.
			Project.Keywords = this.tbKeywords.Lines;
			string[] engines = new string[clbSearchEngines.CheckedItems.Count];
			// Checked items are copied in list order, which is sorted, so the project's
			// SearchEngines come out alphabetical.
			clbSearchEngines.CheckedItems.CopyTo(engines, 0);
			Project.SearchEngines = engines;
			}

		private void ShowResults()
			{
			lvResults.BeginUpdate();
			lvResults.Items.Clear();
			foreach (SERPSpyResult result in Project.Results)
				{
				lvResults.Items.Add(result.ToListViewItem());
				}
			lvResults.EndUpdate();
			}

		#region Rank Check
		protected override void bGo_Click(object sender, EventArgs e)
			{
			ReadUIValues();
			rankCheck = new RankCheck(Project, new RankCheck.StatusHandler(this.Status));
			WorkerStarted();
			// The worker is kept in the base's crawlerThread. As a background thread, it does not
			// keep the process alive after the window closes.
			crawlerThread = new Thread(new ThreadStart(this.CheckRanks));
			crawlerThread.IsBackground = true;
			crawlerThread.Start();
			}

		private void CheckRanks()
			{
			SERPSpyResult[] results = rankCheck.Run();
			// WinForms controls must be touched on their own thread. Invoke runs this block on the
			// UI thread and waits for it before the status line and WorkerFinished follow.
			this.Invoke(new MethodInvoker(delegate
				{
				Project.Results = results;
				Project.ResultsChanged();
				ShowResults();
				}));
			Status(string.Format("Rank check finished: {0} result(s).", results.Length));
			WorkerFinished();
			}

		protected override void bStop_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			base.bStop_Click(sender, e);
			// rankCheck is null before the first Go.
			if (rankCheck != null)
				rankCheck.Stop();
			}

		protected override void bClear_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			Project.Results = new SERPSpyResult[] { };
			Project.ResultsChanged();
			ShowResults();
			}

		private void lvResults_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
			{
			resultComparer.Sort(e.Column);
			// Sorts the project's own Results array in place, so the new order stays with the
			// project.
			Array.Sort(Project.Results, resultComparer);
			ShowResults();
			}
		#endregion

		#region Report
		protected override void bExport_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			ReadUIValues();
			ReportWizard wizard = new ReportWizard(Project);
			// The wizard has already stored its choices in the project; the report runs only when
			// the wizard ends with OK.
			if (wizard.ShowDialog(this) == DialogResult.OK)
				new ReportProgress(Project, version).ShowDialog(this);
			}
		#endregion

		#region Project Settings
		protected override void bAdvancedProjectSettings_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			ReadUIValues();
			AdvancedProjectSettings dlg = new AdvancedProjectSettings(Project);
			if (DialogResult.OK == dlg.ShowDialog(this))
				{
				UpdateUI();
				}
			}

		/// <summary>
		/// Edits the master project that new projects start from, made when missing.
		/// </summary>
		protected override void bEditMasterProject_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			// A fresh project, loaded from the master file when one exists, so the dialog edits
			// the saved master or the defaults.
			SERPSpyProject master = (SERPSpyProject)GetNewProject();
			AdvancedProjectSettings dlg = new AdvancedProjectSettings(master);
			if (DialogResult.OK == dlg.ShowDialog(this))
				{
				// Creates the folder on the first save; CreateDirectory does nothing if the folder
				// already exists.
				Directory.CreateDirectory(Globals.COMMON_APP_DIR);
				master.WriteProject(MasterProjectFile);
				}
			}
		#endregion

		#region Scheduler
		protected override void bScheduler_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			ReadUIValues();
			new ScheduledTasks(Project, version).ShowDialog(this);
			}
		#endregion
		}
	}
