/*
 * Shows a trial-limit message in a fixed dialog titled with the product name, and offers to open a
 * purchase link in the default browser.
 */
using System;
using System.Windows.Forms;
using Quavitix.Lib;

namespace ObneNex
{
	/// <summary>
	/// Tells the user about a limit of the trial and offers the Buy Now page. Closing it leaves
	/// the limit in force.
	/// </summary>
	public class TrialLimitationForm : QuavitixDialog
		{
		private System.Windows.Forms.Label lMessage;
		private System.Windows.Forms.Button bBuyNow;
		private System.Windows.Forms.Button bClose;

		private string buyNowLink;

		/// <summary>
		/// Callers that leave out buyNowLink get this default link.
		/// </summary>
		public TrialLimitationForm(QuavitixVersion version, string message, string buyNowLink = "http://www.vendor.example")
			{
			InitializeComponent();
			this.Text = version.ProductName() + " Trial";
			this.lMessage.Text = message;
			this.buyNowLink = buyNowLink;
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lMessage = new System.Windows.Forms.Label();
            this.bBuyNow = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lMessage
            // 
            this.lMessage.Location = new System.Drawing.Point(12, 12);
            this.lMessage.Name = "lMessage";
            this.lMessage.Size = new System.Drawing.Size(376, 80);
            this.lMessage.TabIndex = 0;
            // 
            // bBuyNow
            // 
            this.bBuyNow.Location = new System.Drawing.Point(232, 100);
            this.bBuyNow.Name = "bBuyNow";
            this.bBuyNow.Size = new System.Drawing.Size(75, 23);
            this.bBuyNow.TabIndex = 1;
            this.bBuyNow.Text = "Buy Now";
            this.bBuyNow.Click += new System.EventHandler(this.bBuyNow_Click);
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Location = new System.Drawing.Point(313, 100);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 2;
            this.bClose.Text = "Close";
            // 
            // TrialLimitationForm
            // 
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(400, 135);
            this.Controls.Add(this.lMessage);
            this.Controls.Add(this.bBuyNow);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialLimitationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trial";
            this.ResumeLayout(false);

		}
		#endregion

		private void bBuyNow_Click(object sender, System.EventArgs e)
			{
			try
				{
				URLStarter.RunURL(this.buyNowLink);
				}
			catch
				{
				MessageBox.Show("Unable to start the default browser. Please visit " + this.buyNowLink, "Unable to Launch Browser", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}
	}
