/*
 * A WinForms user control that lets a report user pick search engines from a checked list. The
 * caller fills the list through SearchEngines, can pre-check entries with CheckedSearchEngines,
 * reads the checked names back the same way, and calls Validate before using them. A "Select All"
 * check box above the list checks or unchecks every item at once.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace SERPSpyControls
{
    public class ReportCtlSearchEngines : UserControl
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        private CheckedListBox cbSearchEngines;
        private CheckBox cbAllNone;
        private LabelControl labelControl3;
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbSearchEngines = new System.Windows.Forms.CheckedListBox();
            this.cbAllNone = new System.Windows.Forms.CheckBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // cbSearchEngines
            // 
            this.cbSearchEngines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbSearchEngines.CheckOnClick = true;
            this.cbSearchEngines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSearchEngines.Location = new System.Drawing.Point(0, 77);
            this.cbSearchEngines.Name = "cbSearchEngines";
            this.cbSearchEngines.Size = new System.Drawing.Size(269, 182);
            this.cbSearchEngines.TabIndex = 8;
            // 
            // cbAllNone
            // 
            this.cbAllNone.AutoSize = true;
            this.cbAllNone.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbAllNone.Location = new System.Drawing.Point(0, 56);
            this.cbAllNone.Name = "cbAllNone";
            this.cbAllNone.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbAllNone.Size = new System.Drawing.Size(269, 21);
            this.cbAllNone.TabIndex = 7;
            this.cbAllNone.Text = "Select All";
            this.cbAllNone.CheckedChanged += new System.EventHandler(this.cbAllNone_CheckedChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.Location = new System.Drawing.Point(0, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.labelControl3.Size = new System.Drawing.Size(269, 56);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Please select the search engines you wish to include in the report. All search en" +
                "gines are shown. The current Project\'s search engines are automatically selected" +
                " for you.";
            // 
            // ReportCtlSearchEngines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSearchEngines);
            this.Controls.Add(this.cbAllNone);
            this.Controls.Add(this.labelControl3);
            this.Name = "ReportCtlSearchEngines";
            this.Size = new System.Drawing.Size(269, 260);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Constructors

        public ReportCtlSearchEngines()
        {
            InitializeComponent();
            // Lets the control take a transparent BackColor so its parent shows through.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs on any change to the box, including one made in code, and copies its state onto
        /// every item, so unchecking it also clears items ticked by hand.
        /// </summary>
        private void cbAllNone_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < cbSearchEngines.Items.Count; i++)
            {
                cbSearchEngines.SetItemChecked(i, cbAllNone.Checked);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets the list of Search Engines to be shown in the control.
        /// </summary>
        public string[] SearchEngines
        {
            // Replacing the items also drops all check marks, so CheckedSearchEngines must be set
            // after this to pre-check anything.
            set 
            {
                cbSearchEngines.Items.Clear();
                cbSearchEngines.Items.AddRange(value);
            }
        }

        /// <summary>
        /// Gets and sets the Search Engines which have been checked in the 
        /// list.
        /// </summary>
        public string[] CheckedSearchEngines
        {
            get
            {
                // Returns a new array of the checked names in list order, or an empty array when
                // nothing is checked.
                string[] checkedSE = new string[cbSearchEngines.CheckedItems.Count];
                cbSearchEngines.CheckedItems.CopyTo(checkedSE, 0);
                return checkedSE;
            }
            set
            {
                // An empty array leaves the current check marks as they are rather than clearing
                // them.
                if (value.Length > 0)
                {
                    int i = 0;
                    for (i = 0; i < cbSearchEngines.Items.Count; i++)
                    {
                        cbSearchEngines.SetItemCheckState(i, CheckState.Unchecked);
                    }
                    foreach (string s in value)
                    {
                        string temp = s.ToLower();
                        for (i = 0; i < cbSearchEngines.Items.Count; i++)
                        {
                            // The comparison ignores case, so "alpha" checks an item "ALPHA";
                            // names not in the list are skipped, and break checks only the first
                            // matching item.
                            if (string.Compare((string)(cbSearchEngines.Items[i]), temp, true) == 0)
                            {
                                cbSearchEngines.SetItemCheckState(i, CheckState.Checked);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the user's report settings to ensure the minimum
        /// requirements are met.
        /// </summary>
        /// <returns>True if requirements are met, false otherwise.</returns>
        public bool Validate()
        {
            // Shows an error box and returns false when nothing is checked, leaving the caller to
            // stop the report.
            if (cbSearchEngines.CheckedItems.Count < 1)
            {
                MessageBox.Show("Please select at least one Search Engine.", "No Search Engines Selected",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion
    }
}
