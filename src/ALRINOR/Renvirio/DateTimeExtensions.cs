/*
 * Converts between DateTime and OLE Automation day counts measured from the oaStartDate epoch.
 */
using System;

namespace ALRINOR.Renvirio
{
  public static class DateTimeExtensions
  {
    private static DateTime oaStartDate = new DateTime(1899, 12, 30, 0, 0, 0);

    public static double ToOADate(this DateTime date)
    {
      // Dates before the epoch return 0.0. A date two days after it returns 2.0, and a noon time
      // adds 0.5.
      if (date >= oaStartDate) 
      {
          return date.Subtract(oaStartDate).TotalDays;
      }
      return 0.0;
    }

    public static DateTime FromOADate(double oaDate)
    {
      return oaStartDate.AddDays(oaDate);
    } 
  }
}
