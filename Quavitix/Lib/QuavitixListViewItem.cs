using System.Windows.Forms;

namespace Quavitix.Lib
{
    /// <summary>
    /// A list view row that knows the object it shows.
    /// </summary>
    public class QuavitixListViewItem : ListViewItem
    {
        private QuavitixListViewable quavitixParent;

        public QuavitixListViewItem(string[] items) : base(items)
        {
        }

        /// <summary>
        /// The object this row shows.
        /// </summary>
        public QuavitixListViewable QuavitixParent
        {
            get { return quavitixParent; }
            set { quavitixParent = value; }
        }
    }
}
