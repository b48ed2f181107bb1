namespace ALRINOR.Renvirio.UIControls
{
    /// <summary>
    /// Chooses the unit a scale bar range is shown in.
    /// </summary>
    public static class Utilities
    {
        private const int c_iMetersPerKilometer = 1000;
        private const int c_iFeetPerMile = 5280;

        /// <summary>
        /// A range as shown: its unit and its value in that unit.
        /// </summary>
        public class UiData
        {
            public UiData(DisplayUnit unit, double value)
            {
                Unit = unit;
                Value = value;
            }

            public DisplayUnit Unit { get; }

            public double Value { get; }

            /// <summary>
            /// The value with at most two decimals.
            /// </summary>
            public double GetRoundedValue()
            {
                return System.Math.Round(Value, 2);
            }
        }

        /// <summary>
        /// A range in meters (metric) or feet (FTUnit): from 1 km on it is shown in kilometers, from
        /// 1 mile on in miles.
        /// </summary>
        public static UiData GetUIData(Units unit, int iRange)
        {
            if (unit == Units.FTUnit)
            {
                return iRange >= c_iFeetPerMile
                    ? new UiData(DisplayUnit.Mile, (double)iRange / c_iFeetPerMile)
                    : new UiData(DisplayUnit.Foot, iRange);
            }

            return iRange >= c_iMetersPerKilometer
                ? new UiData(DisplayUnit.Kilometer, (double)iRange / c_iMetersPerKilometer)
                : new UiData(DisplayUnit.Meter, iRange);
        }

        /// <summary>
        /// The abbreviation of a display unit.
        /// </summary>
        public static string ToUIString(DisplayUnit unit)
        {
            switch (unit)
            {
                case DisplayUnit.Foot:
                    return "ft";
                case DisplayUnit.Kilometer:
                    return "km";
                case DisplayUnit.Mile:
                    return "mi";
                default:
                    return "m";
            }
        }
    }
}
