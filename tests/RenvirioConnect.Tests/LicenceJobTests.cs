using System;
using System.Diagnostics;
using System.IO;
using ALRINOR.Renvirio;
using Xunit;

namespace RenvirioConnect.Tests
{
    /// <summary>
    /// Job 18 as a user runs it, through host/ on a handheld of the vendor (the Android stand-in's
    /// MANUFACTURER/DEVICE): About shows the product's values and opens and closes the licences text;
    /// the settings licence row opens the licence overview, where an empty key is refused.
    /// </summary>
    public class LicenceJobTests
    {
        [Fact]
        public void About_OpensAndClosesTheLicences_AndTheLicenceOverviewRefusesAnEmptyKey()
        {
            string output = StartTests.Run("tap About\ntap Open source\ntap OK\nback\ntap Settings\ntap Licence\ntap Enter licence\ntap OK\nquit\n", null,
                ("ANDROID_STANDIN_MANUFACTURER", "Alrinor"), ("ANDROID_STANDIN_DEVICE", "RENVIRIO20"));

            Product product = Product.Info(ProductType.RenvirioConnect);
            Assert.Contains("> Version | Renvirio Connect " + product.Version + "\n", output);
            Assert.Contains("> Copyright | 2012 - " + product.SoftwareReleaseDate.Year + " Alrinor Geosystems AG\n", output);
            Assert.Contains("> tap Open source\n==  ==\nOpen source software used by this app\n", output);
            Assert.Contains("> tap OK\n== About ==\n", output);
            Assert.Contains("> tap Enter licence\n==  ==\nEnter licence key\nType in a licence key\n[entry: ]\n", output);
            Assert.Contains("> tap OK\n==  ==\nEnter licence key\nThe licence key is not valid.\n", output);
            Assert.DoesNotContain("(ongoing notification", output);      // its licence check: none on the handheld
        }
    }
}
