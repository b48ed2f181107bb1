// Stands in for the Java runtime's java.util.concurrent (Java.Util.Concurrent): queues and
// executors hand on to System.Collections.Concurrent and the thread pool.
using System;
using System.Collections.Concurrent;
using Android.Runtime;

namespace Java.Util.Concurrent
{
    public partial interface IExecutor : IJavaObject
    {
        void Execute(Java.Lang.IRunnable command);
    }

    public partial interface IBlockingQueue : IJavaObject
    {
        bool Offer(Java.Lang.Object e);
        void Put(Java.Lang.Object e);
        Java.Lang.Object Take();
        Java.Lang.Object Poll();
        int Size();
    }

    public partial class LinkedBlockingQueue : Java.Lang.Object, IBlockingQueue
    {
        readonly BlockingCollection<Java.Lang.Object> q = new BlockingCollection<Java.Lang.Object>();
        /// <summary>
        /// Null is accepted and stored here, whereas Java's LinkedBlockingQueue throws
        /// NullPointerException for a null element.
        /// </summary>
        public bool Offer(Java.Lang.Object e) { q.Add(e); return true; }
        public void Put(Java.Lang.Object e) => q.Add(e);
        public Java.Lang.Object Take() => q.Take();
        public Java.Lang.Object Poll() => q.TryTake(out var e) ? e : null;
        public int Size() => q.Count;
    }

    public partial class ThreadPoolExecutor : Java.Lang.Object, IExecutor
    {
        public void Execute(Java.Lang.IRunnable command) => System.Threading.ThreadPool.QueueUserWorkItem(_ => command.Run());
    }
}
