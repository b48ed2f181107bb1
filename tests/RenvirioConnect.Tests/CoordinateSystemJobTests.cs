/*
 * Drives the app on the host through scripted sessions. Each test gives StartTests.Run a
 * newline-separated script of tap, hold, type, back, wait and quit commands, and gets back the
 * text of every screen. Splitting that text on a blank line followed by "> " gives one element per
 * command: element k holds the echo of the k-th command and the screen after it, and element 0 is
 * the start screen. A test that passes a data folder and then calls Run again on it checks what
 * the app stored across the restart.
 */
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
    /// screen's Coordinate system row, the library list (or a file imported into it), a UTM zone or a system on another datum with the
    /// transformation (Bursa-Wolf or Molodensky-Badekas) typed in or a CSCS grid model added, the rows' properties (info, transformation,
    /// geoid separation), a long press and Delete, the main screen in grid coordinates, a restart; with the host's fixes
    /// (the last, 47.3771 N 8.5419 E 409.0 m, repeats). Expected numbers: PROJ's cs2cs/cct run by hand.
    /// </summary>
    public class CoordinateSystemJobTests
    {
        [Fact]
        public void ChoosingAUtmZone_TitlesTheRowsEastingNorthing_AndSurvivesARestart()
        {
            // A fresh folder per test means no stored choice from another test shows up. Giving
            // the same path to the second Run acts as a restart.
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            string output = StartTests.Run("tap Coordinate\nback\ntap Coordinate\ntap Geographic\ntap List\ntap World\ntap Zone 32N\ntap OK\nwait 3\nquit\n", files);
            // Worked example: the script has nine commands before quit, so steps[8] follows "tap
            // OK" and steps[9] follows "wait 3", the first screen with computed values. Each tap
            // names its target by the start of its text, for example "Coordinate" for the
            // Coordinate system row.
            string[] steps = output.Split("\n\n> ");
            Assert.Contains("> Coordinate system | WGS 1984", steps[0]);
            Assert.Contains("== Coordinate system ==\n> Geographic | WGS 1984", steps[1]);
            Assert.Contains("> Latitude", steps[2]);                     // nothing chosen: still geographic
            Assert.Contains("> WGS 1984 UTM Zone 32N", steps[6]);        // the library's World folder
            Assert.Contains("> Projected | WGS 1984 UTM Zone 32N", steps[7]);
            Assert.Contains("> Easting", steps[8]);
            Assert.Contains("> Northing", steps[8]);
            Assert.Contains("> Coordinate system | WGS 1984 UTM Zone 32N", steps[8]);
            // This is the repeating last position projected into UTM zone 32N; the height passes
            // through unchanged.
            Assert.Contains("> Easting | 465418.513 m\n> Northing | 5247172.977 m\n> Height | 409.000 m", steps[9]);

            // This run only waits and taps nothing, so the row and the values come from what the
            // first run stored.
            string again = StartTests.Run("wait 3\nquit\n", files);
            Assert.Contains("> Easting | 465418.513 m\n> Northing | 5247172.977 m", again);
            Assert.Contains("> Coordinate system | WGS 1984 UTM Zone 32N", again);
        }

        [Fact]
        public void ASystemOnAnotherDatum_AsksForATransformation_AndShowsTheShiftedValues()
        {
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            // After DHDN and OK, all seven parameters are typed in: three translations, three
            // rotations and a scale. The first OK returns to the coordinate system screen and the
            // second to the main screen.
            string output = StartTests.Run("tap Coordinate\ntap Geographic\ntap List\ntap Europe\ntap DHDN\ntap OK\n" +
                "tap X translation\ntype -598.1\ntap Y translation\ntype -73.7\ntap Z translation\ntype -418.2\n" +
                "tap X rotation\ntype -0.202\ntap Y rotation\ntype -0.045\ntap Z rotation\ntype 2.455\ntap Scale\ntype -6.7\n" +
                "tap OK\ntap OK\nwait 3\nquit\n", files);
            string[] steps = output.Split("\n\n> ");
            // steps[5] follows "tap DHDN", and the OK of the next step opens the transformation
            // editor.
            Assert.Contains("This coordinate system needs a datum transformation", steps[5]);
            Assert.Contains("== Create transformation ==", steps[6]);
            // steps[21] follows the first of the two OKs, where the row now names the new
            // transformation.
            Assert.Contains("> Transformation | Deutsches Hauptdreiecksnetz (1)", steps[21]);
            // cct: cart WGS84, helmert as typed (position vector), inv cart bessel, tmerc lon_0=9 x_0=3500000
            Assert.Contains("> Easting | 3465481.559 m\n> Northing | 5248832.047 m\n> Height | 354.583 m", steps[23]);
            Assert.Contains("> Coordinate system | DHDN Gauss-Kruger Zone 3", steps[23]);
        }

        /// <summary>A new app data folder whose storage holds site.dat: two systems a line, in the form the library saves
        /// them (TRFSETImportSelectionController).</summary>
        static string FilesWithTwoSystems()
        {
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(files, "storage"));
            // Both records start with this prefix of semicolon-separated key=value pairs for a
            // projected system on WGS 1984. Each line below adds a name and its projection keys.
            const string wgs = "SR;kind=PCS;xy=101;z=101;datum=6326;dname=World Geodetic System 1984;ell=7030;ename=WGS 1984;a=6378137;f=0.0033528106647474805;gname=WGS 1984;";
            File.WriteAllLines(Path.Combine(files, "storage", "site.dat"), new[]
            {
                wgs + "name=Site TM 9E;ptype=2;pname=Transverse Mercator;lon0=9;k0=1;x0=500000",
                wgs + "name=Site UTM 31N;ptype=4;pname=UTM;zone=31;hem=2;k0=0.9996",
            });
            return files;
        }

        [Fact]
        public void ImportingAFileOfTwoSystems_FromTheList_AddsBoth_AndOneCanBeChosen()
        {
            string files = FilesWithTwoSystems();
            // Import is first cancelled, which leaves the list unchanged. It is then repeated with
            // site.dat, which adds both lines of the file as two systems.
            string output = StartTests.Run("tap Coordinate\ntap Geographic\ntap Import\ntap Cancel\ntap Import\ntap site.dat\ntap Site TM\ntap OK\nwait 3\nquit\n",
                files);
            string[] steps = output.Split("\n\n> ");
            Assert.Contains("== Select a file ==\n> site.dat", steps[3]);
            Assert.Contains("== Select coordinate system ==\n- WGS 1984\n[toolbar", steps[4]);     // cancelled: as it was
            Assert.Contains("- WGS 1984\n- Site TM 9E\n- Site UTM 31N\n", steps[6]);
            // cct +proj=tmerc +lon_0=9 +k=1 +x_0=500000 +ellps=WGS84
            Assert.Contains("> Easting | 465404.675 m\n> Northing | 5249272.686 m", steps[9]);
            Assert.Contains("> Coordinate system | Site TM 9E", steps[9]);
        }

        [Fact]
        public void AnImportedSystem_HeldAndDeleted_LeavesTheList_AndStaysGone_WhileClearDeletesNothing()
        {
            string files = FilesWithTwoSystems();
            // hold selects a row and swaps the toolbar for Clear and Delete. Clear drops only that
            // selection; the second hold, Delete and the confirming OK remove the row.
            string output = StartTests.Run("tap Coordinate\ntap Geographic\ntap Import\ntap site.dat\nhold Site UTM\ntap Clear\nhold Site UTM\n" +
                "tap Delete\ntap OK\nquit\n", files);
            string[] steps = output.Split("\n\n> ");
            Assert.Contains("- Site UTM 31N\n[toolbar: Clear]\n[toolbar: Delete]", steps[5]);
            Assert.Contains("- WGS 1984\n- Site TM 9E\n- Site UTM 31N\n[toolbar: List]", steps[6]);
            Assert.Contains("Delete the selected coordinate system?", steps[8]);
            Assert.Contains("- WGS 1984\n- Site TM 9E\n[toolbar: List]", steps[9]);

            // A second run on the same folder shows that the deletion was stored.
            string again = StartTests.Run("tap Coordinate\ntap Geographic\nquit\n", files);
            Assert.Contains("- WGS 1984\n- Site TM 9E\n[toolbar: List]", again);
        }

        [Fact]
        public void TheInfoOfAGeographicAndAUtmSystem_ShowsTheirTypeProjectionDatumAndEllipsoid()
        {
            // "tap [more: Geographic" opens the info of the Geographic row and OK closes it. The
            // same tap on the Projected row, after choosing zone 32N, gives steps[8].
            string output = StartTests.Run("tap Coordinate\ntap [more: Geographic\ntap OK\ntap Geographic\ntap List\ntap World\ntap Zone 32N\n" +
                "tap [more: Projected\nquit\n");
            string[] steps = output.Split("\n\n> ");
            Assert.Contains("Geographic coordinate system: \"WGS 1984\"\n  Datum: \"World Geodetic System 1984\"\n    Ellipsoid: \"WGS 1984\"\n" +
                "      Semi-major axis: 6378137.000000000000\n      Inverse flattening: 298.257223563000\n", steps[2]);
            // projinfo EPSG:32632: +proj=utm +zone=32 (lon_0=9, k=0.9996) +datum=WGS84
            Assert.Contains("Projected coordinate system: \"WGS 1984 UTM Zone 32N\"\n  Projection: \"UTM\"\n    Zone number: 32\n    Hemisphere: North\n" +
                "    Central meridian: 9.000000\n    Scale: 0.999600\n  Datum: \"World Geodetic System 1984\"\n    Ellipsoid: \"WGS 1984\"", steps[8]);
        }

        [Fact]
        public void TheTransformationAndGeoidSeparation_EditedFromTheirRows_ReachTheMainScreen()
        {
            // Only the X translation is set on this transformation, and a fixed geoid separation
            // of 47.3 m is typed on the Geoid row. The expected values therefore differ from the
            // seven-parameter test.
            string output = StartTests.Run("tap Coordinate\ntap Geographic\ntap List\ntap Europe\ntap DHDN\ntap OK\ntap OK\n" +
                "tap Transformation\ntap [more: [] | Deutsches\ntap X translation\ntype -598.1\ntap OK\nback\n" +
                "tap [more: Geoid\ntap Geoid separation\ntap [more: [] | Geoid separation\ntap Geoid separation\ntype 47.3\ntap OK\ntap OK\nwait 3\nquit\n");
            string[] steps = output.Split("\n\n> ");
            Assert.Contains("== Edit transformation ==", steps[9]);
            // steps[19] follows the first OK after typing 47.3, back on the coordinate system
            // screen.
            Assert.Contains("> Geoid model | 47.3 m", steps[19]);
            // cct: cart WGS84, helmert x=-598.1, inv cart bessel, tmerc lon_0=9 x_0=3500000, affine zoff=-47.3
            Assert.Contains("> Easting | 3465499.874 m\n> Northing | 5249106.459 m\n> Height | 665.086 m", steps[21]);
        }

        [Fact]
        public void AGeoidSeparationTypedInFeet_IsTakenInFeet_AndTappedAgainAfterNone()
        {
            // The Units setting switches lengths to feet before 10 is typed as the separation. The
            // second part picks None and then Geoid separation again without typing anything.
            string output = StartTests.Run("tap Settings\ntap Units\ntap International\nback\ntap Coordinate\ntap [more: Geoid\ntap Geoid separation\n" +
                "tap [more: [] | Geoid separation\ntype 10\ntap OK\ntap OK\nwait 2\n" +
                "tap Coordinate\ntap [more: Geoid\ntap None\ntap Geoid separation\nback\ntap OK\nwait 3\nquit\n");
            string[] steps = output.Split("\n\n> ");
            // 409.0 m is 1341.864 ft, less the 10 ft typed; the stored separation again after None
            Assert.Contains("> Height | 1331.864 ft", steps[12]);
            // steps[19] shows the same height, so the value typed earlier was kept while None was
            // chosen.
            Assert.Contains("> Height | 1331.864 ft", steps[19]);
        }

        [Fact]
        public void AMolodenskyBadekasTransformation_ChosenInThePicker_RotatesAboutItsPivot()
        {
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            // "tap picker" opens the transformation type. Molodensky-Badekas adds the pivot fields
            // X0 and Y0, which are typed here along with a Z rotation only.
            string output = StartTests.Run("tap Coordinate\ntap Geographic\ntap List\ntap Europe\ntap DHDN\ntap OK\ntap picker\ntap Molodensky\n" +
                "tap Z rotation\ntype 2.455\ntap X0\ntype 4280000\ntap Y0\ntype 640000\ntap OK\ntap OK\nwait 3\nquit\n", files);
            string[] steps = output.Split("\n\n> ");
            // steps[7] lists both types with Bursa-Wolf as the current choice; steps[8] shows the
            // switch and the extra pivot field.
            Assert.Contains("[picker: Alrinor Bursa-Wolf]\n> Alrinor Bursa-Wolf\n> Alrinor Molodensky-Badekas\n", steps[7]);
            Assert.Contains("[picker: Alrinor Molodensky-Badekas]", steps[8]);
            Assert.Contains("X0 (m)", steps[8]);
            // cct: cart WGS84, molobadekas rz=2.455 px=4280000 py=640000 (position vector), inv cart bessel, tmerc lon_0=9 x_0=3500000
            Assert.Contains("> Easting | 3465408.482 m\n> Northing | 5248671.844 m\n> Height | 1112.875 m", steps[17]);
        }

        [Fact]
        public void AGeoidModelFile_TurnsTheHeightOrthometric_AndSurvivesARestart()
        {
            // Debian proj-data's EGM96 grid (GTX) as a geoid model file of the app's GeoidModels folder.
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(files, "GeoidModels"));
            // The PROJ data file must exist at this path on the machine running the tests. It is
            // copied into GeoidModels with the .gem extension.
            File.Copy("/usr/share/proj/egm96_15.gtx", Path.Combine(files, "GeoidModels", "EGM96_15.gem"));
            string output = StartTests.Run("tap Coordinate\ntap Geoid\ntap EGM96\nback\ntap OK\nwait 3\nquit\n", files);
            string[] steps = output.Split("\n\n> ");
            // steps[0] is the start screen, showing the first position's ellipsoidal height before
            // any model is chosen.
            Assert.Contains("> Height | 408.200 m", steps[0]);
            Assert.Contains("| EGM96_15 | EGM96_15.gem", steps[2]);
            Assert.Contains("> Geoid model | EGM96_15.gem", steps[4]);
            // 409.0 - 47.3394: cct +proj=vgridshift +grids=egm96_15.gtx at 8.5419 E 47.3771 N
            Assert.Contains("> Height | 361.661 m", steps[6]);

            string again = StartTests.Run("wait 3\nquit\n", files);
            Assert.Contains("> Height | 361.661 m", again);
        }

        [Fact]
        public void ACscsModelAddedToATransformation_ShiftsByItsGrid_AndSurvivesARestart()
        {
            // Debian proj-data's BETA2007 grid (NTv2, DHDN -> ETRS89) as a CSCS model file the app ships (Assets).
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(files, "Assets"));
            // As in the geoid test, the PROJ grid file must exist at this path. Here it goes into
            // Assets with the .csc extension.
            File.Copy("/usr/share/proj/BETA2007.gsb", Path.Combine(files, "Assets", "BETA2007.csc"));
            string output = StartTests.Run("tap Coordinate\ntap Geographic\ntap List\ntap Europe\ntap DHDN\ntap OK\n" +
                "tap None\ntap Add\ntap BETA2007\nback\ntap BETA2007\nback\ntap OK\ntap OK\nwait 3\nquit\n", files);
            string[] steps = output.Split("\n\n> ");
            Assert.Contains("== CSCS file ==\n> BETA2007 | BETA2007.csc", steps[8]);
            Assert.Contains("== CSCS model ==", steps[10]);             // back leaves the file list
            Assert.Contains("[BETA2007.csc]", steps[12]);
            // cct: +proj=pipeline +step +inv +proj=hgridshift +grids=BETA2007.gsb +step +proj=tmerc +lon_0=9 +x_0=3500000 +ellps=bessel
            const string shifted = "> Easting | 3465480.045 m\n> Northing | 5248833.214 m\n> Height | 409.000 m";
            Assert.Contains(shifted, steps[15]);

            Assert.Contains(shifted, StartTests.Run("wait 3\nquit\n", files));
        }

        [Fact]
        public void APositionOutsideTheCscsGrid_ShowsNoValues_NotAGeoidMessage()
        {
            string files = Path.Combine(Path.GetTempPath(), "cs-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(files, "Assets"));
            File.Copy("/usr/share/proj/BETA2007.gsb", Path.Combine(files, "Assets", "BETA2007.csc"));
            // HOST_GPS below points the host at this file as its position source, giving one
            // position near Paris.
            File.WriteAllText(Path.Combine(files, "paris.txt"), "48.8566 2.3522 35.0 3.5\n");   // west of the grid; no geoid model
            string output = StartTests.Run("tap Coordinate\ntap Geographic\ntap List\ntap Europe\ntap DHDN\ntap OK\n" +
                "tap None\ntap Add\ntap BETA2007\nback\ntap BETA2007\nback\ntap OK\ntap OK\nwait 3\nquit\n", files, ("HOST_GPS", Path.Combine(files, "paris.txt")));
            // Worked example: 0.8566° is 51.396', and 0.396' is 23.76'', so 48.8566 reads as 48°
            // 51' 23.76''.
            Assert.Contains("> Latitude | 48° 51' 23.76000'' N", output.Split("\n\n> ")[0]);
            // Only the text after the last "wait 3" is checked, where each value outside the grid
            // shows as "...".
            Assert.Contains("> Easting | ...\n> Northing | ...\n> Height | ...\n", output.Substring(output.LastIndexOf("> wait 3")));
        }

        [Fact]
        public void ThePhonePosition_ProjectsToUtm32_IntoAPointOfThatSystem()
        {
            var pos = new GNSSPosition { Latitude = 47.3769 * Math.PI / 180, Longitude = 8.5417 * Math.PI / 180, Height = 408.2 };
            var f = new SpatialReferenceFactoryClass();
            var wgs = (IGeographicCoordinateSystem)f.CreateGeographicCoordinateSystem("WGS 1984", f.GetDatumByType(6326));
            var utm = f.CreateProjectedCoordinateSystem("WGS 1984 UTM Zone 32N",
                new UTMProjectionClass { ZoneNumber = 32, Hemisphere = alrinorHemisphere.alrinorNorthernHemisphere }, wgs);
            // Grid coordinates with ellipsoidal height: the point gets easting and northing in
            // metres, and the height stays unchanged.
            const alrinorPointType grid = alrinorPointType.alrinorGridCoords | alrinorPointType.alrinorEllipsoidHeight;

            var pt = new PointClass();
            // Both systems are on WGS 1984, so no transformation is passed. The result is written
            // into pt, which also receives the target system.
            pos.Project(grid, utm, null, pt);
            Assert.Equal(465403.2845, pt.X, 0.0005);     // cs2cs +proj=utm +zone=32 +datum=WGS84
            Assert.Equal(5247150.8394, pt.Y, 0.0005);
            Assert.Equal(408.2, pt.Z, 0.0005);
            Assert.Equal("WGS 1984 UTM Zone 32N", pt.SpatialReference.Name);
        }
    }
}
