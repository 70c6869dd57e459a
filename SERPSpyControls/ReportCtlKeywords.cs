/*
 * Shows keywords in a checked list box so a report can be limited to the chosen ones: the caller
 * loads the full list, optionally preselects some, then reads back the checked items. Set Keywords
 * before CheckedKeywords, because preselection only matches items already in the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quavitix.SERPSpy.Lib;

namespace SERPSpyControls {
    public partial class ReportCtlKeywords : UserControl {
        public ReportCtlKeywords() {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Pushes the select-all box's state onto every item, so unchecking it also clears checks
        /// made by hand.
        /// </summary>
        private void cbAllKeywords_CheckedChanged(object sender, EventArgs e) {
            for (int i = 0; i < clbKeywords.Items.Count; i++ ) {
                clbKeywords.SetItemChecked(i,cbAllKeywords.Checked);
            }
        }

        public string[] Keywords {
            get {
                string[] t = new string[clbKeywords.Items.Count];
                clbKeywords.Items.CopyTo(t, 0);
                return t;
            }
            // Replaces all items, which drops any earlier checks.
            set {
                clbKeywords.Items.Clear();
                clbKeywords.Items.AddRange(value);
            }
        }

        public string[] CheckedKeywords {
            get {
                string[] t = new string[clbKeywords.CheckedItems.Count];
                clbKeywords.CheckedItems.CopyTo(t, 0);
                return t;
            }
            // Null or empty input leaves the current checks alone; otherwise every item is
            // unchecked, then each item equal to a given keyword ignoring case is checked, so
            // "SEO" checks "seo".
            set {
                if (value != null && value.Length > 0) {
                    for (int i = 0; i < clbKeywords.Items.Count; i++ ) {
                        clbKeywords.SetItemCheckState(i, CheckState.Unchecked);
                    }
                    foreach (string s in value) {
                        string s1 = s.ToLower();
                        for (int i = 0; i < clbKeywords.Items.Count; i++) {
                            if (String.Compare((string)clbKeywords.Items[i], s1, true) == 0) {
                                clbKeywords.SetItemCheckState(i, CheckState.Checked);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a modal error and returns false when no item is checked.
        /// </summary>
        public bool Validate() {
            if (clbKeywords.CheckedItems.Count <= 0) {
                MessageBox.Show("Please select at least one keyword.", "No Keywords Selected", 
                    MessageBoxButtons.OK,MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
