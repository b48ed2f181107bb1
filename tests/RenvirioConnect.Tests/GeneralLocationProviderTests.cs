using System;
using System.IO;
using System.Threading;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class GeneralLocationProviderTests
    {
        [Fact]
        public void PhoneFixBecomesAnAutonomousPositionInRadians()
        {
            string file = Path.Combine(Path.GetTempPath(), "general-location-provider-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "47.5 8.25 500.0 4.0\n");
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_GPS", file);

            var provider = new GeneralLocationProvider();
            IGNSSPosition pos = null;
            var got = new ManualResetEventSlim();
            provider.OnNewPosition += p => { pos = p; got.Set(); };
            provider.Connect();
            try
            {
                Assert.True(got.Wait(5000));
                Assert.Equal(47.5 * Math.PI / 180, pos.Latitude, 9);
                Assert.Equal(8.25 * Math.PI / 180, pos.Longitude, 9);
                Assert.Equal(500.0, pos.Height, 6);
                Assert.Equal(GNSSSolutionType.AUTONOMOUS, pos.Type);
            }
            finally
            {
                provider.Disconnect();
            }
        }
    }
}
