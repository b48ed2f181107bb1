/*
 * Holds the state of a date-picking dialog and turns the OK/Cancel menu bar's buttons into closing
 * events. The constructor wires the menu bar's Apply and Cancel commands so that each raises
 * OnPreClosing and then OnClosed with the matching result. Whoever subscribes to these events
 * decides what closing does. Date and AcceptCancelMenubarViewModel raise change notifications so
 * that bound views follow them.
 */
using System;
using System.Reflection;
using System.Windows.Input;

using log4net;

using MvvmCross.Core.ViewModels;

using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>DatePicker view model</summary>
    public class DatePickerDialogViewModel : MvxViewModel, IDialogViewModel, IDialogEvents
    {
        /// <summary>
        /// The logger is keyed on the declaring type, so its entries are tagged with this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructor
        /// </summary>
        public DatePickerDialogViewModel()
        {
            Title = Strings.DatePickerDialogTitle;
            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
            // OnPreClosing always fires before OnClosed, so a listener can still copy values into
            // the view model before OnClosed listeners act. A handler that throws is logged and
            // swallowed, and OnClosed is then skipped.
            AcceptCancelMenubarViewModel.Apply = new MvxCommand(() =>
            {
                try
                {
                    if (OnPreClosing != null) OnPreClosing(DialogViewResult.Accepted);
                    if (OnClosed != null) OnClosed(DialogViewResult.Accepted);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });

            // Cancel follows the same sequence as Apply but passes the Cancel result, and it reads
            // no value from any picker.
            AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() =>
            {
                try
                {
                    if (OnPreClosing != null) OnPreClosing(DialogViewResult.Cancel);
                    if (OnClosed != null) OnClosed(DialogViewResult.Cancel);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            });
        }

        private OkCancelMenubarViewModel m_acceptCancelMenubarViewModel;
        /// <summary>
        /// The OK/Cancel menu bar ViewModel
        /// </summary>
        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel
        {
            get => m_acceptCancelMenubarViewModel;
            set
            {
                m_acceptCancelMenubarViewModel = value;
                // Notifies bindings so that a view bound to the menu bar picks up a replacement
                // instance.
                RaisePropertyChanged(() => AcceptCancelMenubarViewModel);
            }
        }

        /// <summary>
        /// OnClosed event
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnClosed;

        /// <summary>
        /// OnPreClosing event
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnPreClosing;

        private DateTime m_date;
        /// <summary>
        /// The picked date
        /// </summary>
        public DateTime Date
        {
            get => m_date;
            set
            {
                m_date = value;
                // The setter does no equality check, so every assignment raises a notification,
                // even one that repeats the current date.
                RaisePropertyChanged(() => Date);
            }
        }

        /// <summary>
        /// Apply command<br />
        /// Bound to the Apply-Button
        /// </summary>
        public ICommand Apply { get; private set; }

        /// <summary>
        /// Cancel command<br />
        /// Bound to the Cancel-Button
        /// </summary>
        public ICommand Cancel { get; private set; }

        /// <summary>
        /// The secondary message to be displayed
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The view's title
        /// </summary>
        public string Title { get; set; }
    }
}
