/*
 * Events raised when a selection starts and whenever it changes.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IMultiSelectionViewModelEvents
    {
        event MultiSelectionViewModelEvents.OnSelectionStartedEventHandler OnSelectionStarted;
        event MultiSelectionViewModelEvents.OnSelectionChangedEventHandler OnSelectionChanged;
    }
}
