/*
 * Presents license options for the RENVIRIO_CONNECT product and carries out each way of getting a
 * license: online retrieval through the update manager, manual key entry, picking a .key file, and
 * viewing the current license. The constructor resolves its services from DependencyService and
 * gives the license file controller its product type. It then calls InitFromBundle with an empty
 * bundle, so every bundle-controlled option takes its default. InitFromBundle subscribes
 * LicenseAdded to the license manager's add event and builds Entries. When a valid license for
 * this product arrives, LicenseAdded closes twice, sets RequestedClose, optionally shows the
 * success view model and unsubscribes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using Strings = ALRINOR.Renvirio.AppCore.Strings;
using log4net;
using Plugin.FilePicker;

namespace ALRINOR.Renvirio.RenvirioConnect
{
	/// <summary>
	/// ZCLicenseOverviewViewModel
	/// </summary>
	public class ZCLicenseOverviewViewModel : BaseViewModel
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ZCLicenseOverviewViewModel));

		/// <summary>
		/// List items in a fixed order: the optional online entry, the ALRINOR-only entries, then
		/// the show-license entry last.
		/// </summary>
		private ObservableCollection<TwoLineListViewItem> m_entries;
		private string m_fileSelectionControllerTypeString;
		/// <summary>
		/// When set, this view model type is shown after a valid license is added.
		/// </summary>
		private Type m_successViewModel;
		private bool m_allowBackNavigation;
		/// <summary>
		/// Show-license entry, kept so Refresh can rewrite its description.
		/// </summary>
		private TwoLineListViewItem m_showItem;
		private ProgressIndicatorDialogViewModel m_dialog;
		/// <summary>
		/// Popup wrapping the progress view during online retrieval; replaced on each
		/// GetLicenseOnline call.
		/// </summary>
		private CompositeDialogViewModel m_xf_dialog;
	    /// <summary>
	    /// Used only to subscribe and unsubscribe LicenseAdded, through a cast to
	    /// ILicenseManagerEvents.
	    /// </summary>
	    private ILicenseManager licenceManager;
		private IUpdateManager m_updateManager;
		/// <summary>
		/// Queried after a .key file is added to check whether the license is now present and
		/// unexpired.
		/// </summary>
		private ILicenseManager m_licenseManager;
		private ILicenseFileController m_licenseFileController;
		private ISystemInfo m_sysInfo;
		/// <summary>
		/// Product whose license this view handles; fixed to RENVIRIO_CONNECT in the constructor.
		/// </summary>
		private ProductType m_productType;
		private INotificationManager m_NotificationManager;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="ALRINOR.Renvirio.RenvirioConnect.ZCLicenseOverviewViewModel"/> class.
		/// </summary>
		public ZCLicenseOverviewViewModel ()
		{
            licenceManager = DependencyService.Get<ILicenseManager>();

			m_updateManager = DependencyService.Get<IUpdateManager>();
			m_licenseManager = DependencyService.Get<ILicenseManager>();
			m_licenseFileController = DependencyService.Get<ILicenseFileController>();
			m_sysInfo = DependencyService.Get<ISystemInfo>();

			m_productType = ProductType.RENVIRIO_CONNECT;

			Title = ALRINOR.Renvirio.AppCore.Strings.LicenseTitle;
			m_NotificationManager = DependencyService.Get<INotificationManager>();
            Title = Strings.LicenseTitle;
            // The controller must carry the product type before InitFromBundle reads its titles
            // and descriptions.
            m_licenseFileController.ProductType = m_productType;
            // With an empty bundle, AllowBackNavigation becomes true and the online entry is
            // included, because both checks treat a missing key as enabled.
            InitFromBundle(new MvxBundle());
		}

		/// <summary>
		/// BundleParameters used to create the ViewModel from a "ShowViewModel" Call
		/// </summary>
		public class BundleParameters
		{
			/// <summary>
			/// Of these keys, InitFromBundle reads only AllowBackNavigation, plus
			/// GetLicenseOnlineEnabled through an identical literal string.
			/// </summary>
			public const string IUpdateManager = "IUpdateManager";
			public const string AllowBackNavigation = "AllowBackNavigation";
			public const string ILicenseFileController = "ILicenseFileController";
			public const string IFileSelectionController = "IFileSelectionController";
			public const string ProductType = "ProductType";
			public const string SuccessViewModel = "LicensedViewModel";
			public const string GetLicenseOnlineEnabled = "GetLicenseOnlineEnabled";
		}

		/// <summary>
		/// Rewrites the show-license description with current license info. It does nothing until
		/// InitFromBundle has created that entry.
		/// </summary>
		public void Refresh()
		{
			if (m_showItem != null)
			{
				m_showItem.Description = BaseUtilities.GetLicenseInfoString(m_productType);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this
		/// <see cref="ALRINOR.Renvirio.RenvirioConnect.ZCLicenseOverviewViewModel"/>
		/// allow back navigation.
		/// </summary>
		/// <value><c>true</c> if allow back navigation; otherwise, <c>false</c>.</value>
		public bool AllowBackNavigation
		{
			get 
			{
				return m_allowBackNavigation;
			}
			set 
			{
				m_allowBackNavigation = value;
				RaisePropertyChanged (() => AllowBackNavigation);
			}
		}

		/// <summary>
		/// Gets or sets the entries.
		/// </summary>
		/// <value>The entries.</value>
		public ObservableCollection<TwoLineListViewItem> Entries
		{
			get 
			{
				return m_entries;
			}
			set 
			{
				m_entries = value;
				RaisePropertyChanged (() => Entries);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ALRINOR.Renvirio.RenvirioConnect.ZCLicenseOverviewViewModel"/> requested close.
		/// </summary>
		/// <value><c>true</c> if requested close; otherwise, <c>false</c>.</value>
		public bool RequestedClose { get; set; }

		/// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>The title.</value>
		public new string Title { get; private set; }

		/// <summary>
		/// Browses for licence file.
		/// </summary>
		private async void BrowseForLicenceFile ()
		{
			// As an async void method, nothing reaches the caller. Any exception from picking,
			// decoding or adding the license lands in the empty handler at the end, and the method
			// returns without a message.
			try 
			{                
				// picker to select license file from file system
				var file = await CrossFilePicker.Current.PickFile();           

                // A null pick result ends the method with no dialog.
                if(file == null)
                {
                    return;
                }

				// initial message to be shown after license file was invalid 
				// or it cannot be shown otherwise
				ConfirmationDialogViewModel cdlg = new ConfirmationDialogViewModel(){ 					
 					Title = Strings.LicenseTitle, 
                    Message = Strings.LicenseNotValidMessage
				};


				// type of selected file is license key
				if(file.FilePath.EndsWith(".key"))
				{
					// create new license string
					var licenseString = Encoding.UTF8.GetString(file.DataArray, 0, file.DataArray.Length);

					// add license to platform
					m_licenseFileController.AddLicense(licenseString);

					// query for license account and when not outdated, close dialog
					var license = m_licenseManager.QueryLicense (ProductType.RENVIRIO_CONNECT);
					// RequestedClose is true when LicenseAdded has already closed this view for
					// the new license, so no further Close is issued here.
					if (license != null && !license.IsExpired () && !RequestedClose) 
					{
						Close ();
					}
				}
                else
                {    // type of selected file is unknown / not supported, show message that license file wasn't
                    // valid
                    PerformActionAnimated(() => 
                            {
                                // Reached for any path not ending in the exact lowercase ".key",
                                // such as "license.KEY"; the not-valid dialog built above is shown
                                // only in this branch.
                                ShowPopup<ConfirmationDialogViewModel>(cdlg);
                            }, 
                                () => 
                                {
                                    // Finds the browse entry by title to read and write its
                                    // selection flag. The entry is present because this method is
                                    // only reached from that entry's click.
                                    return Entries.Where(x => x.Title.Equals(m_licenseFileController.BrowseLicenseFileTitle)).FirstOrDefault().IsSelected;
                                }, 
                                val => 
                                {
                                    Entries.Where(x => x.Title.Equals(m_licenseFileController.BrowseLicenseFileTitle)).FirstOrDefault().IsSelected = val;
                                }, false);
                }
			} 
			catch (Exception) 
			{

			}   
		}

		/// <summary>
		/// Enters the license key.
		/// </summary>
		private void EnterLicenseKey ()
		{
			// Opens the key-entry popup. As with browsing, the enter-key entry's selection flag is
			// located by its title for the animation.
			SurveyEngines.LicenseKeyEditViewModel lDlg = new SurveyEngines.LicenseKeyEditViewModel ();

		    PerformActionAnimated(() => 
		        {
		            ShowPopup<SurveyEngines.LicenseKeyEditViewModel>(lDlg);
		        }, 
		            () => 
		            {
		                return Entries.Where(x => x.Title.Equals(m_licenseFileController.EnterLicenseKeyTitle)).FirstOrDefault().IsSelected;
		            }, 
		            val => 
		            {
		                Entries.Where(x => x.Title.Equals(m_licenseFileController.EnterLicenseKeyTitle)).FirstOrDefault().IsSelected = val;
		            }, false);
		}

		private void GetLicenseOnline()
		{
            // Progress view whose status text the background action below rewrites as retrieval
            // proceeds.
            ALRINOR.Renvirio.Framework.ProgressDialogViewModel vm = new ALRINOR.Renvirio.Framework.ProgressDialogViewModel()
            {
                Title = ALRINOR.Renvirio.AppCore.Strings.LicenseGetOnlineTitle,                // Title               
                AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldLicenseSearchingTitle
            };

            m_xf_dialog = new CompositeDialogViewModel()
            {
                Content = vm,
            };

			// Runs on a background task after the popup is shown and reports its outcome only
			// through vm's status text. Each known MyWorld exception gets its own message and
			// hides the progress indicator.
			Action actionToPerform = () =>
			{
				try
				{
					// Identifies product, component, application version and equipment number to
					// the update manager before the license is requested.
					var bundle = new MvxBundle();

					bundle.Data.Add("ProductType",
						ALRINOR.Renvirio.ProductType.RENVIRIO_CONNECT.ToString());

					bundle.Data.Add("ComponentName",
						ALRINOR.Renvirio.Framework.UpdateCode.DDVExport.ToString());

					bundle.Data.Add("ApplicationVersion",
						Product.Info(ALRINOR.Renvirio.ProductType.RENVIRIO_CONNECT).Version);

					bundle.Data.Add("EquipmentNumber",
						m_sysInfo.GetEquipmentNumber().ToString());

					// initialise UpdateManager
					m_updateManager.Init(bundle);

					// call GetLicence in UpdateManager and override license file
					var licenseFile = m_updateManager.GetLicenceFile(m_productType);
					// Only a non-blank result is passed to AddLicense; an empty or whitespace-only
					// string reports license not found.
					if (!string.IsNullOrWhiteSpace(licenseFile))
					{
						// license file is valid

						vm.AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldObtainingLlicenseTitle;
						m_licenseFileController.AddLicense(licenseFile);
					}
					else
					{
						// error: license file was invalid

						vm.AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldLicenseNotFoundTitle;
					}
				}
				catch (MyWorldEquipmentNotRegisteredException exc)
				{
					log.Debug(exc.Message, exc);

					vm.AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldEquipmentNotRegisteredTitle;
					vm.ProgressVisible = false;
				}
				catch (MyWorldNoMaintanceException exc)
				{
					log.Debug(exc.Message, exc);

					vm.AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldNoMaintanceTitle;
					vm.ProgressVisible = false;
				}
				catch (MyWorldNoConnectionException exc)
				{
					log.Debug(exc.Message, exc);

					vm.AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldNoConnectionTitleMessage;
					vm.ProgressVisible = false;
				}
				catch (MyWorldInvalidEquipmentException exc)
				{
					log.Debug(exc.Message, exc);

					vm.AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldInvalidEquipmentTitle;
					vm.ProgressVisible = false;
				}
				catch (Exception exc)
				{
					// Any exception not matched by the specific catches above ends here; C#
					// requires this general catch to come after them.
					log.Debug(exc.Message, exc);

					vm.AfterProgressInfo = ALRINOR.Renvirio.AppCore.Strings.MyWorldUnknownError;
					vm.ProgressVisible = false;
				}
			};

		    // Entries[0] is the online entry: only its click calls this method, and when it is
		    // present it is always added first.
		    PerformActionAnimated(() =>
		    {
		        ShowPopup<CompositeDialogViewModel>(m_xf_dialog);

		        // start background task
		        System.Threading.Tasks.Task.Factory.StartNew(actionToPerform);
		    },
		                () => { return Entries[0].IsSelected; },
		                val => { Entries[0].IsSelected = val; }, false);

		}

		
		private void ShowLicense()
		{
		    // Entries.Last() is the show-license entry, which InitFromBundle always adds last.
		    PerformActionAnimated(() =>
		    {
		        // show LicenseInformationViewModel
                ShowView<LicenseInformationViewModel>(null);
		    },
		                () => { return Entries.Last().IsSelected; },
		                val => { Entries.Last().IsSelected = val; }, false);
		    
		}

		/// <summary>
		/// Handler for the license manager's add event. Licenses for other product types are
		/// ignored.
		/// </summary>
		private async void LicenseAdded(ProductType type)
		{
			// check product type       
			if (m_productType == type)
			{
				// check licence validity
				if (BaseUtilities.IsProductValidLicensed(type))
				{
					// valid license, dismiss this view model

					// close popup window when open
					Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
					{
						// Both closes are queued on the main thread, so RequestedClose below is
						// set before either of them runs.
						await Close();
						await Close();
					});

					// Tells BrowseForLicenceFile not to close this view a second time.
					RequestedClose = true;

					// show success model
					if (m_successViewModel != null)
					{
						// Shown only when a success type was set. The event handler is then
						// removed so this instance ignores later license additions.
						ShowViewModel(m_successViewModel);
					}

					(licenceManager as ILicenseManagerEvents).OnLicenseAdded -= LicenseAdded;
				}
				else
				{
					// no valid license account, disable back navigation                
					AllowBackNavigation = false;
				}
			}
		}

		protected override void InitFromBundle (IMvxBundle parameters)
		{
			// Any exception here is logged, and Entries is left holding only the items added so
			// far.
			try
			{
			    (licenceManager as ILicenseManagerEvents).OnLicenseAdded += LicenseAdded;
				// Back navigation is allowed when the key is absent or its value converts to true,
				// such as "True". A value of "false" disables it, and an unparsable value throws
				// into the catch below.
				AllowBackNavigation = !parameters.Data.ContainsKey(BundleParameters.AllowBackNavigation) || Convert.ToBoolean(parameters.Data[BundleParameters.AllowBackNavigation]);
				Entries = new ObservableCollection<TwoLineListViewItem> ();                

				// get license online
				TwoLineListViewItem item0 = new TwoLineListViewItem ();
				item0.Title = m_licenseFileController.GetLicenseOnlineTitle;
				item0.Description = m_licenseFileController.GetLicenseOnlineDescription;           
				item0.ItemClick += (TwoLineListViewItem context) => 
				{
					GetLicenseOnline();
				};
	                       
				// enter license number
				TwoLineListViewItem item1 = new TwoLineListViewItem ();
				item1.Title = m_licenseFileController.EnterLicenseKeyTitle;
				item1.Description = m_licenseFileController.EnterLicenseKeyDescription;           
				item1.ItemClick += (TwoLineListViewItem context) => 
				{
					EnterLicenseKey();
				};
	                        
				// browse for licence file
				TwoLineListViewItem item2 = new TwoLineListViewItem ();
				item2.Title = m_licenseFileController.BrowseLicenseFileTitle;
				item2.Description = m_licenseFileController.BrowseLicenseFileDescription;           
				item2.ItemClick += (TwoLineListViewItem context) => 
				{
					BrowseForLicenceFile();
				};

				// The online entry is added when the flag is absent or equals "true" ignoring
				// case, such as "TRUE". Any other value, such as "yes", leaves it out.
				if ((!parameters.Data.ContainsKey ("GetLicenseOnlineEnabled")) || 
	                parameters.Data ["GetLicenseOnlineEnabled"].Equals ("true", StringComparison.OrdinalIgnoreCase)) 
				{
					Entries.Add (item0);
				}

				// only add these license options when device is from alrinor
				if (DependencyService.Get<ISystemInfo> ().IsAlrinorDevice ())
				{
					Entries.Add (item1);
					Entries.Add (item2);
				}
	                        
				// show license
				m_showItem = new TwoLineListViewItem ();
				m_showItem.Title = m_licenseFileController.ShowLicenseTitle;
				m_showItem.ItemClick += (TwoLineListViewItem context) => 
				{
					ShowLicense ();
				};
				m_showItem.Description = m_licenseFileController.ShowLicenseDescription;
				Entries.Add (m_showItem);
			}
			catch (Exception exc)
			{
				log.Error(exc);
			}
		}

		/// <summary>
		/// Builds a notification under the shared license notification id and pushes the update on
		/// the main thread. When invokeOnNotification is true, the title is also shown through
		/// ShowLong.
		/// </summary>
		private void InvokeNotificationManager (string title, string message = "", bool invokeOnNotification = false)
		{
			INotificationManager notificationManager = DependencyService.Get<INotificationManager>();

			Notification notification = new Notification();
			notification.Title = title;
			notification.Message = message;
			notification.ID = BaseUtilities.LicenseNotificationId;

			// notification updates must be run on main thread, because of Monodroid
			InvokeOnMainThread (() => 
			{                     
				try 
				{                   
					// Update failures are logged only; they do not prevent the optional ShowLong
					// call below.
					notificationManager.Update(notification);
				} 
				catch (Exception exc) 
				{
					log.Error(exc);
				}
			});

			if (invokeOnNotification)
			{
				// Uses the manager resolved in the constructor rather than the one resolved at the
				// start of this method.
				m_NotificationManager.ShowLong (title);    
			}
		}
	}
}
