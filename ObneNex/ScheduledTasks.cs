/*
 * Shows the tasks that a TaskStore keeps in Tasks.xml under the common application folder, and
 * adds or removes tasks there. After every change, ShowTasks rebuilds the whole list from the
 * store. NewTaskDialog builds each new task from the project and version given to the constructor.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;
using TaskScheduler;

namespace ObneNex
{
	/// <summary>
	/// Lists the scheduled tasks kept by the task scheduler. New Task schedules a rank check and
	/// report of the given project; Delete removes the selected task.
	/// </summary>
	public class ScheduledTasks : System.Windows.Forms.Form
		{
		private System.Windows.Forms.ListView lvTasks;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chStart;
		private System.Windows.Forms.ColumnHeader chRepeat;
		private System.Windows.Forms.ColumnHeader chArguments;
		private System.Windows.Forms.Button bNew;
		private System.Windows.Forms.Button bDelete;
		private System.Windows.Forms.Button bClose;

		private SERPSpyProject project;
		private QuavitixVersion version;
		private TaskStore store = new TaskStore(Path.Combine(Globals.COMMON_APP_DIR, "Tasks.xml"));

		public ScheduledTasks(SERPSpyProject project, QuavitixVersion version)
			{
			InitializeComponent();
			this.project = project;
			this.version = version;
			ShowTasks();
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvTasks = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chStart = new System.Windows.Forms.ColumnHeader();
            this.chRepeat = new System.Windows.Forms.ColumnHeader();
            this.chArguments = new System.Windows.Forms.ColumnHeader();
            this.bNew = new System.Windows.Forms.Button();
            this.bDelete = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvTasks
            // 
            this.lvTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chStart,
            this.chRepeat,
            this.chArguments});
            this.lvTasks.FullRowSelect = true;
            this.lvTasks.HideSelection = false;
            this.lvTasks.Location = new System.Drawing.Point(12, 12);
            this.lvTasks.MultiSelect = false;
            this.lvTasks.Name = "lvTasks";
            this.lvTasks.Size = new System.Drawing.Size(560, 220);
            this.lvTasks.TabIndex = 0;
            this.lvTasks.View = System.Windows.Forms.View.Details;
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 150;
            // 
            // chStart
            // 
            this.chStart.Text = "Start";
            this.chStart.Width = 120;
            // 
            // chRepeat
            // 
            this.chRepeat.Text = "Repeat";
            this.chRepeat.Width = 60;
            // 
            // chArguments
            // 
            this.chArguments.Text = "Arguments";
            this.chArguments.Width = 400;
            // 
            // bNew
            // 
            this.bNew.Location = new System.Drawing.Point(12, 245);
            this.bNew.Name = "bNew";
            this.bNew.Size = new System.Drawing.Size(90, 23);
            this.bNew.TabIndex = 1;
            this.bNew.Text = "New Task...";
            this.bNew.Click += new System.EventHandler(this.bNew_Click);
            // 
            // bDelete
            // 
            this.bDelete.Location = new System.Drawing.Point(108, 245);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(75, 23);
            this.bDelete.TabIndex = 2;
            this.bDelete.Text = "Delete";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(497, 245);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 3;
            this.bClose.Text = "Close";
            // 
            // ScheduledTasks
            // 
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(584, 280);
            this.Controls.Add(this.lvTasks);
            this.Controls.Add(this.bNew);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduledTasks";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scheduled Tasks";
            this.ResumeLayout(false);

		}
		#endregion

		private void ShowTasks()
			{
			lvTasks.Items.Clear();
			foreach (ScheduledTask task in store.GetTasks())
				{
				// "g" is the current culture's short date and time pattern. The name must stay
				// first, because Delete reads it back from the row's Text.
				lvTasks.Items.Add(new ListViewItem(new string[] { task.Name, task.Start.ToString("g"), task.Repeat.ToString(), task.Arguments }));
				}
			}

		private void bNew_Click(object sender, System.EventArgs e)
			{
			NewTaskDialog dlg = new NewTaskDialog(project, version);
			if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog(this))
				{
				store.Add(dlg.Task);
				ShowTasks();
				}
			}

		private void bDelete_Click(object sender, System.EventArgs e)
			{
			if (lvTasks.SelectedItems.Count > 0)
				{
				// Removes the task by its name. MultiSelect is off, so at most one row is
				// selected.
				store.Remove(lvTasks.SelectedItems[0].Text);
				ShowTasks();
				}
			}
		}
	}
