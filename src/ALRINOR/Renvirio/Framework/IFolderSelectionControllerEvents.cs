/*
 * Events through which a folder selection controller reports the outcome of a selection: finished,
 * failed, progress and cancelled.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IFolderSelectionControllerEvents
    {
        event FolderSelectionControllerEvents.OnFolderSelectedFinishedEventHandler OnFolderSelectedFinished;
        event FolderSelectionControllerEvents.OnFolderSelectedErrorEventHandler OnFolderSelectedError;
        event FolderSelectionControllerEvents.OnFolderSelectedProgressEventHandler OnFolderSelectedProgress;
        event FolderSelectionControllerEvents.OnFolderSelectedCanceledEventHandler OnFolderSelectedCanceled;
    }
}
