// Stands in for the Android OS content observers (Android.Database): told by ContentResolver.NotifyChange,
// on the handler's looper when one is given.
using System;

namespace Android.Database
{
    public abstract partial class ContentObserver : Java.Lang.Object
    {
        readonly Android.OS.Handler handler;
        protected ContentObserver(Android.OS.Handler handler) { this.handler = handler; }
        public virtual bool DeliverSelfNotifications() => false;
        public virtual void OnChange(bool selfChange) { }
        public virtual void OnChange(bool selfChange, Android.Net.Uri uri) => OnChange(selfChange);
        public void DispatchChange(bool selfChange, Android.Net.Uri uri)
        {
            if (handler != null) handler.Post(() => OnChange(selfChange, uri));
            else OnChange(selfChange, uri);
        }
    }
}
