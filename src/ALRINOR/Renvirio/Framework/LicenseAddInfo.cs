/*
 * Plain settable result of adding a license: an error flag, the ILicenseInfo and a message.
 */
using System;

namespace ALRINOR.Renvirio.Framework
{
    public class LicenseAddInfo : ILicenseAddInfo
    {
        public bool Error { get; set; }

        public ILicenseInfo Info { get; set; }

        public String Message { get; set; }
    }
}
