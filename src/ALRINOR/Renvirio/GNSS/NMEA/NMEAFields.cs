using System;
using System.Globalization;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Reading and writing of the NMEA fields that the sentence classes share: UTC time
    /// hhmmss(.ss), date mmddyy and numbers that may be empty.
    /// </summary>
    static class NMEAFields
    {
        static readonly NumberFormatInfo s_nfi = CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// The time field as a time of today (UTC); an empty field gives the current time.
        /// </summary>
        public static DateTime ExtractTime(string strTime)
        {
            if (string.IsNullOrEmpty(strTime))
                return DateTime.UtcNow;

            double dSeconds = double.Parse(strTime.Substring(4), NumberStyles.Float, s_nfi);
            return DateTime.UtcNow.Date
                .AddHours(int.Parse(strTime.Substring(0, 2), s_nfi))
                .AddMinutes(int.Parse(strTime.Substring(2, 2), s_nfi))
                .AddMilliseconds(Math.Round(dSeconds * 1000.0));
        }

        /// <summary>
        /// The time and date (mmddyy) fields; without a date the time is taken as of today.
        /// </summary>
        public static DateTime ExtractDateTime(string strTime, string strDate)
        {
            DateTime dtTime = ExtractTime(strTime);
            if (strDate.Length != 6)
                return dtTime;

            return new DateTime(2000 + int.Parse(strDate.Substring(4, 2), s_nfi),
                int.Parse(strDate.Substring(0, 2), s_nfi),
                int.Parse(strDate.Substring(2, 2), s_nfi), 0, 0, 0, DateTimeKind.Utc).Add(dtTime.TimeOfDay);
        }

        /// <summary>
        /// A number field; an empty field gives NaN.
        /// </summary>
        public static double ParseDouble(string strValue)
        {
            return strValue == "" ? double.NaN : double.Parse(strValue, NumberStyles.Float, s_nfi);
        }

        /// <summary>
        /// A number in the given format; NaN gives an empty field.
        /// </summary>
        public static string FormatDouble(string strFormat, double dValue)
        {
            return double.IsNaN(dValue) ? "" : string.Format(s_nfi, strFormat, dValue);
        }
    }
}
