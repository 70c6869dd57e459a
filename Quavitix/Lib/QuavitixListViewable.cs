namespace Quavitix.Lib
{
    /// <summary>
    /// An object that can be shown as a row of a list view.
    /// </summary>
    public abstract class QuavitixListViewable
    {
        /// <summary>
        /// Makes the row that shows this object, with this object as its QuavitixParent.
        /// </summary>
        public abstract QuavitixListViewItem ToListViewItem();
    }
}
