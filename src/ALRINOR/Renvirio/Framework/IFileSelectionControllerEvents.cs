/*
 * Five events covering a file selection run (started, progress, finished, error and canceled),
 * with handler types taken from FileSelectionControllerEvents.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IFileSelectionControllerEvents
    {
        event FileSelectionControllerEvents.OnFilesSelectionStartedEventHandler OnFilesSelectionStarted;
        event FileSelectionControllerEvents.OnFilesSelectionFinishedEventHandler OnFilesSelectionFinished;
        event FileSelectionControllerEvents.OnFilesSelectionErrorEventHandler OnFilesSelectionError;
        event FileSelectionControllerEvents.OnFilesSelectionProgressEventHandler OnFilesSelectionProgress;
        event FileSelectionControllerEvents.OnFilesSelectionCanceledEventHandler OnFilesSelectionCanceled;
    }
}
