// Stands in for CookieManager.RemoveSessionCookie of the Android OS web view (Android.Webkit): the
// stand-in keeps no cookies, so there are none to remove.
namespace Android.Webkit
{
    public partial class CookieManager
    {
        public void RemoveSessionCookie() { }
    }
}
