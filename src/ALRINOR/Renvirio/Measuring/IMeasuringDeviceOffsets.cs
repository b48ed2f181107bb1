namespace ALRINOR.Renvirio.Measuring
{
    /// Offsets for a point measurement offsets are next to the sensor central point!
    public interface IMeasuringDeviceOffsets
    {
        double OffsetAlong { get; set; }
        double OffsetRight { get; set; }
        double OffsetHeight { get; set; }

        void SetPositionOffsets(double dOffsetRight, double dOffsetAlong, double dOffsetHeight);
        void GetPositionOffsets(out double dOffsetRight, out double dOffsetAlong, out double dOffsetHeight);
    }
}
