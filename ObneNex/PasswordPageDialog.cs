/*
 * Shows a project's protected pages in a list, adds entries built from the page, method, user and
 * password fields, and deletes the selected one. The caller reads the edited list and the Cookie
 * Catcher checkbox after the dialog closes. Add is the accept button, so Enter adds an entry
 * instead of pressing OK. OK and Cancel close the dialog through their DialogResult.
 */
using System;
using System.Windows.Forms;
using Quavitix.Lib;
using BrivaVio;

namespace ObneNex
{
	/// <summary>
	/// Edits the project's password protected pages and forms, and whether the Cookie Catcher is
	/// used. The credentials of a page are kept as "user:password".
	/// </summary>
	public class PasswordPageDialog : System.Windows.Forms.Form
		{
		private BriraBex.ProctedPageListView lvPasswords;
		private System.Windows.Forms.Button bDelete;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbURL;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbMode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbUser;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.CheckBox cbCookieCatcher;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;

		public PasswordPageDialog(QuavitixProject project, QuavitixVersion version)
			{
			InitializeComponent();
			this.lvPasswords.AddRange(project.Passwords);
			// Index 0 selects Form (POST) as the default method.
			this.cbMode.SelectedIndex = 0;
			this.cbCookieCatcher.Checked = project.UseCookieCatcher;
			}

		public PassSite[] Passwords
			{
			get { return this.lvPasswords.PassSites; }
			}

		public bool UseCookieCatcher
			{
			get { return this.cbCookieCatcher.Checked; }
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvPasswords = new BriraBex.ProctedPageListView();
            this.bDelete = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbURL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.bAdd = new System.Windows.Forms.Button();
            this.cbCookieCatcher = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvPasswords
            // 
            this.lvPasswords.Location = new System.Drawing.Point(12, 12);
            this.lvPasswords.Name = "lvPasswords";
            this.lvPasswords.Size = new System.Drawing.Size(400, 150);
            this.lvPasswords.TabIndex = 0;
            this.lvPasswords.SelectedIndexChanged += new System.EventHandler(this.lvPasswords_SelectedIndexChanged);
            // 
            // bDelete
            // 
            this.bDelete.Enabled = false;
            this.bDelete.Location = new System.Drawing.Point(418, 139);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(60, 23);
            this.bDelete.TabIndex = 1;
            this.bDelete.Text = "Delete";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 174);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Page:";
            // 
            // tbURL
            // 
            this.tbURL.Location = new System.Drawing.Point(90, 171);
            this.tbURL.Name = "tbURL";
            this.tbURL.Size = new System.Drawing.Size(322, 20);
            this.tbURL.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Method:";
            // 
            // cbMode
            // 
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Items.AddRange(new object[] {
            "Form (POST)",
            "HTTP Authentication"});
            this.cbMode.Location = new System.Drawing.Point(90, 197);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(160, 21);
            this.cbMode.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 227);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "User Name:";
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(90, 224);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(160, 20);
            this.tbUser.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 253);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Password:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(90, 250);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(160, 20);
            this.tbPassword.TabIndex = 9;
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(418, 248);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(60, 23);
            this.bAdd.TabIndex = 10;
            this.bAdd.Text = "Add";
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // cbCookieCatcher
            // 
            this.cbCookieCatcher.Location = new System.Drawing.Point(12, 282);
            this.cbCookieCatcher.Name = "cbCookieCatcher";
            this.cbCookieCatcher.Size = new System.Drawing.Size(238, 20);
            this.cbCookieCatcher.TabIndex = 11;
            this.cbCookieCatcher.Text = "Use Cookie Catcher";
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(337, 312);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 12;
            this.bOK.Text = "OK";
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(418, 312);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(60, 23);
            this.bCancel.TabIndex = 13;
            this.bCancel.Text = "Cancel";
            // 
            // PasswordPageDialog
            // 
            this.AcceptButton = this.bAdd;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(490, 347);
            this.Controls.Add(this.lvPasswords);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbURL);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbMode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbUser);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.cbCookieCatcher);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordPageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Passwords and Forms";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void lvPasswords_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			// Delete is enabled only while the list reports a selected entry, so the delete
			// handler always has a selection to pass.
			this.bDelete.Enabled = this.lvPasswords.SelectedPassSite != null;
			}

		private void bAdd_Click(object sender, System.EventArgs e)
			{
			// A blank or whitespace-only page is ignored, but user and password may both be empty,
			// which leaves credentials holding only the separator.
			if (this.tbURL.Text.Trim().Length == 0)
				{
				return;
				}
			// Index 1 is HTTP Authentication, and every other index, including 0, maps to POST.
			PasswordMode mode = this.cbMode.SelectedIndex == 1 ? PasswordMode.HTTP : PasswordMode.POST;
			this.lvPasswords.Add(new PassSite(this.tbUser.Text + PassSite.CREDENTIAL_SEPERATOR + this.tbPassword.Text, mode, this.tbURL.Text.Trim()));
			// Clears the inputs for the next entry and keeps the chosen method.
			this.tbURL.Text = this.tbUser.Text = this.tbPassword.Text = string.Empty;
			}

		private void bDelete_Click(object sender, System.EventArgs e)
			{
			this.lvPasswords.Delete(this.lvPasswords.SelectedPassSite);
			}
		}
	}
