/*
 * Checks the WKT model and CoordUtil against known values. A WKT string holding a projected and a
 * vertical system is parsed into typed systems and written back exactly, and a sphere survives a
 * read and a file write. A local Transverse Mercator system is built around a given point. Last,
 * SystemInfo stores an equipment number and reads it back; a finally block resets it, because that
 * number lives in process-wide state.
 */
using System;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;
using Xunit;

namespace RenvirioConnect.Tests
{
    // The WKT (.prj) model that CoordUtil reads and writes, CoordUtil's local TM rule, and the
    // equipment number SystemInfo keeps in the handheld's manufacturing data (decoded by stubs/native).
    public class CoordUtilAndSystemInfoTests
    {
        /// <summary>
        /// Two top-level systems in one string, PROJCS then VERTCS. The round trip compares text
        /// exactly, so each number is spelled the way the writer spells it, 600000.0 rather than
        /// 600000.
        /// </summary>
        const string TmWkt =
            "PROJCS[\"Local_TM\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]]," +
            "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"]," +
            "PARAMETER[\"False_Easting\",600000.0],PARAMETER[\"False_Northing\",200000.0],PARAMETER[\"Central_Meridian\",7.5]," +
            "PARAMETER[\"Scale_Factor\",1.0],PARAMETER[\"Latitude_Of_Origin\",46.5],UNIT[\"Foot_US\",0.3048006096012192]]," +
            "VERTCS[\"Unknown\",VDATUM[\"Unknown\"],PARAMETER[\"Vertical_Shift\",12.5],PARAMETER[\"Direction\",1.0],UNIT[\"Foot_US\",0.3048006096012192]]";

        [Fact]
        public void ProjectedWktIsReadIntoTheModelAndWrittenBack()
        {
            // Parse yields one entry per top-level system, so this string gives the projected
            // system at index 0 and the vertical one at index 1.
            var systems = WellKnownTextParser.Parse(TmWkt);
            Assert.Equal(2, systems.Length);

            var pcs = Assert.IsType<WktProjectedCoordinateSystem>(systems[0]);
            Assert.Equal("Local_TM", pcs.Name);
            Assert.Equal("Transverse_Mercator", pcs.Projection.Name);
            Assert.Equal(298.257223563, pcs.GeographicCoordinateSystem.Datum.Spheroid.InverseFlattening);
            Assert.Equal("Foot_US", pcs.Unit.Name);
            // Parameter values are held as strings, so the central meridian is compared as the
            // text "7.5".
            Assert.Equal("7.5", pcs.Parameters.Find(p => p.Name == "Central_Meridian").Value);

            var vcs = Assert.IsType<WktVerticalCoordinateSystem>(systems[1]);
            Assert.Equal("12.5", vcs.Parameters[0].Value);

            // The vertical system is parsed as its own entry; it is attached here because the
            // expected text ends with its VERTCS.
            pcs.VerticalCoordinateSystem = vcs;
            Assert.Equal(TmWkt, pcs.ToWkt());
        }

        [Fact]
        public void SphereWithInverseFlatteningZeroIsReadAndWrittenAsASphere()
        {
            // An inverse flattening of 0.0 marks a sphere, and the assertion requires a flattening
            // of exactly 0.
            var sr = CoordUtil.ConvertWktToAlrinorSpatialReferenceFromText(
                "GEOGCS[\"GCS_Sphere\",DATUM[\"D_Sphere\",SPHEROID[\"Sphere\",6371000.0,0.0]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]");
            Assert.Equal(0.0, sr.Datum.Ellipsoid.Flattening);

            var path = System.IO.Path.GetTempFileName();
            try
            {
                Assert.True(CoordUtil.ConvertAlrinorSpatialReferenceToWkt(sr, path));
                Assert.Contains(",6371000.0,0.0]]", System.IO.File.ReadAllText(path));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void LocalTransverseMercatorIsCentredOnThePointOrRefused()
        {
            var factory = new SpatialReferenceFactoryClass();
            var wgs = factory.CreateGeographicCoordinateSystem("WGS 1984", factory.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));

            // A NaN longitude or a null geographic system gives null instead of a system.
            Assert.Null(CoordUtil.GetProjectedCoordinateSystem(wgs, double.NaN, 0.8));
            Assert.Null(CoordUtil.GetProjectedCoordinateSystem(null, 0.1, 0.8));

            // The point goes in as radians and the projection reports degrees: 8.5 * PI / 180
            // comes back as a central meridian of 8.5. The latitude of origin is taken from the
            // point, and the false easting and northing are fixed.
            var tm = (IProjectedCoordinateSystem)CoordUtil.GetProjectedCoordinateSystem(wgs, 8.5 * Math.PI / 180, 47.0 * Math.PI / 180);
            var projection = (ITransverseMercatorProjection)tm.Projection;
            Assert.Equal(8.5, projection.CentralMeridian, 9);
            Assert.Equal(47.0, projection.LatitudeOfOrigin, 9);
            Assert.Equal(600000.0, projection.FalseEasting);
            Assert.Equal(200000.0, projection.FalseNorthing);
        }

        [Fact]
        public void OnTheVendorsHandheld_TheEquipmentNumberSetIsReadBackFromTheManufacturingData()
        {
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_MANUFACTURER", "Alrinor");
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_DEVICE", "RENVIRIO20");
            try
            {
                Assert.True(ALRINOR.Renvirio.SystemInfo.SetEquipmentId(1234567));
                Assert.True(ALRINOR.Renvirio.SystemInfo.GetEquipmentInfo(out uint equipment, out _, out _));
                Assert.Equal(1234567u, equipment);
            }
            finally
            {
                // Set back to 0 and the variables cleared, since all tests share one process.
                ALRINOR.Renvirio.SystemInfo.SetEquipmentId(0);
                Environment.SetEnvironmentVariable("ANDROID_STANDIN_MANUFACTURER", null);
                Environment.SetEnvironmentVariable("ANDROID_STANDIN_DEVICE", null);
            }
        }
    }
}
