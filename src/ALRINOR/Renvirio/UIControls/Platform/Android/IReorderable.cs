namespace ALRINOR.Renvirio.UIControls.Platform.Android
{
    using System.Threading.Tasks;

    /// <summary>
    /// The controller DraggableListView asks at each step of dragging a row.
    /// </summary>
    public interface IReorderable
    {
        /// <summary>A row was clicked, or pressed without leave to reorder.</summary>
        void Poke(object item);

        bool CanStartReorder(object item);

        void StartReorder(object item);

        /// <summary>The item was moved just below actionItem (null at the top); whether that place is valid.</summary>
        bool TryReorder(object item, object actionItem);

        /// <summary>Whether the item may be dropped onto target.</summary>
        bool CanAccept(object item, object target);

        /// <summary>Drops the item onto target; false moves it back.</summary>
        Task<bool> Accept(object item, object target);

        void EndReorder();
    }

    /// <summary>
    /// A row item that shows whether it is being dragged and whether its place is valid.
    /// </summary>
    public interface IReorderableItem
    {
        bool IsReordering { get; set; }

        bool IsValidPosition { get; set; }
    }
}
