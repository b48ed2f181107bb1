/*
 * Cloud storage file selection: the controller supplies the texts its views show and is told of
 * each folder or file entry added, while the events interface reports when adding has finished.
 */
using ALRINOR.Renvirio.DataExchange;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>A file selection controller for files in a cloud storage: its messages and list entries.</summary>
    public interface ICloudStorageFileSelectionController : IFileSelectionController
    {
        string FilesSelectedMessage { get; }
        string FilesDeleteSuccessMessage { get; }
        string FilesDownloadSuccess { get; }
        string DownloadProgressMessage { get; }
        string ResumeDownloadTitle { get; }
        string ResumeDownloadMessage { get; }
        string ResumedDownloadTitle { get; }
        string ResumedDownloadMessage { get; }

        /// <summary>
        /// The overload is chosen by the static type of the first argument, folder or file.
        /// </summary>
        void OnDataItemAdded(IFolder folder, ISelectableItemViewModel item);

        void OnDataItemAdded(IFile file, ISelectableItemViewModel item);
    }

    public interface ICloudStorageFileSelectionControllerEvents
    {
        event CloudStorageFileSelectionControllerEvents.EventHandler OnDataItemAddedFinished;
    }
}
