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

        Unknown    = 0x63
    };
}
