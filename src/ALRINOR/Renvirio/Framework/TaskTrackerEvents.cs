/*
 * Delegate types for a tracked task. Started, stopped, resumed and aborted carry no data. Progress
 * carries a Double completion value and a message, and finished reports whether the task
 * succeeded.
 */
using System; 
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class TaskTrackerEvents
    {
        #region Delegates

        public delegate void OnAbortedEventHandler();

        public delegate void OnFinishedEventHandler(Boolean bSucceeded);

        public delegate void OnProgressEventHandler(Double dPercentCompleted, String strMessage);

        public delegate void OnResumedEventHandler();

        public delegate void OnStartedEventHandler();

        public delegate void OnStoppedEventHandler();

        #endregion
    }
}
