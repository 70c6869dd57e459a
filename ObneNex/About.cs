using System;
using System.Net;
using System.Windows.Forms;
using Quavitix.Lib;

namespace ObneNex
{
	/// <summary>
	/// Shows the product's name and version, and checks the update address for a newer version.
	/// </summary>
	public class About : System.Windows.Forms.Form
		{
		private System.Windows.Forms.Label lProduct;
		private System.Windows.Forms.Label lVersion;
		private System.Windows.Forms.Button bOK;

		public About(QuavitixVersion version)
			{
			InitializeComponent();
			this.Text = "About " + version.ProductName();
			this.lProduct.Text = version.ProductName();
			this.lVersion.Text = "Version " + version.Version;
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lProduct = new System.Windows.Forms.Label();
            this.lVersion = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lProduct
            // 
            this.lProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lProduct.Location = new System.Drawing.Point(12, 12);
            this.lProduct.Name = "lProduct";
            this.lProduct.Size = new System.Drawing.Size(300, 24);
            this.lProduct.TabIndex = 0;
            // 
            // lVersion
            // 
            this.lVersion.Location = new System.Drawing.Point(12, 42);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(300, 20);
            this.lVersion.TabIndex = 1;
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(237, 75);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "OK";
            // 
            // About
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bOK;
            this.ClientSize = new System.Drawing.Size(324, 110);
            this.Controls.Add(this.lProduct);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);

		}
		#endregion

		public static void CheckForUpdates(QuavitixVersion version)
			{
			CheckForUpdates(version, false);
			}

		/// <summary>
		/// Reads the newest version, a plain version string, from the UpdateURL setting and says
		/// whether it is newer than the running one. When quiet, only a newer version is told.
		/// </summary>
		public static void CheckForUpdates(QuavitixVersion version, bool quiet)
			{
			string latest;
			bool newer;
			try
				{
				using (WebClient client = new WebClient())
					{
					latest = client.DownloadString(Properties.Settings.Default.UpdateURL).Trim();
					}
				newer = IsNewer(latest, version.Version);
				}
			catch (Exception ex)
				{
				if (!quiet)
					{
					MessageBox.Show("Unable to check for updates: " + ex.Message, "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				return;
				}
			if (newer)
				{
				MessageBox.Show("A newer version of " + version.ProductName() + " (" + latest + ") is available. You are running version " + version.Version + ".", "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			else if (!quiet)
				{
				MessageBox.Show(version.ProductName() + " is up to date (version " + version.Version + ").", "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

		/// <summary>
		/// True when latest is a higher version than current, as System.Version compares them
		/// ("1.2" is newer than "1.1.9.9"). A string that is no version throws.
		/// </summary>
		internal static bool IsNewer(string latest, string current)
			{
			return new Version(latest) > new Version(current);
			}
		}
	}
