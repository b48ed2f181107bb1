/*
 * Contract for opening views and popups by type and closing them, with a write-only navigation
 * instance.
 */
using System.Threading.Tasks;

namespace ALRINOR.Renvirio.Framework
{
    public interface IRenvirioNavigation
    {
        object PopupInstance { get; }
        object NavigationInstance { set; }

       
        void ShowView<T>(object parameter = null);
        void ShowPopup<T>(object vm, bool animate = true);
        void Close(bool animated = true);
        /// <summary>
        /// A bare Close() call binds here, not to the bool overload.
        /// </summary>
        Task Close();
    }
}
