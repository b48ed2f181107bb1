/*
 * A position of the device: latitude and longitude in radians (WGS 84), ellipsoidal height, time,
 * solution type, DOP values, standard deviations, and the fix information (satellites, reference
 * station, age of the corrections). Built from a BESTPOS log or from a GGA sentence; ToGGAMessage
 * gives the GGA the NTRIP caster is sent. Project hands the WGS 84 point to the spatial reference.
 */
using System;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS.NMEA;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Holds one position fix. Latitude and longitude are in radians (see Project), Height is
    /// ellipsoidal, and NaN marks every unknown numeric value.
    /// </summary>
    public class GNSSPosition : IGNSSPosition, IGNSSPositionDOP, IGNSSPositionQuality, IGNSSPositionInfo, ICloneable
    {
        public GNSSPosition()
        {
            // NaN for every unknown value, so a position that was never filled in reports unknown
            // accuracy, and StdDevPos2D/3D come out as NaN. Time stays default(DateTime).
            Latitude = Longitude = Height = double.NaN;
            Undulation = double.NaN;
            HDOP = PDOP = VDOP = GDOP = TDOP = double.NaN;
            StdDevLatitude = StdDevLongitude = StdDevHeight = double.NaN;
            AgeOfDifferentialCorrections = double.NaN;
            ReferenceStationId = "";
            Type = GNSSSolutionType.NoPosition;
        }

        /// <summary>From a GGA: the height becomes ellipsoidal (GGA height + undulation).</summary>
        internal GNSSPosition(GGAMessage gga) : this()
        {
            // Arguments go in SetCoordinates' order, longitude before latitude. A GGA height of 50
            // with an undulation of 45 gives an ellipsoidal height of 95. With an unknown
            // undulation, the GGA height is kept as it is.
            SetCoordinates(ToSolutionType(gga.PositionSolution), gga.Longitude, gga.Latitude,
                double.IsNaN(gga.GeoidUndulation) ? gga.Height : gga.Height + gga.GeoidUndulation, gga.GeoidUndulation);
            Time = gga.PositionTime;
            HDOP = gga.HDOP;
            // Clamped to 0..255 so the byte cast cannot wrap; for example, 300 becomes 255 rather
            // than 44.
            NumberOfUsedSatellites = (byte)Math.Max(0, Math.Min(255, gga.NumUsedSatellites));
            ReferenceStationId = gga.ReferenceStationId;
            // A negative age in the GGA means no corrections and becomes NaN; ToGGAMessage turns
            // NaN back into -1.
            AgeOfDifferentialCorrections = gga.AgeOfDifferentialData < 0 ? double.NaN : gga.AgeOfDifferentialData;
        }

        public double Longitude { get; set; }
        public double Latitude { get; set; }
        /// <summary>Ellipsoidal height (metres).</summary>
        public double Height { get; set; }
        /// <summary>Geoid undulation at the position (metres), NaN when unknown.</summary>
        public double Undulation { get; set; }
        public DateTime Time { get; set; }
        public GNSSSolutionType Type { get; set; }

        public double HDOP { get; set; }
        public double PDOP { get; set; }
        public double VDOP { get; set; }
        public double GDOP { get; set; }
        public double TDOP { get; set; }

        public double StdDevLongitude { get; set; }
        public double StdDevLatitude { get; set; }
        public double StdDevHeight { get; set; }
        public double StdDevPos2D
        {
            // Horizontal error as the root sum of squares; 0.03 and 0.04 give 0.05. A NaN in
            // either component makes the result NaN.
            get { return Math.Sqrt(StdDevLatitude * StdDevLatitude + StdDevLongitude * StdDevLongitude); }
        }
        public double StdDevPos3D
        {
            get { return Math.Sqrt(StdDevLatitude * StdDevLatitude + StdDevLongitude * StdDevLongitude + StdDevHeight * StdDevHeight); }
        }

        public string ReferenceStationId { get; set; }
        public double AgeOfDifferentialCorrections { get; set; }
        public byte NumberOfUsedSatellites { get; set; }
        public byte NumberOfTrackedSatellites { get; set; }

        public void SetCoordinates(GNSSSolutionType eType, double dLongitude, double dLatitude, double dHeight, double dUndulation)
        {
            Type = eType;
            Longitude = dLongitude;
            Latitude = dLatitude;
            Height = dHeight;
            Undulation = dUndulation;
        }

        public void SetStandardDeviations(double dStdDevLongitude, double dStdDevLatitude, double dStdDevHeight)
        {
            StdDevLongitude = dStdDevLongitude;
            StdDevLatitude = dStdDevLatitude;
            StdDevHeight = dStdDevHeight;
        }

        public void SetDOPValues(double dHDOP, double dVDOP, double dTDOP, double dPDOP, double dGDOP)
        {
            HDOP = dHDOP;
            VDOP = dVDOP;
            TDOP = dTDOP;
            PDOP = dPDOP;
            GDOP = dGDOP;
        }

        public object Clone()
        {
            // A shallow copy that is still fully independent, because every property is a value
            // type or an immutable string.
            return MemberwiseClone();
        }

        /// <summary>Projects the WGS 84 position (radians, ellipsoidal height) into SpatialRef; the result goes into Pt, which then belongs to SpatialRef.</summary>
        public void Project(alrinorPointType Type, ISpatialReference SpatialRef, IDatumTransformation Trf, IPoint Pt)
        {
            // The WGS 84 geographic system is rebuilt on every call.
            ISpatialReferenceFactory factory = new SpatialReferenceFactoryClass();
            ISpatialReference wgs84 = factory.CreateGeographicCoordinateSystem("WGS 1984", factory.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));
            // The stored radians are converted to degrees; a latitude of π/4 becomes 45.
            double[] arrIn = new double[] { Longitude * 180 / Math.PI, Latitude * 180 / Math.PI, Height };   // in the system's unit, degrees
            double[] arrOut = new double[3];
            wgs84.Project(alrinorPointType.alrinorPointTypeGeographicEllipsoidal, Type, SpatialRef, Trf, arrIn, arrOut);
            // Pt's spatial reference is set before its coordinates, so the projected values are
            // read in SpatialRef.
            Pt.SpatialReference = SpatialRef;
            Pt.SetCoordinates(Type, arrOut[0], arrOut[1], arrOut[2]);
        }

        /// <summary>The GGA sentence of a position (height above the geoid when the undulation is known).</summary>
        internal static GGAMessage ToGGAMessage(IGNSSPosition pos)
        {
            GGAMessage gga = new GGAMessage();
            gga.Latitude = pos.Latitude;
            gga.Longitude = pos.Longitude;
            GNSSPosition p = pos as GNSSPosition;
            // Only a GNSSPosition carries an undulation. For any other IGNSSPosition, the height
            // is sent as it is and the undulation is NaN.
            double dUndulation = p == null ? double.NaN : p.Undulation;
            // The inverse of the GGA constructor: an ellipsoidal height of 95 with an undulation
            // of 45 gives a GGA height of 50.
            gga.Height = double.IsNaN(dUndulation) ? pos.Height : pos.Height - dUndulation;
            gga.GeoidUndulation = dUndulation;
            // A position without a time, default(DateTime), is stamped with the current UTC time.
            gga.PositionTime = pos.Time == default(DateTime) ? DateTime.UtcNow : pos.Time;
            gga.PositionSolution = ToNMEASolutionType(pos.Type);
            IGNSSPositionDOP dop = pos as IGNSSPositionDOP;
            if (dop != null)
                gga.HDOP = dop.HDOP;
            IGNSSPositionInfo info = pos as IGNSSPositionInfo;
            if (info != null)
            {
                gga.NumUsedSatellites = info.NumberOfUsedSatellites;
                gga.ReferenceStationId = info.ReferenceStationId ?? "";
                // NaN becomes -1, the value the GGA constructor reads back as NaN. Other ages are
                // truncated toward zero by the int cast, so 2.9 becomes 2.
                gga.AgeOfDifferentialData = double.IsNaN(info.AgeOfDifferentialCorrections) ? -1 : (int)info.AgeOfDifferentialCorrections;
            }
            return gga;
        }

        /// <summary>
        /// Five NMEA fix kinds all become Autonomous, so a round trip through ToNMEASolutionType
        /// can change the NMEA value; ManualInput, for example, comes back as Autonomous.
        /// </summary>
        static GNSSSolutionType ToSolutionType(NMEAPosSolutionType e)
        {
            switch (e)
            {
                case NMEAPosSolutionType.Autonomous:
                case NMEAPosSolutionType.PrecisePositionFix:
                case NMEAPosSolutionType.Estimated_DR:
                case NMEAPosSolutionType.ManualInput:
                case NMEAPosSolutionType.SimulatorMode:
                    return GNSSSolutionType.Autonomous;
                case NMEAPosSolutionType.Differential:
                case NMEAPosSolutionType.WAASSolution:
                    return GNSSSolutionType.DGPS;
                case NMEAPosSolutionType.RTKFixed:
                    return GNSSSolutionType.FixedRTK;
                case NMEAPosSolutionType.RTKFloat:
                    return GNSSSolutionType.FloatRTK;
                default:
                    return GNSSSolutionType.NoPosition;
            }
        }

        /// <summary>
        /// Each post-processed type maps to its real-time NMEA counterpart. NoPosition and any
        /// other unlisted type become Invalid.
        /// </summary>
        static NMEAPosSolutionType ToNMEASolutionType(GNSSSolutionType e)
        {
            switch (e)
            {
                case GNSSSolutionType.Autonomous:
                case GNSSSolutionType.Navigated:
                    return NMEAPosSolutionType.Autonomous;
                case GNSSSolutionType.DGPS:
                case GNSSSolutionType.PostProcessedCode:
                    return NMEAPosSolutionType.Differential;
                case GNSSSolutionType.FixedRTK:
                case GNSSSolutionType.PostProcessedPhaseFixed:
                    return NMEAPosSolutionType.RTKFixed;
                case GNSSSolutionType.FloatRTK:
                case GNSSSolutionType.PostProcessedPhaseFloat:
                    return NMEAPosSolutionType.RTKFloat;
                default:
                    return NMEAPosSolutionType.Invalid;
            }
        }
    }
}
