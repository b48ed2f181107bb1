/*
 * Android calls these four methods over an action mode's life; only creation and destruction reach
 * subscribers, and the mode is created even with no subscriber.
 */
using Android.Views;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Contextual action bar callback that hands the creation and the end of the mode to its events.
    /// </summary>
    public class ActionModeCallback : Java.Lang.Object, ActionMode.ICallback
    {
        public delegate void OnCreateActionModeEventHandler(ActionMode mode, IMenu menu);
        public delegate void OnDestroyActionModeEventHandler(ActionMode mode);

        public event OnCreateActionModeEventHandler OnCreateActionModeEvent;
        public event OnDestroyActionModeEventHandler OnDestroyActionModeEvent;

        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            // Returning false leaves every item click to other handlers.
            return false;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            OnCreateActionModeEvent?.Invoke(mode, menu);
            // True lets the mode start whether or not a handler ran.
            return true;
        }

        public void OnDestroyActionMode(ActionMode mode)
        {
            OnDestroyActionModeEvent?.Invoke(mode);
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            // False reports that the menu was not changed.
            return false;
        }
    }
}
