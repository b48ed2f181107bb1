using System;

namespace ALRINOR.Renvirio.GNSS
{
  public partial struct GNSSTime
  {
    /// <summary>
    /// the leap second for Renvirio
    /// </summary>
    public static readonly TimeSpan LEAP_SECONDS = new TimeSpan( 0, 0, 18 );

    const Int64 FIRST_GPSWEEK_MJD = 44244;
    const int DAYS_PER_GPSWEEK  = 7;
    const int MJD_DAY_OFFSET = 679006;
  }
}
