using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Case type of source position
    /// </summary>
    internal enum NMEAPosSolutionType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// No Fix
        /// </summary>
        NoFix = 1,

        /// <summary>
        /// GPS Fix (SPS)
        /// </summary>
        GPSFix = 2,

        /// <summary>
        /// Differential GPS Fix
        /// </summary>
        DifferentialGPSFix = 3,

        /// <summary>
        /// Precise GPS (PPS)
        /// </summary>
        PrecisePositionFix = 4,

        /// <summary>
        /// RTK Fixed (Integer)
        /// </summary>
        RTKFixedSolution = 5,

        /// <summary>
        /// RTK Float
        /// </summary>
        RTKFloatingSolution = 6,

        /// <summary>
        /// Estimated (Dead Reckoning)
        /// </summary>
        Estimated = 7,

        /// <summary>
        /// Manual Input
        /// </summary>
        ManualInput = 8,

        /// <summary>
        /// Simulator mode
        /// </summary>
        SimualtorMode = 9,

        /// <summary>
        /// Wide Area Ascentation (WAAS)
        /// </summary>
        WAASSolution = 10,

        // Names used by callers (aliases share the value they stand for).
        Invalid = NoFix,
        Autonomous = GPSFix,
        Differential = DifferentialGPSFix,
        RTKFixed = RTKFixedSolution,
        RTKFloat = RTKFloatingSolution,
        Estimated_DR = Estimated,
        SimulatorMode = SimualtorMode,
        PPPFloat = 11,
        PPPConverged = 12,
        OmnistarHpXp = 13
    }

    /// <summary>
    /// Type of position fix
    /// </summary>
    internal enum NMEAPosFixType
    {
        NotAvailable = 1,

        Fix2D = 2,
        
        Fix3D = 3,

        // Names used by callers (aliases share the value they stand for).
        Undefined = 0
    }

    internal enum NMEAPosFixMode
    {
        Unknown = 0,

        Manual,

        Automatic
    }
}
