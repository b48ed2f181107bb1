/*
 * Builds rows of titles and descriptions that describe the current product license, and wraps them
 * in a dialog whose Apply and Cancel commands report OK or Cancel through OnClosed. The rows are
 * computed once, in the LicenseInformationViewModel constructor, from the globally registered
 * ILicenseManager and IApplication. Any exception there is logged and leaves the rows added up to
 * that point.
 */
using log4net;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Geometry;
using Microsoft.AppCenter.Analytics;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.Framework
{
    public class LicenseInformationDialogViewModel : LicenseInformationViewModel, IDialogViewModel, IDialogEvents
	{
		#region Private
		private static ILog log = LogManager.GetLogger(typeof(LicenseInformationDialogViewModel));
		public event DialogEvents.OnClosedEventHandler OnClosed;
		#endregion

		public LicenseInformationDialogViewModel()
		{
            // Runs after the base constructor, so Entries is already filled when Title is set.
            Title = Strings.LicenseShowTitle;
            
            Apply = new MvxCommand(() => { InvokeOnClose(DialogViewResult.OK); });

			Cancel = new MvxCommand(() => { InvokeOnClose(DialogViewResult.Cancel); });
		}
		#region "Public Interfaces"
		public ICommand Apply
		{
			get;
			private set;
		}

		public ICommand Cancel
		{
			get;
			private set;
		}

		public string Message
		{
			get;
			set;
		}

		public string Title
		{
			get;
			set;
		}

        public string OKButtonText { get { return Strings.Ok; } }
        #endregion

        /// <summary>
        /// Exceptions thrown by OnClosed handlers are logged and do not propagate to the command.
        /// </summary>
        private void InvokeOnClose(DialogViewResult result)
		{
			try
			{
				if (OnClosed != null)
				{
					OnClosed(result);
				}
			}
			catch(Exception ex)
			{
				log.Error(ex);
			}
		}
	}

	public class LicenseInformationViewModel : MvxViewModel
    {
        private static ILog log = LogManager.GetLogger(typeof(LicenseInformationViewModel));

		public LicenseInformationViewModel()
		{
			try
			{
				Entries = new System.Collections.ObjectModel.ObservableCollection<TwoLineListViewItem>();

				ILicenseManager licenseManager = DependencyService.Get<ILicenseManager>(DependencyFetchTarget.GlobalInstance);
				ProductType eProduct = DependencyService.Get<IApplication>(DependencyFetchTarget.GlobalInstance).Product;
                ILicenseInfo license = licenseManager.QueryLicense(eProduct);
                // With no license the list stays empty.
                if (license == null)
                    return;

                Entries.Add(new TwoLineListViewItem() { Title = Strings.LicenseInfoProductTitle, Description = license.Product.ToUiString() });
                Entries.Add(new TwoLineListViewItem() { Title = Strings.LicenseInfoEditionTitle, Description = license.Edition.ToUiString() });
                Entries.Add(new TwoLineListViewItem() { Title = Strings.LicenseInfoTypeTitle, Description = license.License.ToUiString() });

				//maintenance 
				bool bIsFinite = license.License != LicenseType.Demonstration &&
					license.License != LicenseType.Education && license.License != LicenseType.Evaluation;
				// Demonstration, Education and Evaluation licenses never take this branch and
				// never get the extra row below. Example: a full license with maintenance info
				// gets four rows, ending in the maintenance expiry. Without maintenance info it
				// gets five, the end date followed by Strings.LicensingNoCPP. An Evaluation
				// license gets four, ending in the end date.
				if (license.MaintenanceInfo != null & bIsFinite)
				{
					// DateTime.MaxValue is shown as the lifetime text; any other date uses the
					// culture's short date pattern "d".
					Entries.Add(new TwoLineListViewItem() { Title = Strings.LicenseInfoCCPExpirationDateTitle, Description = license.MaintenanceInfo == null ? Strings.MyWorldNoMaintanceTitle : license.MaintenanceInfo.ExpiryDate == DateTime.MaxValue ? Strings.LicensingLifeTime : license.MaintenanceInfo.ExpiryDate.ToString("d") });
				}
				else
				{
                    var app = DependencyService.Get<IApplication>(DependencyFetchTarget.GlobalInstance);
                    // An expired license shows the expiry message formatted with the product name
                    // instead of a date.
                    Entries.Add(new TwoLineListViewItem() { Title = Strings.LicenseInfoEndDate, Description = license.IsExpired() ? string.Format(Strings.LicensedExpiredMsg, app.Product.ToUiString()) : license.ExpiryDate == DateTime.MaxValue ? Strings.LicensingLifeTime : license.ExpiryDate.ToString("d") });
					if (bIsFinite)
					{
                        Entries.Add(new TwoLineListViewItem() { Title = Strings.LicenseInfoCCPExpirationDateTitle, Description = Strings.LicensingNoCPP });
					}
				}
            }
			catch(Exception ex)
			{
				log.Error(ex);
			}
		}

        public class BundleParameters
        {
            public const string ProductType = "ProductType";
        }

        #region Properties

        private System.Collections.ObjectModel.ObservableCollection<TwoLineListViewItem> m_entries;

        public System.Collections.ObjectModel.ObservableCollection<TwoLineListViewItem> Entries
        {
            get { return m_entries; }
            set { m_entries = value; RaisePropertyChanged(() => Entries); }
        }
        #endregion
    }
}
