using System;
using Android.Views;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Hands the creation and the end of a contextual action bar to its events; the items carry
    /// their own click listeners.
    /// </summary>
    public class ActionModeCallback : Java.Lang.Object, ActionMode.ICallback
    {
        public event Action<ActionMode, IMenu> OnCreateActionModeEvent;
        public event Action<ActionMode> OnDestroyActionModeEvent;

        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            return false;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            OnCreateActionModeEvent?.Invoke(mode, menu);
            return true;
        }

        public void OnDestroyActionMode(ActionMode mode)
        {
            OnDestroyActionModeEvent?.Invoke(mode);
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }
    }
}
