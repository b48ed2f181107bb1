using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RenvirioConnect.Tests
{
    /// <summary>
    /// An Android dialog of the app (MvxExtensions' ConfirmationDialogView) on the host: with the phone's
    /// location off, the Antenna settings row asks to switch it on; the dialog shows its message and
    /// buttons from its layout files, and a tap on a button closes it.
    /// </summary>
    public class DialogTests
    {
        static string Run(string input)
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "RenvirioConnect.sln")))
                dir = Path.GetDirectoryName(dir);
            string config = AppContext.BaseDirectory.Contains("Release") ? "Release" : "Debug";
            string host = Path.Combine(dir, "host", "bin", config, "net10.0", "host.dll");
            var start = new ProcessStartInfo("dotnet", "\"" + host + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(host),
            };
            start.Environment["HOST_FILES"] = Path.Combine(Path.GetTempPath(), "dialog-" + Path.GetRandomFileName());
            start.Environment["ANDROID_STANDIN_SECURE_LOCATION_MODE"] = "0";
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                return output.Replace("\r", "");
            }
        }

        [Fact]
        public void LocationOff_TheAntennaRowAsksToSwitchItOn_AndOkClosesTheDialog()
        {
            string output = Run("tap Settings\ntap Antenna\ntap OK\nquit\n");
            Assert.Contains("> tap Antenna\n== GNSS ==\nPlease switch on location access.\n[Cancel]\n[OK]\n", output);
            Assert.Contains("> tap OK\n== Settings ==\n", output);
        }
    }
}
