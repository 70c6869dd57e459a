/*
 * Builds a scheduled task that reruns this executable with command-line arguments naming the
 * project, its report options and, optionally, an email recipient. The constructor fills the
 * report control from the project, and the mail fields from the config file and the saved email
 * template. bOK_Click validates, assembles the arguments, creates the task and writes the mail
 * settings and wording back to those same stores. Task stays null until OK succeeds, so callers
 * should read it only after an OK result.
 */
using System;
using System.Windows.Forms;
using Quavitix.Lib;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;
using TaskScheduler;

namespace ObneNex
{
	/// <summary>
	/// Schedules a rank check of a project: when it starts and repeats, the report it writes and
	/// whom it emails. OK is refused while the report options don't validate; otherwise the mail
	/// settings and the email's wording are saved and Task holds the new task.
	/// </summary>
	public class NewTaskDialog : System.Windows.Forms.Form
		{
		private System.Windows.Forms.Label lStart;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.Label lRepeat;
		private System.Windows.Forms.ComboBox cbRepeat;
		private SERPSpyControls.SERPSpyReportCtl reportCtl;
		private System.Windows.Forms.GroupBox gbEmail;
		private System.Windows.Forms.Label lEmail;
		private System.Windows.Forms.TextBox tbEmail;
		private System.Windows.Forms.CheckBox cbChanges;
		private System.Windows.Forms.Label lServer;
		private System.Windows.Forms.TextBox tbServer;
		private System.Windows.Forms.Label lSender;
		private System.Windows.Forms.TextBox tbSender;
		private System.Windows.Forms.Label lUsername;
		private System.Windows.Forms.TextBox tbUsername;
		private System.Windows.Forms.Label lPassword;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.CheckBox cbSSL;
		private System.Windows.Forms.Label lSubject;
		private System.Windows.Forms.TextBox tbSubject;
		private System.Windows.Forms.Label lBody;
		private System.Windows.Forms.TextBox tbBody;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;

		private SERPSpyProject project;
		/// <summary>
		/// Loaded from and saved to Globals.CONFIG_FILENAME, so mail settings entered here replace
		/// the ones saved in that file.
		/// </summary>
		private SERPSpyConfig config = new SERPSpyConfig();
		private SERPSpyCustomEmail email;
		private ScheduledTask task;

		public NewTaskDialog(SERPSpyProject project, QuavitixVersion version)
			{
			InitializeComponent();
			this.project = project;
			this.dtpStart.Value = DateTime.Now;
			this.cbRepeat.SelectedIndex = 0;
			this.reportCtl.SearchEngines = SearchEngineTemplate.GetNames();
			this.reportCtl.Keywords = project.Keywords;
			this.reportCtl.ReportOptions = project.ReportOptions;
			// Options without keywords stand for all of them.
			if (project.ReportOptions.Keywords.Length == 0)
				this.reportCtl.CheckedKeywords = project.Keywords;
			config.LoadSettings(Globals.CONFIG_FILENAME);
			this.tbServer.Text = config.EmailServer;
			this.tbSender.Text = config.EmailSender;
			this.tbUsername.Text = config.EmailUsername;
			this.tbPassword.Text = config.EmailPassword;
			this.cbSSL.Checked = config.SecurityMode == CustomEmail.MailSecurityMode.SSL;
			email = new SERPSpyCustomEmail(version);
			email.Load();
			this.tbSubject.Text = email.Subject;
			this.tbBody.Text = email.Body;
			}

