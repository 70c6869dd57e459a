/*
 * Shows the project's exclusion rules in a list that the user can add to and delete from, and in
 * advanced mode reorder. The edited rules are read back through URLs after the dialog closes; the
 * project itself is not changed here. OK and Cancel only close the dialog with their result, while
 * Enter presses Add.
 */
using System;
using System.Windows.Forms;
using Quavitix.Lib;
using BrivaVio;

namespace ObneNex
{
	/// <summary>
	/// Edits the project's excluded pages. Include rules, and the Up and Down buttons that order
	/// the rules (the first matching rule decides), are offered only when advanced.
	/// </summary>
	public class ExcludeURLDialog : System.Windows.Forms.Form
		{
		private BriraBex.ExcludedPathListView lvExcluded;
		private System.Windows.Forms.Button bUp;
		private System.Windows.Forms.Button bDown;
		private System.Windows.Forms.Button bDelete;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbPath;
		private System.Windows.Forms.ComboBox cbType;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;

		public ExcludeURLDialog(QuavitixProject project, QuavitixVersion version, bool advanced)
			{
			InitializeComponent();
			this.lvExcluded.AddRange(project.ExcludedURLs);
			this.cbType.SelectedIndex = 0;
			// Hidden controls leave the type at index 0, Exclude, so without advanced mode every
			// added rule is an exclusion.
			this.cbType.Visible = this.bUp.Visible = this.bDown.Visible = advanced;
			if (advanced)
				{
				this.lvExcluded.ShowType();
				}
			}

		/// <summary>
		/// Reads the list as it stands, so the caller should take it only after OK; after Cancel it
		/// still holds the unsaved edits.
		/// </summary>
		public ExclusionPath[] URLs
			{
			get { return this.lvExcluded.ExclusionPaths; }
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvExcluded = new BriraBex.ExcludedPathListView();
            this.bUp = new System.Windows.Forms.Button();
            this.bDown = new System.Windows.Forms.Button();
            this.bDelete = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.bAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvExcluded
            // 
            this.lvExcluded.Location = new System.Drawing.Point(12, 12);
            this.lvExcluded.Name = "lvExcluded";
            this.lvExcluded.Size = new System.Drawing.Size(360, 150);
            this.lvExcluded.TabIndex = 0;
            this.lvExcluded.SelectedIndexChanged += new System.EventHandler(this.lvExcluded_SelectedIndexChanged);
            // 
            // bUp
            // 
            this.bUp.Enabled = false;
            this.bUp.Location = new System.Drawing.Point(378, 12);
            this.bUp.Name = "bUp";
            this.bUp.Size = new System.Drawing.Size(60, 23);
            this.bUp.TabIndex = 1;
            this.bUp.Text = "Up";
            this.bUp.Click += new System.EventHandler(this.bUp_Click);
            // 
            // bDown
            // 
            this.bDown.Enabled = false;
            this.bDown.Location = new System.Drawing.Point(378, 41);
            this.bDown.Name = "bDown";
            this.bDown.Size = new System.Drawing.Size(60, 23);
            this.bDown.TabIndex = 2;
            this.bDown.Text = "Down";
            this.bDown.Click += new System.EventHandler(this.bDown_Click);
            // 
            // bDelete
            // 
            this.bDelete.Enabled = false;
            this.bDelete.Location = new System.Drawing.Point(378, 139);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(60, 23);
            this.bDelete.TabIndex = 3;
            this.bDelete.Text = "Delete";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 174);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Page:";
            // 
            // tbPath
            // 
            this.tbPath.Location = new System.Drawing.Point(55, 171);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(229, 20);
            this.tbPath.TabIndex = 5;
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(new object[] {
            "Exclude",
            "Include"});
            this.cbType.Location = new System.Drawing.Point(290, 170);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(82, 21);
            this.cbType.TabIndex = 6;
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(378, 169);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(60, 23);
            this.bAdd.TabIndex = 7;
            this.bAdd.Text = "Add";
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(52, 196);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(320, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "* matches any text, e.g. /private/*";
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(297, 225);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 9;
            this.bOK.Text = "OK";
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(378, 225);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(60, 23);
            this.bCancel.TabIndex = 10;
            this.bCancel.Text = "Cancel";
            // 
            // ExcludeURLDialog
            // 
            this.AcceptButton = this.bAdd;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(450, 260);
            this.Controls.Add(this.lvExcluded);
            this.Controls.Add(this.bUp);
            this.Controls.Add(this.bDown);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbPath);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExcludeURLDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excluded Pages";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// SelectedIndex is -1 when nothing is selected; with three rules and the last one selected
		/// (index 2), Delete and Up are enabled and Down is not.
		/// </summary>
		private void lvExcluded_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			int index = this.lvExcluded.SelectedIndex;
			this.bDelete.Enabled = index >= 0;
			this.bUp.Enabled = index > 0;
			this.bDown.Enabled = index >= 0 && index < this.lvExcluded.Count - 1;
			}

		/// <summary>
		/// Blank or all-space input adds nothing; the path is stored trimmed, and the box is
		/// cleared for the next entry.
		/// </summary>
		private void bAdd_Click(object sender, System.EventArgs e)
			{
			if (this.tbPath.Text.Trim().Length == 0)
				{
				return;
				}
			// Index 1 is Include because the combo lists "Exclude" before "Include".
			ExclusionType type = this.cbType.SelectedIndex == 1 ? ExclusionType.Include : ExclusionType.Exclude;
			this.lvExcluded.Add(new ExclusionPath(this.tbPath.Text.Trim(), type));
			this.tbPath.Text = string.Empty;
			}

		private void bDelete_Click(object sender, System.EventArgs e)
			{
			this.lvExcluded.DeleteSelected();
			}

		private void bUp_Click(object sender, System.EventArgs e)
			{
			this.lvExcluded.MoveSelectedUp();
			}

		private void bDown_Click(object sender, System.EventArgs e)
			{
			this.lvExcluded.MoveSelectedDown();
			}
		}
	}
