/*
 * View model for a page that scans for Bluetooth devices, lists them as they are found, and writes
 * the chosen device's connection into a real-time profile. The IBluetoothManager drives the scan:
 * its found and finished events fill Devices and reset IsSearching and SearchStatus, while
 * ScanDevices and StopScan toggle it. Picking an item marks it active. Apply, OkCommand or
 * Validate then copy its connection to the profile and publish a notification. Errors are logged;
 * only SetDevice rethrows, and its callers catch it.
 */
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Xamarin.Forms;
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using ALRINOR.Renvirio.GNSS.Realtime;
using log4net;

namespace ALRINOR.Renvirio.GNSS
{
  internal class BluetoothDevicesViewModel : BaseViewModel, ALRINOR.Renvirio.Framework.IPageValidationEvents,ALRINOR.Renvirio.Framework.IAcceptCancelButtonViewModel
  {

    private static ILog log = LogManager.GetLogger(typeof(BluetoothDevicesViewModel));

    private bool m_bIsSearching = false;
    private IMvxMessenger m_messenger;
    private BluetoothDeviceHelper m_btDevice;
    private IRenvirioApplication m_RenvirioConnectApp = DependencyService.Get<IRenvirioApplication>();
    private MvxCommand m_scanDevicesCmd;
    private IRealtimeProfile m_rtProfile;
    private MvxCommand m_cmdOkBtnClicked;
    private MvxCommand m_cmdCancelBtnClicked;
    /// <summary>
    /// The selected device, protected so derived pages can check it. It is null until
    /// SetBluetoothDevice runs, and SetDevice needs it set.
    /// </summary>
    protected BluetoothDeviceHelper m_activeItem;
    private IBluetoothManager m_btManager = DependencyService.Get<IBluetoothManager>();
    private MvxCommand<BluetoothDeviceHelper> m_cmdSelBTDevice;
    private ObservableCollection<BluetoothDeviceHelper> m_lstBtDevices;

    public delegate void OnConnectionStartedEventHandler();
    public OnConnectionStartedEventHandler OnConnectionStarted;

    public delegate void OnConnectionFinishedEventHandler(bool Successful);
    public OnConnectionFinishedEventHandler OnConnectionFinished;

    private string m_strStatus = SurveyEngines.Strings.Search;
    private IRealtimeProfileManager m_ProfileManager;
    private string m_strAcceptButtonText = SurveyEngines.Strings.Ok;
    private string m_strCancelButtonText = SurveyEngines.Strings.Cancel;

