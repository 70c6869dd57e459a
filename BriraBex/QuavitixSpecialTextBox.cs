/*
 * Lays a grey hint label over a text box: the text and focus overrides show it only while the box
 * is empty and unfocused, the resize override sizes it, and a click on it focuses the box.
 */
namespace BriraBex
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A text box that shows NoTextText in grey while it is empty and not focused. The hint is a
	/// label laid over the box, so Text stays empty.
	/// </summary>
	public class QuavitixSpecialTextBox : System.Windows.Forms.TextBox
	{
		private System.Windows.Forms.Label lNoText;

		public QuavitixSpecialTextBox()
		{
			this.lNoText = new System.Windows.Forms.Label();
			this.lNoText.ForeColor = System.Drawing.Color.Gray;
			this.lNoText.Location = new System.Drawing.Point(1, 1);
			this.lNoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lNoText.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.lNoText.Click += new System.EventHandler(this.lNoText_Click);
			this.Controls.Add(this.lNoText);
		}

		public string NoTextText
		{
			get
			{
				return this.lNoText.Text;
			}
			set
			{
				this.lNoText.Text = value;
			}
		}

		private void DoNoTextText()
		{
			// The hint shows only when both hold, so typing or focusing the box hides it.
			this.lNoText.Visible = (this.Text.Length == 0 && !this.Focused);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// This runs before base raises TextChanged, so handlers already see the updated hint.
			this.DoNoTextText();
			base.OnTextChanged(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.DoNoTextText();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			this.DoNoTextText();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Keeps a one-pixel margin on each side, matching the (1,1) location: a 100x20 client
			// area gives a 98x18 label.
			this.lNoText.Size = new System.Drawing.Size(this.ClientSize.Width - 2, this.ClientSize.Height - 2);
		}

		private void lNoText_Click(object sender, System.EventArgs e)
		{
			// The label covers the box and takes its clicks; focusing the box raises OnGotFocus,
			// which hides the hint.
			this.Focus();
		}
	}
}
