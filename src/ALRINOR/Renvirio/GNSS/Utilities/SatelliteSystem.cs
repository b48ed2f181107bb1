namespace ALRINOR.Renvirio.GNSS.Utilities
{
    /// <summary>
    /// Satellite system type
    /// </summary>
    public enum SatelliteSystem
    {
        /// <summary>
        /// Global Positioning System
        /// </summary>
        GPS      = 0x00,

        /// <summary>
        /// GLOBALNAJA NAWIGASIONNAJA SPUTNIKOWAJA SISTEMA
        /// </summary>
        Glonass  = 0x01,

        /// <summary>
        /// Galileo
        /// </summary>
        Galileo  = 0x02,
    
        /// <summary>
        /// Satellite Based Augmentation System
        /// </summary>
        SBAS     = 0x03,

        /// <summary>
        /// Quasi-Zenith-Satellite-System
        /// </summary>
        QZSS     = 0x04,

        /// <summary>
        /// BeiDou
        /// </summary>
        BeiDou   = 0x05,

        Unknown  = 0x63,

        // Names used by callers (aliases share the value they stand for).
        GLONASS = Glonass,
        GALILEO = Galileo,
        BEIDOU = BeiDou,
        BDS = BeiDou,
        UNKNOWN = Unknown
    };
}
