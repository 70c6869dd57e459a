using System;
using System.Windows.Forms;
using Quavitix.Lib;

namespace ObneNex
{
	/// <summary>
	/// Asks for the name of a new project. OK with an empty name is refused and the dialog stays
	/// open; otherwise the name is set on the project it was given.
	/// </summary>
	public class NewProject : System.Windows.Forms.Form
		{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;

		private QuavitixProject project;

		public NewProject(QuavitixProject project)
			{
			InitializeComponent();
			this.project = project;
			}

		public QuavitixProject Project
			{
			get { return project; }
			}

		/// <summary>
		/// Mono's message boxes stay owned by this form and are never disposed. Finalized at exit
		/// they would lay this form out after GDI+ has shut down and end the program with an
		/// error, so they are disposed when it closes.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
			{
			foreach (Form owned in this.OwnedForms)
				{
				owned.Dispose();
				}
			base.OnFormClosed(e);
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Project Name:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(105, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(237, 20);
            this.tbName.TabIndex = 1;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(186, 45);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(267, 45);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Cancel";
            // 
            // NewProject
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(354, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Project";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void bOK_Click(object sender, System.EventArgs e)
			{
			if (this.tbName.Text.Trim().Length == 0)
				{
				MessageBox.Show("Please enter a name for the project.", "No Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
				}
			this.project.Name = this.tbName.Text.Trim();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
	}