    public BluetoothDevicesViewModel()
    {
      try
      {
        Title = "Search Device";
        m_messenger = Mvx.Resolve<IMvxMessenger>();
        // The profile edited is the profile manager's current one unless a derived page assigns
        // Profile. The cast assumes the survey engine implements IGNSSSurveyEngine2; any failure
        // here is logged and leaves the object partly set up.
        m_ProfileManager = (m_RenvirioConnectApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
        m_rtProfile = m_ProfileManager.CurrentProfile;
        m_lstBtDevices = new ObservableCollection<BluetoothDeviceHelper>();

        if (m_btManager != null)
        {
          m_btManager.OnBluetoothDeviceFound += new OnBluetoothDeviceFoundEventHandler(m_btManager_OnBluetoothDeviceFound);
          m_btManager.OnScanFinished += new OnScanFinishedEventHandler(m_btManager_OnScanFinished);

          // Picks up a scan already running in the manager, so the button shows Stop rather than
          // Search.
          IsSearching = m_btManager.IsScanning();
        }

        this.SearchStatus = (this.IsSearching == false) ? SurveyEngines.Strings.Search : SurveyEngines.Strings.Stop;
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    void m_btManager_OnScanFinished()
    {
      try
      {
        // Raised by the manager when a scan ends on its own; it returns the button to its Search
        // state.
        this.IsSearching = false;
        this.SearchStatus = SurveyEngines.Strings.Search;
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    void m_btManager_OnBluetoothDeviceFound(BluetoothDeviceHelper Device)
    {
      try
      {
        // Found devices are appended in arrival order. ScanDevices clears the list first, so each
        // scan starts empty.
        this.Devices.Add(Device);
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    public ObservableCollection<BluetoothDeviceHelper> Devices
    {
      get { return m_lstBtDevices; }
      set
      {
        m_lstBtDevices = value;
        RaisePropertyChanged(() => Devices);
      }
    }
    
    public bool IsSearching
    {
      get { return m_bIsSearching; }
      set
      {
        m_bIsSearching = value;
        RaisePropertyChanged(() => IsSearching);
      }
    }

    public string SearchStatus
    {
      get { return m_strStatus; }
      set
      {
        m_strStatus = value;
        RaisePropertyChanged(() => SearchStatus);
      }
    }

    public string SelectedDevice
    {
      get
      {
        if (m_btDevice != null)
          return m_btDevice.Name;
        else
          return null;
      }
    }
    
    #region ICommand Implementation

    public ICommand StartDiscovery
    {
      get
      {
        // Created on first read and cached, so the view binds to the same command instance each
        // time.
        m_scanDevicesCmd = m_scanDevicesCmd ?? new MvxCommand(() => ScanDevices());
        return m_scanDevicesCmd;
      }
    }
   
    public ICommand SelectDevice
    {
      get
      {
        m_cmdSelBTDevice = m_cmdSelBTDevice ?? new MvxCommand<BluetoothDeviceHelper>((item) => SetBluetoothDevice(item));
        return m_cmdSelBTDevice;
      }
    }

    public ICommand Apply
    {
      get
      {
        m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(() => OnOkButtonClicked());
        return m_cmdOkBtnClicked;
      }
    }
    
    public ICommand Cancel
    {
      get
      {
        m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(() => OnCancelButtonClicked());
        return m_cmdCancelBtnClicked;
      }
    }

    protected IRealtimeProfile Profile
    {
      get { return m_rtProfile; }
      set { m_rtProfile = value; }
    }

    #endregion

    #region Private/Protected

    /// <summary>
    /// Copies the active item's connection into the profile's device and publishes a
    /// BluetoothRadioAttributeChanged message carrying that connection. It rethrows after logging,
    /// so OnOkButtonClicked, Validate and the wizard's Deactivate each see the failure and keep the
    /// page open.
    /// </summary>
    protected void SetDevice()
    {
      try
      {
        m_rtProfile.Device.DeviceConnection = m_activeItem.DeviceConnection;

        MvxNotificationMessage notificationMsg = new MvxNotificationMessage(this, MvxNotificationMessage.MessageId.BluetoothRadioAttributeChanged);
        notificationMsg.Parameters = m_activeItem.DeviceConnection;

        m_messenger.Publish<MvxNotificationMessage>(notificationMsg);

      }
      catch (Exception ex)
      {
        log.Error(ex);
        throw;
      }
    }

    private void OnOkButtonClicked()
    {
      try
      {
        // The scan is stopped before the selection check, so it does not keep running behind the
        // message or after closing.
        StopScan();

        if (m_activeItem == null)
        {
          ShowErrorMessage(SurveyEngines.Strings.MsgNoBTDeviceSelected);
          return;
        }
        SetDevice();
      }
      catch (Exception ex)
      {
        log.Error(ex);
        return;
      }
      // Reached only when a device was selected and SetDevice succeeded; both the no-selection
      // message and an exception return before this.
      Close(this);
    }

    private void OnCancelButtonClicked()
    {      
      Close(this);
    }

    protected virtual void SetBluetoothDevice(BluetoothDeviceHelper item)
    {
      try
      {
        // Clears the old selection's flag so only one item is shown active at a time.
        if (m_activeItem != null)
          m_activeItem.IsActive = false;

        StopScan();
        item.IsActive = true;
        m_activeItem = item;
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    protected void ScanDevices()
    {
      try
      {
        // Acts as a toggle. When idle, it clears the list, switches the button to Stop and starts
        // the manager's scan; while searching, the same command stops it.
        if (this.IsSearching == false)
        {
          this.IsSearching = true;
          this.SearchStatus = SurveyEngines.Strings.Stop;
          this.Devices.Clear();
          m_btManager.StartScan();
        }
        else
          StopScan();

      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    /// <summary>
    /// Runs the same checks as the OK button but reports the result instead of closing. It returns
    /// false when no device is chosen or SetDevice throws, and true after the connection has been
    /// written.
    /// </summary>
    protected bool Validate()
    {
      try
      {
        StopScan();

        if (m_activeItem == null)
        {
          ShowErrorMessage(SurveyEngines.Strings.MsgNoBTDeviceSelected);
          return false;
        }

        SetDevice();
      }
      catch (Exception ex)
      {
        log.Error(ex);
        return false;
      }
      return true;
    }

    protected void StopScan()
    {
      try
      {
        // The flags are reset before the manager call, so the view returns to Search even if the
        // manager's StopScan throws.
        this.IsSearching = false;
        this.SearchStatus = SurveyEngines.Strings.Search;

        m_btManager.StopScan();
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    protected void ShowErrorMessage(string strMsg)
    {
      // The notification manager is resolved on every call, and the message is shown briefly.
      INotificationManager notiManager = Mvx.Resolve<INotificationManager>();

      notiManager.ShowShort(strMsg); //Show Error message
    }

    #endregion

    #region IPageValidationEvents
    
    /// <summary>
    /// The error eventhandler.
    /// </summary>
    public event PageValidationEvents.OnErrorEventHandler OnError;

    /// <summary>
    /// Gets or sets the Accept button text.
    /// </summary>
    public string AcceptButtonText
    {
      get { return m_strAcceptButtonText; }
      set
      {
        m_strAcceptButtonText = value;
        RaisePropertyChanged(() => AcceptButtonText);
      }
    }

    /// <summary>
    /// Gets or sets the Cancel button text.
    /// </summary>
    public string CancelButtonText
    {
      get { return m_strCancelButtonText; }
      set
      {
        m_strCancelButtonText = value;
        RaisePropertyChanged(() => CancelButtonText);
      }
    }

    /// <summary>
    /// Gets the Title of the page
    /// </summary>
    public string Title { get; private set; }

    /// <summary>
    /// Gets the Ok Command
    /// </summary>
    public ICommand OkCommand
    {
      get
      {
        // Unlike Apply, this builds a new command each time it is read, though it runs the same OK
        // handler.
        return new MvxCommand(() => this.OnOkButtonClicked());
      }
    } 
    
    /// <summary>
    /// Gets the Cancel Command
    /// </summary>
    public ICommand CancelCommand
    {
      get
      {
        return new MvxCommand(() => this.OnCancelButtonClicked());
      }
    }
    
    #endregion
  }
}
