// Stands in for the Android OS web view (Android.Webkit): a web view keeps the address or HTML it was
// given and tells its clients that the page started, progressed and finished; it renders nothing.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Webkit
{
    public partial class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool SavePassword { get; set; }
        public bool SaveFormData { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android) StandIn";
    }

    public partial class WebView : Android.Widget.FrameLayout
    {
        WebViewClient client = new WebViewClient();
        WebChromeClient chromeClient = new WebChromeClient();
        public WebView(Context context) : base(context) { }
        public WebView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public string Title { get; private set; }
        /// <summary>The HTML last loaded with LoadData (null after LoadUrl).</summary>
        public string Data { get; private set; }
        public int Progress { get; private set; }
        public void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();
        public void SetWebChromeClient(WebChromeClient client) => chromeClient = client ?? new WebChromeClient();
        public virtual void LoadUrl(string url)
        {
            if (client.ShouldOverrideUrlLoading(this, url)) return;
            Url = url;
            Data = null;
            Load();
        }
        public void LoadData(string data, string mimeType, string encoding) => LoadDataWithBaseURL(null, data, mimeType, encoding, null);
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl ?? "about:blank";
            Data = data;
            Load();
        }
        void Load()
        {
            client.OnPageStarted(this, Url, null);
            Progress = 100;
            chromeClient.OnProgressChanged(this, 100);
            // Load runs the page-started, progress-100 and page-finished callbacks at once, inside
            // the load call. Android's web view loads in the background and calls its clients
            // later. Android also reports the page title; here Title stays null.
            client.OnPageFinished(this, Url);
        }
        public void Reload() { if (Data != null) LoadDataWithBaseURL(Url, Data, "text/html", "utf-8", null); else if (Url != null) LoadUrl(Url); }
        public void StopLoading() { }
        /// <summary>
        /// Always false in this stub, since no history is kept; Android's web view answers from its
        /// back history.
        /// </summary>
        public bool CanGoBack() => false;
        public void GoBack() { }
        public void ClearCache(bool includeDiskFiles) { }
        public void ClearHistory() { }
        public void Destroy() { }
    }

    public partial class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request?.Url?.ToString());
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) { }
    }

    public partial class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
        public virtual void OnReceivedTitle(WebView view, string title) { }
    }

    public partial interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
        bool IsForMainFrame { get; }
        string Method { get; }
    }

    public abstract partial class WebResourceError : Java.Lang.Object
    {
        public abstract ClientError ErrorCode { get; }
        public abstract Java.Lang.ICharSequence DescriptionFormatted { get; }
    }

    public enum ClientError { Unknown = -1, HostLookup = -2, UnsupportedAuthScheme = -3, Authentication = -4, ProxyAuthentication = -5, Connect = -6, Io = -7, Timeout = -8, RedirectLoop = -9, UnsupportedScheme = -10, FailedSslHandshake = -11, BadUrl = -12, File = -13, FileNotFound = -14, TooManyRequests = -15 }

    public partial class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();
        /// <summary>
        /// Does nothing here; Android removes every cookie.
        /// </summary>
        public void RemoveAllCookie() { }
        public void SetAcceptCookie(bool accept) { }
    }
}
