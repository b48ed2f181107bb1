using System;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// A view (an activity) that tells the keys released in it.
    /// </summary>
    public interface IKeyEvents
    {
        event EventHandler<Android.Views.View.KeyEventArgs> KeyUp;
    }
}
