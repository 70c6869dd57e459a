using System.Collections;

namespace Quavitix.Lib
{
    /// <summary>
    /// Orders the objects of a list view by one column; a product derives one per kind of row.
    /// </summary>
    public abstract class QuavitixListViewItemComparer : IComparer
    {
        /// <summary>
        /// The index of the column to order by.
        /// </summary>
        protected int column;
        /// <summary>
        /// The direction of the order.
        /// </summary>
        protected bool ascending;

        /// <summary>
        /// Orders by column: ascending when it is a new column, the other way round when it is
        /// already the column ordered by (as a second click on a list view's header does).
        /// </summary>
        public void Sort(int column)
        {
            ascending = column != this.column || !ascending;
            this.column = column;
        }

        public abstract int Compare(object x, object y);
    }
}
