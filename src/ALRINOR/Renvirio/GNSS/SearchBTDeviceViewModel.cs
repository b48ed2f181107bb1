/*
 * Wizard page form of the Bluetooth device search. It starts a scan as soon as it is built, moves
 * the wizard forward when a device is picked, and on forward navigation writes the chosen
 * connection into the profile. Its Parameters supply the wizard dialog and, optionally, the
 * profile to edit.
 */
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using log4net;
using Plugin.FilePicker;
using System;
using Xamarin.Forms;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS.Devices;

namespace ALRINOR.Renvirio.GNSS
{
  internal class SearchBTDeviceViewModel : BluetoothDevicesViewModel, IWizardPage
  {
    private static ILog log = LogManager.GetLogger(typeof(SearchBTDeviceViewModel));

    private IWizardDialog m_wizDlg;

    public delegate void OnConnectionStartedEventHandler();
    public new OnConnectionStartedEventHandler OnConnectionStarted;

    public delegate void OnConnectionFinishedEventHandler(bool Successful);
    public new OnConnectionFinishedEventHandler OnConnectionFinished;
    
    private string m_strTitle = SurveyEngines.Strings.SelectRadio;
    private object[] m_arrParams;

    public SearchBTDeviceViewModel()
    {
      // The base constructor has already attached the manager events, so scanning can start at
      // once.
      ScanDevices();
    }

    protected override void SetBluetoothDevice(BluetoothDeviceHelper item)
    {
      base.SetBluetoothDevice(item);
      // Without a wizard dialog from Parameters, choosing a device only selects it.
      if (m_wizDlg != null)
        m_wizDlg.GoToNext.Execute();  // Set the next page.
    }

    #region IWizardPage

    public string Title
    {
      get { return m_strTitle; }
      set
      {
        m_strTitle = value;
        RaisePropertyChanged(() => Title);
      }
    }

    public void Activate()
    {

    }

    public bool Deactivate(PageNavigationType eType)
    {
      try
      {
        // Only forward navigation requires a selection; going back always succeeds without
        // touching the profile.
        if (eType == PageNavigationType.Forward)
        {
          StopScan();

          if (m_activeItem == null)
          {
            ShowErrorMessage(SurveyEngines.Strings.MsgNoBTDeviceSelected);
            return false;
          }

          SetDevice();
        }
      }
      catch (Exception ex)
      {
        log.Error(ex);
        return false;
      }

      return true;
    }

    public bool HasWizard()
    {
      return false;
    }

    public object[] Parameters
    {
      get { return m_arrParams; }
      set
      {
        m_arrParams = value;
        try
        {
          // When several entries are of the same kind, the last one wins. A null array throws
          // inside the loop and is only logged.
          foreach (object param in m_arrParams)
          {
            if (param is IWizardDialog)
              m_wizDlg = param as IWizardDialog;
            // A profile given here replaces the manager's current profile as the target of
            // SetDevice.
            if (param is IRealtimeProfile)
              Profile = param as IRealtimeProfile;
          }
        }
        catch(Exception ex)
        {
          log.Error(ex);
        }
      }
    }

    public IWizard Wizard
    {
      get { return null; }
    }
    #endregion
  }
}
