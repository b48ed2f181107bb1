namespace ALRINOR.Renvirio.UIControls.Platform.Android
{
    /// <summary>
    /// An adapter whose rows DraggableListView can swap while a row is dragged.
    /// </summary>
    public interface IDraggableListAdapter
    {
        void SwapItems(int indexOne, int indexTwo);
    }
}
