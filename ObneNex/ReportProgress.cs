/*
 * Builds a report engine from the project and runs it on a background thread once the form loads.
 * A 100 ms UI timer polls the engine's status and progress meanwhile. The worker writes only the
 * result and error, then the finished flag. The timer reads the result only after seeing that
 * flag, then stops, shows the outcome and closes the form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Quavitix.Lib;
using Quavitix.SERPSpy.Lib;

namespace ObneNex
{
	/// <summary>
	/// Runs the project's report on a worker thread and shows the engine's status and progress.
	/// Cancel asks the engine to stop; a cancelled run says nothing, an error is shown, and a
	/// finished run says where the report was written.
	/// </summary>
	public class ReportProgress : System.Windows.Forms.Form
		{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lStatus;
		private System.Windows.Forms.ProgressBar pbProgress;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Timer tProgress;

		private SERPSpyReportOptions options;
		private ReportEngine engine;
		/// <summary>
		/// The flag is volatile and set last by the worker, so once the UI thread sees true, the
		/// result and error written before it are visible.
		/// </summary>
		private volatile bool finished;
		private bool written;
		private Exception error;

		public ReportProgress(SERPSpyProject project, QuavitixVersion version)
			{
			InitializeComponent();
			this.options = project.ReportOptions;
			this.engine = new ReportEngine(project, options, version);
			// The bar's range comes from the engine's length, and Progress must stay between 0 and
			// this value or assigning it to Value throws.
			this.pbProgress.Maximum = engine.GetLength();
			}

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
            this.lStatus = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.bCancel = new System.Windows.Forms.Button();
            this.tProgress = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lStatus
            // 
            this.lStatus.Location = new System.Drawing.Point(12, 12);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(376, 20);
            this.lStatus.TabIndex = 0;
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 38);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(376, 20);
            this.pbProgress.TabIndex = 1;
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(313, 68);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // tProgress
            // 
            this.tProgress.Interval = 100;
            this.tProgress.Tick += new System.EventHandler(this.tProgress_Tick);
            // 
            // ReportProgress
            // 
            this.ClientSize = new System.Drawing.Size(400, 103);
            this.ControlBox = false;
            this.Controls.Add(this.lStatus);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReportProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generating Report";
            this.Load += new System.EventHandler(this.ReportProgress_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void ReportProgress_Load(object sender, System.EventArgs e)
			{
			Thread reportThread = new Thread(new ThreadStart(this.RunReport));
			// A background thread does not keep the process alive if the application exits
			// mid-run.
			reportThread.IsBackground = true;
			reportThread.Start();
			tProgress.Start();
			}

		private void RunReport()
			{
			try
				{
				written = engine.Run();
				}
			catch (Exception ex)
				{
				error = ex;
				}
			finished = true;
			}

		private void tProgress_Tick(object sender, System.EventArgs e)
			{
			lStatus.Text = engine.Status;
			pbProgress.Value = engine.Progress;
			if (!finished)
				return;
			tProgress.Stop();
			if (error != null)
				MessageBox.Show(this, error.Message, "Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (written && !engine.RequestCancel)
				MessageBox.Show(this, "The report was written to " + options.ExpandedOutputFilename, "Report Finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.Close();
			}

		private void bCancel_Click(object sender, System.EventArgs e)
			{
			// The button is disabled so the request is sent once. The form has no close box and
			// closes only when the worker ends.
			bCancel.Enabled = false;
			engine.RequestCancel = true;
			}
		}
	}
