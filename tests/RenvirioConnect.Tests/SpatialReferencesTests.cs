using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;
using Xunit;

namespace RenvirioConnect.Tests
{
    // Runs the ALRINOR.Renvirio.SpatialReferences wrappers on the native stand-ins (stubs/native). Expected values are worked
    // out independently: UTM with Krueger's series to n^6 (Karney 2011) for WGS 84, the datum shift
    // with a plain Bursa-Wolf (position vector) over geocentric coordinates.
    public class SpatialReferencesTests
    {
        const alrinorPointType Geo = alrinorPointType.alrinorPointTypeGeographicEllipsoidal;
        const alrinorPointType Grid = alrinorPointType.alrinorPointTypeProjectedEllipsoidal;

        static ISpatialReference Wgs84(SpatialReferenceFactoryClass f) =>
            f.CreateGeographicCoordinateSystem("WGS 1984", f.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));

        static ISpatialReference Utm(SpatialReferenceFactoryClass f, ISpatialReference gcs, int zone, alrinorHemisphere hemisphere)
        {
            var utm = new UTMProjectionClass { ZoneNumber = zone, Hemisphere = hemisphere };
            return f.CreateProjectedCoordinateSystem("UTM " + zone, utm, (IGeographicCoordinateSystem)gcs);
        }

        [Theory]
        [InlineData(8.5, 47.0, 32, alrinorHemisphere.alrinorNorthernHemisphere, 461987.2450, 5205285.4154)]
        [InlineData(18.4, -33.9, 34, alrinorHemisphere.alrinorSouthernHemisphere, 259583.2217, 6245888.0454)]
        public void Wgs84PointProjectsToUtmAndBack(double lon, double lat, int zone, alrinorHemisphere hemisphere, double east, double north)
        {
            var f = new SpatialReferenceFactoryClass();
            var wgs = Wgs84(f);
            var utm = Utm(f, wgs, zone, hemisphere);
            Assert.Equal(zone * 6 - 183, ((IUTMProjection)((IProjectedCoordinateSystem)utm).Projection).CentralMeridian);

            var grid = new double[3];
            wgs.Project(Geo, Grid, utm, null, new[] { lon, lat, 100.0 }, grid);
            Assert.Equal(east, grid[0], 0.001);
            Assert.Equal(north, grid[1], 0.001);
            Assert.Equal(100.0, grid[2], 0.001);

            var back = new double[3];
            utm.Project(Grid, Geo, wgs, null, grid, back);
            Assert.Equal(lon, back[0], 1e-9);
            Assert.Equal(lat, back[1], 1e-9);
        }

        [Fact]
        public void BursaWolfShiftsOsgb36ToWgs84()
        {
            var f = new SpatialReferenceFactoryClass();
            var osgb = f.CreateGeographicCoordinateSystem("OSGB 1936", f.GetDatumByType((int)alrinorDatumType.alrinorDatumOSGB1936));
            var wgs = Wgs84(f);
            var trf = new BursaWolfTransformationClass();
            trf.SetParameters(446.448, -125.157, 542.06, 0.15, 0.247, 0.842, -20.489);
            var datumTrf = (IDatumTransformation)trf;
            datumTrf.Datum1 = osgb.Datum;
            datumTrf.Datum2 = wgs.Datum;

            var output = new double[3];
            osgb.Project(Geo, Geo, wgs, datumTrf, new[] { -1.5, 52.0, 100.0 }, output);
            Assert.Equal(-1.501468367, output[0], 1e-7);
            Assert.Equal(52.000432086, output[1], 1e-7);
            Assert.Equal(148.4011, output[2], 0.01);
        }

