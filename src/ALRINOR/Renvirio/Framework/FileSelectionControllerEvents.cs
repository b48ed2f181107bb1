/*
 * Declares the delegate types for file-selection notifications: started, progress with an
 * IProgressTransaction, finished, canceled, and error with a message string.
 */
using System; 
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class FileSelectionControllerEvents
    {
        #region Delegates

        public delegate void OnFilesSelectionCanceledEventHandler();

        public delegate void OnFilesSelectionErrorEventHandler(String errorMessage);

        public delegate void OnFilesSelectionFinishedEventHandler();

        public delegate void OnFilesSelectionProgressEventHandler(IProgressTransaction progress);

        public delegate void OnFilesSelectionStartedEventHandler();

        #endregion
    }
}
