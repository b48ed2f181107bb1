/*
 * Runs a cloud-storage sign-in flow as a single-task activity that a browser can return to through
 * the custom URI schemes declared in the intent filters. On create it opens the view model's Url
 * in an external browser. On some builds it also shows an in-app WebView that loads the same Url,
 * reports each finished page back to the view model and turns host-lookup failures into a
 * connection error. A redirect into one of the registered schemes reaches the running instance
 * through OnNewIntent, which hands the address to the view model.
 */
using System;
using System.Reflection;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;

using ALRINOR.SystemUtilities;

using ALRINOR.Renvirio.AppCore;

using log4net;

using Mvx = MvvmCross.Platform.Mvx;

using Android.Net;

namespace ALRINOR.Renvirio.Framework
{
  /// <summary>
  /// SingleTask keeps a single instance, so a redirect back into the app is delivered to
  /// OnNewIntent instead of starting a new activity.
  /// </summary>
  [Activity(Name = "RenvirioMobile.OauthWebbrowserView", Icon = "@drawable/rtk_internet", LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
  [IntentFilter(
    new[] { Android.Content.Intent.ActionView },
    DataScheme = "zenomobile",
    DataHost = "auth",
    Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable })]
  [IntentFilter(
    new[] { Android.Content.Intent.ActionView },
    DataScheme = "com.alrinor.zenomobile",
    Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable })]
   [IntentFilter(
    new[] { Android.Content.Intent.ActionView },
    DataScheme = "app",
    DataHost = "RenvirioMobile",
    Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable })]
  public class OauthWebbrowserView : RenvirioActivity
  {
    #region logger

    static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #endregion


    #region eventhandler

    // Every finished page address is passed on, so the view model sees each step of the page flow
    // as it happens.
    private void OnPageFinished(object sender, string s)
    {
      ViewModel.Url = s;
    }

    // Only host-lookup failures are forwarded; every other web error is ignored.
    private void OnReceivedError(object sender, ClientError error)
    {
      switch (error)
      {
        case Android.Webkit.ClientError.HostLookup:
          ViewModel.ConnectionError();
          break;
      }
    }

    private void OnProgressChanged(object sender, int i)
    {
      // The chrome client reports 0 to 100, while window progress runs from 0 to 10000. For
      // example, 50 percent becomes 5000.
      SetProgress(i * 100);
    }

    #endregion

    #region properties

    WebView m_webView;

    OauthWebbrowserViewModel ViewModel { get { return base.ViewModel as OauthWebbrowserViewModel; } }


    #endregion

    #region overrides

    protected override void OnCreate(Bundle bundle)
    {
      try
      {
        // Window features cannot be requested once content has been added, so this comes before
        // base.OnCreate and SetContentView.
        RequestWindowFeature(Android.Views.WindowFeatures.IndeterminateProgress);
        base.OnCreate(bundle);

        var intentToOpenChrome = new Intent(
                                   Intent.ActionView,
                                   Android.Net.Uri.Parse(ViewModel.Url));

        StartActivity(intentToOpenChrome);

        if (SysUtil.IsRenvirio20())
        {
          Title = Strings.CloudStorageAuthenticationTitle;

          SetContentView(AppCore.Resource.Layout.web_browser_view);

          m_webView = FindViewById<WebView>(AppCore.Resource.Id.webbrowser);
          m_webView.Settings.SavePassword = false;

          var RenvirioWebViewClient = new RenvirioWebViewClient();
          RenvirioWebViewClient.IgnoreUrl = ViewModel.RedirectUrl;
          var RenvirioChromeClient = new RenvirioWebChromeClient();

          RenvirioWebViewClient.PageFinished += OnPageFinished;
          RenvirioWebViewClient.ErrorReceived += OnReceivedError;
          RenvirioChromeClient.ProgressChanged += OnProgressChanged;

          m_webView.Settings.JavaScriptEnabled = true;
          m_webView.SetWebViewClient(RenvirioWebViewClient);
          m_webView.SetWebChromeClient(RenvirioChromeClient);

          m_webView.LoadUrl(ViewModel.Url);
        }
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    protected override void OnResume()
    {
      try
      {
        base.OnResume();

        // When the web view exists, reloads the view model's Url each time the activity returns to
        // the foreground. After a redirect, that Url is the address just received in OnNewIntent,
        // because OnNewIntent runs before OnResume.
        if (m_webView != null)
          m_webView.LoadUrl(ViewModel.Url);
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    protected override void OnDestroy()
    {
      try
      {
        // Removes session cookies from the shared cookie store so they do not carry over into a
        // later sign-in.
        CookieManager.Instance.RemoveSessionCookie();

        base.OnDestroy();

        ViewModel.OnDestroy();
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    protected override void OnNewIntent(Intent intent)
    {
      try
      {
        // Intents that carry no data leave the current Url unchanged.
        if (intent.DataString != null)
          ViewModel.Url = intent.DataString;
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    #endregion
  }
}
