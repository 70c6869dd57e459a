/*
 * Copies seven settings of a project into a modal dialog when it is built, and writes them back
 * only when OK is clicked, so the project passed in is changed in place and never on Cancel. The
 * four number boxes run from 0 up to the maxima set in InitializeComponent. The user agent goes
 * back only if it was edited, and the two multi-line boxes go back as trimmed lists with blank
 * lines dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quavitix.SERPSpy.Lib;

namespace ObneNex
{
	/// <summary>
	/// Edits the project settings the main window does not show: the search limit, the delays,
	/// the crawler timeout, the user agent, the alternate root URLs and the domain aliases. OK
	/// stores them in the project it was given; Cancel leaves the project as it was.
	/// </summary>
	public class AdvancedProjectSettings : System.Windows.Forms.Form
		{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudSearchLimit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nudInterpageDelay;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown nudCrawlerDelay;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown nudCrawlerTimeout;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox tbUserAgent;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tbAlternateURLs;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox tbDomainAliases;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;

		/// <summary>
		/// The project the constructor reads from and bOK_Click writes into; edits land on this
		/// same object.
		/// </summary>
		private SERPSpyProject project;

		public AdvancedProjectSettings(SERPSpyProject project)
			{
			InitializeComponent();
			this.project = project;
			// Assigning Value outside a box's Minimum to Maximum range throws
			// ArgumentOutOfRangeException, so the project's numbers must fit; for example, a
			// SearchLimit of 1000 loads but 1001 throws.
			this.nudSearchLimit.Value = project.SearchLimit;
			this.nudInterpageDelay.Value = project.InterpageDelay;
			this.nudCrawlerDelay.Value = project.CrawlerDelay;
			this.nudCrawlerTimeout.Value = project.CrawlerTimeout;
			this.tbUserAgent.Text = project.UserAgent;
			this.tbAlternateURLs.Lines = project.AdditionalRootURLs;
			this.tbDomainAliases.Lines = project.DomainAliases;
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.nudSearchLimit = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudInterpageDelay = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudCrawlerDelay = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudCrawlerTimeout = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.tbUserAgent = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbAlternateURLs = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDomainAliases = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudSearchLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterpageDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlerDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlerTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Search Limit (results):";
            // 
            // nudSearchLimit
            // 
            this.nudSearchLimit.Location = new System.Drawing.Point(175, 12);
            this.nudSearchLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudSearchLimit.Name = "nudSearchLimit";
            this.nudSearchLimit.Size = new System.Drawing.Size(80, 20);
            this.nudSearchLimit.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Delay between pages (s):";
            // 
            // nudInterpageDelay
            // 
            this.nudInterpageDelay.Location = new System.Drawing.Point(175, 38);
            this.nudInterpageDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudInterpageDelay.Name = "nudInterpageDelay";
            this.nudInterpageDelay.Size = new System.Drawing.Size(80, 20);
            this.nudInterpageDelay.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Delay between queries (s):";
            // 
            // nudCrawlerDelay
            // 
            this.nudCrawlerDelay.DecimalPlaces = 1;
            this.nudCrawlerDelay.Location = new System.Drawing.Point(175, 64);
            this.nudCrawlerDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudCrawlerDelay.Name = "nudCrawlerDelay";
            this.nudCrawlerDelay.Size = new System.Drawing.Size(80, 20);
            this.nudCrawlerDelay.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Request timeout (s):";
            // 
            // nudCrawlerTimeout
            // 
            this.nudCrawlerTimeout.Location = new System.Drawing.Point(175, 90);
            this.nudCrawlerTimeout.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudCrawlerTimeout.Name = "nudCrawlerTimeout";
            this.nudCrawlerTimeout.Size = new System.Drawing.Size(80, 20);
            this.nudCrawlerTimeout.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "User Agent:";
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.Location = new System.Drawing.Point(175, 116);
            this.tbUserAgent.Name = "tbUserAgent";
            this.tbUserAgent.Size = new System.Drawing.Size(287, 20);
            this.tbUserAgent.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 10;
            this.label6.Text = "Alternate Root URLs:";
            // 
            // tbAlternateURLs
            // 
            this.tbAlternateURLs.AcceptsReturn = true;
            this.tbAlternateURLs.Location = new System.Drawing.Point(175, 142);
            this.tbAlternateURLs.Multiline = true;
            this.tbAlternateURLs.Name = "tbAlternateURLs";
            this.tbAlternateURLs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAlternateURLs.Size = new System.Drawing.Size(287, 80);
            this.tbAlternateURLs.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 231);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 20);
            this.label7.TabIndex = 12;
            this.label7.Text = "Domain Aliases:";
            // 
            // tbDomainAliases
            // 
            this.tbDomainAliases.AcceptsReturn = true;
            this.tbDomainAliases.Location = new System.Drawing.Point(175, 228);
            this.tbDomainAliases.Multiline = true;
            this.tbDomainAliases.Name = "tbDomainAliases";
            this.tbDomainAliases.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDomainAliases.Size = new System.Drawing.Size(287, 80);
            this.tbDomainAliases.TabIndex = 13;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(306, 318);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 14;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(387, 318);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 15;
            this.bCancel.Text = "Cancel";
            // 
            // AdvancedProjectSettings
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(474, 353);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudSearchLimit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudInterpageDelay);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudCrawlerDelay);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudCrawlerTimeout);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbUserAgent);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbAlternateURLs);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbDomainAliases);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedProjectSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Project Settings";
            ((System.ComponentModel.ISupportInitialize)(this.nudSearchLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterpageDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlerDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlerTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private void bOK_Click(object sender, System.EventArgs e)
			{
			// Mono's NumericUpDown can miss a number typed in one key stroke; setting the text
			// again makes each box read (and keep within its range) what it shows.
			foreach (NumericUpDown box in new NumericUpDown[] { this.nudSearchLimit, this.nudInterpageDelay, this.nudCrawlerDelay, this.nudCrawlerTimeout })
				{
				string text = box.Text;
				box.Text = string.Empty;
				box.Text = text;
				}
			// The integer casts drop any fraction; only CrawlerDelay keeps its decimal value,
			// since its box shows one decimal place.
			this.project.SearchLimit = (int)this.nudSearchLimit.Value;
			this.project.InterpageDelay = (int)this.nudInterpageDelay.Value;
			this.project.CrawlerDelay = this.nudCrawlerDelay.Value;
			this.project.CrawlerTimeout = (int)this.nudCrawlerTimeout.Value;
			// A new project has no user agent yet; an empty box leaves it so.
			if (this.tbUserAgent.Text != (this.project.UserAgent ?? string.Empty))
				{
				this.project.UserAgent = this.tbUserAgent.Text;
				}
			// Both lists are rewritten on every OK, so an edited list replaces the old one rather
			// than adding to it.
			this.project.AdditionalRootURLs = NonBlankLines(this.tbAlternateURLs);
			this.project.DomainAliases = NonBlankLines(this.tbDomainAliases);
			// The OK button has no DialogResult of its own, so setting it here, after all values
			// are stored, is what closes the dialog with OK.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}

		/// <summary>
		/// Trims each line of the box and keeps only the lines that are still non-empty, in their
		/// order; for example, lines "  first ", "", "second" give ["first", "second"], and an
		/// empty box gives an empty array, not null.
		/// </summary>
		private static string[] NonBlankLines(TextBox box)
			{
			List<string> lines = new List<string>();
			foreach (string line in box.Lines)
				{
				if (line.Trim().Length > 0)
					{
					lines.Add(line.Trim());
					}
				}
			return lines.ToArray();
			}
		}
	}
