using System;
using Android.Views;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// Forwards every key event of a view to the delegate, whose return value tells Android
    /// whether the key was consumed.
    /// </summary>
    internal class OnKeyListener : Java.Lang.Object, View.IOnKeyListener
    {
        public OnKeyListener(Func<View, Keycode, KeyEvent, bool> action)
        {
            m_action = action;
        }

        public bool OnKey(View v, Keycode keyCode, KeyEvent e)
        {
            return m_action(v, keyCode, e);
        }

        Func<View, Keycode, KeyEvent, bool> m_action;
    }
}
