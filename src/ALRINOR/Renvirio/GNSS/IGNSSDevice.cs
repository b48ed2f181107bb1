using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Ports;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.GNSS
{
   /// <summary>
   /// Defines the content flags of an antenna.
   /// </summary>
   public struct AntennaContentFlag
   {
      public const byte L1_ANTENNA = 1;
      public const byte PHASE_CENTER_CORRECTIONS = 2;
   }

   /// <summary>
   /// Defines the satellite systems used.
   /// </summary>
   public struct GNSSFlag
   {
      public const byte GPS_SATS_USED = 1;
      public const byte GLONASS_SATS_USED = 2;
   }

   /// <summary>
   /// Defines codes of GNSS antennas.
   /// </summary>
   [
     ComVisible(true),
     Guid("66A99671-2F6C-429D-9DB4-6ED685E0DD3F")
   ]
   public enum GNSSAntennaCode
   {
      Unknown = 0,
      AT501 = 6,
      AT502 = 8,
      AX1202GG = 28,
      AX1203Plus = 58,
      AS05 = 78,
      AS10 = 81,
      GS08 = 83,
      GS0506 = 90,
      GG02plus = 108,
      GG03 = 131,
      Helix = 132,
      Renvirio20 = 141,
      GG04 = 151,
      GS18 = 152,
      GS07 = 161,
      ICG30 = 168,
      FLX100 = 175,
      SirfStarIV = 1000,

      // Names used by callers (aliases share the value they stand for).
      UNKNOWN = Unknown,
      NONE = Unknown,
      None = Unknown,
      none = Unknown,
      GG02Plus = GG02plus,
      ANTENNA_LGS_GG02PLUS = GG02plus,
      ANTENNA_LGS_GG03 = GG03,
      Internal = GG03,
      ANTENNA_LGS_GG04 = GG04,
      GexAntenna = GG04,
      ANTENNA_LGS_GS07PLUS = GS07,
      GexAntenna_a = GS07,
      ANTENNA_LGS_GS18 = GS18,
      ANTENNA_LGS_ICG30 = ICG30,
      iCG30 = ICG30,
      GS05_06 = GS0506,
      Renvirio20New = Renvirio20,
      Renvirio20_AntennaP = Renvirio20,
      Internal_Default = Renvirio20,
      EMRBAT_INT_ANTENNA = FLX100,
      LEIAS10 = AS10,
      Internal_Antenna = 1001,
      Renvirio20_AntennaL = 1002,
      Renvirio20_AntennaRenvirioAuxAntenna = 1003,
      GattiKleinAnt = 1004,
      BulletAntenna = 1005,
      ExternalAsImbedded = 1006,
      SphericalPhoneAntenna = 1007,
      UHFAlrinor = 1008,
      ALRINOR_GG05 = 1009,
      LEICAAT120 = 1010,
      LEIANTADAPT = 1011,
      LEIANTADAPTNO = 1012,
      LEIANTGPZ1 = 1013,
      LEIANTGPZ1NOPHASEOFFSET = 1014,
      LEIAR10 = 1015,
      LEIAR20 = 1016,
      LEIAR25 = 1017,
      LEIAR30 = 1018,
      LEIAX1200 = 1019,
      LEIUNSPEC = 1020
   }

   /// <summary>
   /// Defines types of GNSS antenna.
   /// </summary>
   [
     Guid("B51DAE04-1A18-468B-AF31-44884A3152F2"),
     ComVisible(true)
   ]
   public enum GNSSAntennaType
   {
      /// <summary>
      /// Unknown type.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// Antenna based on the L1 frequency.
      /// </summary>
      L1 = 1,

      /// <summary>
      /// Antenna based on the L2 frequency.
      /// </summary>
      L2 = 2,

      /// <summary>
      /// Antenna based on the L5 frequency.
      /// </summary>
      L5 = 4,

      // Names used by callers (aliases share the value they stand for).
      SingleFrequency = L1,
      DualFrequency = L1 | L2,
      MultiFrequency = L1 | L2 | L5,
      L1Offsets = L1,
      L2Offsets = L2,
      CHOKE_RING = 8,
      Mast = 16
   }

   /// <summary>
   /// Defines antenna usage types.
   /// </summary>
   [
     Guid("59ACEC2C-8A2C-4CE9-A72B-1E7AFE6D4A2F"),
     ComVisible(true)
   ]
   public enum GNSSAntennaUsage
   {
      /// <summary>
      /// Unknown usage.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// Antenna is being used on a pole.
      /// </summary>
      Pole = 1,

      /// <summary>
      /// Antenna is being used upright (SmartAntenna, SnakeGrip).
      /// </summary>
      Upright = 2,

      /// <summary>
      /// Antenna is being used handheld (SmartStation).
      /// </summary>
      Handheld = 3,

      // Names used by callers (aliases share the value they stand for).
      None = Unknown,
      Undefined = Unknown,
      Rover = Pole,
      HandHeld = Handheld
   }

   /// <summary>
   /// Specifies the sensor type.
   /// </summary>
   [
     ComVisible(true),
     Guid("585D348A-BDE8-4EE8-AA27-F17062B30223"),
   ]
   public enum GNSSSensorType
   {
      /// <summary>
      /// Unknown sensor type.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// Alrinor GPS1200.
      /// </summary>
      GS0506 = 0x0050,

      /// <summary>
      /// Alrinor GPS500.
      /// </summary>
      GG02plus = 0x005f,

      /// <summary>
      /// Alrinor GPS900.
      /// </summary>
      GG03 = 0x0069,

      /// <summary>
      /// Alrinor CS25.
      /// </summary>
      CS25 = 0x006a,

      /// <summary>
      /// Alrinor GNSS Module
      /// </summary>
      Renvirio20 = 0x0073,
      GG04 = 0x007a,
      GS18 = 0x007b,
      GS07 = 0x007e,
      ICG30 = 0x0083,
      FLX100 = 0x0085,
      /// <summary>
      /// SiRFstarIV receiver.
      /// </summary>
      SirfStarIV = 1000,

      // Names used by callers (aliases share the value they stand for).
      GG02 = GG02plus,
      GNSSSensorGG02 = GG02plus,
      GNSSSensorGG03 = GG03,
      GNSSSensorGG04 = GG04,
      GNSSSensorGS07 = GS07,
      GNSSSensorICG30 = ICG30,
      Intelligent_CG30 = ICG30,
      CS25GNSS = CS25,
      INTEGRATED_GPS = 1001,
      SBAS = 1002,
      iCGPS = 1003,
      SmartAntenna = 1004,
      SmartAntennaTx12 = 1005,
      SmartAntennaAs01 = 1006,
      SmartAntennaAs02 = 1007,
      MX9xx = 1008,
      Vexxis_GPS = 1009,
      Orion_GSF = 1010,
      GS16IALTI = 1011,
      GS16IBASE = 1012,
      GS16IRAND = 1013,
      GNET1 = 1014,
      GGD1 = 1015,
      GGX1 = 1016,
      VENUS8 = 1017,
      FLARE = 1018,
      egpsBT = 1019,
      RS10_MANUAL = 1020,
      GNSSRTKRoverHighPrecision = 1021,
      GNSSRTKRoverHighPrecisionSingleFrequency = 1022,
      GR10 = 1023,
      GNSSDevice_SENSOR_VIVAGS10 = 1024,
      GaiaValStar = 1025,
      Renvirio50 = 1026,
      TPSCS20 = 1027
   }

   /// <summary>
   /// Defines types of GNSS messages.
   /// </summary>
   [
     Guid("1AAD37C6-4B78-4E52-B9D5-4619D9AA3383"),
     ComVisible(true)
   ]
   public enum GNSSMessageFormat
   {
      /// <summary>
      /// Unknown message.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// UBlox message.
      /// </summary>
      uBlox = 1,

      /// <summary>
      /// Alrinor message.
      /// </summary>
      Alrinor = 2,

      /// <summary>
      /// Novatel message.
      /// </summary>
      Novatel = 3,

      // Names used by callers (aliases share the value they stand for).
      UBlox = uBlox,
      BINARY = Novatel,
      NMEA = 4,
      SERIAL_NMEA = 5
   }

   /// <summary>
   /// Defines solution types.
   /// </summary>
   [
     Guid("F7FD90A6-A40F-4110-BD33-B074BC0D1708"),
     ComVisible(true)
   ]
   public enum GNSSSolutionType
   {
      /// <summary>
      /// Unknown solution type.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// Navigated position (kinematic GPS/Glonass).
      /// </summary>
      Navigated = 1,

      /// <summary>
      /// Real-time position calculated by code observation 
      /// only (no phase).
      /// </summary>
      RealTimeCode = 2,

      /// <summary>
      /// Real-time position calculated by code and phase 
      /// observation and using fixed phase ambiguities.
      /// </summary>
      RealTimePhaseFixed = 3,

      /// <summary>
      /// Real-time position calculated by code and phase 
      /// observation and using float phase ambiguities.
      /// </summary>
      RealTimePhaseFloat = 4,

      /// <summary>
      /// Post-processed position calculated by code observation 
      /// only (no phase).
      /// </summary>
      PostProcessedCode = 5,

      /// <summary>
      /// Post-processed position calculated by code and phase 
      /// observation and using fixed phase ambiguities.
      /// </summary>
      PostProcessedPhaseFixed = 6,

      /// <summary>
      /// Post-processed position calculated by code and phase 
      /// observation and using float phase ambiguities.
      /// </summary>
      PostProcessedPhaseFloat = 7,

      // Names used by callers (aliases share the value they stand for).
      NONE = Unknown,
      None = Unknown,
      NoPosition = Unknown,
      SolutionTypeNone = Unknown,
      Invalid = Unknown,
      Undetermined = Unknown,
      Autonomous = 8,
      AUTONOMOUS = Autonomous,
      SINGLE = Autonomous,
      DGPS = RealTimeCode,
      Code = RealTimeCode,
      FIXED = RealTimePhaseFixed,
      Fixed = RealTimePhaseFixed,
      FixedRTK = RealTimePhaseFixed,
      RTK = RealTimePhaseFixed,
      FLOAT = RealTimePhaseFloat,
      Float = RealTimePhaseFloat,
      FloatRTK = RealTimePhaseFloat,
      TBC = RealTimePhaseFloat,
      Any = 9
   }

   public enum GNSSSystem
   {
      All = 0x0007,
      Unknown = 0x0000,
      GPS = 0x0001,
      SBAS = 0x0002,
      Glonass = 0x0003,
      Galileo = 0x0004,
      BeiDou = 0x0005,
      QZSS = 0x0006,

      // Names used by callers (aliases share the value they stand for).
      None = Unknown,
      SystemUndefined = Unknown,
      UNKNOWN = Unknown,
      Sbas = SBAS,
      GLONASS = Glonass,
      GALILEO = Galileo,
      BEIDOU = BeiDou,
      Beidou = BeiDou,
      COMPASS = BeiDou,
      Japan = QZSS,
      Multi = All,
      Irnss = 0x0008,
      IRNSS_NAVIC = Irnss,
      GPSANDGLONASS = 0x0009,
      COUNT_VIS_SAT = 0x000A
   }
   [
     Guid("89269AE9-3F00-4DE9-AA5A-3046ACA47B17"),
     ComVisible(true),
     Flags
   ]
   public enum GNSSSystemFlag
   {
      Unknown = 0x0000,
      GPS = 0x0001,
      Glonass = 0x0002,
      Galileo = 0x0004,
      BeiDou = 0x0008,
      QZSS = 0x0010,

      // Names used by callers (aliases share the value they stand for).
      none = Unknown,
      Gps = GPS,
      GNSSSystemFlag_GPS = GPS,
      GLONASS = Glonass,
      GlONASS = Glonass,
      GNSSSystemFlag_GLONASS = Glonass,
      GALILEO = Galileo,
      GNSSSystemFlag_GALILEO = Galileo,
      BEIDOU = BeiDou,
      Beidou = BeiDou,
      BDS = BeiDou,
      GNSSSystemFlag_BeiDou = BeiDou,
      GNSSSystemFlag_Japan = QZSS,
      SBAS = 0x0020,
      Sbas = SBAS,
      LBAND = 0x0040,
      GPS_GLONASS = GPS | Glonass,
      GPS_GLONASS_GALILEO = GPS | Glonass | Galileo,
      GPS_GLONASS_BEIDOU = GPS | Glonass | BeiDou,
      GPS_LBAND = GPS | LBAND,
      GPS_GLONASS_LBAND = GPS | Glonass | LBAND,
      GPS_GLONASS_BEIDOU_LBAND = GPS | Glonass | BeiDou | LBAND
   }

   /// <summary>
   /// Specifies the supported output formats (parameter 'D').
   /// </summary>
   [
     ComVisible(true),
     Guid("9C5DD4D1-BB0F-4F5A-809F-C7680230B22A")
   ]
   public enum GNSSLoggingFormat
   {
      /// <summary>
      /// UBlox format.
      /// </summary>
      uBlox = 0x0001,
      /// <summary>
      /// Novatel format
      /// </summary>
      Novatel = 0x0002,
      /// <summary>
      /// Alrinor format.
      /// </summary>
      AlrinorMeasurementDatabase = 0x0004,
   }

   /// <summary>
   /// Specifies the kinematic state of the GNSS sensor.
   /// </summary>
   [
     ComVisible(true),
     Guid("F2CD5DBD-FB3A-4511-BD22-F2784AA1147A")
   ]
   public enum GNSSObservationLoggingState
   {
      /// <summary>
      /// Unknown state.
      /// </summary>
      Unknown = 0x0001,
      /// <summary>
      /// Static state.
      /// </summary>
      Static = 0x0002,
      /// <summary>
      /// Kinematic state.
      /// </summary>
      Kinematic = 0x0003
   }

   /// <summary>
   /// Provides an interface for GNSS antenna.
   /// </summary>
   [
     Guid("05838A06-F26E-4088-9D60-C39E06D63536"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
     ComVisible(true)
   ]
   public interface IGNSSAntenna
   {
      /// <summary>
      /// Gets or sets the name of the antenna.
      /// </summary>
      string Name { get; set; }

      /// <summary>
      /// Gets or sets the IGS name of the antenna.
      /// </summary>
      string IGSName { get; set; }

      /// <summary>
      /// Gets or sets the description of the antenna.
      /// </summary>
      string Description { get; set; }

      /// <summary>
      /// Gets or sets the code of the antenna.
      /// </summary>
      GNSSAntennaCode Code { get; set; }

      /// <summary>
      /// Gets or sets the type of the antenna.
      /// </summary>
      GNSSAntennaType Type { get; set; }

      /// <summary>
      /// Gets or sets the usage of the antenna.
      /// </summary>
      GNSSAntennaUsage Usage { get; set; }

      /// <summary>
      /// Gets or sets the horizontal offset.
      /// </summary>
      double OffsetHz { get; set; }

      /// <summary>
      /// Gets or sets the vertical offset.
      /// </summary>
      double OffsetV { get; set; }

      /// <summary>
      /// Sets the phase center offsets for an antenna type.
      /// </summary>
      /// <param name="Type">Antenna type</param>
      /// <param name="Offsets">Phase center offsets for L1</param>
      void SetOffsets(GNSSAntennaType Type, IGNSSAntennaOffsets Offsets);

      /// <summary>
      /// Gets the phase center offsets for an antenna type.
      /// </summary>
      /// <param name="Type">Antenna type</param>
      /// <param name="Offsets">Phase center offsets</param>
      void GetOffsets(GNSSAntennaType Type, out IGNSSAntennaOffsets Offsets);
   }

   /// <summary>
   /// Provides an interface for GNSS antenna with phase center variations.
   /// </summary>
   internal interface IGNSSAntenna2
   {
      /// <summary>
      /// Gets or sets the phase center variations.
      /// </summary>
      IGNSSPhaseCenterVariations PhaseCenterVariations { get; set; }
   }

   /// <summary>
   /// Provides an interface for GNSS antenna phase center offsets.
   /// </summary>
   [
     Guid("1CB3BC2A-F67A-4C94-9461-9700597B80C2"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
     ComVisible(true)
   ]
   public interface IGNSSAntennaOffsets
   {
      /// <summary>
      /// Gets or sets the east offset.
      /// </summary>
      double OffsetE { get; set; }

      /// <summary>
      /// Gets or sets the north offset.
      /// </summary>
      double OffsetN { get; set; }

      /// <summary>
      /// Gets or sets the height offset.
      /// </summary>
      double OffsetH { get; set; }

      /// <summary>
      /// Sets the offsets.
      /// </summary>
      void SetOffsets(double dOfsE, double dOfsN, double dOfsH);

      /// <summary>
      /// Gets the offsets.
      /// </summary>
      void GetOffsets(out double dOfsE, out double dOfsN, out double dOfsH);
   }

   /// <summary>
   /// Defines types of PCVs (Phase Center Variations).
   /// </summary>
   internal enum GNSSPhaseCenterVariationType
   {
      /// <summary>
      /// Unknown type.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// Azimuth/Elevation dependent.
      /// </summary>
      AzimuthElevationDependent = 1,

      /// <summary>
      /// Spherical harmonics.
      /// </summary>
      SphericalHarmonics = 2,

      // Names used by callers (aliases share the value they stand for).
      AzimuthElevationDependentPCV = AzimuthElevationDependent
   }

   /// <summary>
   /// Provides an interface for PCVs (Phase Center Variations).
   /// </summary>
   internal interface IGNSSPhaseCenterVariations
   {
      /// <summary>
      /// Gets the type of the phase center variations.
      /// </summary>
      GNSSPhaseCenterVariationType Type { get; }
   }

   /// <summary>
   /// Provides an interface for azimuth/elevation dependent PCVs.
   /// </summary>
   internal interface IGNSSAzimuthElevationDependentPCV
   {
      short AzimuthInterval { get; set; }

      short ElevationInterval { get; set; }

      void SetCorrections(GNSSAntennaType Type, List<double> lstCorrections);

      void GetCorrections(GNSSAntennaType Type, out List<double> lstCorrections);

      void GetNGSStandardCorrections(GNSSAntennaType Type, out List<double> lstCorrections);
   }

   /// <summary>
   /// Defines position info.
   /// </summary>
   internal enum GNSSPositionInfoFlag
   {
      /// <summary>
      /// Unknown info.
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// Use position.
      /// </summary>
      Position = 1,

      /// <summary>
      /// Use DOP values.
      /// </summary>
      DOPValues = 2,

      /// <summary>
      /// Use quality.
      /// </summary>
      Quality = 4,

      /// <summary>
      /// Use all information.
      /// </summary>
      All = Position | DOPValues | Quality
   }

   /// <summary>
   /// Provides an interface for GNSS positions.
   /// </summary>
   [
     Guid("5FEE2FE7-9246-4D6D-9646-A477165D6F66"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
     ComVisible(true)
   ]
   public interface IGNSSPosition : IGNSSPositionQuality
   {
      /// <summary>
      /// Gets or sets the longitude of the position.
      /// </summary>
      double Longitude { get; set; }

      /// <summary>
      /// Gets or sets the latitude of the position.
      /// </summary>
      double Latitude { get; set; }

      /// <summary>
      /// Gets or sets the height.
      /// </summary>
      double Height { get; set; }

      /// <summary>
      /// Gets or sets the time of the position.
      /// </summary>
      System.DateTime Time { get; set; }

      /// <summary>
      /// Gets or sets the type of the solution of the position.
      /// </summary>
      GNSSSolutionType Type { get; set; }

      void Project(ALRINOR.Renvirio.SpatialReferences.alrinorPointType Type, SpatialReferences.ISpatialReference SpatialRef,
         SpatialReferences.IDatumTransformation Trf, IPoint Pt);
   }

   /// <summary>
   /// Provides an interface for GNSS job information.
   /// </summary>
   internal interface IGNSSJobInfo
   {
      string Name { get; set; }

      string Description { get; set; }

      string Creator { get; set; }
   }

   /// <summary>
   /// Provides an interface for GNSS observations.
   /// </summary>
   [
      Guid("7358539D-C55E-4445-9E59-FAB8E38A6D19"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      ComVisible(true)
   ]
   public interface IGNSSObservation
   {
      /// <summary>
      /// Gets or sets the system.
      /// </summary>
      GNSSSystemFlag System { get; set; }

      /// <summary>
      /// Gets or sets the type of the solution.
      /// </summary>
      GNSSSolutionType Solution { get; set; }

      /// <summary>
      /// Gets or sets the antenna height.
      /// </summary>
      double AntennaHeight { get; set; }

      /// <summary>
      /// Gets or sets the observation time.
      /// </summary>
      uint ObsTimeStatic { get; set; }

      /// <summary>
      /// Gets or sets the observation start time.
      /// </summary>
      DateTime ObsStartTime { get; set; }

      /// <summary>
      /// Gets or sets the number of used satellites.
      /// </summary>
      int NumUsedSatellites { get; set; }

      /// <summary>
      /// Gets or sets the number of visible satellites.
      /// </summary>
      int NumVisibleSatellites { get; set; }

      /// <summary>
      /// Gets or sets the used antenna
      /// </summary>
      IGNSSAntenna Antenna { get; set; }
   }

   /// <summary>
   /// Defines types of AS datas.
   /// </summary>
   internal enum AlmanacSource
   {
      /// <summary>
      /// Invalid AS data.
      /// </summary>
      Invalid = 0,

      /// <summary>
      /// Updating AS data.
      /// </summary>
      Updating = 1,

      /// <summary>
      /// Valid AS data.
      /// </summary>
      Valid = 2
   }
}
