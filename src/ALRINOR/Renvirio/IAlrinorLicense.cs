/*
 * Declares one setter taking a license's product, type, options and expiry date.
 */
namespace ALRINOR.Renvirio
{
    using System;

    internal interface IAlrinorLicense
    {
        void SetLicense(ProductType eProductType, LicenseType eLicenseType, Options eOptions, DateTime dtExpirationDate);
    }
}
