/*
 * List entry that wraps one realtime correction profile. Name, description, image and lock state
 * come from the profile at construction. The properties button follows the active state and is
 * hidden when the item is locked. Running the command on an active item opens the properties view
 * that matches the profile type. If corrections are connected, it first asks whether to disconnect
 * them. A static helper makes sure a dialog view model has a registered view type.
 */
using System;
using log4net;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.SurveyEngines
{
	internal class RTKProfileItem : SelectableListViewItem
	{
	    private static ILog log = LogManager.GetLogger(typeof(RTKProfileItem));
		private IBitmap m_bmpSymbol;
		private bool m_bPropImageVisible;
		private System.Windows.Input.ICommand m_cmdShowProperties;
		private IRealtimeProfile m_rtkProfile;
        IRenvirioApplication mRenvirioConnectApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();

	    public RTKProfileItem(IRealtimeProfile rtkProfile)
	    {
            this.m_rtkProfile = rtkProfile;

			// SBAS profiles show fixed text from Strings instead of their own name.
			this.Name = m_rtkProfile.Type == RealtimeProfileType.SBAS ? Strings.SatelliteBasedCorrections : m_rtkProfile.Name;
			this.Description = m_rtkProfile.Description;
            this.Image = GetImage(m_rtkProfile);

            this.NotifyIsActiveChangedProperty = true;
            this.IsLocked = m_rtkProfile.Locked;
            this.IsImageClickable = true;
            this.IsButtonVisible = false;
		}

        /// <summary>
        /// Radio profiles are checked for the beacon radio type before plain radio, so a device
        /// that matches both gets the beacon image. A radio profile whose device matches neither
        /// gets an empty string, and so does any unlisted type.
        /// </summary>
        private string GetImage(IRealtimeProfile rtProfile)
        {
            switch (rtProfile.Type)
            {
                case RealtimeProfileType.Internet:
                    return "Rtk_Internet";
                case RealtimeProfileType.Radio:
                {
                    if(rtProfile.Device is IBeaconRadio)
                        return "Rtk_Beacon";
                    if(rtProfile.Device is IRadio)
                        return "Rtk_Radio";
                    break;
                }
                case RealtimeProfileType.SBAS:
                    return "Rtk_Sbas";
            }
            return string.Empty;
        }

	    public string Image {get; set;}
		public IBitmap Symbol {get{return m_bmpSymbol;} set{m_bmpSymbol = value;RaisePropertyChanged(() => this.Symbol);}}

	    /// <summary>
	    /// Activating shows the properties button and deactivating hides it, whatever the lock
	    /// state.
	    /// </summary>
	    public override bool IsActive
	    {
	        get { return base.IsActive; }
	        set
	        {
	            base.IsActive = value;
                this.IsButtonVisible = this.IsActive;
	        }
	    }

	    /// <summary>
	    /// Locking hides the button; unlocking leaves its visibility unchanged.
	    /// </summary>
	    public override bool IsLocked
	    {
            get { return base.IsLocked; }
            set
            {
                base.IsLocked = value;
                if (IsLocked)
                    this.IsButtonVisible = false;
                RaisePropertyChanged(() => this.IsLocked);
            }
		}

        /// <summary>
        /// Does nothing unless the item is active. With corrections connected, a positive answer
        /// disconnects them, waits 200 ms, then opens the view; any other answer leaves everything
        /// as it is. Errors raised while setting this up are logged.
        /// </summary>
        private void ShowRTKProfileProperties()
        {
            try
            {
                if (IsActive)
                {
                    if ((mRenvirioConnectApp.SurveyEngine as IGNSSRealtimeCorrections).IsConnected())
                    {
                        ConfirmationDialogViewModel confirmEditDialog = new ConfirmationDialogViewModel();
                        confirmEditDialog.Title = Strings.RealtimeCorrections;
                        confirmEditDialog.Message = Strings.EditPropertiesActiveProfile;
                        confirmEditDialog.OnClosed += new DialogEvents.OnClosedEventHandler(async arg =>
                        {
                            if (arg == DialogViewResult.Positive)
                            {
                                (mRenvirioConnectApp.SurveyEngine as IGNSSRealtimeCorrections).Disconnect();

                                await System.Threading.Tasks.Task.Delay(200);

                                ShowPropertyViewModel();
                            }
                        });
                        ShowPopup<ConfirmationDialogViewModel>(confirmEditDialog);
                    }
                    else
                        ShowPropertyViewModel();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// A profile type with no matching case opens nothing.
        /// </summary>
        private void ShowPropertyViewModel()
        {
            try
            {
                switch (m_rtkProfile.Type)
                {
                    case RealtimeProfileType.Internet:
                        this.ShowView<InternetProfilePropertiesViewModel>(); break;
                    case RealtimeProfileType.Radio:
                        this.ShowView<RadioProfilePropertiesViewModel>(); break;
                    case RealtimeProfileType.SBAS:
                        this.ShowView<SBASProfilePropertiesViewModel>(); break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Asks the MvvmCross views container for the view type. If the type is not registered, it
        /// builds a type name by cutting the last five characters off the view model's full name,
        /// resolves it and registers the pair. For example, ConfirmationDialogViewModel maps to
        /// ConfirmationDialogView. Nothing is returned or shown.
        /// </summary>
        public static void ShowDialogViewModel(Framework.IDialogViewModel dialogViewModel)
        {
            try
            {
                MvvmCross.Core.Views.IMvxViewsContainer viewContainer = Mvx.Resolve<MvvmCross.Core.Views.IMvxViewsContainer>();
                Type t = dialogViewModel.GetType();
                Type viewType = null;
                try
                {
                    viewType = viewContainer.GetViewType(dialogViewModel.GetType());
                }
                catch (System.Collections.Generic.KeyNotFoundException)
                {
                    string assemblyNameView = t.AssemblyQualifiedName;
                    viewType = Type.GetType(assemblyNameView.Replace(t.FullName, t.FullName.Substring(0, t.FullName.Length - 5)));
                    viewContainer.Add(t, viewType);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Same steps as the dialog handler in ShowRTKProfileProperties, without the 200 ms wait.
        /// </summary>
        private void ConfirmEditDialog_OnClosed(DialogViewResult result)
        {
            if (result == DialogViewResult.Positive)
            {
                (mRenvirioConnectApp.SurveyEngine as IGNSSRealtimeCorrections).Disconnect();
                ShowPropertyViewModel();
            }
        }

        public override object Value 
		{
			get
			{
				return this.m_rtkProfile;
			}
			set 
			{
				// Assigning something that is not an IRealtimeProfile stores null.
				this.m_rtkProfile = value as IRealtimeProfile;
			}
		}

	    public override System.Windows.Input.ICommand ShowProperties
	    {
            // Created on first read and reused afterwards.
            get { return m_cmdShowProperties ?? (m_cmdShowProperties = new MvvmCross.Core.ViewModels.MvxCommand(ShowRTKProfileProperties)); }
		}
	}
}
