namespace BriraBex
{
    partial class CrawlerJavaScriptOptions
    {
        /// <summary>
        ///		Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///		Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///		Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbProcessJavaScript = new System.Windows.Forms.CheckBox();
            this.cbUseJSHeuristic = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbProcessJavaScript
            // 
            this.cbProcessJavaScript.AutoSize = true;
            this.cbProcessJavaScript.Location = new System.Drawing.Point(0, 2);
            this.cbProcessJavaScript.Name = "cbProcessJavaScript";
            this.cbProcessJavaScript.Size = new System.Drawing.Size(156, 17);
            this.cbProcessJavaScript.TabIndex = 0;
            this.cbProcessJavaScript.Text = "Process Links in JavaScript";
            this.cbProcessJavaScript.CheckedChanged += new System.EventHandler(this.cbProcessJavaScript_CheckedChanged);
            // 
            // cbUseJSHeuristic
            // 
            this.cbUseJSHeuristic.AutoSize = true;
            this.cbUseJSHeuristic.Enabled = false;
            this.cbUseJSHeuristic.Location = new System.Drawing.Point(0, 25);
            this.cbUseJSHeuristic.Name = "cbUseJSHeuristic";
            this.cbUseJSHeuristic.Size = new System.Drawing.Size(142, 17);
            this.cbUseJSHeuristic.TabIndex = 1;
            this.cbUseJSHeuristic.Text = "Use JavaScript Heuristic";
            // 
            // CrawlerJavaScriptOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbProcessJavaScript);
            this.Controls.Add(this.cbUseJSHeuristic);
            this.Name = "CrawlerJavaScriptOptions";
            this.Size = new System.Drawing.Size(190, 45);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox cbProcessJavaScript;
        private System.Windows.Forms.CheckBox cbUseJSHeuristic;
    }
}
