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
            // An occupation started and stopped before Connect has no position, so it returns
            // null.
            provider.StartPointOccupation();
            provider.StopPointOccupation(out IGNSSPosition none, out _);
            Assert.Null(none);
            provider.Connect();
            try
            {
                Assert.True(got.Wait(5000));
                // Degrees from the file arrive converted: 47.5 becomes 47.5 * PI / 180.
                Assert.Equal(47.5 * Math.PI / 180, pos.Latitude, 9);
                Assert.Equal(8.25 * Math.PI / 180, pos.Longitude, 9);
                Assert.Equal(500.0, pos.Height, 6);
                Assert.Equal(GNSSSolutionType.AUTONOMOUS, pos.Type);

                provider.StartPointOccupation();
                // The second fix is the first one handled wholly after the start.
                got.Reset();
                Assert.True(got.Wait(5000));
                got.Reset();
                Assert.True(got.Wait(5000));
                provider.StopPointOccupation(out IGNSSPosition occupied, out IGNSSObservation obs);
                // Both times were recorded, not left at the GPS epoch. GNSSTime.Now follows the
                // last GNSSTime.Init, which other tests set from their own data.
                var gpsEpochDay = new DateTime(1980, 1, 7);
                Assert.True(obs.ObsStartTime > gpsEpochDay);
                Assert.True(occupied.Time > gpsEpochDay);
            }
            finally
            {
                // Disconnect runs in finally, so it stops the provider even when an assertion
                // fails.
                provider.Disconnect();
            }
        }
    }
}
