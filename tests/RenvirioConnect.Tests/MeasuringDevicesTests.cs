/*
 * Drives measuring-device drivers by passing characters one at a time into their private
 * ProcessReading method through reflection, then reads the parsed values back by name. One driver
 * test runs under a culture with a comma decimal separator to catch culture-dependent parsing.
 * XmlFormatter is checked by writing a sorted list of objects and reading it back with a list of
 * known types. The last theory opens the measurement value definition view model for a reading it
 * cannot find and checks that it shows no options and publishes no change when accepted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using ALRINOR.Renvirio.Measuring;
using ALRINOR.Renvirio.Measuring.CableDetectors;
using ALRINOR.Renvirio.Measuring.LaserRangefinders;
using ALRINOR.Renvirio.Utilities;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class MeasuringDevicesTests
    {
        /// <summary>
        /// Looks up the private instance method ProcessReading and invokes it once per character,
        /// passing the character code as an int, so a whole line reaches the parser as a series of
        /// single reads.
        /// </summary>
        static void Feed(TruePulseLaserRangefinderDevice device, string line)
        {
            MethodInfo process = typeof(TruePulseLaserRangefinderDevice).GetMethod("ProcessReading", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in line)
                process.Invoke(device, new object[] { (int)c });
        }

        [Fact]
        public void TruePulseLineBecomesDistanceAzimuthInclinationAndSlope()
        {
            var device = new TruePulseLaserRangefinderDevice();
            int changed = 0;
            // Counts OnValuesChanged so the test can check that one complete sentence raises it
            // exactly once.
            device.OnValuesChanged += () => changed++;

            Feed(device, "$PLTIT,HV,12.50,M,90.0,D,-45.0,D,17.68,M*6F" + Environment.NewLine);

            Assert.Equal(1, changed);
            Assert.Equal(12.5, (double)device.GetValue("Horizontal Distance").Value);
            // Angles arrive in degrees and are stored in radians: 90 degrees gives pi/2 and -45
            // degrees gives -pi/4.
            Assert.Equal(Math.PI / 2, (double)device.GetValue("Azimuth").Value, 10);
            Assert.Equal(-Math.PI / 4, (double)device.GetValue("Inclination").Value, 10);
            Assert.Equal(17.68, (double)device.GetValue("Slope").Value);
            Assert.Equal(MeasurementUnit.Radian, device.GetValue("Azimuth").Definition.MeasurementUnit);
            // Exactly the four named values exist after one sentence.
            Assert.Equal(4, device.GetValues().Count());
        }

        [Fact]
        public void TruePulseLineWithoutChecksumMarkIsDropped()
        {
            var device = new TruePulseLaserRangefinderDevice();
            // This is the same sentence without the '*' and its checksum digits, so nothing is
            // stored and GetValue returns null.
            Feed(device, "$PLTIT,HV,12.50,M,90.0,D,-45.0,D,17.68,M" + Environment.NewLine);
            Assert.Null(device.GetValue("Horizontal Distance"));
        }

        [Fact]
        public void RadiodetectionDepthUnderCommaLocale()
        {
            // German culture uses a comma as the decimal separator, so this test fails if the
            // driver parses numbers with the current culture. The old culture is restored in
            // finally so later tests on the thread are not affected.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var device = new RadiodetectionCableLocatorDevice();
                MethodInfo process = typeof(RadiodetectionCableLocatorDevice).GetMethod("ProcessReading", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (char c in "$RD,1,1,5,M,33000.5,L,D,1.25,2,3,4,5,6,G,T,D,S,N,1,1,2020,120000.5,0,1,1,2020,120000.5,47.5,8.5,1,8,400.5,408.2,0,47.1,0,0,0,0\n")
                    process.Invoke(device, new object[] { (int)c });

                Assert.Equal(125.0, (double)device.GetValue("Depth").Value, 6);   // 1.25 m in cm
                // The frequency is kept as the text received, so it compares equal to the string
                // with its dot.
                Assert.Equal("33000.5", device.GetValue("Locator Frequency").Value);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Public fields of several kinds (string, int, double, enum, list, and an array holding a
        /// null), so the formatter has to write and rebuild each of them.
        /// </summary>
        public class Station
        {
            public string Name;
            public int Port;
            public double Height;
            public DayOfWeek Day;
            public List<int> Channels;
            public string[] Mounts;
        }

        [Fact]
        public void XmlFormatterReadsBackWhatItWrote()
        {
            Guid id = Guid.NewGuid();
            var list = new SortedList<Guid, Station>
            {
                { id, new Station { Name = "Base A", Port = 2101, Height = 1.25, Day = DayOfWeek.Friday, Channels = new List<int> { 3, 7 }, Mounts = new[] { null, "RTCM3" } } }
            };

            var stream = new MemoryStream();
            // Disposing the formatter ends the writing before the stream's bytes are copied for
            // reading.
            using (var writer = new XmlFormatter(XmlFormatter.CreateWriter(stream)))
                writer.Serialize("Stations", list);

            // Deserialize is given the sorted list, its key-value pair and the Station type, which
            // are the types in the written graph, under the same root name Stations that was
            // written.
            Type[] types = { typeof(SortedList<Guid, Station>), typeof(KeyValuePair<Guid, Station>), typeof(Station) };
            SortedList<Guid, Station> read;
            using (var reader = new XmlFormatter(XmlFormatter.CreateReader(new MemoryStream(stream.ToArray()))))
                read = (SortedList<Guid, Station>)reader.Deserialize("Stations", types);

            Assert.NotNull(read);
            Station s = Assert.Single(read.Values);
            Assert.Equal(id, read.Keys[0]);
            Assert.Equal("Base A", s.Name);
            Assert.Equal(2101, s.Port);
            Assert.Equal(1.25, s.Height);
            Assert.Equal(DayOfWeek.Friday, s.Day);
            Assert.Equal(new List<int> { 3, 7 }, s.Channels);
            // The null entry must come back as null, not as an empty string.
            Assert.Equal(new[] { null, "RTCM3" }, s.Mounts);
        }

        [Theory]
        [InlineData(true)]    // an id no registered system has
        [InlineData(false)]   // no id in the bundle
        public void ReadingScreenWithoutItsReadingShowsNothingAndAcceptReportsNothing(bool withUnknownSystem)
        {
            // A fresh hub, so only this test's subscription can see a published change.
            var messenger = new MvvmCross.Plugins.Messenger.MvxMessengerHub();
            bool reported = false;
            var token = messenger.Subscribe<ALRINOR.Renvirio.AppCore.ChangeNotification<Dictionary<string, string>>>(m => reported = true);
            var data = new Dictionary<string, string> { { "Name", "Distance" }, { "SystemName", "DIST" } };
            // With true the bundle carries a random GUID as MeasuringSystem, and with false the
            // key is absent; both must lead to the same empty screen.
            if (withUnknownSystem)
                data["MeasuringSystem"] = Guid.NewGuid().ToString();
            var vm = new MeasurementValueDefinitionViewModel(messenger);
            vm.Init(new MvvmCross.Core.ViewModels.MvxBundle(data));

            // Every usage flag and option is off because no reading was found for the bundle.
            Assert.False(vm.UsedAsAttribute || vm.UsedAsMeasurement || vm.UsedAsMeasurementAvailable || vm.ConfigurationAvailable || vm.ShowUnitSelection);
            vm.UsedAsAttribute = true;
            // UnitTypes must have at least two entries for index 1 to exist.
            vm.SelectedType = vm.UnitTypes[1];
            // Applying with a changed choice must still publish no ChangeNotification, because
            // there is no reading to report it for.
            vm.AcceptCancelMenubarViewModel.Apply.Execute(null);
            Assert.False(reported);
            // Keeps the subscription token reachable until after the assertion, because the hub
            // may hold subscriptions only weakly and drop one whose token was collected.
            GC.KeepAlive(token);
        }
    }
}
