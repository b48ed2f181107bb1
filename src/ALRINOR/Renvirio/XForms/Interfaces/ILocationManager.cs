/*
 * Starts and stops location updates, and raises LocationUpdated with an untyped payload.
 */
using System;
using Xamarin.Forms;
namespace ALRINOR.Renvirio.XForms.Interfaces
{
    public interface ILocationManager
    {
        event EventHandler<object> LocationUpdated;
        void StartLocationUpdates();
        void StopLocationUpdates();
    }
}
