using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Devices
{
    [ComVisible(true)]
    [Guid("1A9FAB00-9FEF-4F52-8ECB-40F0F0D8384E")]
    public enum PrecisePointPositioningType
    {
        Unknown = 0,
        TerraStarC = 1,
        TerraStarL = 2,

        // Names used by callers (aliases share the value they stand for).
        none = Unknown,
        TerraStar_C = TerraStarC,
        TerraStar_L = TerraStarL,
        TerraStar_X = 3,
        _1H = 4,
        _3H = 5,
        eFastConvergence = 6,
        eSlowConvergence = 7
    }

    /// <summary>
    /// Description of interface IPrecisePointPositioning
    /// </summary>
    [ComVisible(true)]
    [Guid("0A24C3C2-CD29-42D0-8B6E-3B9E83DC7959")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPrecisePointPositioning
    {
        /// <summary>
        /// Description for property ExpiryDate in IPrecisePointPositioning
        /// </summary>
        DateTime ExpiryDate { get; }
        
        PrecisePointPositioningType Type { get; }

        bool IsSupported();

        /// <summary>
        /// Description for method IsSubscriptionValid in IPrecisePointPositioning
        /// </summary>
        bool IsSubscriptionValid();
    }
}
