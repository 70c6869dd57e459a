/*
 * Lets the user build a list of CSS class or ID names in a list box. A typed name is added only if
 * it is non-empty, not already listed and made only of allowed characters. Double-clicking an
 * entry moves it back into the text box for editing, and the delete button or the Delete key
 * removes the selected entry. The delete button is enabled only while an entry is selected. Hosts
 * read and replace the whole list as a string array through ExcludedCSSClasses.
 */
namespace BriraBex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;
	using DevExpress.XtraEditors;

	/// <summary>
	/// Control for adding CSS classes to exclude before crawling.
	/// </summary>
	public class CSSExcludeControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListBox lbClasses;
		private System.Windows.Forms.TextBox tbClass;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton bAdd;
		private DevExpress.XtraEditors.SimpleButton bDelete;
		/// <summary>
		/// The requried GUI designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor for the class. Initializes the control's display and internals.
		/// </summary>
		public CSSExcludeControl()
		{
			InitializeComponent();
			// Allows this control's BackColor to be set to a transparent colour.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// required designer method
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// required designer method
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSSExcludeControl));
			this.lbClasses = new System.Windows.Forms.ListBox();
			this.tbClass = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.bAdd = new DevExpress.XtraEditors.SimpleButton();
			this.bDelete = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// lbClasses
			// 
			this.lbClasses.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lbClasses.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbClasses.Location = new System.Drawing.Point(3, 3);
			this.lbClasses.Name = "lbClasses";
			this.lbClasses.Size = new System.Drawing.Size(317, 132);
			this.lbClasses.TabIndex = 0;
			this.lbClasses.SelectedIndexChanged += new System.EventHandler(this.lbClasses_SelectedIndexChanged);
			this.lbClasses.DoubleClick += new System.EventHandler(this.lbClasses_DoubleClick);
			this.lbClasses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbClasses_KeyDown);
			// 
			// tbClass
			// 
			this.tbClass.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tbClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbClass.Location = new System.Drawing.Point(77, 141);
			this.tbClass.Name = "tbClass";
			this.tbClass.Size = new System.Drawing.Size(191, 20);
			this.tbClass.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(3, 139);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "Class or ID:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bAdd
			// 
			this.bAdd.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.bAdd.Location = new System.Drawing.Point(274, 139);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(75, 23);
			this.bAdd.TabIndex = 3;
			this.bAdd.Text = "Add";
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// bDelete
			// 
			this.bDelete.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.bDelete.Enabled = false;
			this.bDelete.Image = ((System.Drawing.Image)(resources.GetObject("bDelete.Image")));
			this.bDelete.Location = new System.Drawing.Point(326, 112);
			this.bDelete.Name = "bDelete";
			this.bDelete.Size = new System.Drawing.Size(23, 23);
			this.bDelete.TabIndex = 1;
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// CSSExcludeControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.bDelete);
			this.Controls.Add(this.bAdd);
			this.Controls.Add(this.tbClass);
			this.Controls.Add(this.lbClasses);
			this.Controls.Add(this.label1);
			this.Name = "CSSExcludeControl";
			this.Size = new System.Drawing.Size(352, 165);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Empty text is ignored without a message. The duplicate test is an exact, case-sensitive
		/// string match, so "Nav" and "nav" can both be listed. The text is not trimmed, so a
		/// trailing space fails the character check.
		/// </summary>
		private void bAdd_Click(object sender, System.EventArgs e)
		{
			if (tbClass.Text != string.Empty)
			{
				//check if it already exists
				if (lbClasses.Items.IndexOf(tbClass.Text) >= 0)
				{
					MessageBox.Show("This CSS class already exists in the list.","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				//check for invalid characters
				if (CheckForInvalid())
				{
					MessageBox.Show("This class name includes invalid characters.","Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				//add it
				lbClasses.Items.Add(tbClass.Text);
				tbClass.Text = string.Empty;
			}
		}

		/// <summary>
		/// Returns true when the name is invalid. Any character outside letters, digits, hyphen,
		/// dot and underscore makes IsMatch succeed: "nav bar" is rejected because of the space,
		/// while "main-nav_2" passes.
		/// </summary>
		private bool CheckForInvalid()
		{
			Regex r = new Regex(@"[^A-Za-z0-9\-\._]");
			if (r.IsMatch(tbClass.Text))
				return true;//invalid chars
			return false;
		}

		/// <summary>
		/// Re-selects the item that moved into the removed slot, so repeated deletes work down the
		/// list. Removing the last entry leaves nothing selected.
		/// </summary>
		private void bDelete_Click(object sender, System.EventArgs e)
		{
			if (lbClasses.SelectedIndex >= 0)
			{
				int si = lbClasses.SelectedIndex;
				lbClasses.Items.RemoveAt(si);
				if (lbClasses.Items.Count > si)
					lbClasses.SelectedIndex = si;
			}
		}

		private void lbClasses_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bDelete.Enabled = (lbClasses.SelectedIndex >= 0);
		}

		/// <summary>
		/// The entry is removed from the list so that adding it again after editing does not trip
		/// the duplicate check. Any text already in the box is overwritten.
		/// </summary>
		private void lbClasses_DoubleClick(object sender, System.EventArgs e)
		{
			if (lbClasses.SelectedIndex >= 0)
			{
				tbClass.Text = (string) lbClasses.SelectedItem;
				lbClasses.Items.RemoveAt(lbClasses.SelectedIndex);
			}
		}

		private void lbClasses_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Delete) && (lbClasses.SelectedIndex >= 0))
				this.bDelete_Click(sender, e);
		}

		/// <summary>
		/// The getter copies the entries into a new array, so changing that array does not change
		/// the list. The setter replaces every entry without the duplicate or character checks that
		/// Add applies.
		/// </summary>
		public string[] ExcludedCSSClasses
		{
			get
			{
				string[] ar = new string[this.lbClasses.Items.Count];
				this.lbClasses.Items.CopyTo(ar, 0);
				return ar;
			}
			set
			{
				this.lbClasses.Items.Clear();
				this.lbClasses.Items.AddRange(value);
			}
		}

	}
}
