// Stand-in for the MvvmCross 5 Android platform contracts (MvvmCross.Platform.Droid.*): the current top activity and
// activities that announce their lifecycle.
using System;
using Android.App;
using Android.OS;
using MvvmCross.Platform.Core;

namespace MvvmCross.Platform.Core
{
    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value) { Value = value; }
        public T Value { get; private set; }
    }
}

namespace MvvmCross.Platform.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }
}

namespace MvvmCross.Platform.Droid.Views
{
    public interface IMvxEventSourceActivity
    {
        event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
        event EventHandler ResumeCalled;
        event EventHandler PauseCalled;
        event EventHandler StopCalled;
        event EventHandler DestroyCalled;
    }
}
