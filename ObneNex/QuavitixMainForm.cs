/*
 * Main window of a site-crawling tool. It lists saved project files from ProjectDir, loads one at
 * a time into currentProject and mirrors its root URL in tbURL. Switching, creating, deleting,
 * renaming, importing and quitting all pass through the unsaved-changes check in
 * CheckModifiedProject. Menu items, toolbar buttons, context-menu entries and keys share handlers
 * through small adapters that convert event-argument types. WorkerStarted and WorkerFinished lock
 * and unlock the controls around a crawl, and Status and WorkerFinished move themselves onto the
 * UI thread. The window's size, place and state are saved to application settings on close and
 * restored during load.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing;
using Quavitix.Lib;

namespace ObneNex
{
	public partial class QuavitixMainForm : DevExpress.XtraEditors.XtraForm
		{
		protected const string PROJ_DEFAULT = "Default";
		/// <summary>
		/// Joins the project folder, a project name and ProjectExt into a file path. For example,
		/// folder + '\\' + "Site" + ".proj" names the file for the list entry "Site".
		/// </summary>
		protected const char PATH_SEPERATOR =  '\\';
		/// <summary>
		/// One cap serves three places: the projects listed by LoadProjects, the check in
		/// NewProj_Click, and the per-file check while importing.
		/// </summary>
		internal const int DEMO_PROJ_LIMIT = 2;

		protected Thread crawlerThread;
		/// <summary>
		/// The project being edited. It is replaced on selection change or New Project and set to
		/// null during a delete. ReadUIValues and tbURL_TextChanged use it without a null check, so
		/// a project must be loaded before they run.
		/// </summary>
		protected QuavitixProject currentProject;
		/// <summary>
		/// Passed to the exclude and password dialogs, the trial-limit form and the update check;
		/// read through Version.
		/// </summary>
		protected QuavitixVersion version;
		/// <summary>
		/// Forwarded unchanged to ExcludeURLDialog each time it opens.
		/// </summary>
		protected bool hasAdvancedExclude;

		protected System.Windows.Forms.ContextMenuStrip cmProjectMenu;
		protected System.Windows.Forms.ToolStripMenuItem miNewProject;
		protected System.Windows.Forms.ToolStripMenuItem miDeleteProject;
		protected System.Windows.Forms.ToolStripMenuItem miRename;
		protected System.Windows.Forms.Panel panel2;
		protected BriraBex.QuavitixSpecialTextBox tbURL;
		protected System.Windows.Forms.Label label1;
		protected DevExpress.XtraEditors.PanelControl gbResults;
		protected DevExpress.XtraEditors.PanelControl gbProjectSettings;
		protected System.Windows.Forms.ToolTip ttButtons;
		protected DevExpress.XtraEditors.ListBoxControl lbProjects;
		
		private System.Windows.Forms.OpenFileDialog ofdImportProjects;
		

		public DevExpress.XtraEditors.SplitContainerControl scSettingsAndProjects;
		public DevExpress.XtraEditors.SplitContainerControl scMainContainer;
		protected DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		public DevExpress.XtraBars.BarManager barManager1;
		protected DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		protected DevExpress.XtraBars.BarSubItem barSubItem1;
		protected DevExpress.XtraBars.BarSubItem cbbiProjectMenu;
		protected DevExpress.XtraBars.BarSubItem barSubItem3;
		protected DevExpress.XtraBars.BarSubItem cbbiHelp;
		protected DevExpress.XtraBars.Bar bar1;
		protected DevExpress.XtraBars.BarLargeButtonItem bNew;
		protected DevExpress.XtraBars.BarLargeButtonItem bSave;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		protected DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraBars.BarButtonItem bbiClear;
		private DevExpress.XtraBars.BarStaticItem lStatus;
		private DevExpress.XtraBars.BarEditItem pbRunning;
		protected DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
		protected DevExpress.XtraBars.BarLargeButtonItem bAdvancedProjectSettings;
		private DevExpress.XtraBars.BarButtonItem cbbiNew;
		private DevExpress.XtraBars.BarButtonItem barButtonItem10;
		private DevExpress.XtraBars.BarButtonItem barButtonItem11;
		private DevExpress.XtraBars.BarButtonItem cbbiDelete;
		private DevExpress.XtraBars.BarButtonItem cbbiImport;
		private DevExpress.XtraBars.BarButtonItem barButtonItem14;
		private DevExpress.XtraBars.BarButtonItem barButtonItem15;
		protected DevExpress.XtraBars.BarButtonItem cbbiExport;
		private DevExpress.XtraBars.BarButtonItem cbbiAdvancedProjectSettings;
		private DevExpress.XtraBars.BarButtonItem cbbiDefaultProjectSettings;
		private DevExpress.XtraBars.BarButtonItem cbbiScheduler;
		private DevExpress.XtraBars.BarButtonItem barButtonItem7;
		private DevExpress.XtraBars.BarButtonItem barButtonItem8;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
		protected DevExpress.XtraBars.BarLargeButtonItem bGo;
		protected DevExpress.XtraBars.BarLargeButtonItem bStop;
		protected DevExpress.XtraBars.BarLargeButtonItem bExport;
		private DevExpress.XtraBars.BarButtonItem bbiPasswordsAndForms;
		private DevExpress.XtraBars.BarButtonItem cbbiBuyNow;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
		private DevExpress.XtraBars.BarButtonItem bbiExclude;
		protected DevExpress.XtraBars.BarLargeButtonItem blbExcludedPages;
		protected DevExpress.XtraBars.BarLargeButtonItem blbPasswords;
		protected DevExpress.XtraBars.BarLargeButtonItem blbHelp;
		private DevExpress.XtraBars.BarButtonItem bbiCheckForUpdates;
		protected DevExpress.XtraEditors.SimpleButton bGo2;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// When false, CheckModifiedProject returns true without prompting, so changes are neither
		/// saved nor kept from being dropped, and Quit_Click skips the check entirely.
		/// </summary>
		protected bool interactive = true;
		/// <summary>
		/// Backing field for HasExport; it starts true to match the designer, where both export
		/// items are visible.
		/// </summary>
		private bool hasExport = true;
		/// <summary>
		/// Designer controls are built first, because the skin setup below and RestoreWindow in
		/// OnLoad work on objects that InitializeComponent creates.
		/// </summary>
		public QuavitixMainForm()
		{
			#region DEV_EXPRESS UI SETTING
			InitializeComponent();
			// The settings upgrade runs once after an install change, carrying over saved values
			// such as window position before RestoreWindow reads them.
			if (Properties.Settings.Default.UpgradeRequired)
				{
				Properties.Settings.Default.Upgrade();
				Properties.Settings.Default.UpgradeRequired = false;
				}
			DevExpress.UserSkins.BonusSkins.Register();
			this.defaultLookAndFeel1.LookAndFeel.SkinName = "Seven";
			DevExpress.Skins.SkinManager.EnableFormSkinsIfNotVista();
			DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
			this.tbURL.Text = string.Empty;
			#endregion
			}

		/// <summary>
		/// In the designer, the early return keeps the bar from being rearranged and keeps user
		/// settings from being applied to the design surface.
		/// </summary>
		protected override void OnLoad(EventArgs e)
			{
			base.OnLoad(e);
			if (DesignMode)
				return;
			// The Help button is removed and re-added at the end so it is always the last link on
			// the button bar.
			foreach (DevExpress.XtraBars.BarItemLink link in bar1.ItemLinks)
				{
				if(link.Item == blbHelp)
					{
					bar1.ItemLinks.Remove(link);
					break;
					}
				}
			// Inserting at Count appends the link. Because blbHelp is right-aligned, it then sits
			// at the far right after every other button.
			bar1.ItemLinks.Insert(bar1.ItemLinks.Count, blbHelp);
			// StartPosition only takes effect before the form is first shown, which is why the
			// saved window placement is applied from OnLoad.
			RestoreWindow();
			}
		/// <summary>
		/// Address opened by the Buy Now menu item; it is virtual so the target can be changed per
		/// form.
		/// </summary>
		public virtual string BuyNowLink => "http://www.vendor.example";

		/// <summary>
		/// The setter always changes the menu item and the toolbar button together, so the two
		/// export entry points are never out of step.
		/// </summary>
		public bool HasExport
			{
			get { return hasExport; }
			set
				{
				hasExport = value;
				if(value)
					{
					cbbiExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					bExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					}
				else
					{
					cbbiExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					bExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					}
				}
			}
		private bool hasExclude = true;
		/// <summary>
		/// Shows or hides both excluded-page entries, the toolbar button and the Project menu item,
		/// as one pair.
		/// </summary>
		public bool HasExclude
			{
			get { return hasExclude; }
			set
				{
				hasExclude = value;
				if(hasExclude)
					{
					blbExcludedPages.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					bbiExclude.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					}
				else
					{
					blbExcludedPages.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					bbiExclude.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					}
				}
			}
		private bool hasPassword = true;
		/// <summary>
		/// Shows or hides both the Passwords toolbar button and the Passwords &amp; Forms menu item
		/// as one pair.
		/// </summary>
		public bool HasPassword
			{
			get { return hasPassword; }
			set
				{
				hasPassword = value;
				if(hasPassword)
					{
					blbPasswords.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
					bbiPasswordsAndForms.Visibility =DevExpress.XtraBars.BarItemVisibility.Always;
					}
				else
					{
					blbPasswords.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					bbiPasswordsAndForms.Visibility =DevExpress.XtraBars.BarItemVisibility.Never;
					}
				}
			}

		/// <summary>
		/// Has no backing field. The getter reads the menu item's visibility, so a set followed by
		/// a get always returns the value just set.
		/// </summary>
		public bool HasScheduler
			{
			get { return cbbiScheduler.Visibility == DevExpress.XtraBars.BarItemVisibility.Always; }
			set
				{
				if (value)
					cbbiScheduler.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				else
					cbbiScheduler.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}
			}

		/// <summary>
		/// The components container owns the context menu, tooltip, bar manager and look-and-feel
		/// that were created with it, so disposing it releases them too.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuavitixMainForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            this.cmProjectMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteProject = new System.Windows.Forms.ToolStripMenuItem();
            this.ttButtons = new System.Windows.Forms.ToolTip(this.components);
            this.ofdImportProjects = new System.Windows.Forms.OpenFileDialog();
            this.panel2 = new System.Windows.Forms.Panel();
            this.scMainContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.scSettingsAndProjects = new DevExpress.XtraEditors.SplitContainerControl();
            this.lbProjects = new DevExpress.XtraEditors.ListBoxControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gbProjectSettings = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.bGo2 = new DevExpress.XtraEditors.SimpleButton();
            this.tbURL = new BriraBex.QuavitixSpecialTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbResults = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.cbbiNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.cbbiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.cbbiImport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.cbbiProjectMenu = new DevExpress.XtraBars.BarSubItem();
            this.cbbiExport = new DevExpress.XtraBars.BarButtonItem();
            this.cbbiAdvancedProjectSettings = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasswordsAndForms = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExclude = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.cbbiDefaultProjectSettings = new DevExpress.XtraBars.BarButtonItem();
            this.cbbiScheduler = new DevExpress.XtraBars.BarButtonItem();
            this.cbbiHelp = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.cbbiBuyNow = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bNew = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bAdvancedProjectSettings = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbExcludedPages = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbPasswords = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bGo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bStop = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bExport = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbHelp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.lStatus = new DevExpress.XtraBars.BarStaticItem();
            this.pbRunning = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.bbiClear = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.cmProjectMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMainContainer)).BeginInit();
            this.scMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scSettingsAndProjects)).BeginInit();
            this.scSettingsAndProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbProjectSettings)).BeginInit();
            this.gbProjectSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbResults)).BeginInit();
            this.gbResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            this.SuspendLayout();
            // 
            // cmProjectMenu
            // 
            this.cmProjectMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewProject,
            this.miRename,
            this.miDeleteProject});
            this.cmProjectMenu.Name = "cmProjectMenu";
            this.cmProjectMenu.Size = new System.Drawing.Size(201, 70);
            // 
            // miNewProject
            // 
            this.miNewProject.Image = global::ObneNex.Properties.Resources.filenew1;
            this.miNewProject.Name = "miNewProject";
            this.miNewProject.Size = new System.Drawing.Size(200, 22);
            this.miNewProject.Text = "New Project";
            this.miNewProject.Click += new System.EventHandler(this.miNewProject_Click);
            // 
            // miRename
            // 
            this.miRename.Image = global::ObneNex.Properties.Resources.filesaveas;
            this.miRename.Name = "miRename";
            this.miRename.Size = new System.Drawing.Size(200, 22);
            this.miRename.Text = "Rename Current Project";
            this.miRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miDeleteProject
            // 
            this.miDeleteProject.Image = global::ObneNex.Properties.Resources.Trash;
            this.miDeleteProject.Name = "miDeleteProject";
            this.miDeleteProject.Size = new System.Drawing.Size(200, 22);
            this.miDeleteProject.Text = "Delete Current Project";
            this.miDeleteProject.Click += new System.EventHandler(this.miDeleteProject_Click);
            // 
            // ofdImportProjects
            // 
            this.ofdImportProjects.Filter = "Quavitix Projects (*.proj)|*.proj|All Files (*.*)|*.*";
            this.ofdImportProjects.Multiselect = true;
            this.ofdImportProjects.Title = "Select Project Files to Import";
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.scMainContainer);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(0, 83);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(768, 575);
            this.panel2.TabIndex = 22;
            // 
            // scMainContainer
            // 
            this.scMainContainer.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.scMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMainContainer.Horizontal = false;
            this.scMainContainer.Location = new System.Drawing.Point(0, 0);
            this.scMainContainer.Name = "scMainContainer";
            // 
            // scMainContainer.Panel1
            // 
            this.scMainContainer.Panel1.Controls.Add(this.scSettingsAndProjects);
            this.scMainContainer.Panel1.Padding = new System.Windows.Forms.Padding(3);
            // 
            // scMainContainer.Panel2
            // 
            this.scMainContainer.Panel2.Controls.Add(this.gbResults);
            this.scMainContainer.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.scMainContainer.Size = new System.Drawing.Size(768, 575);
            this.scMainContainer.SplitterPosition = 264;
            this.scMainContainer.TabIndex = 36;
            this.scMainContainer.Appearance.BackColor = Color.Transparent;
            this.scMainContainer.Appearance.Options.UseBackColor = true;
            // 
            // scSettingsAndProjects
            // 
            this.scSettingsAndProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSettingsAndProjects.Location = new System.Drawing.Point(3, 3);
            this.scSettingsAndProjects.Name = "scSettingsAndProjects";
            // 
            // scSettingsAndProjects.Panel1
            // 
            this.scSettingsAndProjects.Panel1.Controls.Add(this.lbProjects);
            this.scSettingsAndProjects.Panel1.Controls.Add(this.labelControl1);
            this.scSettingsAndProjects.Panel1.MinSize = 200;
            // 
            // scSettingsAndProjects.Panel2
            // 
            this.scSettingsAndProjects.Panel2.Controls.Add(this.gbProjectSettings);
            this.scSettingsAndProjects.Panel2.MinSize = 400;
            this.scSettingsAndProjects.Size = new System.Drawing.Size(762, 258);
            this.scSettingsAndProjects.SplitterPosition = 198;
            this.scSettingsAndProjects.TabIndex = 62;
            // 
            // lbProjects
            // 
            this.lbProjects.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbProjects.Appearance.Options.UseFont = true;
            this.lbProjects.ContextMenuStrip = this.cmProjectMenu;
            this.lbProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbProjects.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.lbProjects.ItemHeight = 16;
            this.lbProjects.Location = new System.Drawing.Point(0, 24);
            this.lbProjects.Margin = new System.Windows.Forms.Padding(0);
            this.lbProjects.Name = "lbProjects";
            this.lbProjects.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.lbProjects.Size = new System.Drawing.Size(200, 234);
            this.lbProjects.TabIndex = 10;
            this.lbProjects.SelectedIndexChanged += new System.EventHandler(this.lbProjects_SelectedIndexChanged);
            this.lbProjects.DoubleClick += new System.EventHandler(this.lbProjects_DoubleClick);
            this.lbProjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbProjects_KeyDown);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl1.Size = new System.Drawing.Size(200, 24);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Saved Projects";
            // 
            // gbProjectSettings
            // 
            this.gbProjectSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbProjectSettings.Controls.Add(this.labelControl2);
            this.gbProjectSettings.Controls.Add(this.bGo2);
            this.gbProjectSettings.Controls.Add(this.tbURL);
            this.gbProjectSettings.Controls.Add(this.label1);
            this.gbProjectSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProjectSettings.Location = new System.Drawing.Point(0, 0);
            this.gbProjectSettings.Name = "gbProjectSettings";
            this.gbProjectSettings.Size = new System.Drawing.Size(557, 258);
            this.gbProjectSettings.TabIndex = 32;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.LineVisible = true;
            this.labelControl2.Location = new System.Drawing.Point(0, 0);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl2.Size = new System.Drawing.Size(557, 27);
            this.labelControl2.TabIndex = 17;
            this.labelControl2.Text = "Project Settings";
            // 
            // bGo2
            // 
            this.bGo2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.bGo2.Image = ((System.Drawing.Image)(resources.GetObject("bGo2.Image")));
            this.bGo2.Location = new System.Drawing.Point(497, 29);
            this.bGo2.Name = "bGo2";
            this.bGo2.Size = new System.Drawing.Size(48, 23);
            this.bGo2.TabIndex = 12;
            this.bGo2.Text = "Go";
            this.bGo2.Click += new System.EventHandler(this.bGo_Click);
            // 
            // tbURL
            // 
            this.tbURL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbURL.ForeColor = System.Drawing.Color.Silver;
            this.tbURL.Location = new System.Drawing.Point(75, 30);
            this.tbURL.Name = "tbURL";
            this.tbURL.NoTextText = "Type your URL here";
            this.tbURL.Size = new System.Drawing.Size(417, 22);
            this.tbURL.TabIndex = 11;
            this.tbURL.TextChanged += new System.EventHandler(this.tbURL_TextChanged);
            this.tbURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbURL_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "Root URL:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbResults
            // 
            this.gbResults.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbResults.Controls.Add(this.labelControl3);
            this.gbResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbResults.Location = new System.Drawing.Point(3, 3);
            this.gbResults.Name = "gbResults";
            this.gbResults.Padding = new System.Windows.Forms.Padding(3);
            this.gbResults.Size = new System.Drawing.Size(762, 300);
            this.gbResults.TabIndex = 31;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(3, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(3);
            this.labelControl3.Size = new System.Drawing.Size(756, 22);
            this.labelControl3.TabIndex = 62;
            this.labelControl3.Text = "Crawl Results";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.cbbiProjectMenu,
            this.barSubItem3,
            this.cbbiHelp,
            this.bNew,
            this.bSave,
            this.bbiClear,
            this.lStatus,
            this.pbRunning,
            this.bAdvancedProjectSettings,
            this.cbbiExport,
            this.cbbiAdvancedProjectSettings,
            this.cbbiDefaultProjectSettings,
            this.cbbiScheduler,
            this.barButtonItem7,
            this.barButtonItem8,
            this.cbbiNew,
            this.barButtonItem10,
            this.barButtonItem11,
            this.cbbiDelete,
            this.cbbiImport,
            this.barButtonItem14,
            this.barButtonItem15,
            this.bGo,
            this.bStop,
            this.bExport,
            this.bbiPasswordsAndForms,
            this.cbbiBuyNow,
            this.bbiExclude,
            this.blbExcludedPages,
            this.blbPasswords,
            this.blbHelp,
            this.bbiCheckForUpdates});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 47;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemMarqueeProgressBar1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiProjectMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiHelp)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiImport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem15, true)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // cbbiNew
            // 
            this.cbbiNew.Caption = "New Project";
            this.cbbiNew.Glyph = global::ObneNex.Properties.Resources.filenew1;
            this.cbbiNew.Id = 20;
            this.cbbiNew.ImageIndex = 0;
            this.cbbiNew.Name = "cbbiNew";
            this.cbbiNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewProj_Click);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Save Project";
            this.barButtonItem10.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.Glyph")));
            this.barButtonItem10.Id = 21;
            this.barButtonItem10.ImageIndex = 2;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_Click);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Save Project As...";
            this.barButtonItem11.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.Glyph")));
            this.barButtonItem11.Id = 22;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveAs_Click);
            // 
            // cbbiDelete
            // 
            this.cbbiDelete.Caption = "Delete Current Project";
            this.cbbiDelete.Glyph = global::ObneNex.Properties.Resources.Trash;
            this.cbbiDelete.Id = 25;
            this.cbbiDelete.Name = "cbbiDelete";
            this.cbbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bDeleteProject_Click);
            // 
            // cbbiImport
            // 
            this.cbbiImport.Caption = "Import Project Files";
            this.cbbiImport.Id = 26;
            this.cbbiImport.Name = "cbbiImport";
            this.cbbiImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bImportProjects_Click);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "Export Project Files";
            this.barButtonItem14.Id = 27;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bExportProjects_Click);
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "Exit";
            this.barButtonItem15.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem15.Glyph")));
            this.barButtonItem15.Id = 28;
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Quit_Click);
            // 
            // cbbiProjectMenu
            // 
            this.cbbiProjectMenu.Caption = "Project";
            this.cbbiProjectMenu.Id = 1;
            this.cbbiProjectMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiAdvancedProjectSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasswordsAndForms),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExclude)});
            this.cbbiProjectMenu.Name = "cbbiProjectMenu";
            // 
            // cbbiExport
            // 
            this.cbbiExport.Caption = "Generate Report";
            this.cbbiExport.Glyph = ((System.Drawing.Image)(resources.GetObject("cbbiExport.Glyph")));
            this.cbbiExport.Id = 14;
            this.cbbiExport.Name = "cbbiExport";
            this.cbbiExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bExport_Click);
            // 
            // cbbiAdvancedProjectSettings
            // 
            this.cbbiAdvancedProjectSettings.Caption = "Advanced Project Settings";
            this.cbbiAdvancedProjectSettings.Glyph = ((System.Drawing.Image)(resources.GetObject("cbbiAdvancedProjectSettings.Glyph")));
            this.cbbiAdvancedProjectSettings.Id = 15;
            this.cbbiAdvancedProjectSettings.Name = "cbbiAdvancedProjectSettings";
            this.cbbiAdvancedProjectSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bAdvancedProjectSettings_Click);
            // 
            // bbiPasswordsAndForms
            // 
            this.bbiPasswordsAndForms.Caption = "Passwords && Forms";
            this.bbiPasswordsAndForms.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiPasswordsAndForms.Glyph")));
            this.bbiPasswordsAndForms.Id = 32;
            this.bbiPasswordsAndForms.Name = "bbiPasswordsAndForms";
            this.bbiPasswordsAndForms.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bPasswordPages_Click);
            // 
            // bbiExclude
            // 
            this.bbiExclude.Caption = "Edit Excluded Pages";
            this.bbiExclude.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiExclude.Glyph")));
            this.bbiExclude.Id = 37;
            this.bbiExclude.Name = "bbiExclude";
            this.bbiExclude.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bEditExclude_Click);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Settings";
            this.barSubItem3.Id = 2;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiDefaultProjectSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiScheduler, true)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // cbbiDefaultProjectSettings
            // 
            this.cbbiDefaultProjectSettings.Caption = "Default Project Settings";
            this.cbbiDefaultProjectSettings.Glyph = ((System.Drawing.Image)(resources.GetObject("cbbiDefaultProjectSettings.Glyph")));
            this.cbbiDefaultProjectSettings.Id = 16;
            this.cbbiDefaultProjectSettings.ImageIndex = 4;
            this.cbbiDefaultProjectSettings.Name = "cbbiDefaultProjectSettings";
            this.cbbiDefaultProjectSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bEditMasterProject_Click);
            // 
            // cbbiScheduler
            // 
            this.cbbiScheduler.Caption = "Scheduler";
            this.cbbiScheduler.Glyph = ((System.Drawing.Image)(resources.GetObject("cbbiScheduler.Glyph")));
            this.cbbiScheduler.Id = 17;
            this.cbbiScheduler.Name = "cbbiScheduler";
            this.cbbiScheduler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bScheduler_Click);
            // 
            // cbbiHelp
            // 
            this.cbbiHelp.Caption = "Help";
            this.cbbiHelp.Id = 3;
            this.cbbiHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbbiBuyNow),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCheckForUpdates, true)});
            this.cbbiHelp.Name = "cbbiHelp";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "User Manual";
            this.barButtonItem7.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.Glyph")));
            this.barButtonItem7.Id = 18;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bManual_Click);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "About";
            this.barButtonItem8.Id = 19;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bAbout_Click);
            // 
            // cbbiBuyNow
            // 
            this.cbbiBuyNow.Caption = "Buy Now";
            this.cbbiBuyNow.Glyph = global::ObneNex.Properties.Resources.buynow;
            this.cbbiBuyNow.Id = 33;
            this.cbbiBuyNow.Name = "cbbiBuyNow";
            this.cbbiBuyNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bBuyNow_Click);
            // 
            // bbiCheckForUpdates
            // 
            this.bbiCheckForUpdates.Caption = "Check for Updates";
            this.bbiCheckForUpdates.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiCheckForUpdates.Glyph")));
            this.bbiCheckForUpdates.Id = 46;
            this.bbiCheckForUpdates.Name = "bbiCheckForUpdates";
            this.bbiCheckForUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCheckForUpdates_ItemClick);
            // 
            // bar1
            // 
            this.bar1.BarName = "ButtonBar";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bSave, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bAdvancedProjectSettings, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbExcludedPages),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbPasswords),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bGo, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bStop, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bExport, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbHelp)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "ButtonBar";
            // 
            // bNew
            // 
            this.bNew.Caption = "New";
            this.bNew.Id = 4;
            this.bNew.ImageIndex = 9;
            this.bNew.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bNew.LargeGlyph")));
            this.bNew.LargeImageIndex = 11;
            this.bNew.MinSize = new System.Drawing.Size(48, 0);
            this.bNew.Name = "bNew";
            toolTipTitleItem1.Text = "New Project";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Create a new (blank) Project.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.bNew.SuperTip = superToolTip1;
            this.bNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewProj_Click);
            // 
            // bSave
            // 
            this.bSave.AllowAllUp = true;
            this.bSave.Appearance.Options.UseImage = true;
            this.bSave.Caption = "Save";
            this.bSave.Id = 5;
            this.bSave.ImageIndex = 54;
            this.bSave.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bSave.LargeGlyph")));
            this.bSave.LargeImageIndex = 12;
            this.bSave.MinSize = new System.Drawing.Size(48, 0);
            this.bSave.Name = "bSave";
            toolTipTitleItem2.Text = "Save Project";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Save your current Project settings.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.bSave.SuperTip = superToolTip2;
            this.bSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_Click);
            // 
            // bAdvancedProjectSettings
            // 
            this.bAdvancedProjectSettings.Caption = "Advanced";
            this.bAdvancedProjectSettings.Hint = "Advanced Project Settings";
            this.bAdvancedProjectSettings.Id = 13;
            this.bAdvancedProjectSettings.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bAdvancedProjectSettings.LargeGlyph")));
            this.bAdvancedProjectSettings.LargeImageIndex = 22;
            this.bAdvancedProjectSettings.MinSize = new System.Drawing.Size(48, 0);
            this.bAdvancedProjectSettings.Name = "bAdvancedProjectSettings";
            toolTipTitleItem3.Text = "Advanced Project Settings";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Fine tune how your website is crawled and adjust other detailed options.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.bAdvancedProjectSettings.SuperTip = superToolTip3;
            this.bAdvancedProjectSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bAdvancedProjectSettings_Click);
            // 
            // blbExcludedPages
            // 
            this.blbExcludedPages.Caption = "Excluded Pages";
            this.blbExcludedPages.Id = 40;
            this.blbExcludedPages.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("blbExcludedPages.LargeGlyph")));
            this.blbExcludedPages.MinSize = new System.Drawing.Size(48, 0);
            this.blbExcludedPages.Name = "blbExcludedPages";
            toolTipTitleItem4.Text = "Excluded Pages and Paths";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Exclude files and folders from crawling.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.blbExcludedPages.SuperTip = superToolTip4;
            this.blbExcludedPages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bEditExclude_Click);
            // 
            // blbPasswords
            // 
            this.blbPasswords.Caption = "Passwords";
            this.blbPasswords.Id = 42;
            this.blbPasswords.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("blbPasswords.LargeGlyph")));
            this.blbPasswords.MinSize = new System.Drawing.Size(48, 0);
            this.blbPasswords.Name = "blbPasswords";
            toolTipTitleItem5.Text = "Passwords and Forms";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Configure your website login information and/or form submissions.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.blbPasswords.SuperTip = superToolTip5;
            this.blbPasswords.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bPasswordPages_Click);
            // 
            // bGo
            // 
            this.bGo.Caption = "Go";
            this.bGo.Id = 29;
            this.bGo.ImageIndex = 2;
            this.bGo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bGo.LargeGlyph")));
            this.bGo.LargeImageIndex = 2;
            this.bGo.MinSize = new System.Drawing.Size(48, 0);
            this.bGo.Name = "bGo";
            toolTipTitleItem6.Text = "Go";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Start crawing your website beginning with the Root URL.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.bGo.SuperTip = superToolTip6;
            this.bGo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bGo_ItemClick);
            // 
            // bStop
            // 
            this.bStop.Caption = "Stop";
            this.bStop.Enabled = false;
            this.bStop.Id = 30;
            this.bStop.ImageIndex = 1;
            this.bStop.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bStop.LargeGlyph")));
            this.bStop.LargeImageIndex = 1;
            this.bStop.MinSize = new System.Drawing.Size(48, 0);
            this.bStop.Name = "bStop";
            toolTipTitleItem7.Text = "Stop";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Stop the crawler.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.bStop.SuperTip = superToolTip7;
            this.bStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bStop_Click);
            // 
            // bExport
            // 
            this.bExport.Caption = "Report";
            this.bExport.Id = 31;
            this.bExport.ImageIndex = 8;
            this.bExport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bExport.LargeGlyph")));
            this.bExport.LargeImageIndex = 9;
            this.bExport.MinSize = new System.Drawing.Size(48, 0);
            this.bExport.Name = "bExport";
            this.bExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bExport_Click);
            // 
            // blbHelp
            // 
            this.blbHelp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.blbHelp.Caption = "Help";
            this.blbHelp.Id = 45;
            this.blbHelp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("blbHelp.LargeGlyph")));
            this.blbHelp.MinSize = new System.Drawing.Size(48, 0);
            this.blbHelp.Name = "blbHelp";
            toolTipTitleItem8.Text = "Help";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Open the user manual.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.blbHelp.SuperTip = superToolTip8;
            this.blbHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bManual_Click);
            // 
            // bar3
            // 
            this.bar3.BarName = "FooterBar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.pbRunning),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiClear, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.AllowRename = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "FooterBar";
            // 
            // lStatus
            // 
            this.lStatus.Appearance.Options.UseTextOptions = true;
            this.lStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lStatus.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.lStatus.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lStatus.Id = 11;
            this.lStatus.Name = "lStatus";
            this.lStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lStatus.Width = 32;
            // 
            // pbRunning
            // 
            this.pbRunning.Edit = this.repositoryItemMarqueeProgressBar1;
            this.pbRunning.Enabled = false;
            this.pbRunning.Id = 12;
            this.pbRunning.Name = "pbRunning";
            this.pbRunning.Width = 75;
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.MarqueeAnimationSpeed = 175;
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            this.repositoryItemMarqueeProgressBar1.Stopped = true;
            // 
            // bbiClear
            // 
            this.bbiClear.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bbiClear.Caption = "Clear Results";
            this.bbiClear.Glyph = global::ObneNex.Properties.Resources.Trash;
            this.bbiClear.Id = 10;
            this.bbiClear.ImageIndex = 30;
            this.bbiClear.Name = "bbiClear";
            this.bbiClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bClear_Click);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(768, 83);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 658);
            this.barDockControlBottom.Size = new System.Drawing.Size(768, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 83);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 575);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(768, 83);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 575);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Seven";
            // 
            // QuavitixMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(768, 685);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(750, 650);
            this.Name = "QuavitixMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quavitix InSite";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuavitixMainForm_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.QuavitixMainForm_HelpRequested);
            this.cmProjectMenu.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMainContainer)).EndInit();
            this.scMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scSettingsAndProjects)).EndInit();
            this.scSettingsAndProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbProjectSettings)).EndInit();
            this.gbProjectSettings.ResumeLayout(false);
            this.gbProjectSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbResults)).EndInit();
            this.gbResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Read by Quit_Click and, through the field, by CheckModifiedProject.
		/// </summary>
		public bool Interactive
			{
			get { return interactive; }
			set { interactive = value; }
			}

		#region UI Navigation
		#region Worker Stuff
		/// <summary>
		/// This only disables Stop and posts a status message. Stop is turned off for good, and Go
		/// turned back on, in WorkerFinished.
		/// </summary>
		protected virtual void bStop_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			bStop.Enabled = false;
			Status("Stopping...");
			}

		/// <summary>
		/// Lets Status re-invoke itself with the same text on the UI thread.
		/// </summary>
		delegate void StatusDelegate(String status);

		/// <summary>
		/// Unlike WorkerFinished, this method does not marshal, so it must be called on the UI
		/// thread.
		/// </summary>
		protected virtual void WorkerStarted()
			{
			bNew.Enabled = false;
			bStop.Enabled = true;
			bGo.Enabled = false;
			bGo2.Enabled = false;
			cbbiNew.Enabled = false;
			bExport.Enabled = false;
			cbbiExport.Enabled = false;
			cbbiDelete.Enabled = false;
			bExport.Enabled = false;
			// While a crawl runs, every control that changes or switches projects is disabled.
			// WorkerFinished must re-enable the same set.
			repositoryItemMarqueeProgressBar1.Stopped = false;
			bbiClear.Enabled = false;
			lbProjects.Enabled = false;
			bbiExclude.Enabled = blbExcludedPages.Enabled = false;
			bbiPasswordsAndForms.Enabled = blbPasswords.Enabled = false;
			}

		/// <summary>
		/// Read-only; the version object is passed to the dialogs, the trial form and the update
		/// check.
		/// </summary>
		public QuavitixVersion Version
			{
			get { return version; }
			}

		/// <summary>
		/// Lets WorkerFinished re-invoke itself on the UI thread.
		/// </summary>
		private delegate void WorkerFinishedDelegate();
		public virtual void WorkerFinished()
			{
			// This may be called from the crawler thread, so it re-runs on the UI thread before
			// touching any controls.
			if (this.InvokeRequired)
				{
				// Invoke blocks the calling thread until the UI thread has finished re-enabling
				// the controls.
				this.Invoke(new WorkerFinishedDelegate(this.WorkerFinished));
				return;
				}
			bGo.Enabled = true;
			bGo2.Enabled = true;
			bNew.Enabled = true;
			cbbiNew.Enabled = true;
			bExport.Enabled = true;
			cbbiExport.Enabled = true;
			cbbiDelete.Enabled = true;
			bExport.Enabled = true;
			lbProjects.Enabled = true;
			repositoryItemMarqueeProgressBar1.Stopped = true;
			bbiClear.Enabled = true;
			bStop.Enabled = false;
			bbiExclude.Enabled = blbExcludedPages.Enabled = true;
			bbiPasswordsAndForms.Enabled = blbPasswords.Enabled = true;
			}
		#endregion

		/// <summary>
		/// Creates the project folder if needed, then adds one list entry per file, named without
		/// its extension, so "Site.proj" shows as "Site". The list is sorted ascending, so the file
		/// order on disk does not matter.
		/// </summary>
		protected virtual void LoadProjects()
			{
			if (!Directory.Exists(ProjectDir))
				{
				Directory.CreateDirectory(ProjectDir);
				}

			int projCount = 0;
			// Every file in the folder is listed, whatever its extension.
			DirectoryInfo projDir = new DirectoryInfo(ProjectDir);
			foreach (FileInfo file in projDir.GetFiles())
				{
				this.lbProjects.Items.Add(Path.GetFileNameWithoutExtension(file.Name));
				projCount++;
				// Only the first DEMO_PROJ_LIMIT project files in the folder are listed. With a
				// limit of 2 and five files, three are never shown, and their files are left
				// untouched.
				if (projCount >= DEMO_PROJ_LIMIT)
					{
					break;
					}
				}
			// An empty folder gets a default project written to disk, so the list never starts
			// empty. Delete relies on that.
			if (this.lbProjects.Items.Count > 0)
				{
				// Setting SelectedIndex raises SelectedIndexChanged, which loads the selected
				// project through SelectedProjectChanged.
				this.lbProjects.SelectedIndex = 0;
				}
			else
				{
				// The default project is written to disk before it is selected, so the selection
				// change reads it back from that file like any other project.
				QuavitixProject project = this.GetNewProject();
				project.Name = QuavitixProject.DefaultName;
				project.WriteProject(ProjectDir + PATH_SEPERATOR + QuavitixProject.DefaultName + ProjectExt);
				this.lbProjects.Items.Add(QuavitixProject.DefaultName);
				this.lbProjects.SelectedIndex = 0;
				}
			}

		/// <summary>
		/// Adapts the bar-item click to the EventArgs overload, so the menu item and the toolbar
		/// button share one body.
		/// </summary>
		protected void bEditExclude_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			this.bEditExclude_Click(sender, new System.EventArgs());
			}

		/// <summary>
		/// The URL box is read first so the dialog sees the current root URL. On OK the excluded
		/// list is replaced and the UI refreshed; on Cancel the project is left unchanged.
		/// </summary>
		protected virtual void bEditExclude_Click(object sender, System.EventArgs e)
			{
			ReadUIValues();
			ExcludeURLDialog dlg = new ExcludeURLDialog(this.currentProject, version, this.hasAdvancedExclude);
			if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
				{
				this.currentProject.ExcludedURLs = dlg.URLs;
				UpdateUI();
				}
			}

		/// <summary>
		/// Returns false only when the user picks Cancel. Yes saves and returns true. No returns
		/// true with the changes unsaved. With no project, no changes or a non-interactive form, it
		/// returns true without asking.
		/// </summary>
		protected bool CheckModifiedProject()
			{
			if (currentProject != null && currentProject.Modified)
				{
				if (this.interactive)
					{
					DialogResult result = MessageBox.Show("The current project has unsaved changes. Would you like to save?",
						"Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if (DialogResult.Yes == result)
						{
						// The save goes to the file named after currentProject.Name, not after the
						// selected list entry.
						this.Save_Click(this, new DevExpress.XtraBars.ItemClickEventArgs(null, null));
						}
					else if (DialogResult.Cancel == result)
						{
						// On Cancel the selection moves back to the current project. That raises
						// SelectedIndexChanged again, which returns early because the name
						// matches.
						this.lbProjects.SelectedIndex = lbProjects.Items.IndexOf(currentProject.Name);
						return false;
						}
					}
				}
			return true;
			}

		/// <summary>
		/// A selection of -1, as happens while items are removed, is ignored, so no project load is
		/// attempted.
		/// </summary>
		protected virtual void lbProjects_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			if (lbProjects.SelectedIndex >= 0)
				{
				SelectedProjectChanged();
				}
			}

		/// <summary>
		/// Returns true only when a different project was read from disk. It returns false when the
		/// same project is reselected or the user cancels the save prompt.
		/// </summary>
		protected bool SelectedProjectChanged()
			{
			Cursor.Current = Cursors.WaitCursor;
			// Reselecting the loaded project returns here, so the cursor stays as a wait cursor
			// until something else resets it.
			if (currentProject != null && currentProject.Name == (string)lbProjects.SelectedItem)
				{
				// don't bother reloading the same project
				return false;
				}
			
				// Edits in the URL box are copied into the outgoing project before asking about
				// unsaved changes. Without this, typed but uncommitted text would be lost. After a
				// delete there is no outgoing project.
				if (this.currentProject != null)
					this.ReadUIValues();
				if (!CheckModifiedProject())
					{
					return false;
					}
				// A fresh project object is made and filled from disk, so the previous project's
				// in-memory state is dropped.
				this.currentProject = GetNewProject();
				// The path comes from the selected entry, so choosing "Site" reads ProjectDir +
				// '\\' + "Site" + ProjectExt.
				currentProject.ReadProject(ProjectDir + PATH_SEPERATOR + lbProjects.SelectedItem + ProjectExt);
				this.UpdateUI();
			Cursor.Current = Cursors.Default;
			return true;
			}

		/// <summary>
		/// Base refresh copies only the root URL. Setting tbURL.Text raises TextChanged, which
		/// writes the same value back into currentProject.RootURL.
		/// </summary>
		protected virtual void UpdateUI()
			{
			this.tbURL.Text = this.currentProject.RootURL;
			}

		/// <summary>
		/// Also reached from the Delete key and the context menu, with empty item-click arguments.
		/// </summary>
		private void bDeleteProject_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			// The last remaining project can't be deleted. With one item, the message below is
			// shown instead.
			if (this.lbProjects.SelectedIndex != -1 && this.lbProjects.Items.Count > 1)
				{
				if (MessageBox.Show(this, "Are you sure you want to delete this project?", "Confirm Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
					{
					this.DeleteProject();
					// Calling the handler directly loads the new selection even when setting
					// SelectedIndex to 0 raised no change event. If a load already happened,
					// SelectedProjectChanged returns early on the name match.
					this.lbProjects_SelectedIndexChanged(sender, e);
					}
				}
			else if (this.lbProjects.Items.Count == 1)
				{
				MessageBox.Show(this, "There must be at least one project.", "Cannot Delete", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}

		protected virtual bool DeleteProject()
			{
			// currentProject is cleared first so the reselect below loads the new selection
			// without asking to save the deleted project.
			this.currentProject = null;
			// The file is removed before the list entry, using the entry still selected to build
			// its path.
			File.Delete(ProjectDir + PATH_SEPERATOR + this.lbProjects.Items[this.lbProjects.SelectedIndex] + ProjectExt);
			this.lbProjects.Items.RemoveAt(this.lbProjects.SelectedIndex);
			// After a delete the selection always falls back to index 0. This relies on at least
			// one item remaining, which the caller ensures.
			this.lbProjects.SelectedIndex = 0;
			return true;
			}

		/// <summary>
		/// The selection is checked before the dialog, so with nothing selected the dialog is never
		/// shown.
		/// </summary>
		private void bRename_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			RenameDialog dlg = new RenameDialog();
			if (this.lbProjects.SelectedIndex != -1 && dlg.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
				{
				// The project is saved under its old name before the file is moved, so unsaved
				// edits carry over to the new name.
				this.Save_Click(sender, e);
				this.RenameProject(dlg.NewName);
				}
			}

		/// <summary>
		/// Moves the file, then swaps the old entry for the new one and selects it. currentProject
		/// still holds the old name, so when the selection change reaches SelectedProjectChanged it
		/// reloads the project from the renamed file.
		/// </summary>
		protected virtual bool RenameProject(string newName)
			{
			// ProjExists shows its own message box when the name is taken, so callers only need to
			// return.
			if (this.ProjExists(newName))
				{
				return false;
				}
			string old_file = ProjectDir + PATH_SEPERATOR + this.lbProjects.Items[this.lbProjects.SelectedIndex] + ProjectExt;
            File.Move(old_file, ProjectDir + PATH_SEPERATOR + newName + ProjectExt);
			this.lbProjects.Items.RemoveAt(this.lbProjects.SelectedIndex);
			this.lbProjects.Items.Add(newName);
			this.lbProjects.SelectedItem = newName;
			return true;
			}

		/// <summary>
		/// Steps run in a fixed order: read the URL box, check the trial cap, check unsaved
		/// changes, show the dialog, check for a duplicate name, write the file, then select the
		/// entry.
		/// </summary>
		protected void NewProj_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			this.ReadUIValues();
			// The trial cap is checked before any dialog is shown. With 2 projects listed, no new
			// one can be created.
			if (lbProjects.Items.Count >= DEMO_PROJ_LIMIT)
				{
				TrialLimitationForm dlg = new TrialLimitationForm(version,
					"Sorry, this trial copy of " + version.ProductName() + " is limited to " + DEMO_PROJ_LIMIT + " projects. You can purchase the full version by clicking the \"Buy Now\" button below, and create as many projects as you need!");
				dlg.ShowDialog();
				return;
				}
			// Returns only if the user cancels the save prompt. Yes and No both go on to the
			// dialog.
			if (this.currentProject.Modified && !this.CheckModifiedProject())
				{
				return;
				}
			NewProject newProjectDialog = GetNewProjectDialog();
			if (System.Windows.Forms.DialogResult.OK == newProjectDialog.ShowDialog())
				{
				// A duplicate name stops the creation after the dialog closes. ProjExists has
				// already told the user.
				if (this.ProjExists(newProjectDialog.Project.Name))
					{
					return;
					}
				// The new project becomes current before its entry is selected, so the
				// SelectedIndexChanged raised below matches its name and does not reload it from
				// disk.
				this.currentProject = newProjectDialog.Project;
				lbProjects.Items.Add(currentProject.Name);
				this.lbProjects.SortOrder = System.Windows.Forms.SortOrder.Ascending;
				currentProject.WriteProject(ProjectDir + PATH_SEPERATOR + currentProject.Name + ProjectExt);
				// The index is looked up after adding because the list is sorted ascending, so the
				// new item may not be last.
				lbProjects.SelectedIndex = lbProjects.Items.IndexOf(currentProject.Name);
				UpdateUI();
				}
			}

		/// <summary>
		/// Factory for the New Project dialog, seeded with a fresh project from GetNewProject.
		/// </summary>
		protected virtual NewProject GetNewProjectDialog()
			{
			return new NewProject(this.GetNewProject());
			}

		/// <summary>
		/// Shows its own message box when a match is found and returns true. Callers only abandon
		/// the operation.
		/// </summary>
		protected bool ProjExists(string name)
			{
			// Matching ignores case, so "Site" and "site" count as the same project, as they would
			// for file names on Windows.
			name = name.ToLower();
			foreach (string currName in lbProjects.Items)
				{
				if (currName.ToLower() == name)
					{
					MessageBox.Show(this, "A project with this name already exists. Please try again with a different name.", "Project Exists", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return true;
					}
				}
			return false;
			}

		/// <summary>
		/// Returns a snapshot of the list entries in display order. Later changes to the list do
		/// not affect the array.
		/// </summary>
		protected string[] CopyProjects()
			{
			string[] projects = new string[lbProjects.Items.Count];
			for (int i = 0; i < projects.Length; i++)
				{
				projects[i] = lbProjects.Items[i].ToString();
				}
			return projects;
			}

		protected void RaiseErrorBox(string text, string caption)
			{
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

		/// <summary>
		/// Always overwrites the project's file, and is also called from the save prompt and before
		/// a rename with empty item-click arguments.
		/// </summary>
		protected virtual void Save_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			this.ReadUIValues();
			currentProject.WriteProject(ProjectDir + PATH_SEPERATOR + currentProject.Name + ProjectExt);
			}

		/// <summary>
		/// Writes the current settings to a new file under the chosen name, leaving the original
		/// file as last saved. Selecting the new entry then switches to the copy through
		/// SelectedProjectChanged, which reads it back from the new file.
		/// </summary>
		protected virtual void SaveAs_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			this.ReadUIValues();
			RenameDialog dlg = new RenameDialog("Project Save As");
			if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
				{
				if (ProjExists(dlg.NewName))
					{
					return;
					}
				currentProject.WriteProject(ProjectDir + PATH_SEPERATOR + dlg.NewName + ProjectExt);
				this.lbProjects.Items.Add(dlg.NewName);
				this.lbProjects.SelectedItem = dlg.NewName;
				}
			}

		/// <summary>
		/// The URL box is read before the check so that typed text counts as part of the project
		/// being asked about.
		/// </summary>
		protected virtual void Quit_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			this.ReadUIValues();
			// Non-interactive runs skip the unsaved-changes prompt and exit directly.
			if (this.Interactive && !CheckModifiedProject())
				{
				return;
				}
			// From the menu, Closing is raised again and must then let the form close; from the
			// close button, Form1_Closing lets its own close go on. Either way FormClosed follows and
			// saves the window's place.
			exiting = true;
			this.Close();
			}

		/// <summary>
		/// Doubling '&amp;' keeps the text literal, so a status of "A&amp;B" is shown as A&amp;B.
		/// </summary>
		public virtual void Status(String status)
			{
			// Crawler threads may call this method, so the update is sent to the UI thread.
			if (this.InvokeRequired)
				{
				this.Invoke(new StatusDelegate(this.Status), new object[] { status });
				return;
				}
			// Doubling '&' stops the bar caption from reading it as a mnemonic marker. DoEvents
			// repaints the status during long UI-thread work.
			this.lStatus.Caption = (status.Replace("&", "&&"));
			System.Windows.Forms.Application.DoEvents();
			}

		/// <summary>
		/// Adapts the bar-item click to the EventArgs overload, so the toolbar button and the menu
		/// item share one body.
		/// </summary>
		protected virtual void bPasswordPages_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			this.bPasswordPages_Click(sender, new System.EventArgs());
			}

		/// <summary>
		/// The dialog is shown with this form as owner. On OK both the password list and the cookie
		/// setting are replaced together; Cancel changes neither.
		/// </summary>
		protected virtual void bPasswordPages_Click(object sender, System.EventArgs e)
			{
			ReadUIValues();
			PasswordPageDialog dlg = new PasswordPageDialog(this.currentProject, version);
			if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog(this))
				{
				this.currentProject.Passwords = dlg.Passwords;
				this.currentProject.UseCookieCatcher = dlg.UseCookieCatcher;
				this.UpdateUI();
				}
			}

		/// <summary>
		/// Trims the text, unlike tbURL_TextChanged, which stores it as typed. "  site  " is stored
		/// as "site" once this runs.
		/// </summary>
		protected virtual void ReadUIValues()
			{
			this.currentProject.RootURL = this.tbURL.Text.Trim();
			}

		#region App Exit Stuff
		/// <summary>
		/// Set only by Quit_Click once quitting has passed the unsaved-changes check; Form1_Closing
		/// reads it.
		/// </summary>
		private bool exiting;
		/// <summary>
		/// Trace from the close button: exiting is false, so Quit_Click runs. If the user cancels,
		/// exiting stays false and e.Cancel stays true. Otherwise exiting becomes true, the nested
		/// Close passes straight through this handler, and the last line sets e.Cancel to false.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
			{
			if (exiting)
				return;
			// Stop the form from closing instantly
			e.Cancel = true;
			this.Quit_Click(sender, new DevExpress.XtraBars.ItemClickEventArgs(null, null));
			e.Cancel = !exiting;
			}
		#endregion

		/// <summary>
		/// Enter asks before crawling. The URL box is read first so the crawl starts from the
		/// trimmed text now shown.
		/// </summary>
		protected void tbURL_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
			if(e.KeyCode == Keys.Return)
				{
				if(DialogResult.Yes == MessageBox.Show("Do you want to crawl this site now?", "Site Crawl",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
					{
					ReadUIValues();
					bGo_Click(sender, e);
					}
				}
			}

		/// <summary>
		/// Delete goes through the same confirmation and last-project check as the menu item.
		/// </summary>
		protected void lbProjects_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
			if(e.KeyCode == Keys.Delete)
				{
				bDeleteProject_Click(sender, new DevExpress.XtraBars.ItemClickEventArgs(null, null));
				}
			}

		/// <summary>
		/// Any exception while launching the browser is caught and replaced by a message box, so
		/// the click never fails.
		/// </summary>
		private void bBuyNow_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			try
				{
				URLStarter.RunURL(this.BuyNowLink);
				}
			catch
				{
				MessageBox.Show("Unable to start the default browser. Please visit http://www.vendor.example", "Unable to Launch Browser", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

		protected virtual void bAdvancedProjectSettings_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			throw new Exception("Method not implemented.");
			}

		/// <summary>
		/// Double-clicking a project calls the same handler as the Advanced button and menu item.
		/// </summary>
		private void lbProjects_DoubleClick(object sender, System.EventArgs e)
			{
			this.bAdvancedProjectSettings_Click(sender, new DevExpress.XtraBars.ItemClickEventArgs(null, null));
			}

		protected virtual void bScheduler_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			throw new Exception("Method not implemented.");
			}
		/// <summary>
		/// Controls only the Project menu entry; the Advanced toolbar button keeps its own
		/// visibility.
		/// </summary>
		protected bool ShowAdvancedProjectSettings
			{
			get { return cbbiAdvancedProjectSettings.Visibility == DevExpress.XtraBars.BarItemVisibility.Always; }
			set
				{
				if(value)
					cbbiAdvancedProjectSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				else
					cbbiAdvancedProjectSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

				}
			}

		/// <summary>
		/// Flow: pick one or more files, then choose overwrite (the default button is No), then
		/// copy each file into ProjectDir until the trial cap is reached. Cancel on the overwrite
		/// question imports nothing.
		/// </summary>
		private void bImportProjects_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			if( DialogResult.OK == ofdImportProjects.ShowDialog())
				{
				bool overwrite = false;
				DialogResult result = MessageBox.Show("Would you like to overwrite existing projects when importing projects with the same name?",
					"Overwrite", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if(DialogResult.Cancel == result)
					return;
				if(DialogResult.Yes == result)
					overwrite = true;
				int imported = 0;
				foreach (string name in ofdImportProjects.FileNames)
					{
					// The cap is checked before each file, so importing stops partway once the
					// list reaches DEMO_PROJ_LIMIT. Files already written stay imported and are
					// counted.
					if(lbProjects.Items.Count >= DEMO_PROJ_LIMIT)
						{
						TrialLimitationForm dlg = new TrialLimitationForm(version, "This trial version is limited to " + DEMO_PROJ_LIMIT + " Projects. Please delete some existing Projects before importing. To remove this limitation today click the \"Buy Now\" below.");
						dlg.ShowDialog();
						break;
						}
					//copy the project under a different name
					QuavitixProject proj = this.GetNewProject();
					// Each file is read into a project object and written out again with
					// WriteProject, not copied byte for byte.
					proj.ReadProject(name);
					string projName = Path.GetFileName(name);
					// Splitting on '.' handles names like "site.com.proj.bak": with more than two
					// parts, the second-to-last part is dropped and the rest rejoined, giving
					// "site.com.bak". A name with two parts or fewer, such as "site.proj", is kept
					// whole, extension included.
					string[] projNameSplit = projName.Split('.');
					if(projNameSplit.Length > 2)
						{
						//remove the .proj from the name if there is one
						projName = string.Empty;
						for(int i = 0; i < projNameSplit.Length; i++)
							{
							if(i != projNameSplit.Length - 2)
								{
								projName += projNameSplit[i];
								if(i != projNameSplit.Length - 1)
									projName += ".";
								}
							}
						}
					// The target keeps the file name worked out above, so the list entry uses that
					// name without its last extension.
					string newLocation = Path.Combine(ProjectDir, projName);
					//check if the file exists
					if(! File.Exists(newLocation) || overwrite)
						{
						// The existence check must come before WriteProject, otherwise an
						// overwritten project would be added to the list a second time.
						if(! File.Exists(newLocation))
							lbProjects.Items.Add(Path.GetFileNameWithoutExtension(newLocation));
						proj.WriteProject(newLocation);
						imported ++;
						}
					}
				// The count includes overwritten files but not skipped ones.
				MessageBox.Show(string.Format("{0} Project(s) imported successfully.", imported), "Import Complete",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				UpdateUI();
				}
			}
		/// <summary>
		/// Derived forms must override this. The base getter always throws.
		/// </summary>
		virtual protected string ProjectDir
			{
			get {throw new MissingMethodException(); }
			}
		/// <summary>
		/// Every project path in this form ends with this extension.
		/// </summary>
		virtual protected string ProjectExt
			{
			get {return ".proj";}
			}
		/// <summary>
		/// Inserted between the project name and the extension on export, so "Site" becomes "Site"
		/// + suffix + ".proj".
		/// </summary>
		virtual protected string ProjectExportSuffix
			{
			get {return "";}
			}

		/// <summary>
		/// The dialog gets all listed names, returns the subset to export and a target folder, and
		/// each chosen project file is copied there.
		/// </summary>
		private void bExportProjects_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			//get the projects as a string
			string[] projects = new string[lbProjects.Items.Count];
			for (int i = 0; i < projects.Length; i++)
				{
				projects[i] = (string)lbProjects.Items[i];
				}
			ProjectExport dlg = new ProjectExport(projects);
			if (DialogResult.OK == dlg.ShowDialog())
				{
				bool overwrite = false;
				DialogResult result = MessageBox.Show("Would you like to overwrite existing files when exporting projects with the same name?",
					"Overwrite", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if(DialogResult.Cancel == result)
					return;
				if(DialogResult.Yes == result)
					overwrite = true;

				int exported = 0;
				foreach (string project in dlg.ProjectsToExport)
					{
					//create path for exported file
					string path = Path.Combine(dlg.ExportFolder, project + this.ProjectExportSuffix + this.ProjectExt);
					//check if path already exists
					bool freeToWrite = true;
					// An existing target is only replaced when the user chose overwrite. Otherwise
					// it is skipped and not counted.
					if (File.Exists(path))
						{
						freeToWrite = overwrite;//select if overwrite
						}
					//write project to disk
					if(freeToWrite)
						{
						// An existing target reaches this call only when overwrite is true, so the
						// overwrite flag always matches the user's choice.
						File.Copy(Path.Combine(ProjectDir, project + ProjectExt), path, overwrite);
						exported++;
						}
					}
				MessageBox.Show(string.Format("{0} Project(s) exported successfully.", exported), "Export Complete",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}

		/// <summary>
		/// Turns the toolbar click into the EventArgs form also used by bGo2 and the Enter key in
		/// tbURL.
		/// </summary>
		private void bGo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			this.bGo_Click(sender,new System.EventArgs());
			}

		/// <summary>
		/// The context-menu entries below forward to the matching bar-item handlers with empty
		/// item-click arguments.
		/// </summary>
		private void miNewProject_Click(object sender, System.EventArgs e)
			{
			this.NewProj_Click(sender, new DevExpress.XtraBars.ItemClickEventArgs(null, null));
			}

		private void miRename_Click(object sender, System.EventArgs e)
			{
			this.bRename_Click(sender, new DevExpress.XtraBars.ItemClickEventArgs(null, null));
			}

		private void miDeleteProject_Click(object sender, System.EventArgs e)
			{
			this.bDeleteProject_Click(sender, new DevExpress.XtraBars.ItemClickEventArgs(null, null));
			}

		/// <summary>
		/// Passes the form's version to the update check.
		/// </summary>
		private void bbiCheckForUpdates_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			About.CheckForUpdates(Version);
			}
		/// <summary>
		/// Examples: a saved "Maximized" state moves the window to the saved location and maximizes
		/// it. A state string that cannot be parsed makes Enum.Parse throw, which is caught, so the
		/// window stays Normal and is placed using the saved bounds when they fit.
		/// </summary>
		private void RestoreWindow()
			{
			Size size = new Size(Properties.Settings.Default.WindowWidth, Properties.Settings.Default.WindowHeight);
			Point loc = new Point(Properties.Settings.Default.WindowLocationX, Properties.Settings.Default.WindowLocationY);
			System.Windows.Forms.FormWindowState state = System.Windows.Forms.FormWindowState.Normal;
			try
				{
				// Parsing ignores case, so "maximized" and "Maximized" both give Maximized.
				state = (System.Windows.Forms.FormWindowState)Enum.Parse(typeof(System.Windows.Forms.FormWindowState),
					Properties.Settings.Default.WindowState, true);
				}
			catch{}
			// A saved Minimized state is restored as Normal, so the window never opens minimized.
			if(System.Windows.Forms.FormWindowState.Normal == state || System.Windows.Forms.FormWindowState.Minimized == state)
				{
				//set to normal
				this.WindowState = System.Windows.Forms.FormWindowState.Normal;
				// The saved bounds are used only when they fit fully inside one screen's working
				// area. Otherwise the window is centred.
				if(IsValidWindowLocation(loc, size))
					{
					//set manual start position
					this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
					Location = loc;
					Size = size;
					}
				else
					{
					//set start position to screen center
					this.StartPosition = FormStartPosition.CenterScreen;
					}
				}
			else if(System.Windows.Forms.FormWindowState.Maximized == state)
				{
				// Location is set before maximizing so the window maximizes on the monitor it was
				// last on.
				Location = loc;
				WindowState = state;
				}
			else
				{
				this.WindowState = System.Windows.Forms.FormWindowState.Normal;
				//set start position to screen center
				this.StartPosition = FormStartPosition.CenterScreen;
				}
			}
		/// <summary>
		/// When the form closes maximized, the stored width, height and location are the maximized
		/// ones. RestoreWindow uses only the location in that case.
		/// </summary>
		private void SaveWindowInfo()
			{
			Properties.Settings.Default.WindowWidth = Width;
			Properties.Settings.Default.WindowHeight = Height;
			Properties.Settings.Default.WindowLocationX = Location.X;
			Properties.Settings.Default.WindowLocationY = Location.Y;
			Properties.Settings.Default.WindowState = WindowState.ToString();
			//save
			Properties.Settings.Default.Save();
			}
		/// <summary>
		/// Example: a working area from (0,0) to (1920,1040), location (100,100) and size 768x685
		/// give a right edge of 868 and a bottom edge of 785. Both fit, so the result is true.
		/// </summary>
		private static bool IsValidWindowLocation(Point coordinate, Size size)
			{
			// Zero or negative coordinates are always rejected, including windows placed on
			// monitors left of or above the primary one.
			if(coordinate.X <= 0 || coordinate.Y <= 0)
				{
				return false;
				}
			foreach (Screen screen in Screen.AllScreens)
				{
				if (screen.WorkingArea.Left <= coordinate.X &&
					screen.WorkingArea.Right >= (coordinate.X + size.Width) &&
					screen.WorkingArea.Top <= coordinate.Y &&
					screen.WorkingArea.Bottom >= (coordinate.Y + size.Height))
					{
					return true;
					}
				}
			return false;
			}

		/// <summary>
		/// Runs after every accepted close, whether it began from the menu or the close button.
		/// </summary>
		private void QuavitixMainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
			{
			SaveWindowInfo();
			}

		private void tbURL_TextChanged(object sender, System.EventArgs e)
			{
			// Every keystroke updates currentProject, so a project must be loaded before the box
			// is edited.
			this.currentProject.RootURL = this.tbURL.Text;
			}

		#endregion
		/// <summary>
		/// The help handler reads this property, so the base getter's exception surfaces when F1 is
		/// pressed.
		/// </summary>
		virtual protected string HelpFile
			{
			get { throw new Exception("Help File property is not set."); }
			}

		/// <summary>
		/// The topic is built from the active window's title. Example: "Advanced Project Settings
		/// Trial" loses " Trial", then every non-alphanumeric character, giving
		/// "AdvancedProjectSettings.htm".
		/// </summary>
		private void QuavitixMainForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
			{
			hlpevent.Handled = true;
			if(ActiveForm != null)
				{
				string helpTopic = ActiveForm.Text;
				//remove Trial 
				helpTopic = helpTopic.StartsWith("History Browser") ? "History Browser" : helpTopic;
				helpTopic = helpTopic.EndsWith("Scheduled Tasks") ? "Scheduled Tasks" : helpTopic;
				helpTopic = helpTopic.EndsWith(" Trial") ? helpTopic.Substring(0, helpTopic.Length - " Trial".Length) : helpTopic;
				helpTopic = System.Text.RegularExpressions.Regex.Replace(helpTopic, @"[^A-Za-z0-9]", string.Empty) + ".htm";
				System.Console.WriteLine(helpTopic);
				System.Windows.Forms.Help.ShowHelp(ActiveForm, this.HelpFile, System.Windows.Forms.HelpNavigator.Topic, helpTopic);
				}
			}
		}
	}
