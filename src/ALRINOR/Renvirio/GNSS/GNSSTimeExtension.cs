/*
 * Provides a running GNSS clock: Init pins a base GNSS time to the current UTC wall clock, and Now
 * adds the milliseconds elapsed since, carrying into weeks. Without Init, Now converts
 * DateTime.UtcNow plus LEAP_SECONDS.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
  public partial struct GNSSTime
  {
    #region Public functions

    public static bool IsInit()
    {
      if ( s_lBaseTicks == 0 )
      {
        return false;
      }

      return true;
    }

    public static void Init( UInt16 unGPSWeek, UInt32 ulGPSMilliSeconds )
    {
      s_lBaseTicks            = DateTime.UtcNow.Ticks / 10000;
      s_BaseTime.unGPSweek        = unGPSWeek;
      s_BaseTime.ulGPSMilliSeconds= ulGPSMilliSeconds;
    }

    public static GNSSTime Now()
    {
      GNSSTime t = s_BaseTime;;
      if ( !IsInit() )
      {
        Convert( ( DateTime.UtcNow + LEAP_SECONDS ), out t.unGPSweek, out t.ulGPSMilliSeconds );
      }
      else
      {
        if ( s_lBaseTicks > 0 )
        {
          UInt64 ulTicksDiff;
          
          long ticks = DateTime.UtcNow.Ticks / 10000;
          // A wall clock set back before Init counts as no elapsed time.
          if ( ticks < s_lBaseTicks )
          {
            ulTicksDiff = 0;
          }
          else
          {
            ulTicksDiff = (UInt64)( ticks - s_lBaseTicks );
          }

          if (ulTicksDiff >= MSECS_PER_WEEK)
          {
              t.unGPSweek += (ushort)(ulTicksDiff / MSECS_PER_WEEK);
              ulTicksDiff %= MSECS_PER_WEEK;
          }

          // Example: base 604,700,000 ms plus 200,000 elapsed gives 604,900,000, which wraps below
          // to 100,000 ms in the next week.
          t.ulGPSMilliSeconds += (UInt32)ulTicksDiff;

          // week overflow
          if (t.ulGPSMilliSeconds >= MSECS_PER_WEEK)
          {
              UInt32 unCount = t.ulGPSMilliSeconds / MSECS_PER_WEEK;
              t.ulGPSMilliSeconds -= unCount * MSECS_PER_WEEK;
              t.unGPSweek += (ushort)unCount;
          }
        }
      }
      return t;
    }

    #endregion
  }
}
