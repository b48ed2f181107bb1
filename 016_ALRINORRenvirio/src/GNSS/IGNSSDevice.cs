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
      SirfStarIV = 1000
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
      L5 = 4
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
      Handheld = 3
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
      SirfStarIV = 1000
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
      Novatel = 3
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
      PostProcessedPhaseFloat = 7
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
      QZSS = 0x0006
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
      QZSS = 0x0010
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
      SphericalHarmonics = 2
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
   public interface IGNSSPosition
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
