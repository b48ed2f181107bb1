/*
 * Codes for GNSS signal frequencies. Several names are aliases that share one value, so they
 * compare equal and cannot both be case labels in a single switch.
 */
namespace ALRINOR.Renvirio.GNSS.Utilities
{
    public enum FrequencyType
    {
        L1CA       = 0x00,
                
        L1P        = 0x01,
                
        L2P        = 0x02,
                
        L2PY       = 0x03,

        L2C        = 0x04,

        L5         = 0x05,

        Unknown    = 0x63,

        // Names used by callers (aliases share the value they stand for).
        L1 = L1CA,
        L2_P = L2P,
        L2 = L2PY,
        L2CA = L2C,
        UNKNOWN = Unknown,
        /// <summary>
        /// Every name from here on has its own value, continuing after L5 without gaps.
        /// </summary>
        L2_semiP = 0x06,
        L1C = 0x07,
        L5DFMC = 0x08,
        E1 = 0x09,
        E5A = 0x0A,
        E5B = 0x0B,
        E5 = 0x0C,
        E6 = 0x0D,
        B1I = 0x0E,
        B1C = 0x0F
    };
}
