/*
 * Delegate types for updates: a download error as an Exception, the finished file as a string,
 * integer progress, and an IUpdateInfo.
 */
using System;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class UpdateManagerEvents
    {
        #region Delegates

        public delegate void DownloadErrorEventArgs(Exception error);

        public delegate void DownloadFinishedEventArgs(String finishedFile);

        public delegate void ProgressEventArgs(int percent);

        public delegate void UpdateEventargs(IUpdateInfo info);

        #endregion
    }
}
