/*
 * View model for a dialog that shows web content given as a Url or as an HTML/text string, with an
 * indeterminate flag for loading. Its embedded OK/Cancel bar maps Apply to DialogViewResult.OK and
 * Cancel to DialogViewResult.Cancel, and both buttons are hidden at construction. Either command
 * raises OnClosed with its result and then closes the view model.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;
using log4net;

namespace ALRINOR.Renvirio.AppCore
{
    public class WebViewDialogViewModel : BaseViewModel, IDialogEvents
    {
        private static readonly ILog log = LogManager.GetLogger(
          typeof(WebViewDialogViewModel));

        private string m_url;

        public WebViewDialogViewModel()
        {
            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
            // Each lambda fixes the result value that is passed to InvokeOnClosed.
            AcceptCancelMenubarViewModel.Apply = new MvxCommand(() =>
            {
                InvokeOnClosed(DialogViewResult.OK);

            });
            AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() =>
            {
                InvokeOnClosed(DialogViewResult.Cancel);
            });
            // Both buttons start hidden; an owner can show them through
            // AcceptCancelMenubarViewModel.
            AcceptCancelMenubarViewModel.IsCancelVisible = false;
            AcceptCancelMenubarViewModel.IsOkVisible = false;
        }

        public string Url
        {
            get
            {
                return m_url;
            }
            set
            {
                m_url = value;
                this.RaisePropertyChanged(() => Url);
            }
        }

        private string m_text;

        /// <summary>
        /// Html and Text share m_text, so setting either one changes both values, yet each setter
        /// raises only its own property name.
        /// </summary>
        public string Html
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
                this.RaisePropertyChanged(() => Html);
            }
        }

        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
                this.RaisePropertyChanged(() => Text);
            }
        }



        private OkCancelMenubarViewModel m_acceptCancelMenubarViewModel;

        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel
        {
            get { return m_acceptCancelMenubarViewModel; }
            set
            {
                m_acceptCancelMenubarViewModel = value;
                this.RaisePropertyChanged(() => AcceptCancelMenubarViewModel);
            }
        }

      

        public ICommand OkCommand
        {
            get
            {
                // Read through the current menubar, so replacing AcceptCancelMenubarViewModel
                // changes which command is returned here.
                return AcceptCancelMenubarViewModel.Apply;
            }
        }

        private HtmlWebViewSource m_webSource;

        private bool m_indeterminate;

        public bool Indeterminate
        {
            get { return m_indeterminate; }
            set
            {
                m_indeterminate = value;
                this.RaisePropertyChanged(() => Indeterminate);
            }
        }

        public event DialogEvents.OnClosedEventHandler OnClosed;

        protected void InvokeOnClosed(DialogViewResult result)
        {
            try
            {
                if (OnClosed != null)
                {
                    OnClosed(result);
                }
                // Close runs after the OnClosed handlers; if a handler throws, Close is skipped
                // and the exception is only logged.
                this.Close();
            }
            catch (Exception exception)
            {
                log.Error(exception);
            }
        }

        
    }
}
