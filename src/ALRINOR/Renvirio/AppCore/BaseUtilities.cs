/*
 * Static helpers for the app core. They find and create types by name through reflection, give UI
 * text for product, license and edition enums and for connection errors, and check licenses
 * through an ILicenseManager obtained from the Xamarin.Forms DependencyService. Services are
 * resolved at call time, so they must be registered before these methods run.
 * LicensesAddedUserInfo relies on IsProductValidLicensed, which calls IsLicenseValidForUpdate with
 * the product's maintenance date, and it reports results as strings through a caller-supplied
 * delegate. A second class adds short and long display shortcuts to INotificationManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Platform;
using Xamarin.Forms;
using Xamarin.Forms.Internals;


namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Class BaseUtilities.
	/// </summary>
	public static class BaseUtilities
	{
		public const int LicenseNotificationId = 10012;
		public const string TITLE_DROPBOX = "Dropbox";
		public const string TITLE_GOOGLEDRIVE = "Google Drive";
		public const string TITLE_ONEDRIVE = "OneDrive";
		public const string TITLE_ARCGISONLINE = "ArcGIS Online";

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="typeString">The type string.</param>
		/// <returns>T.</returns>
		public static T GetInstance<T>(string typeString) where T : class 
		{
			// A name that no loaded assembly knows yields null instead of an exception.
			var t = GetType(typeString);
			// Invokes the first public constructor that GetConstructors reports, with no
			// arguments. GetConstructors returns no defined order, so the type needs a single
			// public parameterless constructor. A type with no public constructor throws here, and
			// so does one that can't be cast to T.
			if (t != null)
				return (T)t.GetConstructors().FirstOrDefault().Invoke(null);
			return null;
		}

		/// <summary>
		/// Assembly.GetType needs the namespace-qualified name, such as "System.String" rather than
		/// "String".
		/// </summary>
		public static Type GetType(string type)
		{
			var stringType = typeof(string);
			// AppDomain is found by name in the assembly that defines string, and its
			// CurrentDomain property and GetAssemblies method are then invoked through reflection.
			var appDomain = stringType.GetTypeInfo().Assembly.GetType("System.AppDomain");
			var currentDomainGetter = appDomain.GetRuntimeProperty("CurrentDomain");
			var currentDomain = currentDomainGetter.GetMethod.Invoke(null, new object[0]);
			var assemblies = currentDomain.GetType().GetRuntimeMethod("GetAssemblies", new Type[0]).Invoke(currentDomain, new object[0]) as System.Reflection.Assembly[];


			// Assemblies are tried in the order GetAssemblies returns them, and the lazy query
			// stops at the first one that resolves the name.
			var querytype = from item in assemblies
							let t = item.GetType(type)
							where t != null
							select t;
			return querytype.FirstOrDefault();
		}

        /// <summary>
        /// Any value without a case, ProductType.Unknown included, gives "Unknown Product" rather
        /// than throwing.
        /// </summary>
        public static string ToUiString(this ProductType type)
        {
            switch (type)
            {
                case ProductType.RenvirioField:
                    return "Renvirio Field";
                case ProductType.RenvirioConnect:
                    return "Renvirio Connect";
                case ProductType.RenvirioMobile:
                    return "Renvirio Mobile";
                default: 
                    return "Unknown Product";
            }
        }
      

      /// <summary>
      /// Unlike the ProductType overload, an undefined value throws ArgumentOutOfRangeException.
      /// Unlimited is shown with the LicenseTypeFull text.
      /// </summary>
      public static string ToUiString(this LicenseType type)
      {
            switch (type)
            {
                case LicenseType.Unknown:
                    return Strings.LicenseTypeUnknown;
                case LicenseType.Unlimited:
                    return Strings.LicenseTypeFull;
                case LicenseType.Demonstration:
                    return Strings.LicenseTypeDemonstration;
                case LicenseType.Evaluation:
                    return Strings.LicenseTypeEvaluation;
                case LicenseType.Education:
                    return Strings.LicenseTypeEducation;
                case LicenseType.Maintenance:
                    return Strings.LicenseTypeMaintenance;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
      }
      
      public static string ToUiString(this EditionType type)
      {
            switch (type)
            {
                case EditionType.Unknown:
                    return Strings.EditionTypeUnknown;
                case EditionType.Standard:
                    return Strings.EditionTypeStandard;
                case EditionType.Professional:
                    return Strings.EditionTypeProfessional;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
      }

		/// <summary>
		/// The result is the edition text, " - ", then the license text. With no license,
		/// LicenseNotValidMsg is filled with the running application's product name, which need not
		/// be the queried product.
		/// </summary>
		public static string GetLicenseInfoString(ProductType type)
		{
			var licenseInfo = DependencyService.Get<ILicenseManager>().QueryLicense(type);
			if (licenseInfo != null)
			{
				return ToUiString(licenseInfo.Edition) + " - " +
					   ToUiString(licenseInfo.License);
			}
			var myApp = DependencyService.Get<IApplication>();
			return string.Format(Strings.LicenseNotValidMsg, myApp.Product.ToUiString());
		}

        /// <summary>
        /// A value with no case returns the empty string.
        /// </summary>
        public static string GetErrorMessage(SmartPosConnectionError eServiceConnectionError)
        {
            var strMsg = "";
		    switch (eServiceConnectionError)
		        {
		            case SmartPosConnectionError.Unknown:
		                 strMsg = Strings.ServiceConnectionErrorMsgUnknownServer;
		                 break;
                    case SmartPosConnectionError.NetworkNotAvailable:
		                 strMsg = Strings.ServiceConnectionErrorMsgNetworkNotAvailable;
		                 break;
                    case SmartPosConnectionError.ServerNotAvailable:
		                 strMsg = Strings.ServiceConnectionErrorMsgServerNotAvailable;
		                 break;
                    case SmartPosConnectionError.ServiceNotAvailable:
		                 strMsg = Strings.ServiceConnectionErrorMsgServiceNotAvailable;
		                 break;
                    case SmartPosConnectionError.UserNotRegistered:
		                 strMsg = Strings.ServiceConnectionErrorMsgUserNotRegistered;
		                 break;
                    case SmartPosConnectionError.SubscriptionNotValid:
		                 strMsg = Strings.SmartPosConnectionErrorMsgNoValidSubscription;
		                 break;
		               
		                    }
		return strMsg;
		}

		/// <summary>
		/// No license gives false. RenvirioConnect needs only an unexpired license. For the other
		/// products, Demonstration, Education and Evaluation licenses also need only to be
		/// unexpired. Any other license type also needs maintenance info whose expiry is strictly
		/// later than releaseDate, so maintenance ending on the release date fails.
		/// </summary>
		public static bool IsLicenseValidForUpdate(ProductType productType, DateTime releaseDate)
		{
			var licenseManager = DependencyService.Get<ILicenseManager>();
			DependencyService.Get<ISystemInfo>();
			var licenseInfo = licenseManager.QueryLicense(productType);
			if (licenseInfo != null)
			{
				switch (productType)
				{
					case ProductType.RenvirioConnect:
						return !licenseInfo.IsExpired();
					case ProductType.Unknown:
					case ProductType.RenvirioField:
					case ProductType.RenvirioMobile:
						if (licenseInfo.License == LicenseType.Demonstration ||
							licenseInfo.License == LicenseType.Education ||
							licenseInfo.License == LicenseType.Evaluation)
						{
							return !licenseInfo.IsExpired();
						}
						return !licenseInfo.IsExpired() && 
							   licenseInfo.MaintenanceInfo != null && 
							   licenseInfo.MaintenanceInfo.ExpiryDate > releaseDate;
				}
			}

			return false;
		}

		/// <summary>
		/// The product's own SoftwareMaintenanceDate from Product.Info is used as the release date.
		/// </summary>
		public static bool IsProductValidLicensed(ProductType productType)
		{
			var license = Product.Info(productType);
			return IsLicenseValidForUpdate(productType, license.SoftwareMaintenanceDate);
		}

		/// <summary>
		/// For ProductType.Unknown, each entry's Message is forwarded unchanged. Otherwise the
		/// entries are classified and a few summary texts are sent, in order.
		/// </summary>
		public static void LicensesAddedUserInfo(IEnumerable<ILicenseAddInfo> licenses, ProductType productType, Action<string> infoDelegate)
		{
			if (productType == ProductType.Unknown)
			{
				licenses.ForEach(item => infoDelegate(item.Message));
			}
			else
			{
				var renvirioApp = DependencyService.Get<IApplication>();
				var licenseArray = licenses.ToArray();
				// Picks the first entry that has maintenance info, an Unknown edition and the
				// latest maintenance expiry among all entries with maintenance info; Max is
				// recomputed for each candidate. If the latest date belongs only to entries with a
				// known edition, this is null.
				var standardLicense =
					licenseArray.FirstOrDefault(
						item => item.Info.MaintenanceInfo != null && 
							    item.Info.Edition == EditionType.Unknown  &&
							    (item.Info.MaintenanceInfo != null && item.Info.MaintenanceInfo.ExpiryDate == (licenseArray.Where(expire => expire.Info.MaintenanceInfo != null)).Max(expire => expire.Info.MaintenanceInfo.ExpiryDate)));
				var licenseAddInfo = licenseArray.FirstOrDefault(item => item.Info.Product == productType && item.Info.Edition != EditionType.Unknown);

				var connectLicenseFolgt = false;
				// The announcement is remembered so that the last branch can stay silent.
				if (renvirioApp.Product == ProductType.RenvirioMobile &&
					licenseArray.Any(item => !item.Error && item.Info.Product == ProductType.RenvirioConnect && 
					                         item.Info.Edition != EditionType.Unknown))
				{
					connectLicenseFolgt = true;
					infoDelegate(Strings.LicenseInfoZMlicensedZC);
				}

				if (standardLicense != null && licenseAddInfo == null)
				{
					infoDelegate(Strings.LicensingCCPSuccessFullTitle);
					if (IsProductValidLicensed(productType))
					{
						infoDelegate(Strings.LicensingSuccessFullTitle);
					}
				}
				else if (licenseAddInfo != null)
				{
					// A valid product license ends the reporting with the success text. An invalid
					// one is reported as not found only when there is no maintenance entry either;
					// otherwise nothing is sent.
					if (IsProductValidLicensed(productType))
					{
						infoDelegate(Strings.LicensingSuccessFullTitle);
						return;
					}
					if (standardLicense == null)
					{
						infoDelegate(Strings.LicensingCCPNotFoundTitle);
					}
				}
				else
				{
					// Nothing is sent when a Connect license was announced and no entry failed. A
					// failed entry with a blank message falls back to LicensingNoLicenseTitle,
					// formatted with the app's product name.
					var ccpCancelLicense = licenseArray.FirstOrDefault(item => item.Error);
					if (!connectLicenseFolgt || ccpCancelLicense != null)
					{
						infoDelegate(ccpCancelLicense == null || string.IsNullOrWhiteSpace(ccpCancelLicense.Message) ? string.Format(Strings.LicensingNoLicenseTitle, renvirioApp.Product.ToUiString()) : ccpCancelLicense.Message);
					}
				}
			}
		}
	}

	public static class NotificationManagerExtensions
	{
        /// <summary>
        /// Both helpers wrap the text in a Notification with a Long or Short lifetime and pass it
        /// to the manager's Add.
        /// </summary>
        public static void ShowLong(this INotificationManager nm, string message)
        {
            nm.Add(new Notification(message, NotificationLifetime.Long));
        }

        public static void ShowShort(this INotificationManager nm, string message)
        {
            nm.Add(new Notification(message, NotificationLifetime.Short));
        }
    }
}
