/*
 * Links an Android bound service to its client. When Android connects, SensorServiceConnection
 * keeps the SensorListenerServiceBinder it receives, sets IsBound and raises
 * OnServiceConnectedEvent with that binder, and on disconnect it clears IsBound. The binder
 * carries the Service instance, so the client reaches the service through Binder.Service.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using ALRINOR.Renvirio.SurveyComputations;

namespace ALRINOR.Renvirio.SurveyEngines
{
  public class SensorServiceConnection : Java.Lang.Object, IServiceConnection
  {
    public SensorListenerServiceBinder Binder { get; private set; }

    public event EventHandler<SensorListenerServiceBinder> OnServiceConnectedEvent;

    public SensorServiceConnection(SensorListenerServiceBinder binder)
    {
      if (binder != null)
      {
        Binder = binder;
      }
    }

    public void OnServiceConnected(ComponentName name, IBinder service)
    {
      // Only a binder of this exact type is taken; any other IBinder changes nothing and raises no
      // event.
      if (service is SensorListenerServiceBinder someBinder)
      {
        Binder = someBinder;

        Binder.IsBound = true;

        if (OnServiceConnectedEvent != null)
          OnServiceConnectedEvent(this, someBinder);
      }
    }

    public void OnServiceDisconnected(ComponentName name)
    {
      Binder.IsBound = false;
    }
  }

  public class SensorListenerServiceBinder : Binder
  {
    protected Service service;

    public Service Service => service;

    public bool IsBound { get; set; }

    public SensorListenerServiceBinder(Service service)
    {
      this.service = service;
    }
  }
}
