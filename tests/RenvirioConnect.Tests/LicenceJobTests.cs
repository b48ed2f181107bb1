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
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "RenvirioConnect.sln")))
                dir = Path.GetDirectoryName(dir);
            string host = Path.Combine(dir, "host", "bin", AppContext.BaseDirectory.Contains("Release") ? "Release" : "Debug", "net10.0", "host.dll");
            var start = new ProcessStartInfo("dotnet", "\"" + host + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.GetDirectoryName(host) };
            start.Environment["HOST_FILES"] = Path.Combine(Path.GetTempPath(), "licence-" + Path.GetRandomFileName());
            start.Environment["ANDROID_STANDIN_MANUFACTURER"] = "Alrinor";
            start.Environment["ANDROID_STANDIN_DEVICE"] = "RENVIRIO20";
            string output;
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write("tap About\ntap Open source\ntap OK\nback\ntap Settings\ntap Licence\ntap Enter licence\ntap OK\nquit\n");
                process.StandardInput.Close();
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                output = process.StandardOutput.ReadToEnd().Replace("\r", "");
                Assert.True(process.WaitForExit(60000));
            }

            Product product = Product.Info(ProductType.RenvirioConnect);
            Assert.Contains("> Version | Renvirio Connect " + product.Version + "\n", output);
            Assert.Contains("> Copyright | 2012 - " + product.SoftwareReleaseDate.Year + " Alrinor Geosystems AG\n", output);
            Assert.Contains("> tap Open source\n==  ==\nOpen source software used by this app\n", output);
            Assert.Contains("> tap OK\n== About ==\n", output);
            Assert.Contains("> tap Enter licence\n==  ==\nEnter licence key\nType in a licence key\n[entry: ]\n", output);
            Assert.Contains("> tap OK\n==  ==\nEnter licence key\nThe licence key is not valid.\n", output);
        }
    }
}
