/*
 * View model for an OK/Cancel button bar. It holds the two button captions, the command bound to
 * each button and whether each button is visible. Every setter raises an MvvmCross property change
 * so that bound views update. The captions start from Strings.Ok and Strings.Cancel. The owner
 * assigns the commands and toggles visibility after construction, as
 * ProgressIndicatorDialogViewModel and WebViewDialogViewModel do.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.Messenger;
using system = System;
using log4net;

namespace ALRINOR.Renvirio.AppCore
{
    public class OkCancelMenubarViewModel : MvxViewModel
    {

        /// <summary>
        /// Only the captions are set here, so Apply and Cancel stay null until an owner assigns
        /// them.
        /// </summary>
        public OkCancelMenubarViewModel()
        {
            AcceptButtonText = Strings.Ok;
            CancelButtonText = Strings.Cancel;      
        }

        string m_acceptText;
        string m_cancelText;

        ICommand m_apply;

        ICommand m_cancel;

        RenvirioVisibility m_okVisibility;

        RenvirioVisibility m_cancelVisibility;


        public string AcceptButtonText
        {
            get
            {
                return m_acceptText;
            }
            set
            {
                m_acceptText = value;
                // The lambda form lets MvvmCross take the property name from the expression, so
                // the raised name follows the property if it is renamed.
                this.RaisePropertyChanged(() => AcceptButtonText);
            }
        }

        public string CancelButtonText
        {
            get
            {
                return m_cancelText;
            }
            set
            {
                m_cancelText = value;
                this.RaisePropertyChanged(() => CancelButtonText);
            }
        }

        public ICommand Apply
        {
            get
            {
                return m_apply;
            }
            set
            {
                m_apply = value;
                this.RaisePropertyChanged(() => Apply);
            }
        }

        public ICommand Cancel
        {
            get
            {
                return m_cancel;
            }
            set
            {
                m_cancel = value;
                this.RaisePropertyChanged(() => Cancel);
            }
        }

        public RenvirioVisibility CancelVisibility
        {
            get
            {
                return m_cancelVisibility;
            }
            set
            {
                m_cancelVisibility = value;
                this.RaisePropertyChanged(() => CancelVisibility);
            }
        }

        /// <summary>
        /// Boolean view of CancelVisibility that is true only for Visible, so any other
        /// RenvirioVisibility value reads as false.
        /// </summary>
        public bool IsCancelVisible
        {
            get
            {
                return m_cancelVisibility == RenvirioVisibility.Visible;
            }

            set
            {
                // Going through the CancelVisibility setter means both CancelVisibility and
                // IsCancelVisible raise change notifications; false maps to Invisible.
                CancelVisibility = value ? RenvirioVisibility.Visible : RenvirioVisibility.Invisible;
                this.RaisePropertyChanged(() => IsCancelVisible);
            }
        }


        public RenvirioVisibility OkVisibility
        {
            get
            {
                return m_okVisibility;
            }
            set
            {
                m_okVisibility = value;
                this.RaisePropertyChanged(() => OkVisibility);
            }
        }

        /// <summary>
        /// Same bool-to-visibility mapping as IsCancelVisible, applied to the OK button through
        /// OkVisibility.
        /// </summary>
        public bool IsOkVisible
        {
            get
            {
                return m_okVisibility == RenvirioVisibility.Visible;
            }

            set
            {
                OkVisibility = value ? RenvirioVisibility.Visible : RenvirioVisibility.Invisible;
                this.RaisePropertyChanged(() => IsOkVisible);
            }
        }
    }
}
