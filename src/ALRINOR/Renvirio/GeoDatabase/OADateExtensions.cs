using System;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// Extension form of DateTimeExtensions.FromOADate for the OLE dates the native objects return.
    /// </summary>
    public static class OADateExtensions
    {
        public static DateTime FromOADate(this double oaDate)
        {
            return DateTimeExtensions.FromOADate(oaDate);
        }
    }
}
