/*
 * Parses NMEA sentences through NMEAMessage.CreateObject, which picks the message class from the
 * sentence text and returns null for a wrong checksum. It also converts a GNSSPosition to a GGA
 * sentence and back. The module initializer pairs a Bluetooth address with a localhost TCP
 * listener once for the whole assembly. The last test runs NMEADevice over that pairing: sentences
 * written to the accepted socket must turn into position and loss events, with GSA and GST values
 * joined to the following GGA position.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.Ports;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class NMEATests
    {
        [Fact]
        public void RmcWithChecksumParsesAndBrokenChecksumIsDropped()
        {
            string s = "$GNRMC,123519.00,A,4807.038,N,01131.000,W,022.4,084.4,230394,003.1,W,D";
            NMEAMessage.AddChecksum(ref s);
            // The checksum is a '*' and two uppercase hex digits at the very end.
            Assert.Matches(@"\*[0-9A-F]{2}$", s);

            var rmc = NMEAMessage.CreateObject(s) as RMCMessage;
            Assert.NotNull(rmc);
            Assert.Equal(NMEAMessageType.RMC, rmc.MessageType);
            Assert.Equal("GN", rmc.TalkerID);
            Assert.Equal((48 + 7.038 / 60) * Math.PI / 180, rmc.Latitude, 12);
            // Longitude W gives a negative value.
            Assert.Equal(-(11 + 31.0 / 60) * Math.PI / 180, rmc.Longitude, 12);
            // The mode field D is read as differential.
            Assert.Equal(NMEAPosSolutionType.Differential, rmc.PositionSolution);

            // Replaces the two checksum digits with 00, or with 01 when they already were 00, so
            // the result always differs from the valid checksum.
            string broken = s.Substring(0, s.Length - 2) + (s.EndsWith("00") ? "01" : "00");
            Assert.Null(NMEAMessage.CreateObject(broken));
        }

        [Fact]
        public void RmcKeepsItsDateAndReadsTheOlderFormatWithoutMode()
        {
            string s = "$GPRMC,123519.00,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W";
            NMEAMessage.AddChecksum(ref s);
            var rmc = (RMCMessage)NMEAMessage.CreateObject(s);
            Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 19), rmc.PositionTime);
            // Without the mode field, this older form is read as autonomous.
            Assert.Equal(NMEAPosSolutionType.Autonomous, rmc.PositionSolution);
            // InvalidatePosition sets the status field to V, and the rebuilt sentence still keeps
            // the time and the ddmmyy date field.
            rmc.InvalidatePosition();
            Assert.Matches(@"^\$GPRMC,123519\.00,V,.*,230394,", rmc.Message);
        }
    
        [Fact]
        public void VtgAndGstParseThroughCreateObject()
        {
            string vtg = "$GPVTG,054.7,T,034.4,M,005.5,N,010.2,K,D";
            NMEAMessage.AddChecksum(ref vtg);
            var v = (VTGMessage)NMEAMessage.CreateObject(vtg);
            // Course is the true course, 054.7 before T, not the magnetic 034.4.
            Assert.Equal(54.7, v.CourseOverGround, 9);
            // Speed is taken from the km/h field, 010.2 before K, not from the knots field 005.5.
            Assert.Equal(10.2, v.SpeedOverGround, 9);
            Assert.Equal(NMEAPosSolutionType.Differential, v.PositionSolution);

            string gst = "$GPGST,123519.00,0.8,1.2,0.9,45.0,0.010,0.012,0.020";
            NMEAMessage.AddChecksum(ref gst);
            var g = (GSTMessage)NMEAMessage.CreateObject(gst);
            // After the time, the fields are RMS, semi-major axis, semi-minor axis and
            // orientation, then the latitude, longitude and height deviations, so 0.010 is the
            // latitude value and 1.2 the semi-major axis.
            Assert.Equal(0.010, g.StdDevLat, 9);
            Assert.Equal(0.012, g.StdDevLon, 9);
            Assert.Equal(0.020, g.StdDevHeight, 9);
            Assert.Equal(1.2, g.StdDevSemiMajorAxis, 9);
        }

        [Fact]
        public void GstTimeWithoutDecimalsParses()
        {
            // The time has no fractional seconds, only hhmmss.
            string gst = "$GPGST,123519,0.8,1.2,0.9,45.0,0.010,0.012,0.020";
            NMEAMessage.AddChecksum(ref gst);
            var g = (GSTMessage)NMEAMessage.CreateObject(gst);
            Assert.Equal(new TimeSpan(12, 35, 19), g.PositionTime.TimeOfDay);
        }

        [Fact]
        public void PositionToGgaAndBackKeepsCoordinates()
        {
            var pos = new GNSSPosition();
            // Coordinates are passed in radians, with longitude before latitude.
            double lat = 47.123456789 * Math.PI / 180, lon = -9.87654321 * Math.PI / 180;
            pos.SetCoordinates(GNSSSolutionType.FixedRTK, lon, lat, 480.125, 47.5);
            pos.Time = new DateTime(2026, 12, 18, 10, 11, 12, 500);
            pos.NumberOfUsedSatellites = 17;
            pos.HDOP = 0.8;

            string sentence = ((INMEAMessage)GNSSPosition.ToGGAMessage(pos)).Message;
            // A time with 500 ms prints as 101112.50. For the latitude, 47.123456789 degrees is 47
            // degrees plus 0.123456789 × 60 ≈ 7.407 minutes, hence 4707.
            Assert.StartsWith("$GPGGA,101112.50,4707.", sentence);

            var gga = NMEAMessage.CreateObject(sentence) as GGAMessage;
            Assert.NotNull(gga);
            Assert.Equal(NMEAPosSolutionType.RTKFixed, gga.PositionSolution);
            Assert.Equal(17, gga.NumUsedSatellites);
            var back = new GNSSPosition(gga);
            // Nine decimal places in radians hold after the round trip through the text.
            Assert.Equal(lat, back.Latitude, 9);
            Assert.Equal(lon, back.Longitude, 9);
            Assert.Equal(480.125, back.Height, 3);
            Assert.Equal(GNSSSolutionType.FixedRTK, back.Type);
        }

        // The Android stand-in pairs its Bluetooth devices once per process (ANDROID_STANDIN_BT): pair a
        // localhost listener as the NMEA antenna before any test runs, then drop the setting again so
        // the programs other tests start don't inherit it.
        static readonly TcpListener s_antenna = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// The same address names the paired device in the environment setting and in the
        /// BluetoothPort that the device opens.
        /// </summary>
        const string c_strAntennaAddress = "00:11:22:33:44:55";

        /// <summary>
        /// ModuleInitializer runs once when the test assembly loads, before any test in it.
        /// </summary>
        [ModuleInitializer]
        internal static void PairAntenna()
        {
            s_antenna.Start();
            // The setting is NMEA, the address and the listener's port, joined by '|'; port 0
            // above lets the system choose a free port, which is read back after Start.
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_BT", "NMEA|" + c_strAntennaAddress + "|" + ((IPEndPoint)s_antenna.LocalEndpoint).Port);
            // Reading DefaultAdapter while the variable is set triggers the pairing; the value
            // itself is discarded.
            _ = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_BT", null);
        }

        static void Send(NetworkStream s, string sentence)
        {
            // The checksum and CRLF are added here, so tests pass bare sentences.
            NMEAMessage.AddChecksum(ref sentence);
            byte[] by = Encoding.ASCII.GetBytes(sentence + "\r\n");
            s.Write(by, 0, by.Length);
        }

        [Fact]
        public void NmeaStreamOverBluetoothBecomesPositionsAndLoss()
        {
            // AntennaHeight 1.8 is subtracted from the height the device reports.
            var device = new NMEADevice { Port = new BluetoothPort(c_strAntennaAddress), AntennaHeight = 1.8 };
            IGNSSPosition pos = null;
            var got = new ManualResetEventSlim();
            var lost = new ManualResetEventSlim();
            ((IGNSSPositioningSystemEvents)device).OnNewPosition += p => { pos = p; got.Set(); };
            ((IGNSSPositioningSystemEvents)device).OnPositionLost += () => lost.Set();

            // Connect opens the Bluetooth port, which reaches the listener, so AcceptTcpClient
            // below returns that connection.
            device.Connect();
            try
            {
                using (TcpClient peer = s_antenna.AcceptTcpClient())
                {
                    NetworkStream s = peer.GetStream();
                    // GSA and GST are sent before the GGA so that their DOP and standard
                    // deviations are attached to the position the GGA yields.
                    Send(s, "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1");
                    Send(s, "$GPGST,123519.00,0.8,1.2,0.9,45.0,0.010,0.012,0.020");
                    Send(s, "$GNGGA,123519.00,4807.038,N,01131.000,E,4,08,0.9,545.4,M,46.9,M,1.0,0012");
                    // Waits up to five seconds for OnNewPosition.
                    Assert.True(got.Wait(5000));

                    Assert.Equal((48 + 7.038 / 60) * Math.PI / 180, pos.Latitude, 12);
                    Assert.Equal((11 + 31.0 / 60) * Math.PI / 180, pos.Longitude, 12);
                    // 545.4 + 46.9 - 1.8 = 590.5, the GGA height plus the undulation, less the
                    // antenna height.
                    Assert.Equal(545.4 + 46.9 - 1.8, pos.Height, 9);        // ellipsoidal, at the ground point
                    Assert.Equal(GNSSSolutionType.FixedRTK, pos.Type);
                    Assert.Equal(1.3, ((IGNSSPositionDOP)pos).HDOP, 9);      // from the GSA before
                    Assert.Equal(0.010, ((IGNSSPositionQuality)pos).StdDevLatitude, 9);   // from the GST before
                    Assert.False(lost.IsSet);

                    // Quality 0 with empty position fields is a lost fix: OnPositionLost fires and
                    // Position is cleared to null.
                    Send(s, "$GNGGA,123520.00,,,,,0,00,,,M,,M,,");
                    Assert.True(lost.Wait(5000));
                    Assert.Null(device.Position);
                }
            }
            finally
            {
                // Disconnect runs even when an assertion fails, so the port is released.
                device.Disconnect();
            }
        }
    }
}
