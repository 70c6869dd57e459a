using System.Windows.Forms;

namespace ObneNex
{
	/// <summary>
	/// A dialog that disposes the message boxes it showed. Mono's message boxes stay owned by the
	/// dialog and are never disposed; finalized at exit they would lay the dialog out after GDI+
	/// has shut down and end the program with an error.
	/// </summary>
	public class QuavitixDialog : System.Windows.Forms.Form
		{
		protected override void OnFormClosed(FormClosedEventArgs e)
			{
			foreach (Form owned in this.OwnedForms)
				{
				owned.Dispose();
				}
			base.OnFormClosed(e);
			}
		}
	}
