/*
 * Drives the sign-in web page for a cloud storage account. InitFromBundle reads the navigation
 * bundle and resolves the optional error and success return view model types, removing those keys.
 * It then picks the storage client and account type from whichever server-type key is present and
 * publishes the client's authorize address in Url for the view to load. RedirectUrl exposes the
 * same client's redirect address. The static m_AuthenticationCallback receives the authentication
 * flag once, in OnDestroy.
 */
using log4net;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.CloudStorage;
using ALRINOR.Renvirio.DataExchange.ArcGISOnline;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Reflection;
using CloudStorageClientDropbox = ALRINOR.Renvirio.CloudStorage.DropBox.DropBoxStorageClient;
using CloudStorageClientGoogleDrive = ALRINOR.Renvirio.CloudStorage.GoogleDrive.GoogleDriveStorageClient;
using CloudStorageClientOneDrive = ALRINOR.Renvirio.CloudStorage.OneDrive.OneDriveStorageClient;

namespace ALRINOR.Renvirio.Framework
{
    public partial class OauthWebbrowserViewModel : MvxViewModel
    {
        /// <summary>
        /// Keys of the navigation bundle. For the server-type keys only their presence matters, not
        /// their values. The two return-type keys hold type names that are resolved with
        /// AppUtilities.GetType.
        /// </summary>
        public class BundleParameters
        {
            public static string ErrorReturnViewModelType = "ErrorReturnViewModel";
            public static string SuccessReturnViewModelType = "SuccessReturnViewModelType";

            public static string ServerTypeDropbox = "ServerTypeDropbox";
            public static string ServerTypeGoogleDrive = "ServerTypeGoogleDrive";
            public static string ServerTypeOneDrive = "ServerTypeOneDrive";
            public static string ServerTypeArcGIS = "ServerTypeArcGIS";
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private bool m_bAuthenticated;

        private ICloudStorageClient m_cloudStorageClient;

        private string m_url;

        private AccountSettings.AccountTypes m_accountType;

        private Type m_errorReturnType;
        private Type m_successType;

        private IMvxBundle m_bundleParameters;

        /// <summary>
        /// Public and static, so one callback is shared by every instance. OnDestroy invokes it
        /// once and then clears it, so a later instance cannot report to an earlier caller.
        /// </summary>
        public static Action<bool> m_AuthenticationCallback;

        public OauthWebbrowserViewModel() : base()
        {
            PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// Method will be called when activity will be destroyed
        /// </summary>
        public void OnDestroy()
        {
            m_AuthenticationCallback?.Invoke(m_bAuthenticated);
            m_AuthenticationCallback = null;
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            try
            {
                this.m_bundleParameters = parameters;
                base.InitFromBundle(parameters);               

                if (parameters.Data.ContainsKey(BundleParameters.ErrorReturnViewModelType))
                {
                    this.m_errorReturnType = AppUtilities.GetType(parameters.Data[BundleParameters.ErrorReturnViewModelType]);
                    // Removing the return-type keys leaves the stored bundle holding only the
                    // remaining entries, such as the server-type key.
                    this.m_bundleParameters.Data.Remove(BundleParameters.ErrorReturnViewModelType);
                }

                if (parameters.Data.ContainsKey(BundleParameters.SuccessReturnViewModelType))
                {
                    this.m_successType = AppUtilities.GetType(parameters.Data[BundleParameters.SuccessReturnViewModelType]);
                    this.m_bundleParameters.Data.Remove(BundleParameters.SuccessReturnViewModelType);
                }

                // The checks run in the order Dropbox, Google Drive, OneDrive, so when several
                // keys are present the first one wins. When none is present, ArcGIS Online is
                // used.
                if (parameters.Data.ContainsKey(BundleParameters.ServerTypeDropbox))
                {
                    m_cloudStorageClient = CloudStorageClientDropbox.Instance;
                    this.AccountType = AccountSettings.AccountTypes.Dropbox;

                }
                else if (parameters.Data.ContainsKey(BundleParameters.ServerTypeGoogleDrive))
                {
                    m_cloudStorageClient = CloudStorageClientGoogleDrive.Instance;
                    this.AccountType = AccountSettings.AccountTypes.GoogleDrive;
                }
                else if (parameters.Data.ContainsKey(BundleParameters.ServerTypeOneDrive))
                {
                    m_cloudStorageClient = CloudStorageClientOneDrive.Instance;
                    this.AccountType = AccountSettings.AccountTypes.OneDrive;
                }
                else
                {
                    m_cloudStorageClient = ArcGISOnlineService.Instance;
                    this.AccountType = AccountSettings.AccountTypes.ArcGISOnline;
                }

                // An exception anywhere above is only logged, and Url then stays unset.
                this.Url = m_cloudStorageClient.Authenticator.GetAuthorizeUrl();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public AccountSettings.AccountTypes AccountType
        {
            get { return this.m_accountType; }
            set { this.m_accountType = value; }
        }

        public string Url
        {
            get { return this.m_url; }
            set
            {
                this.m_url = value;
                this.RaisePropertyChanged(() => this.Url);
            }
        }

        public string RedirectUrl
        {
            get { return m_cloudStorageClient.Authenticator.RedirectUrl; }
        }

        /// <summary>
        /// The browser reports each page it reaches through Url. At the redirect address the
        /// service has answered the sign-in; the client says whether it is now signed in. This
        /// view model closes and the success or error view model opens with the remaining bundle
        /// entries.
        /// </summary>
        private async void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Url) || m_cloudStorageClient == null || Url == null ||
                !Url.StartsWith(RedirectUrl, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            this.m_bAuthenticated = await m_cloudStorageClient.IsAuthenticated();
            this.Close(this);
            var next = m_bAuthenticated ? m_successType : m_errorReturnType;
            if (next != null)
            {
                MvxExtensions.ShowViewModel(next, m_bundleParameters);
            }
        }

        public void ConnectionError()
        {
            // The flag is cleared before the error screen is shown, so the callback invoked in
            // OnDestroy receives false.
            this.Close(this);            
            this.m_bAuthenticated = false;            
            this.ShowViewModel<InternetConnectionErrorViewModel>();
        }
    }
}
