/*
 * Events a task tracker raises when it starts, stops, aborts, resumes or finishes, and when it
 * reports progress. The delegate types are nested in TaskTrackerEvents.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ITaskTrackerEvents
    {
        event TaskTrackerEvents.OnStartedEventHandler OnStarted;
        event TaskTrackerEvents.OnStoppedEventHandler OnStopped;
        event TaskTrackerEvents.OnAbortedEventHandler OnAborted;
        event TaskTrackerEvents.OnResumedEventHandler OnResumed;
        event TaskTrackerEvents.OnFinishedEventHandler OnFinished;
        event TaskTrackerEvents.OnProgressEventHandler OnProgress;
    }
}
