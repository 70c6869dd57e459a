using System;
using System.Windows.Forms;
using Quavitix.Lib;
using BrivaVio;

namespace BriraBex
{
	/// <summary>
	///		Options user control for JavaScript tab in options popup
	/// </summary>
    public partial class CrawlerJavaScriptOptions : UserControl
    {
		/// <summary>
		///		Default contsructor
		/// </summary>
        public CrawlerJavaScriptOptions()
        {
            InitializeComponent();
        }

		/// <summary>
		///		Sets user control options from options object
		/// </summary>
		/// <param name="currentProject">Options object to use for settings on user control</param>
        public void SetOptions(QuavitixProject currentProject)
        {
            // Only turns boxes on, never off, so the control is expected to start unchecked. A
            // stored heuristic flag is ignored while JavaScript processing is off.
            if (currentProject.CrawlerProcessJavaScript)
            {
                // Checking this raises CheckedChanged, which enables the heuristic box that starts
                // disabled.
                cbProcessJavaScript.Checked = true;
                if (currentProject.UseJavaScriptHeuristics)
                {
                    cbUseJSHeuristic.Checked = true;
                }
            }
        }
		/// <summary>
		///		Gets ProcessJavaScript property of control
		/// </summary>
		public bool ProcessJavaScript
		{
			get { return cbProcessJavaScript.Checked; }
		}
		/// <summary>
		///		Gets UseJavaScriptHeuristic property of control
		/// </summary>
		public bool UseJavaScriptHeuristic
		{
			get { return cbUseJSHeuristic.Checked; }
		}

		/// <summary>
		///		Sets enabled property of cbUseJSHeuristic
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Arguments</param>
		private void cbProcessJavaScript_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the heuristic box on uncheck keeps UseJavaScriptHeuristic from being true
            // while ProcessJavaScript is false.
            cbUseJSHeuristic.Enabled = cbProcessJavaScript.Checked;
            if (!cbProcessJavaScript.Checked)
            {
                cbUseJSHeuristic.Checked = false;
            }
        }
    }
}
