/*
 * A bindable adapter for lists whose rows are reordered by dragging. It moves items directly in
 * the bound IList and tracks the position of the row being moved.
 */
namespace ALRINOR.Renvirio.UIControls.Platform.Android
{
    using System.Collections;

    using global::Android.App;
    using global::Android.Content;
    using global::Android.Views;
    using global::Android.Widget;

    /// <summary>
    ///     The draggable list adapter.
    /// </summary>
    public class DraggableListAdapter : MvvmCross.Binding.Droid.Views.MvxAdapter, IDraggableListAdapter
    {
        /// <summary>
        ///     The context.
        /// </summary>
        private readonly Activity context;

        public DraggableListAdapter(Activity context)
            : base(context)
        {
            this.context = context;
            // int.MinValue marks that no cell is being moved.
            this.MobileCellPosition = int.MinValue;
        }

        public int MobileCellPosition { get; set; }

        /// <summary>
        /// Moves rather than exchanges: for [A,B,C], SwapItems(0,2) removes A to give [B,C], then
        /// inserts it at 2 to give [B,C,A]. It records the new position and refreshes the list.
        /// ItemsSource must be an IList.
        /// </summary>
        public void SwapItems(int indexOne, int indexTwo)
        {
            var list = this.ItemsSource as IList;
            var itemOne = list[indexOne];

            list.RemoveAt(indexOne);
            list.Insert(indexTwo, itemOne);

            this.MobileCellPosition = indexTwo;
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// Performs the same remove-then-insert move as SwapItems, but leaves MobileCellPosition
        /// alone and does not notify the adapter. The caller must refresh the view itself.
        /// </summary>
        public void MoveItem(int fromIndex, int toIndex)
        {
            var list = this.ItemsSource as IList;
            var itemOne = list[fromIndex];

            list.RemoveAt(fromIndex);
            list.Insert(toIndex, itemOne);
        }
    }
}
