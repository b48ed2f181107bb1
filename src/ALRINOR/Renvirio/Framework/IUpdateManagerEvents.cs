/*
 * Events that report download progress, completion and errors, and that announce an available
 * update. The delegate types are nested in UpdateManagerEvents.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IUpdateManagerEvents
    {
        event UpdateManagerEvents.ProgressEventArgs DownloadProgress;
        event UpdateManagerEvents.DownloadFinishedEventArgs DownloadFinished;
        event UpdateManagerEvents.DownloadErrorEventArgs DownloadError;
        event UpdateManagerEvents.UpdateEventargs UpdateAvailable;
    }
}