		public ScheduledTask Task
			{
			get { return task; }
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lStart = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lRepeat = new System.Windows.Forms.Label();
            this.cbRepeat = new System.Windows.Forms.ComboBox();
            this.reportCtl = new SERPSpyControls.SERPSpyReportCtl();
            this.gbEmail = new System.Windows.Forms.GroupBox();
            this.lEmail = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.cbChanges = new System.Windows.Forms.CheckBox();
            this.lServer = new System.Windows.Forms.Label();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.lSender = new System.Windows.Forms.Label();
            this.tbSender = new System.Windows.Forms.TextBox();
            this.lUsername = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.lPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.cbSSL = new System.Windows.Forms.CheckBox();
            this.lSubject = new System.Windows.Forms.Label();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.lBody = new System.Windows.Forms.Label();
            this.tbBody = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.gbEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // lStart
            // 
            this.lStart.Location = new System.Drawing.Point(12, 15);
            this.lStart.Name = "lStart";
            this.lStart.Size = new System.Drawing.Size(45, 20);
            this.lStart.TabIndex = 0;
            this.lStart.Text = "Start:";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(60, 12);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ShowUpDown = true;
            this.dtpStart.Size = new System.Drawing.Size(150, 20);
            this.dtpStart.TabIndex = 1;
            // 
            // lRepeat
            // 
            this.lRepeat.Location = new System.Drawing.Point(230, 15);
            this.lRepeat.Name = "lRepeat";
            this.lRepeat.Size = new System.Drawing.Size(50, 20);
            this.lRepeat.TabIndex = 2;
            this.lRepeat.Text = "Repeat:";
            // 
            // cbRepeat
            // 
            this.cbRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRepeat.Items.AddRange(new object[] {
            "Daily",
            "Weekly"});
            this.cbRepeat.Location = new System.Drawing.Point(285, 12);
            this.cbRepeat.Name = "cbRepeat";
            this.cbRepeat.Size = new System.Drawing.Size(100, 21);
            this.cbRepeat.TabIndex = 3;
            // 
            // reportCtl
            // 
            this.reportCtl.Location = new System.Drawing.Point(12, 45);
            this.reportCtl.Name = "reportCtl";
            this.reportCtl.Size = new System.Drawing.Size(489, 289);
            this.reportCtl.TabIndex = 4;
            // 
            // gbEmail
            // 
            this.gbEmail.Controls.Add(this.lEmail);
            this.gbEmail.Controls.Add(this.tbEmail);
            this.gbEmail.Controls.Add(this.cbChanges);
            this.gbEmail.Controls.Add(this.lServer);
            this.gbEmail.Controls.Add(this.tbServer);
            this.gbEmail.Controls.Add(this.lSender);
            this.gbEmail.Controls.Add(this.tbSender);
            this.gbEmail.Controls.Add(this.lUsername);
            this.gbEmail.Controls.Add(this.tbUsername);
            this.gbEmail.Controls.Add(this.lPassword);
            this.gbEmail.Controls.Add(this.tbPassword);
            this.gbEmail.Controls.Add(this.cbSSL);
            this.gbEmail.Controls.Add(this.lSubject);
            this.gbEmail.Controls.Add(this.tbSubject);
            this.gbEmail.Controls.Add(this.lBody);
            this.gbEmail.Controls.Add(this.tbBody);
            this.gbEmail.Location = new System.Drawing.Point(510, 45);
            this.gbEmail.Name = "gbEmail";
            this.gbEmail.Size = new System.Drawing.Size(278, 330);
            this.gbEmail.TabIndex = 5;
            this.gbEmail.TabStop = false;
            this.gbEmail.Text = "Email";
            // 
            // lEmail
            // 
            this.lEmail.Location = new System.Drawing.Point(8, 22);
            this.lEmail.Name = "lEmail";
            this.lEmail.Size = new System.Drawing.Size(80, 20);
            this.lEmail.TabIndex = 0;
            this.lEmail.Text = "Send To:";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(90, 19);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(178, 20);
            this.tbEmail.TabIndex = 1;
            // 
            // cbChanges
            // 
            this.cbChanges.Location = new System.Drawing.Point(90, 43);
            this.cbChanges.Name = "cbChanges";
            this.cbChanges.Size = new System.Drawing.Size(178, 24);
            this.cbChanges.TabIndex = 2;
            this.cbChanges.Text = "Only when ranks change";
            // 
            // lServer
            // 
            this.lServer.Location = new System.Drawing.Point(8, 75);
            this.lServer.Name = "lServer";
            this.lServer.Size = new System.Drawing.Size(80, 20);
            this.lServer.TabIndex = 3;
            this.lServer.Text = "Server:";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(90, 72);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(178, 20);
            this.tbServer.TabIndex = 4;
            // 
            // lSender
            // 
            this.lSender.Location = new System.Drawing.Point(8, 101);
            this.lSender.Name = "lSender";
            this.lSender.Size = new System.Drawing.Size(80, 20);
            this.lSender.TabIndex = 5;
            this.lSender.Text = "Sender:";
            // 
            // tbSender
            // 
            this.tbSender.Location = new System.Drawing.Point(90, 98);
            this.tbSender.Name = "tbSender";
            this.tbSender.Size = new System.Drawing.Size(178, 20);
            this.tbSender.TabIndex = 6;
            // 
            // lUsername
            // 
            this.lUsername.Location = new System.Drawing.Point(8, 127);
            this.lUsername.Name = "lUsername";
            this.lUsername.Size = new System.Drawing.Size(80, 20);
            this.lUsername.TabIndex = 7;
            this.lUsername.Text = "User Name:";
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(90, 124);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(178, 20);
            this.tbUsername.TabIndex = 8;
            // 
            // lPassword
            // 
            this.lPassword.Location = new System.Drawing.Point(8, 153);
            this.lPassword.Name = "lPassword";
            this.lPassword.Size = new System.Drawing.Size(80, 20);
            this.lPassword.TabIndex = 9;
            this.lPassword.Text = "Password:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(90, 150);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(178, 20);
            this.tbPassword.TabIndex = 10;
            // 
            // cbSSL
            // 
            this.cbSSL.Location = new System.Drawing.Point(90, 174);
            this.cbSSL.Name = "cbSSL";
            this.cbSSL.Size = new System.Drawing.Size(178, 24);
            this.cbSSL.TabIndex = 11;
            this.cbSSL.Text = "Use SSL";
            // 
            // lSubject
            // 
            this.lSubject.Location = new System.Drawing.Point(8, 205);
            this.lSubject.Name = "lSubject";
            this.lSubject.Size = new System.Drawing.Size(80, 20);
            this.lSubject.TabIndex = 12;
            this.lSubject.Text = "Subject:";
            // 
            // tbSubject
            // 
            this.tbSubject.Location = new System.Drawing.Point(90, 202);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(178, 20);
            this.tbSubject.TabIndex = 13;
            // 
            // lBody
            // 
            this.lBody.Location = new System.Drawing.Point(8, 231);
            this.lBody.Name = "lBody";
            this.lBody.Size = new System.Drawing.Size(80, 20);
            this.lBody.TabIndex = 14;
            this.lBody.Text = "Body:";
            // 
            // tbBody
            // 
            this.tbBody.AcceptsReturn = true;
            this.tbBody.Location = new System.Drawing.Point(90, 228);
            this.tbBody.Multiline = true;
            this.tbBody.Name = "tbBody";
            this.tbBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbBody.Size = new System.Drawing.Size(178, 92);
            this.tbBody.TabIndex = 15;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(632, 385);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(713, 385);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 7;
            this.bCancel.Text = "Cancel";
            // 
            // NewTaskDialog
            // 
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(800, 420);
            this.Controls.Add(this.lStart);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lRepeat);
            this.Controls.Add(this.cbRepeat);
            this.Controls.Add(this.reportCtl);
            this.Controls.Add(this.gbEmail);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTaskDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Task";
            this.gbEmail.ResumeLayout(false);
            this.gbEmail.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void bOK_Click(object sender, System.EventArgs e)
			{
			if (!this.reportCtl.ValidateInput())
				{
				return;
				}
			// The project argument is wrapped in quotes so that a name with spaces stays one
			// argument; for example, a project named My Site yields Globals.CL_PROJECT followed by
			// My Site inside one pair of quotes, then the report options.
			string arguments = "\"" + Globals.CL_PROJECT + project.Name + "\" " + this.reportCtl.ReportOptions.ToCommandLineString(project.Keywords.Length);
			if (this.tbEmail.Text.Trim().Length > 0)
				{
				// The recipient is trimmed and quoted the same way; the changes-only flag is added
				// only when there is a recipient, so checking it without an address has no effect.
				arguments += " \"" + Globals.CL_EMAIL + this.tbEmail.Text.Trim() + "\"" + (this.cbChanges.Checked ? " " + Globals.CL_CHECKCHANGES : "");
				}
			task = new ScheduledTask();
			task.Name = "Rank Reporter - " + project.Name;
			task.Start = this.dtpStart.Value;
			// The list holds the repeats in the enum's order.
			task.Repeat = (TaskRepeat)this.cbRepeat.SelectedIndex;
			// The task runs this same executable with the arguments built above.
			task.Program = Application.ExecutablePath;
			task.Arguments = arguments;
			// Mail settings, subject and body are saved only here, after validation, so Cancel or
			// a failed check leaves the stored ones as they were; they are saved even when no
			// recipient is given.
			config.EmailServer = this.tbServer.Text;
			config.EmailSender = this.tbSender.Text;
			config.EmailUsername = this.tbUsername.Text;
			config.EmailPassword = this.tbPassword.Text;
			config.SecurityMode = this.cbSSL.Checked ? CustomEmail.MailSecurityMode.SSL : CustomEmail.MailSecurityMode.None;
			config.SaveSettings(Globals.CONFIG_FILENAME);
			email.Subject = this.tbSubject.Text;
			email.Body = this.tbBody.Text;
			email.Save();
			// OK has no DialogResult in the designer, so this line closes the dialog, and it runs
			// only after the task is built.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
	}
