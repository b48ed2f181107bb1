/*
 * The location manager of the app (ILocationManager): the phone's own GPS through Android's location
 * service. Between StartLocationUpdates and StopLocationUpdates each fix (an Android Location) is
 * raised as LocationUpdated, once a second at most.
 */
using System;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using ALRINOR.Renvirio.XForms.Interfaces;

namespace ALRINOR.Renvirio.XForms.Services
{
    public class PhoneLocationManager : Java.Lang.Object, ILocationManager, ILocationListener
    {
        private readonly LocationManager m_locationManager;

        public PhoneLocationManager(Context context)
        {
            m_locationManager = (LocationManager)context.GetSystemService(Context.LocationService);
        }

        public event EventHandler<object> LocationUpdated;

        public void StartLocationUpdates()
        {
            m_locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 1000, 0, this);
        }

        public void StopLocationUpdates()
        {
            m_locationManager.RemoveUpdates(this);
        }

        public void OnLocationChanged(Location location)
        {
            LocationUpdated?.Invoke(this, location);
        }

        public void OnProviderDisabled(string provider) { }

        public void OnProviderEnabled(string provider) { }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras) { }
    }
}