        [Fact]
        public void UnitsConvert()
        {
            var units = new ScalarReferenceFactoryClass();
            var usft = units.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitUSSurveyFeet);
            var m = units.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
            Assert.Equal(304.8006096, usft.Convert(1000, m), 1e-7);
            var deg = units.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitDegrees);
            var gon = units.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitGrads);
            Assert.Equal(100.0, deg.Convert(90, gon), 1e-12);
            Assert.Throws<COMException>(() => m.Convert(1, deg));
        }

        [Fact]
        public void CoordinateSystemSurvivesSaveToStringAndLoad()
        {
            var f = new SpatialReferenceFactoryClass();
            var utm = Utm(f, Wgs84(f), 33, alrinorHemisphere.alrinorNorthernHemisphere);
            var loaded = f.LoadSpatialReferenceFromString(f.SaveSpatialReferenceToString(utm));
            Assert.Equal("UTM 33", loaded.Name);
            Assert.True(trycast<IProjectedCoordinateSystem>.obj(loaded));
            Assert.Equal(33, ((IUTMProjection)((IProjectedCoordinateSystem)loaded).Projection).ZoneNumber);
            Assert.Equal(6326, loaded.Datum.Code);
        }

        [Fact]
        public void UnknownCodeAndMissingInterfaceFail()
        {
            var f = new SpatialReferenceFactoryClass();
            Assert.Throws<COMException>(() => f.GetDatumByType(1));
            Assert.Throws<COMException>(() => f.LoadSpatialReferenceFromString("not a coordinate system"));
            Assert.False(trycast<IProjectedCoordinateSystem>.obj(Wgs84(f)));
        }

        [Fact]
        public void LibrarySavesListsAndOpensCoordinateSystems()
        {
            var f = new SpatialReferenceFactoryClass();
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "crs-" + Guid.NewGuid().ToString("N"));
            var set = f.GetSpatialReferenceSet(dir);
            set.CreateSubSet("Europe").SaveSpatialReference(Utm(f, Wgs84(f), 32, alrinorHemisphere.alrinorNorthernHemisphere));
            var europe = set.GetSubSetByName("Europe");
            var names = europe.GetSpatialReferences();
            names.Reset();
            var name = names.Next();
            Assert.Equal("UTM 32", name.Name);
            Assert.Equal("UTM 32", ((ISpatialReference)name.Open()).Name);
            europe.DeleteSpatialReference("UTM 32");
            Assert.True(europe.IsEmpty());
            System.IO.Directory.Delete(dir, true);
        }

        [Fact]
        public void GeoidModelGivesOrthometricHeights_SurvivesSaveAndLoad_AndABrokenFileIsRefused()
        {
            // A GTX grid (big-endian header lat0 lon0 dlat dlon, rows cols; rows south to north): nodes at
            // 46/47 N, 8/9/10 E. At 8.25 E 46.5 N by hand: (0.75*40 + 0.25*42 + 0.75*46 + 0.25*50) / 2 = 43.75.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "geoid-" + Guid.NewGuid().ToString("N") + ".gem");
            var bytes = new System.Collections.Generic.List<byte>();
            foreach (double d in new[] { 46.0, 8.0, 1.0, 1.0 }) bytes.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(BitConverter.DoubleToInt64Bits(d))));
            foreach (int i in new[] { 2, 3 }) bytes.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(i)));
            foreach (float v in new[] { 40f, 42f, 44f, 46f, 50f, 52f }) bytes.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(BitConverter.SingleToInt32Bits(v))));
            System.IO.File.WriteAllBytes(file, bytes.ToArray());

            var f = new SpatialReferenceFactoryClass();
            var wgs = Wgs84(f);
            IGeoidModel model = new AlrinorGeoidModelClass();
            model.Dataset = file;
            IGeoid geoid = new GeoidClass();
            geoid.DefineEx(model.Name, model);
            ((IVerticalDatum)wgs.Datum).Geoid = geoid;
            var output = new double[3];
            wgs.Project(Geo, alrinorPointType.alrinorPointTypeGeographicOrthometric, wgs, null, new[] { 8.25, 46.5, 500.0 }, output);
            Assert.Equal(500.0 - 43.75, output[2], 1e-6);
            model.InterpolateSeparation(new[] { 8.25, 46.5 }, out double separation);
            Assert.Equal(43.75, separation, 1e-6);

            var loaded = f.LoadSpatialReferenceFromString(f.SaveSpatialReferenceToString(wgs));
            Assert.Equal(alrinorGeoidModelType.alrinorGeoidModelTypeGeoidModel, loaded.Datum.Geoid.Type);
            Assert.Equal(file, loaded.Datum.Geoid.GeoidModel.Dataset);

            System.IO.File.WriteAllBytes(file, bytes.GetRange(0, 50).ToArray());     // cut short
            Assert.Throws<COMException>(() => new AlrinorGeoidModelClass().Dataset = file);
            System.IO.File.Delete(file);
            Assert.Throws<COMException>(() => new AlrinorGeoidModelClass().Dataset = file);
        }

        [Fact]
        public void WrappersSurviveGarbageCollection()
        {
            var f = new SpatialReferenceFactoryClass();
            for (int i = 0; i < 200; i++)
                Assert.Equal(6326, ((IProjectedCoordinateSystem)Utm(f, Wgs84(f), 1 + i % 60, alrinorHemisphere.alrinorNorthernHemisphere)).GeographicCoordinateSystem.Datum.Code);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var grid = new double[3];
            Wgs84(f).Project(Geo, Grid, Utm(f, Wgs84(f), 32, alrinorHemisphere.alrinorNorthernHemisphere), null, new[] { 8.5, 47.0, 0.0 }, grid);
            Assert.Equal(461987.2450, grid[0], 0.001);
        }
    }
}
