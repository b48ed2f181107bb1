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
        [Fact]
        public void LocationOff_TheAntennaRowAsksToSwitchItOn_AndOkClosesTheDialog()
        {
            string output = StartTests.Run("tap Settings\ntap Antenna\ntap OK\nquit\n", null, ("ANDROID_STANDIN_SECURE_LOCATION_MODE", "0"));
            Assert.Contains("> tap Antenna\n== GNSS ==\nPlease switch on location access.\n[Cancel]\n[OK]\n", output);
            Assert.Contains("> tap OK\n== Settings ==\n", output);
        }
    }
}
