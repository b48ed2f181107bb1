using System;
using System.Diagnostics;
using System.IO;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.SpatialReferences;
using Xunit;

namespace RenvirioConnect.Tests
{
    /// <summary>
    /// The coordinate system job as a user does it, through host/ (own process, as StartTests): the main
    /// screen's Coordinate system row, the library list, a UTM zone, the main screen in grid coordinates,
    /// a restart, with the host's fixes (the last, 47.3771 N 8.5419 E 409.0 m, repeats). The numbers:
    /// PROJ's cs2cs/cct run by hand (+proj=utm +zone=32 +datum=WGS84 gives 465418.5131 5247172.9773).
    /// </summary>
    public class CoordinateSystemJobTests
    {
        static string Run(string files, string input)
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
            start.Environment["HOST_FILES"] = files;
            start.Environment["ANDROID_STANDIN_MOCKLOCATION"] = "0";   // a new phone: the app is no mock location app, the GPS fixes stay the phone's
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                string output = process.StandardOutput.ReadToEnd().Replace("\r", "");
                Assert.True(process.WaitForExit(60000));
                return output;
            }
        }

        [Fact]
        public void ChoosingAUtmZone_TitlesTheRowsEastingNorthing_AndSurvivesARestart()
        {
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            string output = Run(files, "tap Coordinate\nback\ntap Coordinate\ntap Geographic\ntap List\ntap World\ntap Zone 32N\ntap OK\nwait 3\nquit\n");
            string[] steps = output.Split("\n\n> ");
            Assert.Contains("> Coordinate system | WGS 1984", steps[0]);
            Assert.Contains("== Coordinate system ==\n> Geographic | WGS 1984", steps[1]);
            Assert.Contains("> Latitude", steps[2]);                     // nothing chosen: still geographic
            Assert.Contains("> WGS 1984 UTM Zone 32N", steps[6]);        // the library's World folder
            Assert.Contains("> Projected | WGS 1984 UTM Zone 32N", steps[7]);
            Assert.Contains("> Easting", steps[8]);
            Assert.Contains("> Northing", steps[8]);
            Assert.Contains("> Coordinate system | WGS 1984 UTM Zone 32N", steps[8]);
            Assert.Contains("> Easting | 465418.513 m\n> Northing | 5247172.977 m\n> Height | 409.000 m", steps[9]);

            string again = Run(files, "wait 3\nquit\n");
            Assert.Contains("> Easting | 465418.513 m\n> Northing | 5247172.977 m", again);
            Assert.Contains("> Coordinate system | WGS 1984 UTM Zone 32N", again);
        }

        [Fact]
        public void ThePositionProjects_ToUtm32_AndThroughADatumTransformation_ToGaussKrueger()
        {
            var pos = new GNSSPosition { Latitude = 47.3769 * Math.PI / 180, Longitude = 8.5417 * Math.PI / 180, Height = 408.2 };
            var f = new SpatialReferenceFactoryClass();
            var wgs = (IGeographicCoordinateSystem)f.CreateGeographicCoordinateSystem("WGS 1984", f.GetDatumByType(6326));
            var utm = f.CreateProjectedCoordinateSystem("WGS 1984 UTM Zone 32N",
                new UTMProjectionClass { ZoneNumber = 32, Hemisphere = alrinorHemisphere.alrinorNorthernHemisphere }, wgs);
            const alrinorPointType grid = alrinorPointType.alrinorGridCoords | alrinorPointType.alrinorEllipsoidHeight;

            var pt = new PointClass();
            pos.Project(grid, utm, null, pt);
            Assert.Equal(465403.2845, pt.X, 0.0005);     // cs2cs +proj=utm +zone=32 +datum=WGS84
            Assert.Equal(5247150.8394, pt.Y, 0.0005);
            Assert.Equal(408.2, pt.Z, 0.0005);
            Assert.Equal("WGS 1984 UTM Zone 32N", pt.SpatialReference.Name);

            // DHDN Gauss-Krueger zone 3 with the transformation a user types (WGS 84 to DHDN, position vector)
            var dhdn = f.LoadSpatialReferenceFromString("SR;kind=PCS;name=DHDN Gauss-Kruger Zone 3;code=0;pm=0;xy=101;z=101;datum=6314;dname=Deutsches Hauptdreiecksnetz;ell=7004;ename=Bessel 1841;a=6377397.155;f=0.0033427731821748059;tw=1;w=598.1,73.7,418.2,0.202,0.045,-2.455,6.7;geoid=0;ptype=2;pname=Transverse Mercator;zone=0;hem=0;sub=0;lon0=9;lat0=0;k0=1;x0=3500000;y0=0;lat1=0;lat2=0;angle=0;gname=Deutsches Hauptdreiecksnetz");
            var bw = new BursaWolfTransformationClass();
            bw.SetParameters(-598.1, -73.7, -418.2, -0.202, -0.045, 2.455, -6.7);
            var trf = (IDatumTransformation)bw;
            trf.Datum1 = wgs.Datum;
            trf.Datum2 = dhdn.Datum;
            pos.Project(grid, dhdn, trf, pt);
            Assert.Equal(3465466.3248, pt.X, 0.0005);    // cct: cart WGS84, helmert (as typed), inv cart bessel, tmerc lon_0=9 x_0=3500000
            Assert.Equal(5248809.8997, pt.Y, 0.0005);
            Assert.Equal(353.7822, pt.Z, 0.0005);
        }
    }
}
