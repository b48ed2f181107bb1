namespace ALRINOR.Renvirio.UIControls
{
    /// <summary>
    /// A map scale bar: told the map resolution, it shows a rounded distance in the chosen unit system.
    /// </summary>
    public interface IScaleBarView
    {
        Units Unit { get; set; }

        void SetMeterPerPixel(double dMeterPerPixel);
    }

    /// <summary>
    /// Unit system of the scale bar: metric (m, km) or imperial (ft, mi).
    /// </summary>
    public enum Units
    {
        MMUnit,
        FTUnit
    }

    /// <summary>
    /// Unit the scale bar's value is shown in.
    /// </summary>
    public enum DisplayUnit
    {
        Meter,
        Foot,
        Kilometer,
        Mile
    }
}
