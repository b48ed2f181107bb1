/*
 * Translates between Well-Known Text (WKT) coordinate system definitions and the internal spatial
 * reference objects. It also supplies cached standard systems, default geoids and default datum
 * transformations. Import parses WKT and converts the horizontal system, datum, ellipsoid, units
 * and projection parameters into metres and degrees, then applies any vertical shift and a default
 * geoid. Export walks the same objects back into WKT and writes a prj file. Geoid and grid
 * transformation model files are copied on demand from a zip asset into the application data
 * folder. Lazily created static fields hold the factories, units, lookup tables, cached systems
 * and geoids that all methods share.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using ALRINOR.SystemUtilities;
using log4net;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using System.Linq;

namespace ALRINOR.Renvirio.Utilities
{
	/// <summary>
	/// CoordUtil can be used to convert between
	/// standard coordinate system formats (e.g. WKT) and Alrinor coordinate system formats.
	/// </summary>
	public class CoordUtil : ICoordinateUtilities
	{
		#region Constant

		/// <summary>
		/// Multiplying a radian value by this gives degrees, about 57.2958, so 0.1 rad becomes
		/// about 5.73°. GetProjectedCoordinateSystem relies on it.
		/// </summary>
		private const double c_dDegreePerRadiant = (180 / Math.PI);

		/// <summary>
		/// Folder name used in two places: as a subfolder of the model path under the application
		/// data folder, and as a subfolder inside the archive extracted into the cache folder.
		/// </summary>
		private const string GEOID_MODEL_PATH = "Geoid Models";
		/// <summary>
		/// Grid based transformation counterpart of GEOID_MODEL_PATH, used in the same two places.
		/// </summary>
		private const string CSCS_MODEL_PATH = "CSCS Models";

		/// <summary>
		/// Transformation grid file chosen by GetDefaultDatumTransformation for spatial reference
		/// code 27700.
		/// </summary>
		private const string CSCS_MODEL_OSGB15 = "OSTN15GB.csc";
		/// <summary>
		/// Geoid file chosen by GetDefaultGeoid for spatial reference code 27700.
		/// </summary>
		private const string GEOID_MODEL_OSGB15 = "OSGM15GB.gem";

		/// <summary>
		/// Name under which the grid based transformation is looked up in the datum's
		/// transformation set, or created and saved there.
		/// </summary>
		private const string OSGB_TRF_NAME = "OSGB 1936 Surveying";

		/// <summary>
		/// Base name of the zip asset (with .zip appended) and of the folder its contents are
		/// extracted into under the cache directory.
		/// </summary>
		private const string CRDSYS_GRID_MODELS = "CrdSysGridModels";

		// identify predefined geoid model on different platforms
		public const string PREDEFINED_GEOID_MODEL = "WGS84_WorldWide_10m_EGM2008";

		/// <summary>
		/// WKT unit names. Import matches them case-insensitively and accepts both Meter and Metre;
		/// export goes through FormatWktUnitName, which writes Meter.
		/// </summary>
		private const string WKT_UNIT_DEGREE = "Degree";
		private const string WKT_UNITS_GRAD = "Grad";
		private const string WKT_UNIT_RADIANS = "Radian";
		private const string WKT_UNIT_INT_FEET = "Foot";
		private const string WKT_UNIT_METER = "Meter";
		private const string WKT_UNIT_METRE = "Metre";
		private const string WKT_UNIT_US_SURVEY_FEET = "Foot_US";

		/// <summary>
		/// WKT projection names recognised by the Is...Projection helpers; an imported projection
		/// name that none of the branches accepts is rejected.
		/// </summary>
		private const string PROJ_WEB_MERCATOR_AUXILIARY_SPHERE = "Mercator_Auxiliary_Sphere";
		private const string PROJ_OBLIQUE_MERCATOR_AZIMUTH_CENTER = "Hotine_Oblique_Mercator_Azimuth_Center";
		private const string PROJ_MERCATOR = "Mercator";
		private const string PROJ_GAUSS_KRUGER = "Gauss_Kruger";
		private const string PROJ_TRANSVERSE_MERCATOR = "Transverse_Mercator";
		private const string PROJ_TRANSVERSE_MERCATOR_COMPLEX = "Transverse_Mercator_Complex";
		private const string PROJ_CASSINI = "Cassini";
		private const string PROJ_LAMBERT_CONFORMAL_CONIC = "Lambert_Conformal_Conic";
		private const string PROJ_DOUBLE_STEREOGRAPHIC = "Double_Stereographic";
		private const string PROJ_OBLIQUE_STEREOGRAPHIC = "Oblique_Stereographic";
		private const string PROJ_STEREOGRAPHIC = "Stereographic";
		private const string PROJ_RSO = "Rectified_Skew_Orthomorphic_Natural_Origin";

		/// <summary>
		/// WKT PARAMETER names, matched case-insensitively on import and written exactly as given
		/// on export.
		/// </summary>
		private const string PROJ_FIELD_FALSE_EASTING = "False_Easting";
		private const string PROJ_FIELD_FALSE_NORTHING = "False_Northing";
		private const string PROJ_FIELD_SCALE_FACTOR = "Scale_Factor";
		private const string PROJ_FIELD_AZIMUTH = "Azimuth";
		private const string PROJ_FIELD_LONGITUDE_OF_CENTER = "Longitude_Of_Center";
		private const string PROJ_FIELD_LATITUDE_OF_CENTER = "Latitude_Of_Center";
		private const string PROJ_FIELD_CENTRAL_MERIDIAN = "Central_Meridian";
		private const string PROJ_FIELD_LATITUDE_OF_ORIGIN = "Latitude_Of_Origin";
		private const string PROJ_FIELD_STANDARD_PARALLEL_1 = "Standard_Parallel_1";
		private const string PROJ_FIELD_STANDARD_PARALLEL_2 = "Standard_Parallel_2";
		private const string PROJ_FIELD_AUXILIARY_SPHERE_TYPE = "Auxiliary_Sphere_Type";
		private const string PROJ_FIELD_XY_PLANE_ROT = "XY_Plane_Rotation";

		/// <summary>
		/// Parameter names of the vertical coordinate system; export writes both of them, while
		/// import reads only Vertical_Shift.
		/// </summary>
		private const string VCRDSYS_FIELD_DIRECTION = "Direction";
		private const string VCRDSYS_FIELD_VERTICAL_SHIFT = "Vertical_Shift";

		#endregion

		#region Static Variable

		/// <summary>
		/// Lazily filled caches behind the unit properties; each is null until its getter first
		/// runs and is then reused.
		/// </summary>
		private static ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitIntFeet = null;
		private static ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitSurveyFeet = null;
		private static ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitMeters = null;
		private static ALRINOR.Renvirio.SpatialReferences.IScalarReference m_unitDegrees = null;

		/// <summary>
		/// Cached standard systems, each built once by its getter; the two WGS84 variants differ
		/// only in whether the datum carries a geoid.
		/// </summary>
		private static ALRINOR.Renvirio.SpatialReferences.ISpatialReference m_crdSysWGS84 = null;
		private static ALRINOR.Renvirio.SpatialReferences.ISpatialReference m_crdSysWebMercator = null;
		private static ALRINOR.Renvirio.SpatialReferences.ISpatialReference m_crdSysWorldMercator = null;
		private static ALRINOR.Renvirio.SpatialReferences.ISpatialReference m_crdSysWGS84NoGeoid = null;

		/// <summary>
		/// Name-keyed tables of the factory's predefined datums and ellipsoids, built on the first
		/// datum import and used only to copy their codes.
		/// </summary>
		private static Dictionary<string, ALRINOR.Renvirio.SpatialReferences.IDatum> m_dictDatums = null;
		private static ALRINOR.Renvirio.SpatialReferences.IScalarReferenceFactory m_scalarRefFactory = null;
		private static ALRINOR.Renvirio.SpatialReferences.ISpatialReferenceFactory m_spatialRefFactory = null;
		private static Dictionary<string, IEllipsoid> m_dictEllipsoids = null;

		/// <summary>
		/// Built by UnsupportedProjections on first access.
		/// </summary>
		private static List<String> m_lstUnsupportedProjections = null;

		#endregion
		/// <summary>
		/// Instances carry no state; they exist so that the explicit ICoordinateUtilities members
		/// can forward to the static methods.
		/// </summary>
		public CoordUtil()
		{ }

		/// <summary>
		/// Compares two point collections and finds the common points 
		/// of the first collection with the points of the second collection, ignoring 
		/// the z-value. 
		/// </summary>
		/// <param name="pts1">First collection.</param>
		/// <param name="pts2">Second collection.</param>
		/// <returns>An int array of indices, representing the points of the second collection 
		/// which are equal to the points of the first collection. If a point of the first collection 
		/// could not be found in the second, the array contains -1 as corresponding index.</returns>
		public static int[] SearchCommonPoints(IPointCollection pts1, IPointCollection pts2)
		{
			// A null or empty first collection returns null rather than an array, so callers must
			// tell this case apart from a result full of -1.
			int nCount = pts1?.NumPoints ?? 0;
			if (nCount == 0)
				return null;

			// Every entry starts at -1. A point without a match keeps -1, and so does any point
			// not reached because an exception stopped the loop.
			int[] result = Enumerable.Repeat(-1, nCount).ToArray();
			int nCount2 = pts2?.NumPoints ?? 0;
			if (nCount2 == 0)
				return result;

			try
			{
				// nIdx2 holds the index of the last match. Starting it at nCount2 makes the first
				// search wrap to 0 and scan the whole second collection once.
				int nIdx2 = nCount2;
				for (int i = 0; i < nCount; i++)
				{
					// Each search starts at the last match and wraps around, so collections in the
					// same order match in one step. Example with 4 points and a last match at 2:
					// the indices tried are 2, 3, 0, 1.
					int nIdx2Temp = nIdx2;
					IPoint pt1 = pts1.get_Point(i);
					do
					{
						// Past the end, the search wraps back to index 0.
						if (nIdx2Temp >= nCount2)
						{
							nIdx2Temp = 0;
							// When the last match was at 0, the stop condition ++nIdx2Temp != 0
							// could never become false. Raising nIdx2 to 1 lets the loop end after
							// index 0 has been compared a second time.
							if (nIdx2 == 0)
								nIdx2++;
						}
						IPoint pt2 = pts2.get_Point(nIdx2Temp);

						// A match is the same object, or equal X and Y by exact double comparison.
						// Z is ignored, so points with different heights still match.
						if (pt1 == pt2 || (pt1.X == pt2.X && pt1.Y == pt2.Y))
						{
							// The match is remembered so that the next point's search starts here.
							nIdx2 = nIdx2Temp;
							result[i] = nIdx2Temp;
							break;
						}
					} while (++nIdx2Temp != nIdx2);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged, and the partly filled result is still returned.
				log.Error(ex);
			}

			return result;
		}

		/// <summary>
		/// Indicates whether a spatial reference has a predefined geoid model.
		/// </summary>
		/// <param name="spatialRef">The spatial reference to check.</param>
		/// <returns>True if a predefined geoid model should be applied for the spatial reference, otherwise false.</returns>
		public static bool HasPredefinedGeoid(ISpatialReference spatialRef)
		{
			try
			{
				// The comparison is made only when the reference's datum already has a geoid;
				// otherwise defaultGeoid stays null and false is returned.
				IGeoid defaultGeoid = null;
				if (spatialRef.Datum.Geoid != null)
				{
					// The WGS84 system with geoid has code 4326, so GetDefaultGeoid returns the
					// fallback geoid cached under 4326 for it.
					defaultGeoid = GetDefaultGeoid(GetGeographicCoordinateSystemForWGS84(true));
				}

				// Equality is left to IClone.IsEqual rather than reference comparison. A null
				// spatialRef or datum throws, is logged, and gives false.
				return (defaultGeoid != null) && ((IClone)defaultGeoid).IsEqual((IClone)spatialRef.Datum.Geoid);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			return false;
		}
		/// <summary>
		/// Explicit interface members forward to the static methods of the same name.
		/// </summary>
		bool ICoordinateUtilities.HasPredefinedGeoid(ISpatialReference spatialRef)
		{
			return HasPredefinedGeoid(spatialRef);
		}

		/// <summary>
		/// Gets the default geoid for a specific spatial reference.
		/// </summary>
		/// <param name="spatialRef">The spatial reference to check.</param>
		/// <returns>Null if no default can be found, otherwise the default geoid.</returns>
		public static IGeoid GetDefaultGeoid(ISpatialReference spatialRef)
		{
			IGeoid defaultGeoid = null;
			try
			{
				// Only code 27700 has a model file of its own; every other code falls through to
				// the worldwide fallback below.
				string strGeoidFile = "";
				if (spatialRef.Code == 27700)
				{
					strGeoidFile = GEOID_MODEL_OSGB15;
				}

				if (!string.IsNullOrEmpty(strGeoidFile))
				{
					// The model is copied from the packaged assets the first time it is needed. If
					// that throws, the catch below is reached before the fallback, so null is
					// returned.
					if (!File.Exists(SysUtil.PathCombine(GetGeoidModelPath(), strGeoidFile)))
					{
						InstallGeoid(strGeoidFile);
					}

					// GetGeoid caches the geoid under the spatial reference code, so later calls
					// reuse the same object.
					defaultGeoid = GetGeoid(spatialRef.Code, strGeoidFile);
				}

				// The fallback is cached under key 4326 whatever the caller's code is, so every
				// other system receives the same shared geoid instance.
				if ((defaultGeoid == null) && !m_dicPredefinedGeoids.TryGetValue(4326, out defaultGeoid))
				{
					// create predefined geoid model
					IGeoidModel geoidModel = new AlrinorGeoidModelClass();
					// Unlike the code-specific models, this dataset path points into the app's
					// files directory, and nothing is installed there by this method.
					geoidModel.Dataset = SysUtil.PathCombine(
						Application.Context.FilesDir.Path, "WGS84_WorldWide_10m_EGM2008.gem");
						
					defaultGeoid = new GeoidClass();
					defaultGeoid.DefineEx("EGM2008", geoidModel);

					m_dicPredefinedGeoids.Add(4326, defaultGeoid);
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			return defaultGeoid;
		}
		IGeoid ICoordinateUtilities.GetDefaultGeoid(ISpatialReference spatialRef)
		{
			return GetDefaultGeoid(spatialRef);
		}

		/// <summary>
		/// Gets the default datum transformation for a specific spatial reference.
		/// </summary>
		/// <param name="spatialRef">The spatial reference to check.</param>
		/// <returns>Null if no default can be found, otherwise the datum transformation.</returns>
		public static IDatumTransformation GetDefaultDatumTransformation(ISpatialReference spatialRef)
		{
			IDatumTransformation defaultTrf = null;
			try
			{
				// As with the geoid, only code 27700 gets a grid based transformation model; other
				// codes go straight to the factory default.
				string strCSCFile = "";
				string strTrfName = "";
				if (spatialRef.Code == 27700)
				{
					strCSCFile = CSCS_MODEL_OSGB15;
					strTrfName = OSGB_TRF_NAME;
				}

				if (!string.IsNullOrEmpty(strCSCFile))
				{
					// The grid file is copied from the assets on first use. An exception here
					// skips the fallback and returns null after logging.
					if (!File.Exists(SysUtil.PathCombine(GetGridBasedTransformationModelPath(), strCSCFile)))
					{
						InstallGridBasedTransformationModel(strCSCFile);
					}

					defaultTrf = GetDatumTransformation(spatialRef, strTrfName, strCSCFile);
				}

				// Reached for every other code, and whenever the named-transformation path gave
				// null. It asks the datum's transformation set for its default towards the device
				// WGS84 datum.
				if (defaultTrf == null)
				{
					ISpatialReferenceFactory spRefFactory = new SpatialReferenceFactoryClass();
					defaultTrf = spRefFactory.GetDatumTransformationSet(spatialRef.Datum).
						 GetDefaultDatumTransformation(spRefFactory.GetDatumByType((int)alrinorDeviceDatum.alrinorDeviceDatum_WGS84));
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			return defaultTrf;
		}
		IDatumTransformation ICoordinateUtilities.GetDefaultDatumTransformation(ISpatialReference spatialRef)
		{
			return GetDefaultDatumTransformation(spatialRef);
		}

		/// <summary>
		/// Gets the geoid model path.
		/// </summary>
		/// <returns>Geoid model path.</returns>
		public static string GetGeoidModelPath()
		{
			// Both model folders sit under one fixed subfolder of the application data folder; the
			// install helpers copy into these paths, and GetGeoid and GetDatumTransformation read
			// from them.
			String appData = SysUtil.ApplicationDataFolder;
			return SysUtil.PathCombine(appData, "Alrinor Geosystems", GEOID_MODEL_PATH);
		}

		/// <summary>
		/// Gets the grid based transformation model path.
		/// </summary>
		/// <returns>Grid based transformation model path.</returns>
		public static string GetGridBasedTransformationModelPath()
		{
			String appData = SysUtil.ApplicationDataFolder;
			return SysUtil.PathCombine(appData, "Alrinor Geosystems", CSCS_MODEL_PATH);
		}

		/// <summary>
		/// Web Mercator coordinate system is defined by Epsg code 3857.
		/// </summary>
		/// <returns>Web Mercator coordinate system.</returns>
		public static ISpatialReference GetWebMercatorCoordinateSystem()
		{
			// Built once on the WGS84 system with geoid; every later call returns the cached
			// object.
			if (m_crdSysWebMercator == null)
			{
				m_crdSysWebMercator = SpatialReferenceFactory.CreateProjectedCoordinateSystem("WGS 1984 Web Mercator",
					new WebMercatorProjectionClass(), (IGeographicCoordinateSystem)GetGeographicCoordinateSystemForWGS84(true));
				((ISpatialReferenceEdit)m_crdSysWebMercator).Code = 3857;
			}
			return m_crdSysWebMercator;
		}

		/// <summary>
		/// World Mercator coordinate system is defined by Epsg code 54004
		/// note that this is different from OSGEO EPSG:3395 World Mercator
		/// </summary>
		/// <returns>World Mercator coordinate system.</returns>
		public static ISpatialReference GetWorldMercatorCoordinateSystem()
		{
			// Follows the same lazy pattern as Web Mercator, with a plain Mercator projection and
			// code 54004.
			if (m_crdSysWorldMercator == null)
			{
				m_crdSysWorldMercator = SpatialReferenceFactory.CreateProjectedCoordinateSystem("WGS 1984 World Mercator",
					new MercatorProjectionClass(), (IGeographicCoordinateSystem)GetGeographicCoordinateSystemForWGS84(true));
				((ISpatialReferenceEdit)m_crdSysWorldMercator).Code = 54004;
			}
			return m_crdSysWorldMercator;
		}

		/// <summary>
		/// Gets Wgs 1984 (Epsg code 4326) geographic coordinate system (Degree).
		/// </summary>
		/// <param name="bGeoid">if set to <c>true</c> geoid will be added to the vertical datum.</param>
		/// <returns>The spatial ref.</returns>
		ISpatialReference ICoordinateUtilities.GetGeographicCoordinateSystemForWGS84(bool bGeoid)
		{
			return GetGeographicCoordinateSystemForWGS84(bGeoid);
		}

		/// <summary>
		/// Gets Wgs 1984 (Epsg code 4326) geographic coordinate system (Degree).
		/// </summary>
		/// <param name="bGeoid">if set to <c>true</c> geoid will be added to the vertical datum.</param>
		/// <returns>The spatial ref.</returns>
		public static ISpatialReference GetGeographicCoordinateSystemForWGS84(bool bGeoid)
		{
			// Two separate caches are kept: one whose datum carries the default geoid, and one
			// whose datum has none.
			if (bGeoid)
			{
				if (m_crdSysWGS84 == null)
				{
					// The code is set before GetDefaultGeoid runs. Because 4326 is not 27700, the
					// fallback geoid cached under 4326 is assigned.
					m_crdSysWGS84 = SpatialReferenceFactory.CreateGeographicCoordinateSystem("WGS 1984",
						SpatialReferenceFactory.GetDatumByType((int)alrinorDeviceDatum.alrinorDeviceDatum_WGS84));
					((ISpatialReferenceEdit)m_crdSysWGS84).Code = 4326;
					((IVerticalDatum)m_crdSysWGS84.Datum).Geoid = GetDefaultGeoid(m_crdSysWGS84);
				}
				return m_crdSysWGS84;
			}
			else
			{
				if (m_crdSysWGS84NoGeoid == null)
				{
					// make sure the vertical datum of this coord sys is NULL
					m_crdSysWGS84NoGeoid = SpatialReferenceFactory.CreateGeographicCoordinateSystem("WGS 1984",
						(IDatum)((IClone)SpatialReferenceFactory.GetDatumByType((int)alrinorDeviceDatum.alrinorDeviceDatum_WGS84)).Clone());
					((ISpatialReferenceEdit)m_crdSysWGS84NoGeoid).Code = 4326;
				}
				return m_crdSysWGS84NoGeoid;
			}
		}

		/// <summary>
		/// Gets the projected coordinate system.
		/// </summary>
		/// <param name="geographicCrdSys">The geographic CRD sys.</param>
		/// <param name="dLon">The d lon.</param>
		/// <param name="dLat">The d lat.</param>
		/// <returns>The spatial ref.</returns>
		public static ISpatialReference GetProjectedCoordinateSystem(ISpatialReference geographicCrdSys, double dLon, double dLat)
		{
			// Only geographic systems are accepted; anything else, a null reference, or a NaN
			// coordinate gives null.
			var gcs = geographicCrdSys?.TryCast<IGeographicCoordinateSystem>() == true ? (IGeographicCoordinateSystem)geographicCrdSys : null;
			if (gcs == null || double.IsNaN(dLon) || double.IsNaN(dLat))
				return null;

			// Builds a local Transverse Mercator centred on the given point. The point itself maps
			// to easting 600000 and northing 200000, because the origin latitude is dLat.
			ITransverseMercatorProjection tProj = (ITransverseMercatorProjection)SpatialReferenceFactory.CreateProjection((int)alrinorProjectionType.alrinorProjectionType_TransverseMercator);
			tProj.FalseEasting = 600000.0;
			tProj.FalseNorthing = 200000.0;
			// dLon and dLat are taken in radians: a longitude of 0.1 rad becomes a central
			// meridian of about 5.73°.
			tProj.CentralMeridian = (dLon * c_dDegreePerRadiant);
			tProj.LatitudeOfOrigin = (dLat * c_dDegreePerRadiant);

			return SpatialReferenceFactory.CreateProjectedCoordinateSystem("TM", tProj, gcs);
		}

		/// <summary>
		/// Search a specific spatial reference in a set. The search can be limited to the sub sets by setting the bRecursive = false.
		/// </summary>
		/// <param name="epsgCode">The Epsg code of the specific coordinate system. For example 4326 is the Epsg code for Wgs84.</param>
		/// <param name="spatialRefSet">Set of the available coordinate system definitions.</param>
		/// <param name="bRecursive">Indicates whether the search should include the sub sets.</param>
		/// <returns>Returns a coordinate system, with the specific Epsg code, which is available in system’s default geoid model, vertical datum shift, 
		/// and datum transformation. If the coordinate system couldn’t be found in the originally configured spatial reference set, null will be returned.</returns>
		public static ISpatialReference SearchSpatialReference(int epsgCode, ISpatialReferenceSet spatialRefSet, bool bRecursive = true)
		{
			ISpatialReference spatialRef = null;
			try
			{
				// Code 0 returns null at once, without searching.
				if (epsgCode == 0)
					return null;
	
				IEnumName srEnum = spatialRefSet.GetSpatialReferences();
				if (srEnum != null)
				{
					srEnum.Reset();
					// Walks the names of this set only, fetching each definition by name until one
					// carries the requested code.
					for (IName name; (name = srEnum.Next()) != null && spatialRef == null;)
					{
						spatialRef = spatialRefSet.GetSpatialReferenceByName(name.Name);
						if (spatialRef.Code != epsgCode)
							spatialRef = null;
					}
				}

				// Sub sets are searched depth first. The nested call keeps the default bRecursive,
				// so the whole tree is searched. A match found there already has its geoid set by
				// that call, which is why the result is returned directly.
				if (spatialRef == null && bRecursive)
				{
					var srEnumer = spatialRefSet.GetSubSets();
					if (srEnumer != null)
					{
						srEnumer.Reset();
						for (ISpatialReferenceSet srSet; (srSet = srEnumer.Next()) != null && spatialRef == null;)
						{
							spatialRef = SearchSpatialReference(epsgCode, srSet);
						}
					}
					return spatialRef;
				}

				// A match at this level, including every match when bRecursive is false, gets the
				// default geoid for its code before being returned.
				if (spatialRef != null)
				{
					((IVerticalDatum)spatialRef.Datum).Geoid = GetDefaultGeoid(spatialRef);
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged, and whatever spatialRef held at that moment is
				// returned.
				log.Error(ex);
			}
			return spatialRef;
		}

		/// <summary>
		/// Converts WKT string stored in the prj file to Alrinor spatial reference object.
		/// </summary>
		/// <param name="strPrjFilePath">Full path of the prj file.</param>
		/// <returns>Alrinor spatial reference object created using the WKT string.</returns>
		public static ISpatialReference ConvertWktToAlrinorSpatialReferenceFromFile(string strPrjFilePath)
		{
			try
			{
				string strWkt = "";
				// The whole prj file is read as one string. Read or parse errors are logged and
				// give null.
				using (var sr = new StreamReader(strPrjFilePath))
				{
					strWkt = sr.ReadToEnd();
					sr.Close();
				}

				return ConvertWktToAlrinorSpatialReferenceFromText(strWkt);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
			return null;
		}

		/// <summary>
		/// Converts WKT string to Alrinor spatial reference object.
		/// </summary>
		/// <param name="strText">contents of a prj file containing WKT string.</param>
		/// <returns>Alrinor spatial reference object created using the WKT string.</returns>
		public static ISpatialReference ConvertWktToAlrinorSpatialReferenceFromText(string strText)
		{
			ISpatialReference spatialRef = null;
			try
			{
				// A prj text may hold several definitions. They are processed in order, and a
				// later horizontal system replaces an earlier one.
				IWellKnowText[] coordSystems = WellKnownTextParser.Parse(strText);
				foreach (var crdSys in coordSystems)
				{
					if (crdSys is WktProjectedCoordinateSystem || crdSys is WktGeographicCoordinateSystem)
					{
						spatialRef = ConvertToAlrinorSpatialReference(crdSys);
					}
					else if (crdSys is WktVerticalCoordinateSystem && spatialRef != null)
					{
						// get the vertical shift, written in the Z unit, and store it in meters
						WktVerticalCoordinateSystem vertCrdSys = (WktVerticalCoordinateSystem)crdSys;
						// Reached only when a horizontal system appeared earlier in the text; a
						// vertical system that comes before it is skipped.
						double dbVertShift = 0.0;
						foreach (var param in vertCrdSys.Parameters)
						{
							if (String.Compare(param.Name, VCRDSYS_FIELD_VERTICAL_SHIFT, true) == 0)
							{
								// Parsing uses the invariant culture, so the decimal separator is
								// a dot whatever the device locale.
								dbVertShift = double.Parse(param.Value, CultureInfo.InvariantCulture);
								// A zero shift leaves the datum's geoid untouched, so the default
								// geoid can still be assigned at the end.
								if (dbVertShift != 0.0)
								{
									IDatum datum = spatialRef.Datum;
									// ConvertToAlrinorDatum leaves imported datums without a
									// geoid, so an empty geoid is created to carry the constant
									// separation.
									if (datum.Geoid == null)
									{
										((IVerticalDatum)datum).Geoid = new GeoidClass();
									}

									// The WKT unit's conversion factor turns the shift into
									// metres: a shift of 10 with a factor of 0.3048 gives 3.048.
									datum.Geoid.AverageGeoidSeparation = dbVertShift * vertCrdSys.Unit.ConversionFactor;
								}
								// Only the first Vertical_Shift parameter is used.
								break;
							}
						}

						IScalarReference zUnit = null;
						// The vertical unit replaces the Z unit chosen from the horizontal system.
						// An unknown name throws and is logged below, and the reference built so
						// far is returned without the default geoid.
						string strUnitName = vertCrdSys.Unit.Name;
						if (String.Compare(WKT_UNIT_METER, strUnitName, true) == 0 ||
							String.Compare(WKT_UNIT_METRE, strUnitName, true) == 0)
						{
							zUnit = UnitMeter;
						}
						else if (String.Compare(WKT_UNIT_US_SURVEY_FEET, strUnitName, true) == 0)
						{
							zUnit = UnitSurveyFeet;
						}
						else if (String.Compare(WKT_UNIT_INT_FEET, strUnitName, true) == 0)
						{
							zUnit = UnitFeet;
						}
						else
							throw new Exception("Unit not supported: " + strUnitName);

						// overwrite Z unit
						IProjectedCoordinateSystem pcs = spatialRef.TryCast<IProjectedCoordinateSystem>() ? (IProjectedCoordinateSystem)spatialRef : null;
						if (pcs != null)
						{
							pcs.ZUnit_2 = zUnit;
						}
						else
						{
							var gcs = spatialRef.TryCast<IGeographicCoordinateSystem>() ? (IGeographicCoordinateSystem)spatialRef : null;
							if (gcs != null)
							{
								gcs.ZUnit_2 = zUnit;
							}
						}
					}
				}

				// if no geoid is set, set the default one
				if (spatialRef != null && spatialRef.Datum.Geoid == null)
				{
					((IVerticalDatum)spatialRef.Datum).Geoid = GetDefaultGeoid(spatialRef);
				}
			}
			catch (Exception ex)
			{
				// Errors from parsing, from unsupported units or from unsupported projections end
				// up here; spatialRef may already be set and is returned anyway.
				log.Error(ex);
			}
			return spatialRef;
		}

		/// <summary>
		/// Converts a alrinor spatial reference object to WKT string and saves it to a prj file.
		/// </summary>
		/// <param name="spatialReference">Alrinor spatial reference object.</param>
		/// <param name="strPrjFilePath">Full path of the prj file.</param>
		/// <returns>true if successful otherwise false.</returns>
		public static bool ConvertAlrinorSpatialReferenceToWkt(ISpatialReference spatialReference, string strPrjFilePath)
		{
			try
			{
				string strWkt = "";
				// delete the prj file if it exists
				if (File.Exists(strPrjFilePath))
				{
					// The existing file is deleted before conversion starts, so a failed
					// conversion leaves no file at this path.
					File.Delete(strPrjFilePath);
				}

				if (spatialReference.TryCast<IProjectedCoordinateSystem>())
				{
					IProjectedCoordinateSystem pcs = (IProjectedCoordinateSystem)spatialReference;

					// The name is checked in its WKT form, with spaces turned into underscores,
					// because the unsupported list holds WKT names.
					string csName = FormatWktPCSName(pcs.Name);
					if (UnsupportedProjections.Contains(csName))
					{
						throw new Exception("Projection not supported: " + csName);
					}

					strWkt = ConvertToWktProjectedCoordSystem(pcs).ToWkt();
				}
				else if (spatialReference.TryCast<IGeographicCoordinateSystem>())
				{
					// A geographic system keeps its vertical system, since there is no outer
					// projected system to carry it.
					strWkt = ConvertToWktGeographicCoordSystem((IGeographicCoordinateSystem)spatialReference, false).ToWkt();
				}

				// Reached for objects that are neither projected nor geographic; false is returned
				// and nothing is written.
				if (string.IsNullOrEmpty(strWkt))
				{
					return false;
				}

				// write to prj file
				using (FileStream fs = File.Create(strPrjFilePath))
				{
					using (StreamWriter sw = new StreamWriter(fs))
					{
						// WriteLine adds a line break after the WKT text.
						sw.WriteLine(strWkt);
						sw.Close();
					}
					fs.Close();
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
				// Every error, including an unsupported projection or unit, yields false after
				// logging.
				return false;
			}
			return true;
		}

		#region Wrap

		private static void InstallGeoid(string strGeoidFile)
		{
			// Looks for the file in the extracted archive under the cache directory first, and
			// extracts the whole zip asset only when it is not there.
			var tempFile = SysUtil.PathCombine(Application.Context.CacheDir.AbsolutePath, CRDSYS_GRID_MODELS, GEOID_MODEL_PATH, strGeoidFile);
			if (!File.Exists(tempFile))
			{
				using (var inputStream = Application.Context.Assets.Open(CRDSYS_GRID_MODELS + ".zip"))
				{
					CompressionEngine cEngine = new CompressionEngine();
					// Extraction goes into the cache root. The archive must contain the model
					// subfolder that tempFile points at, or File.Copy below throws.
					cEngine.DecompressToDirectory(inputStream, Application.Context.CacheDir.AbsolutePath, false);
				}
			}			
			// File.Copy without overwrite throws if the target already exists, so callers invoke
			// this only after finding the file missing.
			File.Copy(tempFile, SysUtil.PathCombine(GetGeoidModelPath(), strGeoidFile));
		}

		private static void InstallGridBasedTransformationModel(string strCSCSFile)
		{
			// Same two-step install as InstallGeoid, from the same archive, but into the
			// transformation model folder.
			var tempFile = SysUtil.PathCombine(Application.Context.CacheDir.AbsolutePath, CRDSYS_GRID_MODELS, CSCS_MODEL_PATH, strCSCSFile);
			if (!File.Exists(tempFile))
			{
				using (var inputStream = Application.Context.Assets.Open(CRDSYS_GRID_MODELS + ".zip"))
				{
					CompressionEngine cEngine = new CompressionEngine();
					cEngine.DecompressToDirectory(inputStream, Application.Context.CacheDir.AbsolutePath, false);
				}
			}

			File.Copy(tempFile, SysUtil.PathCombine(GetGridBasedTransformationModelPath(), strCSCSFile));
		}

		private static IGeoid GetGeoid(int nSpatialRefCode, string strGeoidFile)
		{
			IGeoid geoid = null;
			string strGeoidPath = SysUtil.PathCombine(GetGeoidModelPath(), strGeoidFile);
			// When the model file is missing, null is returned even if a geoid is cached for the
			// code, because TryGetValue is then skipped. When a geoid is cached, TryGetValue
			// supplies it and no new one is made.
			if (File.Exists(strGeoidPath) && !m_dicPredefinedGeoids.TryGetValue(nSpatialRefCode, out geoid))
			{
				IGeoidModel geoidModel = new AlrinorGeoidModelClass();
				geoidModel.Dataset = strGeoidPath;

				geoid = new GeoidClass();
				// The geoid is named after the model's Name, while the fallback in GetDefaultGeoid
				// is named explicitly.
				geoid.DefineEx(geoidModel.Name, geoidModel);

				m_dicPredefinedGeoids.Add(nSpatialRefCode, geoid);
			}

			return geoid;
		}

		private static IDatumTransformation GetDatumTransformation(ISpatialReference spatialRef, string strTrfName, string strCSCFile)
		{
			ISpatialReferenceFactory spRefFactory = new SpatialReferenceFactoryClass();
			// Transformations are looked up in the transformation set of the reference's datum.
			IDatumTransformationSet trfSet = spRefFactory.GetDatumTransformationSet(spatialRef.Datum);

			string strCSCPath = SysUtil.PathCombine(GetGridBasedTransformationModelPath(), strCSCFile);
			if (File.Exists(strCSCPath))
			{
				IDatumTransformation trf = null;
				IEnumDatumTransformation enumDatumTrf = trfSet.GetDatumTransformations();
				// Scans the set for a transformation with exactly this name; the loop ends on a
				// match or when Next returns null.
				do
				{
					trf = enumDatumTrf.Next();
				}
				while (trf != null && trf.Name != strTrfName);

				// Only when no such transformation exists is one created, saved and made the set's
				// default. The first call stores it, and later calls find it.
				if (trf == null)
				{
					trf = (IDatumTransformation)new BursaWolfTransformationClass();
					trf.Name = strTrfName;
					trf.Datum1 = (spRefFactory.GetDatumByType((int)alrinorDeviceDatum.alrinorDeviceDatum_WGS84));
					trf.Datum2 = (spatialRef.Datum);
					// The transformation runs from the device WGS84 datum to the reference's
					// datum, with the grid model attached below.
					trf.TransformationDirection = alrinorTransformationDirection.alrinorTransformationDirection_FromDevice;

					//create a lecia grid model object
					IGridBasedTransformationModel model = new AlrinorCSCSModelClass();
					model.Dataset = strCSCPath;

					//set the grid model to the wgs84/osgb36 transformation
					((IGridBasedTransformation)trf).Model = model;
					trfSet.SaveDatumTransformation(trf);
					trfSet.SetDefaultDatumTransformation(trf);

					return trf;
				}
			}

			// Reached when the grid file is missing or the named transformation already exists. It
			// returns the set's default towards WGS84, which the creating branch above set to the
			// named transformation.
			return trfSet.GetDefaultDatumTransformation(spRefFactory.GetDatumByType((int)alrinorDeviceDatum.alrinorDeviceDatum_WGS84));
		}

		#endregion

		#region Private static

		/// <summary>
		/// WKT names of projected systems that are rejected in both directions; List.Contains
		/// compares them case-sensitively.
		/// </summary>
		private static List<string> UnsupportedProjections
		{
			get
			{
				// create a list of predefined unsupported projections
				if (m_lstUnsupportedProjections == null)
				{
					m_lstUnsupportedProjections = new List<string>();
					m_lstUnsupportedProjections.Add("Rassadiran_Nakhl_e_Taqi");
					m_lstUnsupportedProjections.Add("Bern_1898_Bern_LV03C");
					m_lstUnsupportedProjections.Add("CH1903_LV03");
					m_lstUnsupportedProjections.Add("CH1903+_LV95");
					m_lstUnsupportedProjections.Add("Hungarian_1972_Egyseges_Orszagos_Vetuleti");
					m_lstUnsupportedProjections.Add("NAD_1927_Michigan_GeoRef_Meters");
					m_lstUnsupportedProjections.Add("NAD_1927_Michigan_GeoRef_Feet_US");
					m_lstUnsupportedProjections.Add("NAD_1983_HARN_Michigan_GeoRef_Meters");
					m_lstUnsupportedProjections.Add("NAD_1983_Michigan_GeoRef_Meters");
					m_lstUnsupportedProjections.Add("NAD_1983_Michigan_GeoRef_Feet_US");
					m_lstUnsupportedProjections.Add("Batavia_NEIEZ");
					m_lstUnsupportedProjections.Add("Gunung_Segara_NEIEZ");
					m_lstUnsupportedProjections.Add("Makassar_NEIEZ");
					m_lstUnsupportedProjections.Add("RD_New");
					m_lstUnsupportedProjections.Add("RD_Old");
					m_lstUnsupportedProjections.Add("GD_1949_New_Zealand_Map_Grid");
				}

				return m_lstUnsupportedProjections;
			}
		}

		/// <summary>
		/// Each unit property fetches its scalar reference from the factory once and then returns
		/// the cached object. FormatWktUnitName compares names against these objects.
		/// </summary>
		private static IScalarReference UnitMeter
		{
			get
			{
				if (m_unitMeters == null)
				{
					m_unitMeters = ScalarReferenceFactory.GetScalarReferenceByType((int)alrinorLinearUnit.alrinorLinearUnit_Metre);
				}
				return m_unitMeters;
			}
		}

		private static IScalarReference UnitDegrees
		{
			get
			{
				if (m_unitDegrees == null)
				{
					m_unitDegrees = ScalarReferenceFactory.GetScalarReferenceByType((int)alrinorAngularUnit.alrinorAngularUnit_Degree);
				}
				return m_unitDegrees;
			}
		}

		private static IScalarReference UnitFeet
		{
			get
			{
				if (m_unitIntFeet == null)
				{
					m_unitIntFeet = ScalarReferenceFactory.GetScalarReferenceByType((int)alrinorLinearUnit.alrinorLinearUnit_InternationalFoot);
				}
				return m_unitIntFeet;
			}
		}

		private static IScalarReference UnitSurveyFeet
		{
			get
			{
				if (m_unitSurveyFeet == null)
				{
					m_unitSurveyFeet = ScalarReferenceFactory.GetScalarReferenceByType((int)alrinorLinearUnit.alrinorLinearUnit_FootUS);
				}
				return m_unitSurveyFeet;
			}
		}

		/// <summary>
		/// The factories are created on first use and shared by all static methods.
		/// </summary>
		private static ISpatialReferenceFactory SpatialReferenceFactory
		{
			get
			{
				if (m_spatialRefFactory == null)
				{
					m_spatialRefFactory = new SpatialReferenceFactoryClass();
				}
				return m_spatialRefFactory;
			}
		}

		private static IScalarReferenceFactory ScalarReferenceFactory
		{
			get
			{
				if (m_scalarRefFactory == null)
				{
					m_scalarRefFactory = new ScalarReferenceFactoryClass();
				}
				return m_scalarRefFactory;
			}
		}

		/// <summary>
		/// Converts one parsed WKT horizontal system. Other WKT kinds give null, and unsupported
		/// names, units or projections throw.
		/// </summary>
		private static ISpatialReference ConvertToAlrinorSpatialReference(IWellKnowText coordinateSystem)
		{
			ISpatialReference spatialRef = null;
			if (coordinateSystem is WktProjectedCoordinateSystem)
			{
				WktProjectedCoordinateSystem wktPCrdSys = coordinateSystem as WktProjectedCoordinateSystem;
				// The check runs on the raw WKT name, before any formatting.
				if (UnsupportedProjections.Contains(wktPCrdSys.Name))
				{
					throw new Exception("Projection not supported: " + wktPCrdSys.Name);
				}

				// projected coordinate system
				IProjectedCoordinateSystem alrinorPrjCrdSys = new ProjectedCoordinateSystemClass();
				// WKT underscores become spaces, e.g. NAD_1983_UTM_Zone_10N becomes NAD 1983 UTM
				// Zone 10N.
				alrinorPrjCrdSys.Name = FormatPCSName(wktPCrdSys.Name);

				// geographic coordinate system
				IGeographicCoordinateSystem gcs = alrinorPrjCrdSys.GeographicCoordinateSystem;
				// The geographic part is filled in place on the object the new projected system
				// already holds.
				ConvertToAlrinorGeogCrdSys(wktPCrdSys.GeographicCoordinateSystem, ref gcs);

				// unit
				string strUnitName = wktPCrdSys.Unit.Name;
				// Metres leave the new object's units as created, while either foot unit sets both
				// XY and Z to that unit.
				if (String.Compare(WKT_UNIT_METER, strUnitName, true) != 0 &&
					String.Compare(WKT_UNIT_METRE, strUnitName, true) != 0)
				{
					if (String.Compare(WKT_UNIT_US_SURVEY_FEET, strUnitName, true) == 0)
					{
						alrinorPrjCrdSys.ZUnit_2 = UnitSurveyFeet;
						alrinorPrjCrdSys.XYUnit_2 = UnitSurveyFeet;
					}
					else if (String.Compare(WKT_UNIT_INT_FEET, strUnitName, true) == 0)
					{
						alrinorPrjCrdSys.ZUnit_2 = UnitFeet;
						alrinorPrjCrdSys.XYUnit_2 = UnitFeet;
					}
					else
						throw new Exception("Unit not supported: " + strUnitName);
				}

				// projection
				IProjection alrinorProjection = ConvertToAlrinorProjection(wktPCrdSys, alrinorPrjCrdSys.XYUnit, gcs.XYUnit);
				alrinorPrjCrdSys.Projection = alrinorProjection;

				// assign to output
				spatialRef = alrinorPrjCrdSys;
			}
			else if (coordinateSystem is WktGeographicCoordinateSystem)
			{
				WktGeographicCoordinateSystem wktGCrdSys = coordinateSystem as WktGeographicCoordinateSystem;

				IGeographicCoordinateSystem alrinorGCrdSys = new GeographicCoordinateSystemClass();
				ConvertToAlrinorGeogCrdSys(wktGCrdSys, ref alrinorGCrdSys);
				// Heights of an imported geographic system are in metres unless a later vertical
				// system in the text overrides this.
				alrinorGCrdSys.ZUnit_2 = UnitMeter;

				// assign to output
				spatialRef = alrinorGCrdSys;
			}
			return spatialRef;
		}

		private static void ConvertToAlrinorGeogCrdSys(WktGeographicCoordinateSystem wktGcs, ref IGeographicCoordinateSystem geogCrdSys)
		{
			// Does nothing on null input. The ref parameter is filled in place and never replaced.
			if (wktGcs == null || geogCrdSys == null)
				return;

			// GCS_WGS_1984 becomes WGS 1984.
			geogCrdSys.Name = FormatGCSName(wktGcs.Name);
			geogCrdSys.PrimeMeridian = wktGcs.PrimeMeridian.Longitude;

			// datum
			var datum = ConvertToAlrinorDatum(wktGcs.Datum);
			// ConvertToAlrinorDatum returns a datum without a geoid.
			geogCrdSys.Datum_2 = datum;

			// unit
			IScalarReference agc = null;
			var unit = wktGcs.Unit;
			// Without a UNIT the XY unit is left as created, while an unknown unit name throws.
			if (unit != null)
			{
				if (string.Compare(WKT_UNIT_DEGREE, unit.Name, true) == 0)
				{
					agc = UnitDegrees;
				}
				else if (string.Compare(WKT_UNITS_GRAD, unit.Name, true) == 0)
				{
					agc = ScalarReferenceFactory.GetScalarReferenceByType((int)alrinorAngularUnit.alrinorAngularUnit_Gon);
				}
				else if (string.Compare(WKT_UNIT_RADIANS, unit.Name, true) == 0)
				{
					agc = ScalarReferenceFactory.GetScalarReferenceByType((int)alrinorAngularUnit.alrinorAngularUnit_Radian);
				}
				else
					throw new Exception("Unit not supported: " + unit.Name);

				geogCrdSys.XYUnit_2 = agc;
			}
		}

		private static IProjection ConvertToAlrinorProjection(WktProjectedCoordinateSystem wktProjCoordSys, IScalarReference linearUnit, IScalarReference angularUnit)
		{
			if (wktProjCoordSys == null)
				return null;

			IProjection alrinorProjection = null;

			List<WktParameter> parameters = wktProjCoordSys.Parameters;
			string strProjName = wktProjCoordSys.Projection.Name;
			// The branch is chosen by the WKT projection name. Names with no branch here, the
			// Hotine oblique name included, reach the throw at the end.
			if (IsMercatorProjection(strProjName) || IsWebMercatorProjection(strProjName))
			{
				alrinorProjection = IsWebMercatorProjection(strProjName) ? (IProjection)new WebMercatorProjectionClass() : new MercatorProjectionClass();
				alrinorProjection.Name = FormatProjectionName(strProjName);
				IMercatorProjection mercatorProjection = (IMercatorProjection)alrinorProjection;
				// The loop stops at the first null parameter. Every value is parsed before its
				// name is checked, so any non-numeric parameter value throws.
				for (int i = 0; i < parameters.Count && parameters[i] != null; i++)
				{
					string strParam = parameters[i].Name;
					// Linear values are converted to metres unless the unit is already the metre,
					// and rounded to 9 decimals: a false easting of 1000 international feet
					// becomes 304.8. Angular values are converted to degrees: 100 grad becomes 90.
					double dParam = double.Parse(parameters[i].Value, CultureInfo.InvariantCulture);
					if (string.Compare(strParam, PROJ_FIELD_FALSE_EASTING, true) == 0)
					{
						// always convert to meters
						mercatorProjection.FalseEasting = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_FALSE_NORTHING, true) == 0)
					{
						// always convert to meters
						mercatorProjection.FalseNorthing = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_CENTRAL_MERIDIAN, true) == 0)
					{
						// always convert to degrees
						mercatorProjection.CentralMeridian = angularUnit.Convert(dParam, UnitDegrees);
					}
				}
			}
			else if (IsTransverseMercatorProjection(strProjName))
			{
				// Gauss_Kruger and both Transverse Mercator names produce the same projection
				// class.
				alrinorProjection = new TransverseMercatorProjectionClass();
				alrinorProjection.Name = FormatProjectionName(strProjName);
				ITransverseMercatorProjection tmProjection = (ITransverseMercatorProjection)alrinorProjection;
				for (int i = 0; i < parameters.Count && parameters[i] != null; i++)
				{
					string strParam = parameters[i].Name;
					double dParam = double.Parse(parameters[i].Value, CultureInfo.InvariantCulture);
					if (string.Compare(strParam, PROJ_FIELD_FALSE_EASTING, true) == 0)
					{
						// always convert to meters
						tmProjection.FalseEasting = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_FALSE_NORTHING, true) == 0)
					{
						// always convert to meters
						tmProjection.FalseNorthing = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_SCALE_FACTOR, true) == 0)
					{
						// The scale factor has no unit and is copied unchanged.
						tmProjection.Scale = dParam;
					}
					else if (string.Compare(strParam, PROJ_FIELD_CENTRAL_MERIDIAN, true) == 0)
					{
						// always convert to degrees
						tmProjection.CentralMeridian = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_LATITUDE_OF_ORIGIN, true) == 0)
					{
						// always convert to degrees
						tmProjection.LatitudeOfOrigin = angularUnit.Convert(dParam, UnitDegrees);
					}
				}
			}
			else if (IsCassiniSoldnerProjection(strProjName))
			{
				alrinorProjection = new CassiniSoldnerProjectionClass();
				alrinorProjection.Name = FormatProjectionName(strProjName);
				ICassiniSoldnerProjection cassiniProjection = (ICassiniSoldnerProjection)alrinorProjection;
				for (int i = 0; i < parameters.Count && parameters[i] != null; i++)
				{
					string strParam = parameters[i].Name;
					double dParam = double.Parse(parameters[i].Value, CultureInfo.InvariantCulture);
					if (string.Compare(strParam, PROJ_FIELD_FALSE_EASTING, true) == 0)
					{
						// always convert to meters
						cassiniProjection.FalseEasting = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_FALSE_NORTHING, true) == 0)
					{
						// always convert to meters
						cassiniProjection.FalseNorthing = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_SCALE_FACTOR, true) == 0)
					{
						cassiniProjection.Scale = dParam;
					}
					else if (string.Compare(strParam, PROJ_FIELD_CENTRAL_MERIDIAN, true) == 0)
					{
						// always convert to degrees
						cassiniProjection.CentralMeridian = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_LATITUDE_OF_ORIGIN, true) == 0)
					{
						// always convert to degrees
						cassiniProjection.LatitudeOfOrigin = angularUnit.Convert(dParam, UnitDegrees);
					}
				}
			}
			else if (IsLambertProjection(strProjName))
			{
				alrinorProjection = new LambertProjectionClass();
				alrinorProjection.Name = FormatProjectionName(strProjName);
				ILambertProjection lambertProjection = (ILambertProjection)alrinorProjection;
				for (int i = 0; i < parameters.Count && parameters[i] != null; i++)
				{
					string strParam = parameters[i].Name;
					double dParam = double.Parse(parameters[i].Value, CultureInfo.InvariantCulture);
					if (string.Compare(strParam, PROJ_FIELD_FALSE_EASTING, true) == 0)
					{
						// always convert to meters
						lambertProjection.FalseEasting = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_FALSE_NORTHING, true) == 0)
					{
						// always convert to meters
						lambertProjection.FalseNorthing = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_SCALE_FACTOR, true) == 0)
					{
						lambertProjection.Scale = dParam;
					}
					else if (string.Compare(strParam, PROJ_FIELD_CENTRAL_MERIDIAN, true) == 0)
					{
						// always convert to degrees
						lambertProjection.CentralMeridian = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_LATITUDE_OF_ORIGIN, true) == 0)
					{
						// always convert to degrees
						lambertProjection.LatitudeOfOrigin = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_STANDARD_PARALLEL_1, true) == 0)
					{
						// always convert to degrees
						lambertProjection.Parallel1 = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_STANDARD_PARALLEL_2, true) == 0)
					{
						// always convert to degrees
						lambertProjection.Parallel2 = angularUnit.Convert(dParam, UnitDegrees);
					}
				}
				// Without a second standard parallel the projection is set to tangent, otherwise
				// to secant. Find matches the name exactly, while the loop above ignores case.
				if (parameters.Find(x => x.Name == PROJ_FIELD_STANDARD_PARALLEL_2) == null)
				{
					lambertProjection.LambertProjectionType = alrinorLambertProjectionType.alrinorLambertProjectionType_Tangent;
				}
				else
				{
					lambertProjection.LambertProjectionType = alrinorLambertProjectionType.alrinorLambertProjectionType_Secant;
				}
			}
			else if (IsStereographicProjection(strProjName) || IsDoubleStereographicProjection(strProjName))
			{
				// Plain, double and oblique stereographic share one class. The type set after the
				// loop tells them apart, and Oblique_Stereographic is stored as double.
				alrinorProjection = new StereographicProjectionClass();
				alrinorProjection.Name = FormatProjectionName(strProjName);
				IStereographicProjection stereographicProjection = (IStereographicProjection)alrinorProjection;
				for (int i = 0; i < parameters.Count && parameters[i] != null; i++)
				{
					string strParam = parameters[i].Name;
					double dParam = double.Parse(parameters[i].Value, CultureInfo.InvariantCulture);
					if (string.Compare(strParam, PROJ_FIELD_FALSE_EASTING, true) == 0)
					{
						// always convert to meters
						stereographicProjection.FalseEasting = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_FALSE_NORTHING, true) == 0)
					{
						// always convert to meters
						stereographicProjection.FalseNorthing = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_SCALE_FACTOR, true) == 0)
					{
						stereographicProjection.Scale = dParam;
					}
					else if (string.Compare(strParam, PROJ_FIELD_CENTRAL_MERIDIAN, true) == 0)
					{
						// always convert to degrees
						stereographicProjection.CentralMeridian = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_LATITUDE_OF_ORIGIN, true) == 0)
					{
						// always convert to degrees
						stereographicProjection.LatitudeOfOrigin = angularUnit.Convert(dParam, UnitDegrees);
					}
				}
				if (IsStereographicProjection(strProjName))
				{
					stereographicProjection.StereographicProjectionType = alrinorStereographicProjectionType.alrinorStereographicProjectionType_Stereographic;
				}
				else
				{
					stereographicProjection.StereographicProjectionType = alrinorStereographicProjectionType.alrinorStereographicProjectionType_DoubleStereographic;
				}
			}
			else if (IsRSOProjection(strProjName))
			{
				// RSO uses the centre fields: Longitude_Of_Center is stored as the central
				// meridian and Latitude_Of_Center as the latitude of origin.
				alrinorProjection = new RSOProjectionClass();
				alrinorProjection.Name = FormatProjectionName(strProjName);
				IRSOProjection rsoProjection = (IRSOProjection)alrinorProjection;
				for (int i = 0; i < parameters.Count && parameters[i] != null; i++)
				{
					string strParam = parameters[i].Name;
					double dParam = double.Parse(parameters[i].Value, CultureInfo.InvariantCulture);
					if (string.Compare(strParam, PROJ_FIELD_FALSE_EASTING, true) == 0)
					{
						// always convert to meters
						rsoProjection.FalseEasting = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_FALSE_NORTHING, true) == 0)
					{
						// always convert to meters
						rsoProjection.FalseNorthing = (linearUnit.Code == (int)alrinorLinearUnit.alrinorLinearUnit_Metre) ? dParam : Math.Round(linearUnit.Convert(dParam, UnitMeter), 9);
					}
					else if (string.Compare(strParam, PROJ_FIELD_SCALE_FACTOR, true) == 0)
					{
						rsoProjection.Scale = dParam;
					}
					else if (string.Compare(strParam, PROJ_FIELD_LONGITUDE_OF_CENTER, true) == 0)
					{
						// always convert to degrees
						rsoProjection.CentralMeridian = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_LATITUDE_OF_CENTER, true) == 0)
					{
						// always convert to degrees
						rsoProjection.LatitudeOfOrigin = angularUnit.Convert(dParam, UnitDegrees);
					}
					else if (string.Compare(strParam, PROJ_FIELD_AZIMUTH, true) == 0)
					{
						// always convert to degrees
						rsoProjection.Angle = angularUnit.Convert(dParam, UnitDegrees);

						// set rso online whenever the azimuth appears
						rsoProjection.ObliqueAxis = false;
						// The oblique axis and rectify settings change only when an Azimuth
						// parameter is present; otherwise they keep the object's own values.
						rsoProjection.RectifyType = alrinorRectifyProjectionType.alrinorRectifyProjectionType_Online;
					}
				}
			}
			// Reached for any projection name that no branch above accepted.
			if (alrinorProjection == null)
			{
				throw new Exception("Projection not supported: " + strProjName);
			}

			return alrinorProjection;
		}

		/// <summary>
		/// Builds the VERTCS written after a horizontal system; it mirrors the import step in
		/// ConvertWktToAlrinorSpatialReferenceFromText.
		/// </summary>
		private static WktVerticalCoordinateSystem GetVerticalCoordinateSystem(IScalarReference ZUnit, IDatum Datum)
		{
			WktVerticalCoordinateSystem vertCrs = new WktVerticalCoordinateSystem();
			vertCrs.Name = "Unknown";
			WktUnit wktUnit = new WktUnit();
			wktUnit.Name = FormatWktUnitName(ZUnit.Name);
			wktUnit.ConversionFactor = ZUnit.ConversionFactor;
			vertCrs.Unit = wktUnit;
			vertCrs.Datum = new WktVerticalDatum();
			vertCrs.Datum.Name = "Unknown";
			IGeoid geoid = Datum.Geoid;
			vertCrs.Parameters = new List<WktParameter>();

			// shift is written in the Z unit
			string vertShift = (geoid != null && geoid.Type == alrinorGeoidModelType.alrinorGeoidModelType_SeparationGrid) ? UnitMeter.Convert(geoid.AverageGeoidSeparation, ZUnit).ToString(CultureInfo.InvariantCulture) : "0.0";
			// A shift is written only for a separation grid geoid, converted from metres into the
			// Z unit: 3.048 m with a foot Z unit gives 10. Otherwise 0.0 is written.
			vertCrs.Parameters.Add(new WktParameter() { Name = VCRDSYS_FIELD_VERTICAL_SHIFT, Value = vertShift });
			vertCrs.Parameters.Add(new WktParameter() { Name = VCRDSYS_FIELD_DIRECTION, Value = "1.0" });

			return vertCrs;
		}

		/// <summary>
		/// Writes a projection's parameters in WKT form, converting metres back into the linear
		/// unit and degrees back into the angular unit; unknown projection types throw.
		/// </summary>
		private static List<WktParameter> GetProjectionParameters(IProjection alrinorProjection, IScalarReference linearUnit, IScalarReference angularUnit)
		{
			List<WktParameter> lstParams = new List<WktParameter>();

			// The oblique Mercator type is handled only in this direction; import has no branch
			// for it.
			if (alrinorProjection.TryCast<IObliqueMercatorProjection>())
			{
				IObliqueMercatorProjection obmProjection = (IObliqueMercatorProjection)alrinorProjection;

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_EASTING, Value = UnitMeter.Convert(obmProjection.FalseEasting, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_NORTHING, Value = UnitMeter.Convert(obmProjection.FalseNorthing, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_SCALE_FACTOR, Value = obmProjection.Scale.ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LONGITUDE_OF_CENTER, Value = UnitDegrees.Convert(obmProjection.CentralMeridian, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LATITUDE_OF_CENTER, Value = UnitDegrees.Convert(obmProjection.LatitudeOfOrigin, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_AZIMUTH, Value = UnitDegrees.Convert(obmProjection.Angle, angularUnit).ToString(CultureInfo.InvariantCulture) });
			}
			else if (alrinorProjection.TryCast<ITransverseMercatorProjection>())
			{
				ITransverseMercatorProjection tmProjection = (ITransverseMercatorProjection)alrinorProjection;

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_EASTING, Value = UnitMeter.Convert(tmProjection.FalseEasting, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_NORTHING, Value = UnitMeter.Convert(tmProjection.FalseNorthing, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_CENTRAL_MERIDIAN, Value = UnitDegrees.Convert(tmProjection.CentralMeridian, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_SCALE_FACTOR, Value = tmProjection.Scale.ToString(CultureInfo.InvariantCulture) });

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LATITUDE_OF_ORIGIN, Value = UnitDegrees.Convert(tmProjection.LatitudeOfOrigin, angularUnit).ToString(CultureInfo.InvariantCulture) });
			}
			else if (alrinorProjection.TryCast<IMercatorProjection>() || alrinorProjection.TryCast<IWebMercatorProjection>())
			{
				IMercatorProjection mProjection = (IMercatorProjection)alrinorProjection;

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_EASTING, Value = UnitMeter.Convert(mProjection.FalseEasting, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_NORTHING, Value = UnitMeter.Convert(mProjection.FalseNorthing, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_CENTRAL_MERIDIAN, Value = UnitDegrees.Convert(mProjection.CentralMeridian, angularUnit).ToString(CultureInfo.InvariantCulture) });
				// Web Mercator adds an auxiliary sphere type of 0.0. Both Mercator forms write a
				// first standard parallel of 0.0 and no scale factor.
				if (alrinorProjection.TryCast<IWebMercatorProjection>())
				{
					lstParams.Add(new WktParameter() { Name = PROJ_FIELD_AUXILIARY_SPHERE_TYPE, Value = "0.0" });
				}
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_STANDARD_PARALLEL_1, Value = "0.0" });
			}
			else if (alrinorProjection.TryCast<ICassiniSoldnerProjection>())
			{
				ICassiniSoldnerProjection casProjection = (ICassiniSoldnerProjection)alrinorProjection;

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_EASTING, Value = UnitMeter.Convert(casProjection.FalseEasting, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_NORTHING, Value = UnitMeter.Convert(casProjection.FalseNorthing, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_SCALE_FACTOR, Value = casProjection.Scale.ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_CENTRAL_MERIDIAN, Value = UnitDegrees.Convert(casProjection.CentralMeridian, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LATITUDE_OF_ORIGIN, Value = UnitDegrees.Convert(casProjection.LatitudeOfOrigin, angularUnit).ToString(CultureInfo.InvariantCulture) });
			}
			else if (alrinorProjection.TryCast<ILambertProjection>())
			{
				ILambertProjection lamProjection = (ILambertProjection)alrinorProjection;

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_EASTING, Value = UnitMeter.Convert(lamProjection.FalseEasting, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_NORTHING, Value = UnitMeter.Convert(lamProjection.FalseNorthing, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_SCALE_FACTOR, Value = lamProjection.Scale.ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_CENTRAL_MERIDIAN, Value = UnitDegrees.Convert(lamProjection.CentralMeridian, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LATITUDE_OF_ORIGIN, Value = UnitDegrees.Convert(lamProjection.LatitudeOfOrigin, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_STANDARD_PARALLEL_1, Value = UnitDegrees.Convert(lamProjection.Parallel1, angularUnit).ToString(CultureInfo.InvariantCulture) });
				// A NaN second parallel is left out, which import then reads back as a tangent
				// Lambert.
				if (!double.IsNaN(lamProjection.Parallel2))
				{
					lstParams.Add(new WktParameter() { Name = PROJ_FIELD_STANDARD_PARALLEL_2, Value = UnitDegrees.Convert(lamProjection.Parallel2, angularUnit).ToString(CultureInfo.InvariantCulture) });
				}
			}
			else if (alrinorProjection.TryCast<IStereographicProjection>())
			{
				IStereographicProjection sgProjection = (IStereographicProjection)alrinorProjection;

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_EASTING, Value = UnitMeter.Convert(sgProjection.FalseEasting, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_NORTHING, Value = UnitMeter.Convert(sgProjection.FalseNorthing, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_SCALE_FACTOR, Value = sgProjection.Scale.ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_CENTRAL_MERIDIAN, Value = UnitDegrees.Convert(sgProjection.CentralMeridian, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LATITUDE_OF_ORIGIN, Value = UnitDegrees.Convert(sgProjection.LatitudeOfOrigin, angularUnit).ToString(CultureInfo.InvariantCulture) });
			}
			else if (alrinorProjection.TryCast<IRSOProjection>())
			{
				IRSOProjection rsoProjection = (IRSOProjection)alrinorProjection;

				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_EASTING, Value = UnitMeter.Convert(rsoProjection.FalseEasting, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_FALSE_NORTHING, Value = UnitMeter.Convert(rsoProjection.FalseNorthing, linearUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_SCALE_FACTOR, Value = rsoProjection.Scale.ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LONGITUDE_OF_CENTER, Value = UnitDegrees.Convert(rsoProjection.CentralMeridian, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_LATITUDE_OF_CENTER, Value = UnitDegrees.Convert(rsoProjection.LatitudeOfOrigin, angularUnit).ToString(CultureInfo.InvariantCulture) });
				lstParams.Add(new WktParameter() { Name = PROJ_FIELD_AZIMUTH, Value = UnitDegrees.Convert(rsoProjection.Angle, angularUnit).ToString(CultureInfo.InvariantCulture) });
			}
			else
			{
				throw new Exception("Alrinor projection not supported.");
			}


			return lstParams;
		}

		private static IDatum ConvertToAlrinorDatum(WktDatum wktDatum)
		{
			if (wktDatum == null)
				return null;

			// create predefined datum/ellipsoids list
			if (m_dictDatums == null)
			{
				// The lookup tables are built on first use from the factory's datums and
				// ellipsoids.
				CreatePredefinedDatums();
			}
			if (m_dictEllipsoids == null)
			{
				CreatePredefinedEllipsoids();
			}

			string strEllipsoidName = FormatEllipsoidName(wktDatum.Spheroid.Name);
			// A new ellipsoid is created from the WKT values even when a predefined one has the
			// same name; only the code is copied. An inverse flattening of 298.257223563 gives a
			// flattening of about 0.0033528.
			IEllipsoid ellipsoid = SpatialReferenceFactory.CreateEllipsoid(strEllipsoidName);
			// an inverse flattening of 0 stands for a sphere (flattening 0)
			ellipsoid.Define(strEllipsoidName, wktDatum.Spheroid.SemiMajorAxis, wktDatum.Spheroid.InverseFlattening == 0.0 ? 0.0 : 1.0 / wktDatum.Spheroid.InverseFlattening);

			// update the Epsg code if it's predefind
			if (m_dictEllipsoids.ContainsKey(strEllipsoidName))
			{
				((ISpatialReferenceEdit)ellipsoid).Code = m_dictEllipsoids[strEllipsoidName].Code;
			}

			string datumName = FormatDatumName(wktDatum.Name);
			// The datum is created with an empty geoid and then cleared, so imported datums carry
			// no geoid until the caller assigns one.
			IGeoid geoidModel = new GeoidClass();
			IDatum datum = SpatialReferenceFactory.CreateDatum(datumName, ellipsoid, geoidModel);
			((IVerticalDatum)datum).Geoid = null;

			// update the Epsg code if it's predefind
			if (m_dictDatums.ContainsKey(datumName))
			{
				((ISpatialReferenceEdit)datum).Code = m_dictDatums[datumName].Code;
			}

			return datum;
		}

		private static WktProjectedCoordinateSystem ConvertToWktProjectedCoordSystem(IProjectedCoordinateSystem alrinorPcs)
		{
			WktProjectedCoordinateSystem projCrs = new WktProjectedCoordinateSystem();
			projCrs.Name = FormatWktPCSName(alrinorPcs.Name);
			// The geographic part is written without its own vertical system; any vertical system
			// is attached at the projected level below.
			projCrs.GeographicCoordinateSystem = ConvertToWktGeographicCoordSystem(alrinorPcs.GeographicCoordinateSystem, true);

			WktProjection wktProjection = new WktProjection();
			wktProjection.Name = FormatWktProjectionName(alrinorPcs.Projection);
			projCrs.Projection = wktProjection;

			WktUnit wktUnit = new WktUnit();
			wktUnit.Name = FormatWktUnitName(alrinorPcs.XYUnit.Name);
			wktUnit.ConversionFactor = alrinorPcs.XYUnit.ConversionFactor;
			projCrs.Unit = wktUnit;

			projCrs.Parameters = GetProjectionParameters(alrinorPcs.Projection, alrinorPcs.XYUnit, alrinorPcs.GeographicCoordinateSystem.XYUnit);

			// add vertical coordinate system
			IGeoid vertShift = alrinorPcs.GeographicCoordinateSystem.Datum.Geoid;
			// A VERTCS is added only when heights are not in metres or the geoid is a separation
			// grid.
			if (alrinorPcs.ZUnit.Code != (int)alrinorLinearUnit.alrinorLinearUnit_Metre ||
				(vertShift != null && vertShift.Type == alrinorGeoidModelType.alrinorGeoidModelType_SeparationGrid))
			{
				projCrs.VerticalCoordinateSystem = GetVerticalCoordinateSystem(alrinorPcs.ZUnit, alrinorPcs.GeographicCoordinateSystem.Datum);
			}
			return projCrs;
		}

		private static WktGeographicCoordinateSystem ConvertToWktGeographicCoordSystem(IGeographicCoordinateSystem alrinorGcs, bool bIgnoreVerticalCrdSys)
		{
			WktGeographicCoordinateSystem geogCrs = new WktGeographicCoordinateSystem();
			geogCrs.Name = FormatWktGCSName(alrinorGcs.Name);
			geogCrs.Datum = ConvertToWktDatum(alrinorGcs.Datum);
			WktPrimeMeridian primeMeridian = new WktPrimeMeridian();
			primeMeridian.Name = "";
			primeMeridian.Longitude = alrinorGcs.PrimeMeridian;
			// The prime meridian is named from the integer part of its longitude, truncated toward
			// zero: 2.337 gives 2 and Paris, and -0.7 gives 0 and Greenwich. Values with no
			// matching case keep an empty name.
			switch ((int)primeMeridian.Longitude)
			{
				case 0:
					primeMeridian.Name = "Greenwich";
					break;
				case -9:
					primeMeridian.Name = "Lisbon";
					break;
				case 2:
					primeMeridian.Name = "Paris";
					break;
				case -74:
					primeMeridian.Name = "Bogota";
					break;
				case -3:
					primeMeridian.Name = "Madrid";
					break;
				case -17:
					primeMeridian.Name = "Ferro";
					break;
				case 4:
					primeMeridian.Name = "Brussels";
					break;
				case 12:
					primeMeridian.Name = "Rome";
					break;
				case 7:
					primeMeridian.Name = "Bern";
					break;
				case 10:
					primeMeridian.Name = "Oslo";
					break;
				case 106:
					primeMeridian.Name = "Jakarta";
					break;
				case 18:
					primeMeridian.Name = "Stockholm";
					break;
				case 23:
					primeMeridian.Name = "Athens";
					break;
				default:
					break;
			}

			geogCrs.PrimeMeridian = primeMeridian;

			WktUnit wktUnit = new WktUnit();
			wktUnit.Name = FormatWktUnitName(alrinorGcs.XYUnit.Name);
			wktUnit.ConversionFactor = alrinorGcs.XYUnit.ConversionFactor;
			geogCrs.Unit = wktUnit;

			// add vertical coordinate system
			if (!bIgnoreVerticalCrdSys)
			{
				// Same rule as for projected systems. It is skipped when the caller attaches the
				// vertical system itself.
				IGeoid vertShift = alrinorGcs.Datum.Geoid;
				if (alrinorGcs.ZUnit.Code != (int)alrinorLinearUnit.alrinorLinearUnit_Metre ||
					(vertShift != null && vertShift.Type == alrinorGeoidModelType.alrinorGeoidModelType_SeparationGrid))
				{
					geogCrs.VerticalCoordinateSystem = GetVerticalCoordinateSystem(alrinorGcs.ZUnit, alrinorGcs.Datum);
				}
			}
			return geogCrs;
		}

		private static WktDatum ConvertToWktDatum(IDatum alrinorDatum)
		{
			// Adds the D_ prefix when it is missing and turns spaces into underscores.
			WktDatum wktDatum = new WktDatum() { Name = FormatWktDatumName(alrinorDatum.Name) };
			// Spheroid
			WktSpheroid wktSpheroid = new WktSpheroid();
			IEllipsoid ellipsoid = alrinorDatum.Ellipsoid;
			wktSpheroid.Name = FormatWktEllipsoidName(ellipsoid.Name);
			wktSpheroid.SemiMajorAxis = ellipsoid.SemiMajorAxis;
			// a sphere (flattening 0) is written with an inverse flattening of 0
			wktSpheroid.InverseFlattening = ellipsoid.Flattening == 0.0 ? 0.0 : 1.0 / ellipsoid.Flattening;
			wktDatum.Spheroid = wktSpheroid;
			return wktDatum;
		}

		/// <summary>
		/// The Is...Projection helpers compare names case-insensitively, so import accepts any
		/// casing of the WKT projection names.
		/// </summary>
		private static bool IsMercatorProjection(string strName)
		{
			return String.Compare(strName, PROJ_MERCATOR, true) == 0;
		}

		private static bool IsWebMercatorProjection(string strName)
		{
			return String.Compare(strName, PROJ_WEB_MERCATOR_AUXILIARY_SPHERE, true) == 0;
		}

		private static bool IsObliqueMercatorProjection(string strName)
		{
			return String.Compare(strName, PROJ_OBLIQUE_MERCATOR_AZIMUTH_CENTER, true) == 0;
		}

		private static bool IsTransverseMercatorProjection(string strName)
		{
			// Three spellings count as Transverse Mercator.
			return String.Compare(strName, PROJ_GAUSS_KRUGER, true) == 0 ||
						 String.Compare(strName, PROJ_TRANSVERSE_MERCATOR, true) == 0 ||
						 String.Compare(strName, PROJ_TRANSVERSE_MERCATOR_COMPLEX, true) == 0;
		}

		private static bool IsCassiniSoldnerProjection(string strName)
		{
			return String.Compare(strName, PROJ_CASSINI, true) == 0;
		}

		private static bool IsLambertProjection(string strName)
		{
			return String.Compare(strName, PROJ_LAMBERT_CONFORMAL_CONIC, true) == 0;
		}

		private static bool IsStereographicProjection(string strName)
		{
			return String.Compare(strName, PROJ_STEREOGRAPHIC, true) == 0;
		}

		private static bool IsDoubleStereographicProjection(string strName)
		{
			return String.Compare(strName, PROJ_DOUBLE_STEREOGRAPHIC, true) == 0 ||
				   String.Compare(strName, PROJ_OBLIQUE_STEREOGRAPHIC, true) == 0;
		}

		private static bool IsRSOProjection(string strName)
		{
			return String.Compare(strName, PROJ_RSO, true) == 0;
		}

		private static string FormatGCSName(string strName)
		{
			StringBuilder sb = null;
			// The prefix check is case-sensitive, so only an upper-case GCS_ prefix is removed.
			if (strName.StartsWith("GCS_"))
			{
				sb = new StringBuilder(strName.Substring(4));
			}
			else
			{
				sb = new StringBuilder(strName);
			}
			sb.Replace("_", " ");
			return sb.ToString();
		}

		/// <summary>
		/// The import formatters turn WKT underscores into spaces; the FormatWkt... helpers below
		/// reverse this.
		/// </summary>
		private static string FormatPCSName(string strName)
		{
			return strName.Replace("_", " ");
		}

		private static string FormatEllipsoidName(string strEllipsoidName)
		{
			return strEllipsoidName.Replace("_", " ");
		}

		private static string FormatProjectionName(string strName)
		{
			return strName.Replace("_", " ");
		}

		private static string FormatDatumName(string strDatumName)
		{
			StringBuilder sb = null;
			// D_WGS_1984 becomes WGS 1984.
			if (strDatumName.StartsWith("D_"))
			{
				sb = new StringBuilder(strDatumName.Substring(2));
			}
			else
			{
				sb = new StringBuilder(strDatumName);
			}
			sb.Replace("_", " ");
			return sb.ToString();
		}

		// WKT Formatting
		private static string FormatWktGCSName(string strName)
		{
			// WGS 1984 becomes GCS_WGS_1984. The prefix is tested before spaces are replaced.
			if (!strName.StartsWith("GCS_"))
			{
				strName = "GCS_" + strName;
			}
			strName = strName.Replace(" ", "_");
			return strName;
		}

		private static string FormatWktPCSName(string strName)
		{
			return strName.Replace(" ", "_");
		}

		private static string FormatWktEllipsoidName(string strName)
		{
			return strName.Replace(" ", "_");
		}

		private static string FormatWktProjectionName(IProjection prj)
		{
			string strName = prj.Name;
			// The stored name is kept when it is already a WKT name for the projection's type;
			// otherwise the type's standard name is written. Gauss Kruger is kept as Gauss_Kruger,
			// while a transverse Mercator called TM is written as Transverse_Mercator.
			strName = string.IsNullOrEmpty(strName) ? "" : strName.Replace(" ", "_");

			if (prj.TryCast<IObliqueMercatorProjection>())
			{
				if (!IsObliqueMercatorProjection(strName))
				{
					strName = PROJ_OBLIQUE_MERCATOR_AZIMUTH_CENTER;
				}
			}
			else if (prj.TryCast<ITransverseMercatorProjection>())
			{
				if (!IsTransverseMercatorProjection(strName))
				{
					strName = PROJ_TRANSVERSE_MERCATOR;
				}
			}
			else if (prj.TryCast<IWebMercatorProjection>())
			{
				// Web Mercator is tested before plain Mercator.
				if (!IsWebMercatorProjection(strName))
				{
					strName = PROJ_WEB_MERCATOR_AUXILIARY_SPHERE;
				}
			}
			else if (prj.TryCast<IMercatorProjection>())
			{
				if (!IsMercatorProjection(strName))
				{
					strName = PROJ_MERCATOR;
				}
			}
			else if (prj.TryCast<ICassiniSoldnerProjection>())
			{
				if (!IsCassiniSoldnerProjection(strName))
				{
					strName = PROJ_CASSINI;
				}
			}
			else if (prj.TryCast<ILambertProjection>())
			{
				if (!IsLambertProjection(strName))
				{
					strName = PROJ_LAMBERT_CONFORMAL_CONIC;
				}
			}
			else if (prj.TryCast<IRSOProjection>())
			{
				if (!IsRSOProjection(strName))
				{
					strName = PROJ_RSO;
				}
			}
			else if (prj.TryCast<IStereographicProjection>())
			{
				IStereographicProjection sgProjection = (IStereographicProjection)prj;
				// Stereographic names follow the stored type; a type that matches neither case
				// keeps the formatted name.
				if (sgProjection.StereographicProjectionType == alrinorStereographicProjectionType.alrinorStereographicProjectionType_Stereographic &&
							!IsStereographicProjection(strName))
				{
					strName = PROJ_STEREOGRAPHIC;
				}
				else if (sgProjection.StereographicProjectionType == alrinorStereographicProjectionType.alrinorStereographicProjectionType_DoubleStereographic &&
					!IsDoubleStereographicProjection(strName))
				{
					strName = PROJ_DOUBLE_STEREOGRAPHIC;
				}
			}
			// A projection of no listed type keeps its formatted name, which may be empty.
			return strName;
		}

		private static string FormatWktDatumName(string strName)
		{
			if (!strName.StartsWith("D_"))
			{
				strName = "D_" + strName;
			}
			strName = strName.Replace(" ", "_");
			return strName;
		}

		private static string FormatWktUnitName(string strName)
		{
			string strUnit = strName;
			// Internal unit names are matched exactly against the cached unit objects. Grads is
			// written as Grad, and any other name passes through unchanged.
			if (strName == UnitMeter.Name)
			{
				strUnit = WKT_UNIT_METER;
			}
			else if (strName == UnitFeet.Name)
			{
				strUnit = WKT_UNIT_INT_FEET;
			}
			else if (strName == UnitSurveyFeet.Name)
			{
				strUnit = WKT_UNIT_US_SURVEY_FEET;
			}
			else if (strName == UnitDegrees.Name)
			{
				strUnit = WKT_UNIT_DEGREE;
			}
			else if (strName == WKT_UNITS_GRAD || strName == "Grads")
			{
				strUnit = WKT_UNITS_GRAD;
			}
			return strUnit;
		}

		private static void CreatePredefinedDatums()
		{
			IEnumDatum enumDatum = SpatialReferenceFactory.GetDatums();
			enumDatum.Reset();
			IDatum datum = null;
			string datumName = "";
			m_dictDatums = new Dictionary<string, IDatum>();
			// Keeps the first datum seen for each non-empty name and skips later duplicates.
			while ((datum = enumDatum.Next()) != null)
			{
				datumName = datum.Name;
				if (!string.IsNullOrEmpty(datumName) && !m_dictDatums.ContainsKey(datumName))
				{
					m_dictDatums.Add(datumName, datum);
				}
			}
		}

		private static void CreatePredefinedEllipsoids()
		{
			IEnumEllipsoid enumEllipsoid = SpatialReferenceFactory.GetEllipsoids();
			enumEllipsoid.Reset();
			IEllipsoid ellipsoid = null;
			string ellipsoidName = "";
			m_dictEllipsoids = new Dictionary<string, IEllipsoid>();
			// Same first-wins rule for ellipsoids.
			while ((ellipsoid = enumEllipsoid.Next()) != null)
			{
				ellipsoidName = ellipsoid.Name;
				if (!string.IsNullOrEmpty(ellipsoidName) && !m_dictEllipsoids.ContainsKey(ellipsoidName))
				{
					m_dictEllipsoids.Add(ellipsoidName, ellipsoid);
				}
			}
		}
		#endregion

		/// <summary>
		/// Geoids cached by spatial reference code: either the code of a system with its own model
		/// file, or 4326 for the worldwide fallback.
		/// </summary>
		static readonly Dictionary<int, IGeoid> m_dicPredefinedGeoids = new Dictionary<int, IGeoid>();
		/// <summary>
		/// One logger for the class, named after its declaring type.
		/// </summary>
		static readonly ILog log =
			LogManager.GetLogger(
				MethodBase.GetCurrentMethod().DeclaringType);
	}
}
