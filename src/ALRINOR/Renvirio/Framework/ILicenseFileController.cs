
/*
 * ILicenseAddInfo reports a license add through an Error flag, a Message and the resulting
 * ILicenseInfo. ILicenseFileController adds and validates license text, supplies title and
 * description pairs for four license options, and holds the ProductType.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ILicenseAddInfo
    {
        bool Error { get; set; }
        string Message { get; set; }
        ILicenseInfo Info { get; set; }
    }

    public interface ILicenseFileController
    {
        void AddLicense(string licenseText);

        bool Validate(string licenceText);

        string GetLicenseOnlineTitle { get; }

        string GetLicenseOnlineDescription { get; }

        string EnterLicenseKeyTitle { get; }

        string EnterLicenseKeyDescription { get; }

        string BrowseLicenseFileTitle { get; }

        string BrowseLicenseFileDescription { get; }

        string ShowLicenseTitle { get; }

        string ShowLicenseDescription { get; }

        ProductType ProductType { set; get; }
    }
}
