/*
 * Shows ExclusionPath entries in a details ListView and keeps the same objects in a parallel
 * ArrayList in the same order. Every method that changes the list changes both collections at the
 * same index, so a row index also indexes its ExclusionPath. The inner list's selection, key and
 * double-click events are re-raised to the host through events of the same names. A grey
 * placeholder label is shown while the list is empty and enabled. The Type column starts hidden,
 * and AddRange shows it only when an added entry is an Include.
 */
namespace BriraBex
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using System.ComponentModel;

	using BrivaVio;

	public class ExcludedPathListView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lvExcluded;
		private System.Windows.Forms.ColumnHeader chPath;
		private System.Windows.Forms.ColumnHeader chType;
		private System.Windows.Forms.Label lNoItems;
		private System.ComponentModel.Container components = null;

		public event System.EventHandler SelectedIndexChanged;
		public event System.Windows.Forms.KeyEventHandler KeyDown;
		public event System.EventHandler DoubleClick;


		/// <summary>
		/// Parallel to lvExcluded.Items; position i holds the ExclusionPath shown in row i.
		/// </summary>
		private ArrayList excludedPaths;

		/// <summary>
		/// Width of the Type column, moved onto the Pages column while Type is hidden and taken
		/// back when it is shown.
		/// </summary>
		private int typeWidth;

		public ExcludedPathListView()
		{

			InitializeComponent();

			this.excludedPaths = new ArrayList();
			// Must be captured before HideType, because HideType adds this width to chPath.
			this.typeWidth = this.chType.Width;
			this.HideType();

			// Matches the list's background so the placeholder blends into the empty list.
			this.lNoItems.BackColor = this.lvExcluded.BackColor;
		}


		/// <summary>
		/// Returns true only when the column was actually removed. It returns false when the column
		/// is already hidden or removal throws. The Contains check stops repeated calls from
		/// widening chPath again: with chPath at 205, one call makes it 205 + typeWidth and further
		/// calls leave it there.
		/// </summary>
		public bool HideType()
		{
			try
			{
				if (this.lvExcluded.Columns.Contains(this.chType))
				{
					this.lvExcluded.Columns.Remove(this.chType);
					this.chPath.Width += this.typeWidth;
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Mirror of HideType: it returns true only when the column is added back and typeWidth is
		/// taken from chPath again.
		/// </summary>
		public bool ShowType()
		{
			try
			{
				if (!this.lvExcluded.Columns.Contains(this.chType))
				{
					this.lvExcluded.Columns.Add(this.chType);
					this.chPath.Width -= this.typeWidth;	
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		[Browsable(true)]
		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get
			{
				return this.lvExcluded.BorderStyle;
			}	
			set
			{
				this.lvExcluded.BorderStyle = value;
			}
		}

		/// <summary>
		/// Does not change whether the Type column is shown. The Type cell holds
		/// ExcludeType.ToString().
		/// </summary>
		public void Add(ExclusionPath p)
		{
			this.excludedPaths.Add(p);
			this.lvExcluded.Items.Add(new ListViewItem(new string[] {p.Path, p.ExcludeType.ToString()}));

			//update no item text
			this.DoNoItemText();
		}

		/// <summary>
		/// Inserts at the same index in both collections, so index must lie between 0 and Count.
		/// </summary>
		public void Add(ExclusionPath p, int index)
		{
			this.excludedPaths.Insert(index, p);
			this.lvExcluded.Items.Insert(index, new ListViewItem(new string[] {p.Path, p.ExcludeType.ToString()}));

			//update no item text
			this.DoNoItemText();
		}

		/// <summary>
		/// Expects one selected row that is not the last. The same ListViewItem is removed and
		/// reinserted one place lower in both collections, then selected again: a row at index 2
		/// ends at index 3, still selected.
		/// </summary>
		public void MoveSelectedDown()
		{
			int index = this.lvExcluded.SelectedItems[0].Index;
			ExclusionPath excludePath = (ExclusionPath) this.excludedPaths[index];
			this.excludedPaths.RemoveAt(index);

			ListViewItem item = this.lvExcluded.SelectedItems[0];
			item.Remove();
			this.excludedPaths.Insert(index + 1, excludePath);
			this.lvExcluded.Items.Insert(index + 1, item);
			this.lvExcluded.Items[index + 1].Selected = true;
		}

		/// <summary>
		/// Mirror of MoveSelectedDown; it expects a selected row that is not the first, and moves
		/// it to index - 1.
		/// </summary>
		public void MoveSelectedUp()
		{
			int index = this.lvExcluded.SelectedItems[0].Index;
			ExclusionPath excludePath = (ExclusionPath) this.excludedPaths[index];
			this.excludedPaths.RemoveAt(index);

			ListViewItem item = this.lvExcluded.SelectedItems[0];
			item.Remove();
			this.excludedPaths.Insert(index - 1, excludePath);
			this.lvExcluded.Items.Insert(index - 1, item);
			this.lvExcluded.Items[index - 1].Selected = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvExcluded = new System.Windows.Forms.ListView();
			this.chPath = new System.Windows.Forms.ColumnHeader();
			this.chType = new System.Windows.Forms.ColumnHeader();
			this.lNoItems = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lvExcluded
			// 
			this.lvExcluded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvExcluded.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.chPath,
																						 this.chType});
			this.lvExcluded.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvExcluded.FullRowSelect = true;
			this.lvExcluded.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvExcluded.HideSelection = false;
			this.lvExcluded.Location = new System.Drawing.Point(0, 0);
			this.lvExcluded.MultiSelect = false;
			this.lvExcluded.Name = "lvExcluded";
			this.lvExcluded.Size = new System.Drawing.Size(360, 150);
			this.lvExcluded.TabIndex = 0;
			this.lvExcluded.UseCompatibleStateImageBehavior = false;
			this.lvExcluded.View = System.Windows.Forms.View.Details;
			this.lvExcluded.EnabledChanged += new System.EventHandler(this.lvExcluded_EnabledChanged);
			this.lvExcluded.SelectedIndexChanged += new System.EventHandler(this.lvExcluded_SelectedIndexChanged);
			this.lvExcluded.DoubleClick += new System.EventHandler(this.lvExcluded_DoubleClick);
			this.lvExcluded.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvExcluded_KeyDown);
			// 
			// chPath
			// 
			this.chPath.Text = "Pages";
			this.chPath.Width = 205;
			// 
			// chType
			// 
			this.chType.Text = "Type";
			// 
			// lNoItems
			// 
			this.lNoItems.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lNoItems.BackColor = System.Drawing.Color.White;
			this.lNoItems.ForeColor = System.Drawing.Color.Silver;
			this.lNoItems.Location = new System.Drawing.Point(3, 36);
			this.lNoItems.Name = "lNoItems";
			this.lNoItems.Size = new System.Drawing.Size(354, 24);
			this.lNoItems.TabIndex = 1;
			this.lNoItems.Text = "No Excluded Pages";
			this.lNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ExcludedPathListView
			// 
			this.Controls.Add(this.lNoItems);
			this.Controls.Add(this.lvExcluded);
			this.Name = "ExcludedPathListView";
			this.Size = new System.Drawing.Size(360, 150);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Expects a selected row. Afterwards the row that moved into the removed slot is selected,
		/// so repeated deletes work down the list.
		/// </summary>
		public void DeleteSelected()
		{
			int index = this.lvExcluded.SelectedIndices[0];
			this.excludedPaths.RemoveAt(index);
			this.lvExcluded.Items.RemoveAt(this.lvExcluded.SelectedIndices[0]);
			if (index < this.lvExcluded.Items.Count)
				this.lvExcluded.Items[index].Selected = true;

			//update no item text
			this.DoNoItemText();
		}

		/// <summary>
		/// Based on the ArrayList count, which matches the row count because both are changed
		/// together.
		/// </summary>
		private void DoNoItemText()
		{
			this.lNoItems.Visible = (this.Count <= 0);
		}


		/// <summary>
		/// Forwards with the inner ListView as sender.
		/// </summary>
		private void lvExcluded_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.SelectedIndexChanged != null)
				this.SelectedIndexChanged(sender, e);
		}

		public int Count
		{
			get{return this.excludedPaths.Count;}
		}

		/// <summary>
		/// Returns -1 when nothing is selected; MultiSelect is off, so at most one row is selected.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				if (this.lvExcluded.SelectedIndices.Count == 0) return -1;
				return this.lvExcluded.SelectedIndices[0];
			}
		}

		/// <summary>
		/// Goes through ExclusionPaths, which builds a new array on every call.
		/// </summary>
		public ExclusionPath SelectedItem
		{
			get
			{
				if (this.lvExcluded.SelectedItems.Count > 0) return this.ExclusionPaths[this.lvExcluded.SelectedIndices[0]];
				return null;
			}
		}

		/// <summary>
		/// Type column visibility depends only on the array passed in. If the list already holds an
		/// Include but every added entry is not an Include, the column is hidden.
		/// </summary>
		public void AddRange(ExclusionPath[] p)
		{
			bool hasAnIncludes = false;
			foreach(ExclusionPath x in p)
			{
				if (x.ExcludeType == ExclusionType.Include) hasAnIncludes = true;
				this.Add(x);
			}
			if (hasAnIncludes) this.ShowType();
			else this.HideType();

			//update no item text
			this.DoNoItemText();
		}

		private void lvExcluded_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.KeyDown != null)
				this.KeyDown(sender, e);
		}

		/// <summary>
		/// Returns a new typed array each call, in display order.
		/// </summary>
		public ExclusionPath[] ExclusionPaths
		{
			get
			{
				return (ExclusionPath[]) this.excludedPaths.ToArray(typeof(ExclusionPath));
			}
		}

		public void Clear()
		{
			this.excludedPaths.Clear();
			this.lvExcluded.Items.Clear();

			//update no item text
			this.DoNoItemText();
		}

		private void lvExcluded_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.DoubleClick != null)
				this.DoubleClick(sender, e);
		}

		public bool HasInclude
		{
			get
			{
				foreach(ExclusionPath x in this.excludedPaths)
				{
					if (x.ExcludeType == ExclusionType.Include) return true;
				}
				return false;
			}
		}


		/// <summary>
		/// The placeholder is hidden while the list is disabled and re-evaluated when it is enabled
		/// again.
		/// </summary>
		private void lvExcluded_EnabledChanged(object sender, System.EventArgs e)
		{
			if (this.lvExcluded.Enabled)
				DoNoItemText();
			else
				this.lNoItems.Visible = false;
		}


	}
}
