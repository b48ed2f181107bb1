/*
 * Builds a list of ways to obtain a license for the antenna upgrade and carries out whichever one
 * the user picks. The constructor chooses the license controller, initializes the update manager
 * on matching devices, and adds list items whose click handlers call the private actions. Entering
 * a key opens an edit popup that uses the same controller. Browsing either navigates to a license
 * list for Emlid products or reads a picked file. Online retrieval runs on a background task that
 * reports progress and errors through a progress dialog.
 */
using log4net;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.SurveyDevices;
using MvvmCross.Core.ViewModels;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class UpgradeAntennaViewModel : BaseViewModel
    {
		private static readonly ILog log = log4net.LogManager.GetLogger(typeof(UpgradeAntennaViewModel));

        public ObservableCollection<TwoLineListViewItem> Entries {
			get{ return m_entries;}
			// Replacing the collection raises a change notification so bound views rebind; the
			// constructor adds to the existing collection instead.
			set{ m_entries = value; RaisePropertyChanged(() => Entries);}
        }

        public string Title
        {
            get { return Strings.UpgradeAntennaTitle; }
        }

        private ObservableCollection<TwoLineListViewItem> m_entries = new ObservableCollection<TwoLineListViewItem>();
		/// <summary>
		/// Field initializers run before the constructor body, so these services, including
		/// sysInfo, are resolved before the constructor uses them.
		/// </summary>
		private ILicenseFileController m_licenseFileController = DependencyService.Get<ILicenseFileController>();
		private ILicenseManager m_licenseManager = DependencyService.Get<ILicenseManager>();
		private IUpdateManager m_updateManager = DependencyService.Get<IUpdateManager>();
		private IRenvirioApplication m_renvirioApp = DependencyService.Get<IRenvirioApplication>();
		private ISystemInfo sysInfo = DependencyService.Get<ISystemInfo>();


        public UpgradeAntennaViewModel()
        {
			// replace default dependencies by GNSS dependencies if set
			var gnssController = DependencyService.Get<INovatelLicenseController>();
			// When no GNSS controller is registered, the default controller from the field
			// initializer stays in use.
			if(gnssController != null)
			{
				m_licenseFileController = gnssController;
			}
			             
			if(sysInfo.IsAlrinorDevice())
			{
                var bundle = new MvxBundle();
                bundle.Data.Add("ComponentName", sysInfo.IsAlrinorDevice() ? UpdateCode.NovatelAntenna.ToString() : UpdateCode.NovatelAntennaAndroid.ToString());
                bundle.Data.Add("ApplicationVersion", Product.Info(m_renvirioApp.Product).Version);
                bundle.Data.Add("EquipmentNumber", sysInfo.GetEquipmentNumber().ToString());
                // The update manager is initialized only in this branch, and the online item that
                // uses it in GetLicenseOnline is added only here too.
                m_updateManager.Init(bundle);
                var licenseOnline = new TwoLineListViewItem();
				licenseOnline.Title = m_licenseFileController.GetLicenseOnlineTitle;
				licenseOnline.Description = m_licenseFileController.GetLicenseOnlineDescription;
				licenseOnline.ItemClick += (context)=>{GetLicenseOnline();};
				Entries.Add(licenseOnline);
			}
		
			// The key-entry item is added on every device, so the list order is online item, key
			// item, file item, with the first and last present only when the device check passes.
			var licenseKey = new TwoLineListViewItem();
			licenseKey.Title = Strings.AuthCodeEnterTitle;
			licenseKey.Description = Strings.AuthCodeEnterKeyDescription;
			licenseKey.ItemClick += (context)=>{EnterLicenseKey();};
			Entries.Add(licenseKey);
		
			if(sysInfo.IsAlrinorDevice())
			{
				var licenseQrCode = new TwoLineListViewItem();
				licenseQrCode.Title = m_licenseFileController.BrowseLicenseFileTitle;
				licenseQrCode.Description = m_licenseFileController.BrowseLicenseFileDescription;
				licenseQrCode.ItemClick += (context)=>{BrowseForLicenceFile();};
				Entries.Add(licenseQrCode);
			}
		}
			
		private void EnterLicenseKey()
		{
			// The popup gets the same controller, so a key entered there goes to the GNSS
			// controller when one was registered.
			var vm = new LicenseKeyEditViewModel{ LicenseFileController = m_licenseFileController};

			ShowPopup<LicenseKeyEditViewModel>(vm);

		}


		private async void BrowseForLicenceFile()
		{
            // Emlid products skip the file picker and open a view resolved by type name, passing
            // the controller class name as a bundle string.
            if (m_renvirioApp.Product == ProductType.Emlid)
            {
                var bundle = new MvxBundle();
                bundle.Data.Add("IDataTransferController", "ALRINOR.Renvirio.Framework.LicenseFileSelectionController");
                bundle.Data.Add("ProductType", m_renvirioApp.Product.ToString());
                var type = AppCore.BaseUtilities.GetType("ALRINOR.Renvirio.Framework.LicenseListViewModel");
                ShowViewModel(type, bundle);
                return;
            }

			FileData fileData;
			try{
				fileData = await CrossFilePicker.Current.PickFile();

				// A null result means no file was chosen, so nothing is shown.
				if(fileData == null)
				{
					return;
				}
						
				ConfirmationDialogViewModel cdlg = new ConfirmationDialogViewModel { 
					Title = AppCore.Strings.LicenseTitle,
					Message = AppCore.Strings.LicenseNotValidMessage
				};

				// Key file
				if (fileData.FilePath.EndsWith(".key"))
				{
					// The whole file is decoded as UTF-8 and handed to the controller as license
					// text.
					var key = Encoding.UTF8.GetString(fileData.DataArray, 0, fileData.DataArray.Length);
					m_licenseFileController.AddLicense(key);

					// Success is judged by querying the Renvirio20 license; the view closes only
					// if it exists and has not expired, and otherwise stays open with no message.
					var GNSS = m_licenseManager.QueryLicense(ProductType.Renvirio20);
					if (GNSS != null && !GNSS.IsExpired())
                    {
                       
						base.Close();
					}
				}
				else
				{
					// Files without the .key ending show the not-valid dialog; the getter and
					// setter let the animation toggle IsSelected on the browse item, found by its
					// title.
					PerformActionAnimated(
						() => { ShowPopup<ConfirmationDialogViewModel>(cdlg); },
						() => { return Entries.Where(x => x.Title.Equals(m_licenseFileController.BrowseLicenseFileTitle)).FirstOrDefault().IsSelected; },
						(val) => { Entries.Where(x => x.Title.Equals(m_licenseFileController.BrowseLicenseFileTitle)).FirstOrDefault().IsSelected = val; });
				}
			}
			catch(Exception ex){

			}

		}

		private void GetLicenseOnline()
		{
			// The progress popup is shown before the background work starts, so the user sees it
			// during the request.
			var progressDialog = new ProgressDialogViewModel{ Title = AppCore.Strings.LicenseGetOnlineTitle, AfterProgressInfo = AppCore.Strings.MyWorldLicenseSearchingTitle};
			var dlg =  new CompositeDialogViewModel{Content = progressDialog};
			ShowPopup<CompositeDialogViewModel>(dlg);

			var task = Task.Factory.StartNew(async () => {
				try{
					// The request starts only after a five-second wait.
					await Task.Delay(5000);
					var licenseData = m_updateManager.GetLicenceFile(m_renvirioApp.Product);
					// A null, empty or whitespace result counts as no license found; progress
					// stays visible in that case.
					if (!string.IsNullOrWhiteSpace(licenseData))
					{
						progressDialog.AfterProgressInfo  = AppCore.Strings.MyWorldObtainingLlicenseTitle;
						m_licenseFileController.AddLicense(licenseData);

						await base.Close();
					}
					else 
					{
						progressDialog.AfterProgressInfo = AppCore.Strings.MyWorldLicenseNotFoundTitle;
					}
				}
				catch(MyWorldEquipmentNotRegisteredException ex)
				{
					// Each known exception maps to its own message and hides the progress
					// indicator; the final catch covers any other exception.
					log.Debug(ex.Message, ex);
					progressDialog.AfterProgressInfo = AppCore.Strings.MyWorldEquipmentNotRegisteredTitle;
					progressDialog.ProgressVisible = false;
				}
                catch (MyWorldNoMaintanceException ex)
                {
                    log.Debug(ex.Message, ex);
                    progressDialog.AfterProgressInfo = AppCore.Strings.MyWorldNoMaintanceTitle;
                    progressDialog.ProgressVisible = false;
                }
				catch(MyWorldNoConnectionException ex)
				{
					log.Debug(ex.Message, ex);
					progressDialog.AfterProgressInfo = AppCore.Strings.MyWorldNoConnectionTitleMessage;
					progressDialog.ProgressVisible = false;
				}
				catch(MyWorldInvalidEquipmentException ex)
				{
					log.Debug(ex.Message, ex);
					progressDialog.AfterProgressInfo = AppCore.Strings.MyWorldInvalidEquipmentTitle;
					progressDialog.ProgressVisible = false;
				}
				catch (Exception ex)
				{
					log.Debug(ex.Message, ex);
					progressDialog.AfterProgressInfo = AppCore.Strings.MyWorldUnknownError;
					progressDialog.ProgressVisible = false;
				}
			});
		}



    }
}
