using System;
using Android.Views;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Hands a menu item click to a delegate; the delegate's result tells whether the click was handled.
    /// </summary>
    public class MenuItemOnMenuItemClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
    {
        private readonly Func<IMenuItem, bool> m_handler;

        public MenuItemOnMenuItemClickListener(Func<IMenuItem, bool> handler)
        {
            m_handler = handler;
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            return m_handler(item);
        }
    }
}
