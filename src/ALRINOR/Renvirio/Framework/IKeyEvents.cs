using System;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Key presses the program handles while its UI has the focus (raised by activities and tab hosts).
    /// </summary>
    public interface IKeyEvents
    {
        event EventHandler<Android.Views.View.KeyEventArgs> KeyUp;
    }
}
