/*
 * Delegate types for a multi-selection view model. One signals that selection started; the other
 * passes the selected count as an int.
 */
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.XForms;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class MultiSelectionViewModelEvents
    {
        protected MultiSelectionViewModelEvents()
        {
        }

        public delegate void OnSelectionChangedEventHandler(int nCount);
        public delegate void OnSelectionStartedEventHandler();
    }
}
