/*
 * Fills a checked list with the given project names and returns the checked ones with a target
 * folder. The user types the folder or picks it through a folder browser. OK has no fixed
 * DialogResult, so its handler decides whether the dialog closes, and it sets OK only once the
 * path exists as a directory.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ObneNex
{
	/// <summary>
	/// Lets the user tick the projects to export and choose the folder they are copied to. OK
	/// is refused until the folder exists.
	/// </summary>
	public class ProjectExport : QuavitixDialog
		{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox clbProjects;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbFolder;
		private System.Windows.Forms.Button bBrowse;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.FolderBrowserDialog fbdFolder;

		public ProjectExport(string[] projects)
			{
			InitializeComponent();
			this.clbProjects.Items.AddRange(projects);
			}

		public string[] ProjectsToExport
			{
			get
				{
				// Copies the checked items into a new array in list order. With nothing checked
				// the array is empty, because OK does not require a selection.
				string[] projects = new string[this.clbProjects.CheckedItems.Count];
				this.clbProjects.CheckedItems.CopyTo(projects, 0);
				return projects;
				}
			}

		public string ExportFolder
			{
			get { return this.tbFolder.Text; }
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.clbProjects = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFolder = new System.Windows.Forms.TextBox();
            this.bBrowse = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.fbdFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(330, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Projects to export:";
            // 
            // clbProjects
            // 
            this.clbProjects.CheckOnClick = true;
            this.clbProjects.Location = new System.Drawing.Point(12, 28);
            this.clbProjects.Name = "clbProjects";
            this.clbProjects.Size = new System.Drawing.Size(330, 139);
            this.clbProjects.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(330, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Export to folder:";
            // 
            // tbFolder
            // 
            this.tbFolder.Location = new System.Drawing.Point(12, 195);
            this.tbFolder.Name = "tbFolder";
            this.tbFolder.Size = new System.Drawing.Size(249, 20);
            this.tbFolder.TabIndex = 3;
            // 
            // bBrowse
            // 
            this.bBrowse.Location = new System.Drawing.Point(267, 193);
            this.bBrowse.Name = "bBrowse";
            this.bBrowse.Size = new System.Drawing.Size(75, 23);
            this.bBrowse.TabIndex = 4;
            this.bBrowse.Text = "Browse...";
            this.bBrowse.Click += new System.EventHandler(this.bBrowse_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(186, 230);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(267, 230);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 6;
            this.bCancel.Text = "Cancel";
            // 
            // fbdFolder
            // 
            this.fbdFolder.Description = "Choose the folder to export the projects to.";
            // 
            // ProjectExport
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(354, 265);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.clbProjects);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbFolder);
            this.Controls.Add(this.bBrowse);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectExport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Projects";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void bBrowse_Click(object sender, System.EventArgs e)
			{
			// The text box changes only when the browser is confirmed, so cancelling keeps what
			// was typed.
			if (DialogResult.OK == this.fbdFolder.ShowDialog(this))
				{
				this.tbFolder.Text = this.fbdFolder.SelectedPath;
				}
			}

		private void bOK_Click(object sender, System.EventArgs e)
			{
			// Directory.Exists is false for an empty or malformed path, so those cases also get
			// the message and leave the dialog open.
			if (!Directory.Exists(this.tbFolder.Text))
				{
				MessageBox.Show("Please choose an existing folder to export to.", "No Folder", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
				}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
	}
