namespace BriraBex
{
	using System.Windows.Forms;

	/// <summary>
	/// Helper class to prevent flicker from a listview.
	/// Ported from (ms support) http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dndotnet/html/listviewflicker.asp
	/// </summary>
	public class FlickerFreeListView : ListView
	{
		public FlickerFreeListView()
		{
			// Paint only in WM_PAINT with double buffering. EnableNotifyMessage is what makes
			// OnNotifyMessage get called.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint 
				| ControlStyles.OptimizedDoubleBuffer, true );
			this.SetStyle( ControlStyles.EnableNotifyMessage, true);
		}
		protected override void OnNotifyMessage(System.Windows.Forms.Message m)
		{
			//Filter out the WM_ERASEBKGND message
			if(m.Msg != 0x14)
			{
				// Every other message passes through unchanged.
				base.OnNotifyMessage(m);
			}
		}
	}
}
