/*
 * Hosts another view model as the Content of a dialog with optional OK and Cancel buttons.
 * InitFromBundle reads an assembly-qualified type name under "ContentType", loads that view model
 * with the same bundle and stores it as Content. OnOk first asks the content, when it implements
 * ICloseQuery, whether closing is allowed. An accepted OK and any Cancel both close through the
 * base Close, publish a DialogMessage carrying Content on the messenger (which DialogService
 * forwards to its caller's callback), and then raise OnClosed.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;
using ALRINOR.Renvirio.AppCore;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.Framework
{
    public class CompositeDialogViewModel : DialogViewModelBase, IDialogEvents
	{
		#region Member Variables
        private object m_content;
		#endregion Member Variables

        public event DialogEvents.OnClosedEventHandler OnClosed;

		#region Properties

		public object Content
		{
			get { return m_content; }
			set { m_content = value; RaisePropertyChanged(() => Content); }
		}

        public object Status { get; set; }

        private bool m_bShowOk = true;
        public bool ShowOk
        {
            set
            {
                m_bShowOk = value;
                RaisePropertyChanged(() => ShowOk);
            }
            get
            {
                return m_bShowOk;
            }
        }

        private bool m_bShowCancel = true;
        public bool ShowCancel
        {
            set
            {
                m_bShowCancel = value;
                RaisePropertyChanged(() => ShowCancel);
            }
            get
            {
                return m_bShowCancel;
            }
        }

        /// <summary>
        /// The getter combines both button flags; the setter stores nothing and only raises change
        /// notification so bindings re-read the combined value.
        /// </summary>
        public bool ShowOkAndCancel
        {
            set
            {
                RaisePropertyChanged(() => ShowOkAndCancel);
            }
            get
            {
                return m_bShowCancel && m_bShowOk;
            }
        }

        private string m_strOkButtonTitle = Strings.Ok;
        public string OkButtonTitle
        {
            set
            {
                m_strOkButtonTitle = value;
            }
            get
            {
                return m_strOkButtonTitle;
            }
        }

        /// <summary>
        /// Only read when the content refuses to close on OK: if true, OnClosed still fires with OK
        /// even though the dialog stays open.
        /// </summary>
        private bool m_bSendClosedEventEvenWhenCloseOnOk;
        public bool SendClosedEventEvenWhenCloseOnOk
        {
            get
            {
                return m_bSendClosedEventEvenWhenCloseOnOk;
            }
            set
            {
                m_bSendClosedEventEvenWhenCloseOnOk = value;
            }
        }

		#endregion

		#region Methods

		public void Init(string title, bool bShowOk, bool bShowCancel)
		{
			Title = title;
			// Writes the backing fields directly, so this call raises no ShowOk or ShowCancel
			// change notification.
			m_bShowOk = bShowOk;
			m_bShowCancel = bShowCancel;
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			base.InitFromBundle(parameters);
			try
			{
				if (parameters.Data.ContainsKey("ContentType"))
				{
					// Type.GetType returns null for a name it cannot resolve, and
					// IsAssignableFrom(null) is false, so an unknown type leaves Content unset.
					Type type = Type.GetType(parameters.Data["ContentType"]);
					if (typeof (MvxViewModel).IsAssignableFrom(type))
					{
						var viewModelLoader = Mvx.Resolve<IMvxViewModelLoader>();
						// The content view model receives the dialog's own bundle, so any other
						// parameters passed to the dialog reach it too.
						Content = viewModelLoader.LoadViewModel(new MvxViewModelRequest(type, parameters, null, MvxRequestedBy.Unknown), null);
					}
				}

                if (parameters.Data.ContainsKey("showCancel"))
                {
                    // bool.TryParse accepts "True" or "false" in any letter case; on text it
                    // cannot parse it writes false, which hides Cancel.
                    bool.TryParse(parameters.Data["showCancel"].ToString(), out m_bShowCancel);
                }

			}
			catch (Exception)
			{
				throw;
			}
		}

        public override void OnOk()
        {
            ICloseQuery closeQuery = Content as ICloseQuery;

            if (closeQuery != null && !closeQuery.CanCloseOnOk())
			{
                if (SendClosedEventEvenWhenCloseOnOk)
                {
                    OnClosed?.Invoke(DialogViewResult.OK);
                }

                // Returning here keeps the dialog open and publishes no DialogMessage.
                return;
			}
			
            Close("DialogAutoClose_NoCommand");
            Messenger.Publish(new DialogMessage(this, true, Content));
			OnClosed?.Invoke(DialogViewResult.OK);
        }

        protected override void OnCancel()
        {
            // Cancel closes with the NoCommand hint rather than the base class's Cancel hint, then
            // publishes Confirm false.
            Close("DialogAutoClose_NoCommand");
            Messenger.Publish(new DialogMessage(this, false, Content));
            OnClosed?.Invoke(DialogViewResult.Cancel);
        }

        #endregion

    }
}
