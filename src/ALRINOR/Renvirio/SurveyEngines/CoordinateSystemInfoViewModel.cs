/*
 * Builds a read-only, multi-line text description of a spatial reference for a dialog that has OK
 * and Cancel actions. Assigning SpatialReference stores the reference and rebuilds the cached Info
 * text at once. GetSpatialReferenceDetails does that work: it picks a heading by coordinate system
 * kind, adds parameters for recognised projected types, then writes the datum, ellipsoid, optional
 * geoid and units as an indented outline. The Apply and Cancel commands are created on first read;
 * each raises OnClosed with its result and then calls Close(this). Exceptions are logged and
 * swallowed instead of propagating.
 */
using System;

using System.Windows.Input;

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Coordinate system information ViewModel
    /// </summary>
    public class CoordinateSystemInfoViewModel : BaseViewModel, IDialogViewModel, IDialogEvents
    {
        /// <summary>
        /// Fixed-point format with six decimals for projection parameters, so 9.0 prints as
        /// "9.000000". ToString(string) uses the current culture, so the decimal separator follows
        /// the user's locale.
        /// </summary>
        const string c_strNumFormat = "F6";
        /// <summary>
        /// view model message body
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Coordinate system information
        /// </summary>
        private string m_strInfo;
        /// <summary>
        /// view model message header
        /// </summary>
        private string m_strTitle;
        /// <summary>
        /// OK button command
        /// </summary>
        MvxCommand m_cmdOkBtnClicked;
        /// <summary>
        /// Cancel button command
        /// </summary>
        MvxCommand m_cmdCancelBtnClicked;
        /// <summary>
        /// current spatial reference
        /// </summary>
        ISpatialReference m_spatialRef;

        /// <summary>
        /// One logger shared by all instances; every catch block in the class writes to it.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CoordinateSystemInfoViewModel));

        /// <summary>
        /// Initialize an instance of <see cref="CoordinateSystemInfoViewModel"/> class.
        /// </summary>
        public CoordinateSystemInfoViewModel(ISpatialReference spatialReference)
        {
            // If anything escapes the setter, it is logged here and the instance is still created,
            // with Info left as whatever text was built.
            try
            {
                // Assigns through the property rather than the field, so the Info text is built
                // during construction and is ready before the view binds to it.
                SpatialReference = spatialReference;

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        
        /// <summary>
        /// Get or set spatial reference
        /// </summary>
        public ISpatialReference SpatialReference
        {
            get { return m_spatialRef; }
            set
            {
                // The field must be stored before the rebuild, because GetSpatialReferenceDetails
                // reads m_spatialRef rather than taking a parameter. With a null value the first
                // member access fails inside that method's try block, so Info becomes an empty
                // string.
                m_spatialRef = value;
                // The text is computed only here. Later changes made directly to the same spatial
                // reference object are not reflected until the property is assigned again.
                m_strInfo = GetSpatialReferenceDetails();
            }
        }

        /// <summary>
        /// Gets coordinate system info
        /// </summary>
        public string Info
        {
            // Returns the cached text without recomputing it; it is null only if no assignment has
            // completed.
            get { return m_strInfo; }
        }

       /// <summary>
       /// The OK button label comes from the localized string resources rather than from Title or
       /// Message.
       /// </summary>
       public string OKButtonText { get { return Strings.Ok; } }

        /// <summary>
        /// Get spatial reference details.
        /// </summary>
        /// <returns>Spatial reference detail string</returns>
        private string GetSpatialReferenceDetails()
        {
            // Text is appended step by step. If a step throws, the catch only logs, so the caller
            // gets the partial text built up to that point rather than an empty or null string.
            string strInfo = "";
            try
            {
                string strNameType = "";
                string strProjectionDetail = "";
                // The projected check runs first, so a reference that also satisfies the
                // geographic check is described as projected.
                if (m_spatialRef.TryCast<IProjectedCoordinateSystem>())
                {
                    strNameType = Strings.InfoPrjCrdSystem;
                    IProjectedCoordinateSystem projCrdSys = (IProjectedCoordinateSystem)m_spatialRef;
                    // A new factory is created on each rebuild. It is used only to obtain a metre
                    // unit, which converts false easting and northing with the system's XY unit.
                    // Angles and scale factors are printed as stored.
                    IScalarReferenceFactory scalarRefFactory = new ScalarReferenceFactoryClass();
                    IScalarReference xyUnit = projCrdSys.XYUnit;
                    IScalarReference metreUnit = scalarRefFactory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorScalarReferenceMetre);
                    // Projection types with no case here leave strProjectionDetail empty, so only
                    // the heading line, datum and units appear for them.
                    switch (projCrdSys.Projection.Type)
                    {
                        case alrinorProjectionType.alrinorProjectionUTM:
                            IUTMProjection utm = (IUTMProjection)projCrdSys.Projection;
                            // Each detail line begins with CRLF plus indentation: two spaces for
                            // the projection heading and four for its parameters. This nests them
                            // under the coordinate system line, for example "  Projection: "UTM""
                            // followed by "    Zone number: 32".
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, Strings.InfoProjectionTypeUTM);

                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoZoneNumber, utm.ZoneNumber);
                            // Only the exact North value shows the north label; any other
                            // hemisphere value is shown as south.
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoHemisphere, utm.Hemisphere == alrinorHemisphere.alrinorHemisphereNorth ? Strings.InfoHemisphereNorth : Strings.InfoHemisphereSouth);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoCentralMeridian, utm.CentralMeridian.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoScale, utm.Scale.ToString(c_strNumFormat));
                            break;
                        // Mercator and Web Mercator share one branch, cast to the same Mercator
                        // interface and show the same type label, so the two cannot be told apart
                        // in the text.
                        case alrinorProjectionType.alrinorProjectionMercator:
                        case alrinorProjectionType.alrinorProjectionWebMercator:
                            IMercatorProjection mercator = (IMercatorProjection)projCrdSys.Projection;
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, Strings.InfoProjectionTypeMercator);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseEasting, metreUnit.Convert(mercator.FalseEasting, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseNorthing, metreUnit.Convert(mercator.FalseNorthing, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoCentralMeridian, mercator.CentralMeridian.ToString(c_strNumFormat));
                            break;
                        case alrinorProjectionType.alrinorProjectionObliqueMercator:
                            IObliqueMercatorProjection obliqueMercator = (IObliqueMercatorProjection)projCrdSys.Projection;
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, Strings.InfoProjectionTypeObliqueMercator);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseEasting, metreUnit.Convert(obliqueMercator.FalseEasting, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseNorthing, metreUnit.Convert(obliqueMercator.FalseNorthing, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoCentralMeridian, obliqueMercator.CentralMeridian.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoLatitudeOfOrigin, obliqueMercator.LatitudeOfOrigin.ToString(c_strNumFormat));
                            // ObliqueAxis chooses both the angle-type text and the label of the
                            // next line. True gives Skew, then Angle; false gives Azimuth for
                            // both.
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoAngleType, (obliqueMercator.ObliqueAxis ? Strings.InfoSkew : Strings.InfoAzimuth));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", (obliqueMercator.ObliqueAxis ? Strings.InfoAngle : Strings.InfoAzimuth), obliqueMercator.Angle.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoScale, obliqueMercator.Scale.ToString(c_strNumFormat));
                            break;
                        case alrinorProjectionType.alrinorProjectionTransverseMercator:
                            ITransverseMercatorProjection transverseMercator = (ITransverseMercatorProjection)projCrdSys.Projection;
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, Strings.InfoProjectionTypeTM);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseEasting, metreUnit.Convert(transverseMercator.FalseEasting, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseNorthing, metreUnit.Convert(transverseMercator.FalseNorthing, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoCentralMeridian, transverseMercator.CentralMeridian.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoLatitudeOfOrigin, transverseMercator.LatitudeOfOrigin.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoScale, transverseMercator.Scale.ToString(c_strNumFormat));
                            break;
                        case alrinorProjectionType.alrinorProjectionCassiniSoldner:
                            ICassiniSoldnerProjection cassiniSoldner = (ICassiniSoldnerProjection)projCrdSys.Projection;
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, Strings.InfoProjectionTypeCassiniSoldner);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseEasting, metreUnit.Convert(cassiniSoldner.FalseEasting, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseNorthing, metreUnit.Convert(cassiniSoldner.FalseNorthing, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoCentralMeridian, cassiniSoldner.CentralMeridian.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoLatitudeOfOrigin, cassiniSoldner.LatitudeOfOrigin.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoScale, cassiniSoldner.Scale.ToString(c_strNumFormat));
                            break;
                        case alrinorProjectionType.alrinorProjectionStereographic:
                            IStereographicProjection stereographic = (IStereographicProjection)projCrdSys.Projection;
                            // Only the plain stereographic value gets that label; every other
                            // stereographic variant is labelled double stereographic.
                            string strStereographicProjectinType = stereographic.StereographicProjectionType == alrinorStereographicProjectionType.alrinorProjectionStereographic ? Strings.InfoProjectionTypeStereographic : Strings.InfoProjectionTypeDoubleStereographic;
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, strStereographicProjectinType);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseEasting, metreUnit.Convert(stereographic.FalseEasting, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseNorthing, metreUnit.Convert(stereographic.FalseNorthing, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoCentralMeridian, stereographic.CentralMeridian.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoLatitudeOfOrigin, stereographic.LatitudeOfOrigin.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoScale, stereographic.Scale.ToString(c_strNumFormat));
                            break;
                        case alrinorProjectionType.alrinorProjectionRSO:
                            IRSOProjection rso = (IRSOProjection)projCrdSys.Projection;
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, Strings.InfoProjectionTypeRSO);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseEasting, metreUnit.Convert(rso.FalseEasting, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoFalseNorthing, metreUnit.Convert(rso.FalseNorthing, xyUnit).ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoCentralMeridian, rso.CentralMeridian.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoLatitudeOfOrigin, rso.LatitudeOfOrigin.ToString(c_strNumFormat));
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoAngleType, rso.ObliqueAxis ? Strings.InfoSkew : Strings.InfoAzimuth);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", rso.ObliqueAxis ? Strings.InfoAngle : Strings.InfoAzimuth, rso.Angle.ToString(c_strNumFormat));
                            // The rectify type is shown as Skew only for the skew rectify value;
                            // any other value is shown as Azimuth.
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoRectifyType, rso.RectifyType == alrinorRectifyProjectionType.alrinorRectifyProjectionSkew ? Strings.InfoSkew : Strings.InfoAzimuth);
                            strProjectionDetail += string.Format("\r\n    {0}: {1}", Strings.InfoScale, rso.Scale.ToString(c_strNumFormat));
                            break;
                        case alrinorProjectionType.alrinorProjectionPredefined:
                            IPredefinedProjection predefinedProjection = (IPredefinedProjection)projCrdSys.Projection;
                            strProjectionDetail = string.Format("\r\n  {0}: \"{1}\"", Strings.InfoProjection, Strings.InfoProjectionTypePredefined);
                            string strPredefinedPrjType = "";
                            // Maps the predefined projection kind to fixed display text that is
                            // not localized. Values not listed fall through to the localized
                            // "unknown" text.
                            switch (predefinedProjection.PredefinedProjectionType)
                            {
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionSwiss:
                                    strPredefinedPrjType = "Swiss";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionNewZealand:
                                    strPredefinedPrjType = "New Zealand";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionMalayan:
                                    strPredefinedPrjType = "Malayan";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionHungarian:
                                    strPredefinedPrjType = "Hungarian";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionBerlin:
                                    strPredefinedPrjType = "Berlin";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionDutchRD:
                                    strPredefinedPrjType = "Dutch";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionFinnishKKJ:
                                    strPredefinedPrjType = "Finnish KKJ";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionSwiss95:
                                    strPredefinedPrjType = "Swiss95";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionDenmarkBornhomlS25:
                                    strPredefinedPrjType = "DK Bornholm";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionDenmarkJylllandS25:
                                    strPredefinedPrjType = "DK Jylland";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionDenmarkSjelland:
                                    strPredefinedPrjType = "DK Sjelland";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionSlovakKrovak:
                                    strPredefinedPrjType = "Slovak Krovak";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionRomaniaStereo70:
                                    strPredefinedPrjType = "Romania Stereo 70";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionDenmarkBornholmS34:
                                    strPredefinedPrjType = "DK Bornolm S34";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionDenmarkJyllandS34:
                                    strPredefinedPrjType = "DK Jylland S34";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionDenmarkSjellandS34:
                                    strPredefinedPrjType = "DK Sjelland S34";
                                    break;
                                case alrinorPredefinedProjectionType.alrinorPredefinedProjectionCzechJTSK:
                                    strPredefinedPrjType = "Czech JTSK";
                                    break;
                                default:
                                    strPredefinedPrjType = Strings.InfoUnknown;
                                    break;
                            }
                            // Unlike the other branches, this line also ends with CRLF. Combined
                            // with the leading CRLF of the datum line, it leaves an empty line
                            // before the datum section.
                            strProjectionDetail += string.Format("\r\n    {0}: \"{1}\"\r\n", Strings.InfoPredefinedPrjType, strPredefinedPrjType);
                            break;
                    }
                }
                else if (m_spatialRef.TryCast<IGeographicCoordinateSystem>())
                {
                    // Geographic systems get only the heading. No projection detail is built, so
                    // the datum section follows the name directly.
                    strNameType = Strings.InfoGeoCrdSystem;
                }
                else
                {
                    // Anything neither projected nor geographic still gets the datum, geoid and
                    // units sections below.
                    strNameType = Strings.InfoUnkCrdSystem;
                }

                // The heading line has the form label, colon, quoted name. An empty or null name
                // leaves just "label: " with no quotes.
                strInfo += string.Format("{0}: {1}", strNameType, (string.IsNullOrEmpty(m_spatialRef.Name) ? "" : string.Format("\"{0}\"", m_spatialRef.Name)));
                // The projection block is appended only when a recognised projected case filled
                // it.
                if (!string.IsNullOrEmpty(strProjectionDetail))
                {
                    strInfo += strProjectionDetail;
                }
                IEllipsoid ellipsoid = m_spatialRef.Datum.Ellipsoid;
                // The datum line is indented two spaces, the ellipsoid four and its parameters
                // six. Inverse flattening is derived as 1 / Flattening: a flattening of
                // 1/298.257223563 prints as about 298.257223563000 with twelve decimals. A
                // flattening of 0 divides as a double to positive infinity and prints the
                // culture's infinity symbol instead of throwing.
                strInfo += string.Format("\r\n  {0}: {1}\r\n    {2}: {3}\r\n      {4}: {5}\r\n      {6}: {7}", Strings.InfoDatum, (string.IsNullOrEmpty(m_spatialRef.Datum.Name) ? "" : string.Format("\"{0}\"", m_spatialRef.Datum.Name)),
                    Strings.InfoEllipsoid, (string.IsNullOrEmpty(ellipsoid.Name) ? "" : string.Format("\"{0}\"", ellipsoid.Name)),
                    Strings.InfoSemiMajorAxis, ellipsoid.SemiMajorAxis.ToString("F12"),
                    Strings.InfoInverseFlattening, (1 / ellipsoid.Flattening).ToString("F12"));
                // The geoid is optional; when it is null the whole geoid block is skipped and the
                // units follow the ellipsoid lines.
                IGeoid geoid = m_spatialRef.Datum.Geoid;
                if (geoid != null)
                {
                    strInfo += string.Format("\r\n    {0}: {1}", Strings.InfoGeoid, (string.IsNullOrEmpty(geoid.Name) ? "" : string.Format("\"{0}\"", geoid.Name)));
                    // An average-separation geoid prints its single value with three decimals. Any
                    // other geoid type shows only the file name of its model dataset path, so
                    // "models\geoid.gtx" appears as "geoid.gtx".
                    if (geoid.Type == alrinorGeoidModelType.alrinorAverageGeoidSeparation)
                    {
                        strInfo += string.Format("\r\n      {0}: {1}", Strings.InfoAverageGeoidSeparation, geoid.AverageGeoidSeparation.ToString("F3"));
                    }
                    else
                    {
                        strInfo += string.Format("\r\n      {0}: {1}", Strings.InfoModel, System.IO.Path.GetFileName(geoid.GeoidModel.Dataset));
                    }
                }

                // Units are read from the spatial reference itself, separate from the projected XY
                // unit read earlier for conversion.
                IScalarReference zUnitRef = m_spatialRef.ZUnit;
                IScalarReference xyUnitRef = m_spatialRef.XYUnit;
                // The "XY" label is a literal and not localized. Each unit line shows its name
                // and, in parentheses, its conversion factor with twelve decimals, for example
                // "XY: Metre (1.000000000000)".
                strInfo += string.Format("\r\n  {0}\r\n    {1}: {2} ({3})\r\n    {4}: {5} ({6})", Strings.InfoUnits, "XY", xyUnitRef.Name, xyUnitRef.ConversionFactor.ToString("F12"), Strings.InfoHeight, zUnitRef.Name, zUnitRef.ConversionFactor.ToString("F12"));
            }
            catch (Exception ex)
            {
                // Logged without rethrowing, so the setter and constructor continue and Info keeps
                // the partial text.
                log.Error(ex);
            }
            return strInfo;
        }

        /// <summary>
        /// Handle OK button click event.
        /// </summary>
        private void OnOkButtonClicked()
        {
            // Exceptions thrown by OnClosed handlers are logged here, so the Close call below
            // still runs and the dialog always closes.
            try
            {
                // The null check is needed because an event with no subscribers is a null
                // delegate, and invoking it would throw.
                if (OnClosed != null)
                    OnClosed(DialogViewResult.OK);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // Close runs after subscribers are notified, so handlers see the OK result while the
            // dialog is still open.
            Close(this);
        }

        /// <summary>
        /// Handle cancel button click event.
        /// </summary>
        private void OnCancelButtonClicked()
        {
            // Same as the OK path except that subscribers receive the Cancel result; the dialog is
            // closed either way.
            try
            {
                if (OnClosed != null)
                    OnClosed(DialogViewResult.Cancel);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // As with OK, closing happens after notification and whether or not a handler failed.
            Close(this);
        }
        #region IDialogViewModel Members
        /// <summary>
        /// Get or set title of view model.
        /// </summary>
        public string Title
        {
            // Plain storage for the dialog heading; it plays no part in building the Info text.
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        /// <summary>
        /// Get or set message associated with view model.
        /// </summary>
        public string Message
        {
            // Plain storage for a dialog message; it is independent of Info, which holds the
            // coordinate system description.
            get { return m_strMsg; }
            set { m_strMsg = value; }
        }

        /// <summary>
        /// Get OK command.
        /// </summary>
        public ICommand Apply
        {
            get
            {
                // Created on first read and then reused, so every binding that reads Apply gets
                // the same command instance.
                m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnOkButtonClicked);
                return m_cmdOkBtnClicked;
            }
        }

        /// <summary>
        /// Get Cancel command.
        /// </summary>
        public ICommand Cancel
        {
            get
            {
                // Created lazily on first read, like Apply; the same instance is returned on every
                // later read.
                m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked);
                return m_cmdCancelBtnClicked;
            }
        }
        #endregion
        #region IDialogEvents
        /// <summary>
        /// An event that clients can use to be notified whenever a dialog is closed
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnClosed;
        #endregion
    }
}
