/*
 * A named task that reports its TaskState and message, and is driven by Start, Stop and Abort.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ITaskTracker
    {
        string Name { get; }     
        TaskState State {get;}
        string Message { get;  }

        void Start(object obj);
        void Stop(object obj);
        void Abort(object obj);
    }
}
