// Stands in for the Android web view's cookie store (Android.Webkit.CookieManager): the stand-in's
// web views keep no cookies, so there are no session cookies to remove.
namespace Android.Webkit
{
    public partial class CookieManager
    {
        public void RemoveSessionCookie() { }
    }
}
