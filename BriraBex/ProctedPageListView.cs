/*
 * Shows PassSite entries as rows of URL, mode and credentials, and keeps the objects in a parallel
 * ArrayList in row order. Add, AddRange, Delete and Clear change both collections together, so a
 * selected row index also indexes its PassSite. For POST entries the second credential part is
 * masked before display. The inner list's selection, key and double-click events are re-raised to
 * the host, and a placeholder label shows while the list is empty and enabled.
 */
namespace BriraBex
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using System.ComponentModel;

	using BrivaVio;

	public class ProctedPageListView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lvProtectedPages;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lNoItems;


		public event System.EventHandler SelectedIndexChanged;
		public event System.Windows.Forms.KeyEventHandler KeyDown;
		public event System.EventHandler DoubleClick;


		/// <summary>
		/// Parallel to lvProtectedPages.Items; position i holds the PassSite shown in row i.
		/// </summary>
		private ArrayList passSites;


		public ProctedPageListView()
		{
			InitializeComponent();

			this.passSites = new ArrayList();

			// Matches the list's background so the placeholder blends into the empty list.
			this.lNoItems.BackColor = this.lvProtectedPages.BackColor;
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		public void Clear()
		{
			this.lvProtectedPages.Items.Clear();
			this.passSites.Clear();

			//update no item text
			this.DoNoItemText();
		}


		public void Add(PassSite p)
		{
			this.lvProtectedPages.Items.Add(this.PassSiteToLVI(p));
			this.passSites.Add(p);

			//update no item text
			this.DoNoItemText();
		}

		/// <summary>
		/// Appends row and entry in step for each page, then updates the placeholder once.
		/// </summary>
		public void AddRange(PassSite[] pages)
		{
			foreach (PassSite ps in pages)
			{
				this.lvProtectedPages.Items.Add(this.PassSiteToLVI(ps));
				this.passSites.Add(ps);
			}

			//update no item text
			this.DoNoItemText();
		}

		[Browsable(true)]
		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get
			{
				return this.lvProtectedPages.BorderStyle;
			}	
			set
			{
				this.lvProtectedPages.BorderStyle = value;
			}
		}

		/// <summary>
		/// For POST, the credentials are split on the separator: the first part is shown, the
		/// second becomes asterisks, and a third is appended only when there are exactly three
		/// parts. So "a", "b", "c" displays as a, separator, asterisks, separator, c. Other modes
		/// show the credentials as stored.
		/// </summary>
		private ListViewItem PassSiteToLVI(PassSite p)
		{
			string shownCredentials = string.Empty;

			if (p.Mode == PasswordMode.POST)
			{
				string[] cred = p.Credentials.Split(PassSite.CREDENTIAL_SEPERATOR);
				shownCredentials = cred[0] + PassSite.CREDENTIAL_SEPERATOR + "***********";
				if (cred.Length == 3)
				{
					shownCredentials += PassSite.CREDENTIAL_SEPERATOR + cred[2];
				}				
			}
			else
			{
				shownCredentials = p.Credentials;
			}

			return new ListViewItem(new string[]{p.URL, p.Mode.ToString(), shownCredentials});
		}

		/// <summary>
		/// Returns a new typed array each call, in row order.
		/// </summary>
		public PassSite[] PassSites
		{
			get
			{
				return (PassSite[]) this.passSites.ToArray(typeof(PassSite));
			}
		}

		/// <summary>
		/// Finds the entry with ArrayList.IndexOf, which uses Equals. It removes the row at that
		/// index before removing the entry so both collections stay aligned. An entry not in the
		/// list leaves both untouched.
		/// </summary>
		public void Delete(PassSite ps)
		{
			//delete the one with the same reference
			if (this.passSites.IndexOf(ps) >= 0)
			{
				this.lvProtectedPages.Items.RemoveAt(this.passSites.IndexOf(ps));
				this.passSites.Remove(ps);
			}

			//update no item text
			this.DoNoItemText();
		}

		/// <summary>
		/// Returns null when nothing is selected; otherwise it returns the entry for the first
		/// selected row.
		/// </summary>
		public PassSite SelectedPassSite
		{
			get
			{
				if (this.lvProtectedPages.SelectedIndices.Count > 0)
					return (PassSite) this.passSites[this.lvProtectedPages.SelectedIndices[0]];
				return null;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvProtectedPages = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.lNoItems = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lvProtectedPages
			// 
			this.lvProtectedPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvProtectedPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1,
																								this.columnHeader2,
																								this.columnHeader3});
			this.lvProtectedPages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvProtectedPages.FullRowSelect = true;
			this.lvProtectedPages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvProtectedPages.Location = new System.Drawing.Point(0, 0);
			this.lvProtectedPages.Name = "lvProtectedPages";
			this.lvProtectedPages.Size = new System.Drawing.Size(328, 150);
			this.lvProtectedPages.TabIndex = 0;
			this.lvProtectedPages.UseCompatibleStateImageBehavior = false;
			this.lvProtectedPages.View = System.Windows.Forms.View.Details;
			this.lvProtectedPages.EnabledChanged += new System.EventHandler(this.lvProtectedPages_EnabledChanged);
			this.lvProtectedPages.SelectedIndexChanged += new System.EventHandler(this.lvProtectedPages_SelectedIndexChanged);
			this.lvProtectedPages.DoubleClick += new System.EventHandler(this.lvProtectedPages_DoubleClick);
			this.lvProtectedPages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvProtectedPages_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Page";
			this.columnHeader1.Width = 140;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Method";
			this.columnHeader2.Width = 95;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Credentials";
			this.columnHeader3.Width = 157;
			// 
			// lNoItems
			// 
			this.lNoItems.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lNoItems.BackColor = System.Drawing.Color.White;
			this.lNoItems.ForeColor = System.Drawing.Color.Silver;
			this.lNoItems.Location = new System.Drawing.Point(3, 36);
			this.lNoItems.Name = "lNoItems";
			this.lNoItems.Size = new System.Drawing.Size(322, 24);
			this.lNoItems.TabIndex = 2;
			this.lNoItems.Text = "No Passwords or Forms";
			this.lNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ProctedPageListView
			// 
			this.Controls.Add(this.lNoItems);
			this.Controls.Add(this.lvProtectedPages);
			this.Name = "ProctedPageListView";
			this.Size = new System.Drawing.Size(328, 150);
			this.ResumeLayout(false);

		}
		#endregion


		private void lvProtectedPages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.SelectedIndexChanged != null)
				this.SelectedIndexChanged(sender, e);
		}

		private void lvProtectedPages_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.DoubleClick != null)
				this.DoubleClick(sender, e);
		}

		private void lvProtectedPages_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.KeyDown != null)
				this.KeyDown(sender, e);
		}

		/// <summary>
		/// Counts rows, which match passSites because both are changed together.
		/// </summary>
		private void DoNoItemText()
		{
			this.lNoItems.Visible = (this.lvProtectedPages.Items.Count <= 0);
		}

		/// <summary>
		/// The placeholder is hidden while the list is disabled and re-evaluated when it is enabled
		/// again.
		/// </summary>
		private void lvProtectedPages_EnabledChanged(object sender, System.EventArgs e)
		{
			if (this.lvProtectedPages.Enabled)
				DoNoItemText();
			else
				this.lNoItems.Visible = false;
		}


	}
}
