using System;
using Android.Webkit;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// WebViewClient that passes finished pages and load errors on as events. A URL starting with
    /// IgnoreUrl (such as an OAuth redirect) is not loaded; it is only reported as a finished page.
    /// </summary>
    public class RenvirioWebViewClient : WebViewClient
    {
        public string IgnoreUrl { get; set; }

        public event EventHandler<string> PageFinished;

        public event EventHandler<ClientError> ErrorReceived;

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (!string.IsNullOrEmpty(IgnoreUrl) && url != null && url.StartsWith(IgnoreUrl, StringComparison.OrdinalIgnoreCase))
            {
                PageFinished?.Invoke(this, url);
                return true;
            }
            return base.ShouldOverrideUrlLoading(view, url);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            PageFinished?.Invoke(this, url);
        }

        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
            ErrorReceived?.Invoke(this, errorCode);
        }
    }
}
