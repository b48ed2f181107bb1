/*
 * Base class for dialog view models. Construction announces the instance on the messenger so
 * DialogService can return it, and the OK and Cancel commands route to overridable handlers.
 * Closing is signalled by raising PropertyChanged with a close-hint name rather than a real
 * property name.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System.Windows.Input;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Framework
{
    public class DialogViewModelBase : BaseViewModel, IDialog
    {
		#region Constructors
		public DialogViewModelBase()
		{
			// Messenger is already set here because property initializers run before the
			// constructor body.
			Messenger.Publish(new DialogCreatedNotification(this));
		}
		#endregion

		#region Properties
		private string m_strTitle;
		public string Title
		{
			get
			{
				return m_strTitle;
			}
			set
			{
				m_strTitle = value;
				RaisePropertyChanged(() => Title);
			}
		}

		protected IMvxMessenger Messenger { get; } = Mvx.Resolve<IMvxMessenger>();
		#endregion
		#region Methods
		/// <summary>
		/// Each read builds a new MvxCommand instance; the same holds for OkCommand and
		/// CustomCommand.
		/// </summary>
		public virtual ICommand CancelCommand
		{
			get
			{
				return new MvxCommand(OnCancel);
			}
		}

		protected virtual void OnCancel()
		{
			Close("DialogAutoClose_Cancel");
		}

		public virtual ICommand OkCommand
		{
			get
			{
				return new MvxCommand(OnOk);
			}
		}

		public ICommand CustomCommand
		{
			get
			{
				return new MvxCommand<object>(OnCustom);
			}
		}

		protected virtual void OnCustom(object obj)
		{
			
		}

        public virtual void OnOk()
        {
            Close("DialogAutoClose_Ok");
        }

		private bool m_IsClosing;
		/// <summary>
		/// One-shot: m_IsClosing is never reset, so after the first call any further Close call
		/// raises nothing, whatever its hint.
		/// </summary>
		public virtual void Close(string closeHint = "DialogAutoClose_NoCommand")
		{
			if (m_IsClosing)
				return;

			m_IsClosing = true;

			RaisePropertyChanged(closeHint);
		}

		public virtual void OnExit()
		{
			
		}
        private bool m_closeOnBackgroundClick = true;
        public bool CloseOnBackgroundClick
        {
            get { return m_closeOnBackgroundClick; }
            set { m_closeOnBackgroundClick = value; }
        }
        private bool m_closeOnBackClick = true;
        public bool CloseOnBackClick
        {
            get { return m_closeOnBackClick; }
            set { m_closeOnBackClick = value; }
        }

        #endregion
    }
}
