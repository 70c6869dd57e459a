namespace SERPSpyControls {
    partial class ReportCtlKeywords {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox clbKeywords;
        private System.Windows.Forms.CheckBox cbAllKeywords;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.clbKeywords = new System.Windows.Forms.CheckedListBox();
            this.cbAllKeywords = new System.Windows.Forms.CheckBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // clbKeywords
            // 
            this.clbKeywords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clbKeywords.CheckOnClick = true;
            this.clbKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbKeywords.Location = new System.Drawing.Point(0, 73);
            this.clbKeywords.Name = "clbKeywords";
            this.clbKeywords.Size = new System.Drawing.Size(237, 167);
            this.clbKeywords.TabIndex = 10;
            // 
            // cbAllKeywords
            // 
            this.cbAllKeywords.AutoSize = true;
            this.cbAllKeywords.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbAllKeywords.Location = new System.Drawing.Point(0, 52);
            this.cbAllKeywords.Name = "cbAllKeywords";
            this.cbAllKeywords.Padding = new System.Windows.Forms.Padding(2);
            this.cbAllKeywords.Size = new System.Drawing.Size(237, 21);
            this.cbAllKeywords.TabIndex = 11;
            this.cbAllKeywords.Text = "Select All";
            this.cbAllKeywords.CheckedChanged += new System.EventHandler(this.cbAllKeywords_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(237, 52);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "Please select the keywords you wish to include in the report. All keywords from the current Project's history are shown. The current Project keywords are automatically selected for you.";
            // 
            // ReportCtlKeywords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clbKeywords);
            this.Controls.Add(this.cbAllKeywords);
            this.Controls.Add(this.labelControl1);
            this.Name = "ReportCtlKeywords";
            this.Size = new System.Drawing.Size(237, 248);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
