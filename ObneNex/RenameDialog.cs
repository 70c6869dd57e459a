/*
 * Collects a trimmed project name and closes with OK only when that name is not empty. The caption
 * constructor runs the default setup first and then replaces the title.
 */
using System;
using System.Windows.Forms;

namespace ObneNex
{
	/// <summary>
	/// Asks for a new project name, for Rename and Save As. OK with an empty name is refused and
	/// the dialog stays open.
	/// </summary>
	public class RenameDialog : QuavitixDialog
		{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;

		public RenameDialog()
			{
			InitializeComponent();
			}

		public RenameDialog(string caption) : this()
			{
			this.Text = caption;
			}

		public string NewName
			{
			// The text is trimmed, so "  a " gives "a" and a name of only spaces counts as empty.
			get { return this.tbName.Text.Trim(); }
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
            this.label1.Text = "New Name:";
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
            // RenameDialog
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
            this.Name = "RenameDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rename Project";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void bOK_Click(object sender, System.EventArgs e)
			{
			if (this.NewName.Length == 0)
				{
				MessageBox.Show("Please enter a name for the project.", "No Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Returning without setting DialogResult keeps the dialog open for another try.
				return;
				}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
	}
