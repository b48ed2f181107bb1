/*
 * Presents the licensing menu for one product and reacts when a licence for that product arrives.
 * InitFromBundle reads the navigation bundle to choose the update manager, the licence file
 * controller, the file selection controller type, the product type and a follow-up view model. It
 * then subscribes to controller and licence manager events and builds Entries from the
 * controller's titles and descriptions. Each entry's click leads to one route: online retrieval on
 * a background task, a key entry popup, file browsing through LicenseListViewModel, or the licence
 * information dialog. Controller completion events raise notifications for refused licences and
 * refresh the shown licence line, while LicenseAdded closes the view once the product is validly
 * licensed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using Xamarin.Forms;

using ALRINOR.Renvirio.AppCore;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.Framework {
    public partial class LicenseOverviewViewModel : BaseViewModel {
        /// <summary>
        /// Keys read by InitFromBundle. Lookups use the string values, not the constant names, so
        /// for example the follow-up view model is found under "LicensedViewModel".
        /// </summary>
        public class BundleParameters {
            public const string IUpdateManager = "IUpdateManager";
            public const string AllowBackNavigation = "AllowBackNavigation";
            public const string ILicenseFileController = "ILicenseFileController";
            public const string IFileSelectionController = "IFileSelectionController";
            public const string ProductType = "ProductType";
            public const string SuccessViewModel = "LicensedViewModel";
            public const string GetLicenseOnlineEnabled = "GetLicenseOnlineEnabled";
        }
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(LicenseOverviewViewModel));
        private IMvxMessenger m_Messenger;
        private ObservableCollection<TwoLineListViewItem> m_entries;
        private string m_fileSelectionControllerTypeString;
        private ILicenseManager licenceManager = DependencyService.Get<ILicenseManager>();
        private ProductType m_productType;


        /// <summary>
        /// Type to navigate to after a valid licence for m_productType is added; when it is null
        /// the view only closes.
        /// </summary>
        private System.Type m_successViewModel;
        private bool m_allowBackNavigation;
        /// <summary>
        /// The show-licence entry, kept so Refresh can rewrite its description; it stays null when
        /// the controller's product type is None.
        /// </summary>
        private TwoLineListViewItem m_showItem;

        /// <summary>
        /// Progress dialog updated by the controller's progress and finish handlers, each of which
        /// checks it for null first.
        /// </summary>
        ProgressIndicatorDialogViewModel m_dialog;
        /// <summary>
        /// Popup opened by GetLicenseOnline; the background task closes it once a licence text has
        /// been handed to the controller.
        /// </summary>
        CompositeDialogViewModel m_xf_dialog;
        private INotificationManager m_NotificationManager;
        /// <summary>
        /// Resolved from DependencyService when the object is built; InitFromBundle builds one from
        /// the bundle's type name only when this is still null.
        /// </summary>
        private IUpdateManager m_updateManager = DependencyService.Get<IUpdateManager>();
        private ILicenseFileController m_licenseFileController = DependencyService.Get<ILicenseFileController>();

        /// <summary>
        /// Parameterless constructor for MvvmCross, which resolves both dependencies from the Mvx
        /// container.
        /// </summary>
        public LicenseOverviewViewModel() : this(Mvx.Resolve<INotificationManager>(), Mvx.Resolve<IMvxMessenger>()) { }

        public LicenseOverviewViewModel(INotificationManager notificationManager, IMvxMessenger messenger) {
            m_Messenger = messenger;
            m_NotificationManager = notificationManager;
            Title = Strings.LicenseTitle;
        }

        /// <summary>
        /// Recomputes the licence summary text for m_productType; it does nothing until
        /// InitFromBundle has created m_showItem.
        /// </summary>
        public void Refresh() {
            if (m_showItem != null)
                m_showItem.Description = BaseUtilities.GetLicenseInfoString(m_productType);
        }

        #region Properties

        /// <summary>
        /// Setting raises PropertyChanged so bound views update. InitFromBundle defaults it to
        /// true, and LicenseAdded clears it when an added licence still leaves the product
        /// unlicensed.
        /// </summary>
        public bool AllowBackNavigation {
            get { return m_allowBackNavigation; }
            set {
                m_allowBackNavigation = value;
                RaisePropertyChanged(() => AllowBackNavigation);
            }
        }



        public ObservableCollection<TwoLineListViewItem> Entries {
            get { return m_entries; }
            set {
                m_entries = value;
                RaisePropertyChanged(() => Entries);
            }
        }

        /// <summary>
        /// Set by LicenseAdded after it closes the view because of a valid licence.
        /// </summary>
        public bool RequestedClose { get; set; }
        public string Title { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Opens LicenseListViewModel, passing the file selection controller type string under the
        /// key "IDataTransferController" and the product type by its enum name.
        /// </summary>
        private void BrowseForLicenceFile() {
            MvxBundle bundle = new MvxBundle();
            bundle.Data.Add("IDataTransferController", m_fileSelectionControllerTypeString);
            bundle.Data.Add(BundleParameters.ProductType, m_productType.ToString());
            ShowViewModel<LicenseListViewModel>(bundle);
        }

        private void EnterLicenseKey()
        {
            SurveyEngines.LicenseKeyEditViewModel vm = new SurveyEngines.LicenseKeyEditViewModel();
            ShowPopup<SurveyEngines.LicenseKeyEditViewModel>(vm);
        }

        /// <summary>
        /// Shows a progress popup, then on a background task waits five seconds and asks the update
        /// manager for this product's licence text. Non-empty text is given to the licence file
        /// controller and the popup closes itself; empty or whitespace text leaves the popup open
        /// with a not-found message.
        /// </summary>
        private void GetLicenseOnline()
        {
            ProgressDialogViewModel vm = new ProgressDialogViewModel();
            vm.Title = Strings.LicenseGetOnlineTitle;
            vm.AfterProgressInfo = Strings.MyWorldLicenseSearchingTitle;
            m_xf_dialog = new CompositeDialogViewModel();
            m_xf_dialog.Content = vm;
            ShowPopup<CompositeDialogViewModel>(m_xf_dialog);

            Task.Factory.StartNew(async () => {
                try
                {
                    await Task.Delay(5000);


                    string licence = m_updateManager.GetLicenceFile(m_productType);
                    if (!string.IsNullOrWhiteSpace(licence))
                    {
                        vm.AfterProgressInfo = Strings.MyWorldObtainingLlicenseTitle;
                        m_licenseFileController.AddLicense(licence);
                        m_xf_dialog.Close("DialogAutoClose_NoCommand");
                    }
                    else
                    {
                        vm.AfterProgressInfo = Strings.MyWorldLicenseNotFoundTitle;
                    }
                }
                catch (MyWorldEquipmentNotRegisteredException ex)
                {
                    // Each known licence service failure maps to its own message and hides the
                    // progress bar. Any other exception reaches the last catch and shows the
                    // generic unknown-error text, so no exception leaves the task.
                    log.Debug(ex.Message, ex);
                    vm.AfterProgressInfo = Strings.MyWorldEquipmentNotRegisteredTitle;
                    vm.ProgressVisible = false;
                }
                catch (MyWorldNoMaintanceException ex)
                {
                    log.Debug(ex.Message, ex);
                    vm.AfterProgressInfo = Strings.MyWorldNoMaintanceTitle;
                    vm.ProgressVisible = false;
                }
                catch (MyWorldNoConnectionException ex)
                {
                    log.Debug(ex.Message, ex);
                    vm.AfterProgressInfo = Strings.MyWorldNoConnectionTitleMessage;
                    vm.ProgressVisible = false;
                }
                catch (MyWorldInvalidEquipmentException ex)
                {
                    log.Debug(ex.Message, ex);
                    vm.AfterProgressInfo = Strings.MyWorldInvalidEquipmentTitle;
                    vm.ProgressVisible = false;
                }
                catch (System.Exception ex)
                {
                    log.Debug(ex.Message, ex);
                    vm.AfterProgressInfo = Strings.MyWorldUnknownError;
                    vm.ProgressVisible = false;
                }
            });
        }

        private void ActivateDialogMenuBar()
        {
            m_dialog.ProgressBarVisibilty = RenvirioVisibility.Gone;
            m_dialog.AcceptCancelMenubarViewModel.IsCancelVisible = true;
            m_dialog.ShowMenuBar = true;
        }

        /// <summary>
        /// Shows licence information for the app's current product, read from RenvirioApp rather
        /// than from m_productType.
        /// </summary>
        private void ShowLicense()
        {
            LicenseInformationDialogViewModel vm = new LicenseInformationDialogViewModel();
            IMvxBundle bundle = new MvxBundle();
            bundle.Data.Add(BundleParameters.ProductType, RenvirioApp.GetInstance().Product.ToString());
            vm.Init(bundle);
            MvxExtensions.ShowDialogViewModel(null, vm);
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// Handler for the licence manager's OnLicenseAdded event, registered in InitFromBundle;
        /// events for other product types are ignored. A valid licence closes this view, sets
        /// RequestedClose, opens m_successViewModel if one was given and unsubscribes. An invalid
        /// result turns back navigation off instead.
        /// </summary>
        private void LicenseAdded(ProductType type)
        {
            if (m_productType == type)
            {
                if (BaseUtilities.IsProductValidLicensed(type))
                {
                    Close(this);
                    RequestedClose = true;

                    if (m_successViewModel != null)
                    {
                        ShowViewModel(m_successViewModel);
                    }

                    ((ILicenseManagerEvents)LicenseManager.GetInstance()).OnLicenseAdded -= LicenseAdded;
                }
                else
                {
                    AllowBackNavigation = false;
                }
            }
        }

        /// <param name="parameters"></param>
        protected override void InitFromBundle(IMvxBundle parameters) {
            // Any exception is logged here and stops the remaining setup, so later subscriptions
            // and entries are not created. Examples are Convert.ToBoolean on a value other than
            // "true" or "false", or Enum.Parse on an unknown product name.
            try {
                if (parameters.Data.ContainsKey(BundleParameters.IUpdateManager)) {
                    // The bundle's type name is used only when DependencyService supplied no
                    // update manager; in both cases the manager receives the same bundle through
                    // Init.
                    m_updateManager = m_updateManager ?? BaseUtilities.GetInstance<IUpdateManager>(parameters.Data[BundleParameters.IUpdateManager]);
                    m_updateManager?.Init(parameters);
                }

                if (!parameters.Data.ContainsKey(BundleParameters.AllowBackNavigation)) {
                    AllowBackNavigation = true;
                } else {
                    AllowBackNavigation = System.Convert.ToBoolean(parameters.Data[BundleParameters.AllowBackNavigation]);
                }

                if (parameters.Data.ContainsKey(BundleParameters.ILicenseFileController)) {
                    // Subscribes to the controller's add events. Completion both reports refused
                    // licences through the named handler and closes m_dialog, while progress
                    // copies the reported value and description into m_dialog.
                    m_licenseFileController = m_licenseFileController ?? BaseUtilities.GetInstance<ILicenseFileController>(parameters.Data[BundleParameters.ILicenseFileController]);
                    ((ILicenseFileControllerEvents)m_licenseFileController).OnLicensesAddFinished += M_licenseFileController_OnLicensesAddFinished;
                    ((ILicenseFileControllerEvents)m_licenseFileController).OnLicensesAddStarted += () => {
                    };

                    ((ILicenseFileControllerEvents)m_licenseFileController).OnLicensesAddProgress += progress => {
                        // Progress reports are ignored while no progress dialog exists.
                        if (m_dialog != null) {
                            m_dialog.BeforeProgessInfo = string.Format(Strings.ProcessingDataProgress, m_dialog.Progress.ToString("F2"));
                            m_dialog.Progress = (float)progress.Progress;
                            m_dialog.AfterProgressInfo = progress.Description;
                        }
                    };

                    ((ILicenseFileControllerEvents)m_licenseFileController).OnLicensesAddFinished += infos => {
                        if (m_dialog != null)
                            m_dialog.Close();
                    };
                }

                if (parameters.Data.ContainsKey(BundleParameters.IFileSelectionController)) {
                    m_fileSelectionControllerTypeString = parameters.Data[BundleParameters.IFileSelectionController];
                }

                if (parameters.Data.ContainsKey(BundleParameters.ProductType)) {
                    // Enum.Parse here is case-sensitive. The controller gets the same product
                    // type, so the None test further down sees the bundle's value.
                    m_productType = (ProductType)System.Enum.Parse(typeof(ProductType), parameters.Data[BundleParameters.ProductType]);
                    if (m_licenseFileController != null)
                        m_licenseFileController.ProductType = m_productType;
                }

                if (parameters.Data.ContainsKey(BundleParameters.SuccessViewModel)) {
                    m_successViewModel = BaseUtilities.GetType(parameters.Data[BundleParameters.SuccessViewModel]);
                }

                ((ILicenseManagerEvents)LicenseManager.GetInstance()).OnLicenseAdded += LicenseAdded;

                // Entries are added in a fixed order: online retrieval, key entry, file browsing,
                // then the show-licence line.
                Entries = new ObservableCollection<TwoLineListViewItem>();

                //Menu1
                TwoLineListViewItem mylicense = new TwoLineListViewItem();
                // Titles and descriptions for every entry come from the licence file controller.
                mylicense.Title = m_licenseFileController.GetLicenseOnlineTitle;
                mylicense.Description = m_licenseFileController.GetLicenseOnlineDescription;
                mylicense.ItemClick += context => {
                    GetLicenseOnline();
                };

                //Menu2
                TwoLineListViewItem enterLicense = new TwoLineListViewItem();
                enterLicense.Title = m_licenseFileController.EnterLicenseKeyTitle;
                enterLicense.Description = m_licenseFileController.EnterLicenseKeyDescription;
                enterLicense.ItemClick += context => {
                    EnterLicenseKey();
                };

                //Menu3
                TwoLineListViewItem browse3 = new TwoLineListViewItem();
                browse3.Title = m_licenseFileController.BrowseLicenseFileTitle;
                browse3.Description = m_licenseFileController.BrowseLicenseFileDescription;
                browse3.ItemClick += context => {
                    BrowseForLicenceFile();
                };

                // The online entry appears when the key is absent or its value equals "True" in
                // any letter case, such as "TRUE"; "false" or "1" leave it out.
                if (!parameters.Data.ContainsKey(BundleParameters.GetLicenseOnlineEnabled) || parameters.Data[BundleParameters.GetLicenseOnlineEnabled].Equals(bool.TrueString, System.StringComparison.OrdinalIgnoreCase))
                {
                    Entries.Add(mylicense);
                }

                var sys = DependencyService.Get<ISystemInfo>();
                // Key entry and file browsing are offered only when ISystemInfo reports
                // IsAlrinorDevice.
                if (sys.IsAlrinorDevice())
                {
                    Entries.Add(enterLicense);
                    Entries.Add(browse3);
                }


                // Tests the controller's product type, which is set from the bundle above only
                // when a ProductType key was present.
                if (m_licenseFileController.ProductType != ProductType.None) {
                    m_showItem = new TwoLineListViewItem();
                    m_showItem.Title = m_licenseFileController.ShowLicenseTitle;
                    m_showItem.ItemClick += context => {
                        ShowLicense();
                    };
                    m_showItem.Description = m_licenseFileController.ShowLicenseDescription;
                    Entries.Add(m_showItem);
                }
            } catch (System.Exception ex) {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Builds a notification with the fixed licence notification ID and passes it to the
        /// DependencyService notification manager on the main thread, where any failure is logged.
        /// With invokeOnNotification set, the title is also shown through the injected notification
        /// manager.
        /// </summary>
        private void InvokeNotificationManager(string title, string message = "", bool invokeOnNotification = false) {
            var manager = DependencyService.Get<INotificationManager>();
            Notification notification = new Notification();
            notification.Title = title;
            notification.Message = message;
            notification.ID = AppUtilities.LicenseNotificationId;

            InvokeOnMainThread(() => {
                try
                {
                    manager.Update(notification);
                }
                catch(System.Exception ex)
                {
                    log.Error(ex);
                }
            });

            if (invokeOnNotification) {
                m_NotificationManager.ShowLong(title);
            }
        }

        #endregion

        #region Processing

        /// <summary>
        /// After a licence file or key was processed: each refused key is told with the
        /// controller's message, and the shown licence line is brought up to date.
        /// </summary>
        private void M_licenseFileController_OnLicensesAddFinished(System.Collections.Generic.IEnumerable<ILicenseAddInfo> licenseInfos) {
            foreach (var info in licenseInfos) {
                if (info.Error)
                    ShowNotification(info.Message);
            }
            // Runs after every info has been checked, so the description reflects all licences in
            // this batch.
            Refresh();
        }

        /// <summary>
        /// Uses the message as the notification title, with an empty body and no extra long
        /// display.
        /// </summary>
        private void ShowNotification (string message) {
            InvokeNotificationManager(message, "", false);
        }
        #endregion
    }
}
