using System;
using System.Windows.Forms;
using Quavitix.Lib;

namespace ObneNex
{
	/// <summary>
	/// The handlers the window's buttons and menus name. Those that depend on the product are
	/// virtual and filled in by the product form.
	/// </summary>
	public partial class QuavitixMainForm
		{
		protected virtual void bGo_Click(object sender, System.EventArgs e)
			{
			throw new Exception("Method not implemented.");
			}

		protected virtual void bClear_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			throw new Exception("Method not implemented.");
			}

		protected virtual void bExport_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			throw new Exception("Method not implemented.");
			}

		protected virtual void bEditMasterProject_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			throw new Exception("Method not implemented.");
			}

		/// <summary>
		/// Derived forms must override this. The base always throws.
		/// </summary>
		protected virtual QuavitixProject GetNewProject()
			{
			throw new MissingMethodException();
			}

		private void bManual_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			System.Windows.Forms.Help.ShowHelp(this, this.HelpFile);
			}

		private void bAbout_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
			{
			About dlg = new About(version);
			dlg.ShowDialog(this);
			}
		}
	}
