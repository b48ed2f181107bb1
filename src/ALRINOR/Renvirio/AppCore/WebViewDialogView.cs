/*
 * Shows web content from a view model in an AlertDialog. OnCreateDialog inflates a bound layout,
 * sets up its WebView with scripts enabled, loads the view model's Url, Html or Text, and reloads
 * whenever one of those properties changes. The view model closing dismisses the dialog, and back
 * or a touch outside closes it too. RenvirioWebChromeClient re-raises the WebView's load progress as a
 * .NET event.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using log4net;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.FullFragging.Fragments;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Web view dialog view.
	/// </summary>
    public class WebViewDialogView : RenvirioDialog
    {
        /// <summary>
        /// Typed view of the base ViewModel that hides it inside this class; OnCreateDialog sets
        /// it.
        /// </summary>
        private WebViewDialogViewModel ViewModel{ get; set; }

		/// <summary>
		/// The private m_dialog.
		/// </summary>
		private Dialog m_dialog;

		/// <summary>
		/// The handler attached to the view model's PropertyChanged by OnCreateDialog.
		/// </summary>
		private System.ComponentModel.PropertyChangedEventHandler m_propertyChangedHandler;
       
		/// <summary>
		/// Raises the create dialog event.
		/// </summary>
		/// <returns>The create dialog.</returns>
		/// <param name="savedState">Saved state.</param>
		public override Dialog OnCreateDialog(Bundle savedState)
        {
            try
            {
                EnsureBindingContextSet(savedState);
                ViewModel = base.ViewModel as WebViewDialogViewModel;

                if (ViewModel == null)
                {
                    // Thrown into the catch below, so the failure is logged and the method returns
                    // m_dialog, which is still unset on a first call.
                    throw new NullReferenceException("viewmodel is not of type WebViewDialogViewModel");
                }

                EnsureBindingContextSet(savedState);
                var view =
                    (BindingContext as MvxAndroidBindingContext).BindingInflate(Resource.Layout.web_browser_view, null);

                Android.Graphics.Rect r = new Android.Graphics.Rect();
                this.Activity.Window.DecorView.GetWindowVisibleDisplayFrame(r);


                var webView = view.FindViewById<WebView>(Resource.Id.webbrowser);

                var client = new RenvirioWebViewClient();
                var chromeClient = new RenvirioWebChromeClient();
                webView.Settings.JavaScriptEnabled = true;

                webView.SetWebViewClient(client);
                webView.SetWebChromeClient(chromeClient);

                // Later changes reload the page: Url through LoadUrl, Text as plain text and Html
                // as UTF-8 HTML, while other property names are ignored.
                m_propertyChangedHandler = (sender, args) =>
                {
                    switch (args.PropertyName)
                    {
                        case "Url":
                            webView.LoadUrl(this.ViewModel.Url);
                            break;

                        case "Text":
                            webView.LoadData(this.ViewModel.Text, "text/plain", System.Text.Encoding.UTF8.WebName);
                            break;

                        case "Html":
                            webView.LoadData(this.ViewModel.Html, "text/html; charset=utf-8", System.Text.Encoding.UTF8.WebName);
                            break;

                    }
                };
                this.ViewModel.PropertyChanged += m_propertyChangedHandler;

                // The first load prefers Url, then Html, then Text; with both Url and Html set
                // only the Url loads, and blank or whitespace values count as unset.
                if (!string.IsNullOrWhiteSpace(this.ViewModel.Url))
                {
                    webView.LoadUrl(this.ViewModel.Url); 
                }
                else if (!string.IsNullOrWhiteSpace(this.ViewModel.Html))
                {
                    webView.LoadData(this.ViewModel.Html, "text/html; charset=utf-8", System.Text.Encoding.UTF8.WebName);
                }
                else if (!string.IsNullOrWhiteSpace(this.ViewModel.Text))
                {
                    webView.LoadData(this.ViewModel.Text, "text/plain", System.Text.Encoding.UTF8.WebName);
                }

				if (!string.IsNullOrWhiteSpace(this.ViewModel.Url)) {
					webView.LoadUrl(this.ViewModel.Url);
				}

                var builder = new AlertDialog.Builder(this.Activity);

                builder.SetView(view);
				// Back and touches outside both close this dialog, and ViewModel.OnClosed below
				// dismisses it.
				builder.SetCancelable(true);

                m_dialog = builder.Create();

				m_dialog.SetCanceledOnTouchOutside(true);

				// process result
				ViewModel.OnClosed += OnViewModelClosed;


            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return m_dialog;

        }

        private void OnViewModelClosed(DialogViewResult result)
        {
            // close the dialog
            m_dialog.Dismiss();
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= m_propertyChangedHandler;
                ViewModel.OnClosed -= OnViewModelClosed;
            }
            base.OnDestroyView();
        }

        private static log4net.ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }

    /// <summary>
    /// Custom WebChromeClient that pass in events for developer to receive.
    /// In our case we want to know the local changes to the Progress percentage
    /// </summary>
    public class RenvirioWebChromeClient : WebChromeClient
    {
        public event EventHandler<int> ProgressChanged;

        /// <summary>
        /// Copies the delegate first, so a handler removed on another thread between the check and
        /// the call cannot cause a call on null.
        /// </summary>
        protected virtual void OnProgressChanged(int e)
        {
            var handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Overrides parent method to add event handler to attach progress event on this page
        /// </summary>
        /// <param name="view"></param>
        /// <param name="newProgress"></param>
        public override void OnProgressChanged(WebView view, int newProgress)
        {
            // Forwards the WebView's 0 to 100 load progress to ProgressChanged after the base
            // handling.
            base.OnProgressChanged(view, newProgress);

            this.OnProgressChanged(newProgress);
        }
    }
}
