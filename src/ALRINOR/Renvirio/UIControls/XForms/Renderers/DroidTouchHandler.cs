/*
 * Converts the raw touches of one native view into Down, Up and LongPress events. Attach
 * subscribes to the view's Touch event and Detach unsubscribes. Each press posts a delayed check
 * to the main looper. The fields m_PressId and m_IsPressed decide whether that check or the lifted
 * finger ends the press.
 */
using System;
using Android.OS;
using Android.Views;
using AView = Android.Views.View;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    /// <summary>
    /// Turns the touches of a native view into Down, Up and LongPress: LongPress when the finger stays down
    /// for the given time (then no Up follows), Up when it is lifted before.
    /// </summary>
    public class DroidTouchHandler
    {
        private readonly AView m_View;
        private readonly int m_LongPressMilliseconds;
        private readonly Handler m_Handler = new Handler(Looper.MainLooper);
        /// <summary>
        /// Counts presses so that a delayed check can tell whether it still belongs to the current
        /// press.
        /// </summary>
        private int m_PressId;
        private bool m_IsPressed;

        public event Action Down;
        public event Action Up;
        public event Action LongPress;

        public DroidTouchHandler(AView view, int longPressMilliseconds)
        {
            m_View = view;
            m_LongPressMilliseconds = longPressMilliseconds;
        }

        public void Attach()
        {
            m_View.Touch += OnTouch;
        }

        public void Detach()
        {
            m_View.Touch -= OnTouch;
            m_IsPressed = false;
        }

        private void OnTouch(object sender, AView.TouchEventArgs e)
        {
            switch (e.Event.ActionMasked)
            {
                case MotionEventActions.Down:
                    m_IsPressed = true;
                    int pressId = ++m_PressId;
                    Down?.Invoke();
                    m_Handler.PostDelayed(() =>
                    {
                        // A check left over from an earlier press sees a newer m_PressId and does
                        // nothing. A check whose press was lifted, cancelled or detached sees
                        // m_IsPressed false.
                        if (m_IsPressed && pressId == m_PressId)
                        {
                            // Clearing the flag here is what keeps the later Up from being raised
                            // after a long press.
                            m_IsPressed = false;
                            LongPress?.Invoke();
                        }
                    }, m_LongPressMilliseconds);
                    break;
                case MotionEventActions.Up:
                    if (m_IsPressed)
                    {
                        m_IsPressed = false;
                        Up?.Invoke();
                    }
                    break;
                case MotionEventActions.Cancel:
                    m_IsPressed = false;
                    break;
            }
            // Every event is marked handled, including the moves that no case acts on.
            e.Handled = true;
        }
    }
}
