/*
 * Represents a GPS time as a week number plus milliseconds into that week, and converts it to and
 * from Modified Julian Date (MJD) and DateTime. Every conversion goes through MJD:
 * week/milliseconds to MJD to DateTime one way, and DateTime to MJD to week/milliseconds the
 * other. The instance ConvertTo and ConvertFrom methods hand off to the static Convert overloads.
 * Other partial declarations of the struct add the constants and a static base time used by a
 * running clock.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    public partial struct GNSSTime
    {
        /// <summary>
        /// Whole weeks counted from day FIRST_GPSWEEK_MJD; IsValid treats 0 as unset.
        /// </summary>
        public UInt16 unGPSweek;
        /// <summary>
        /// Milliseconds into the week, normally below MSECS_PER_WEEK (604,800,000).
        /// </summary>
        public UInt32 ulGPSMilliSeconds;

        /// <summary>
        /// Wall-clock milliseconds (UtcNow ticks / 10000) recorded by Init; 0 means Init has not
        /// run, which IsInit and Now rely on.
        /// </summary>
        static long s_lBaseTicks;
        /// <summary>
        /// GNSS time given to Init, paired with s_lBaseTicks as the point Now counts forward from.
        /// </summary>
        static GNSSTime s_BaseTime;
        const uint SEC_PER_MIN = 60;
        const uint SEC_PER_HOUR = 3600;
        const uint SEC_PER_DAY = 24 * SEC_PER_HOUR;
        const uint MSEC_PER_SEC = 1000;
        const uint MSEC_PER_DAY = SEC_PER_DAY * MSEC_PER_SEC;
        const uint MSECS_PER_WEEK = 7 * MSEC_PER_DAY;

        public GNSSTime(ushort unWeek, uint ulMilliSeconds)
        {
            unGPSweek = unWeek;
            ulGPSMilliSeconds = ulMilliSeconds;
        }

        public void Reset()
        {
            unGPSweek = 0;
            ulGPSMilliSeconds = 0;
        }

        public bool IsValid() { return unGPSweek > 0 && ulGPSMilliSeconds <= MSECS_PER_WEEK; }

        /// <summary>
        /// Returns the distance in milliseconds whichever time is earlier. Across weeks it adds the
        /// rest of the earlier week, the full weeks between and the offset into the later week:
        /// week 10 at 604,000,000 against week 11 at 1,000 gives 800,000 + 0 + 1,000 = 801,000.
        /// </summary>
        public uint TimeSpan(GNSSTime otherTime)
        {
            if (unGPSweek == otherTime.unGPSweek)
            {
                if (ulGPSMilliSeconds > otherTime.ulGPSMilliSeconds)
                {
                    return ulGPSMilliSeconds - otherTime.ulGPSMilliSeconds;
                }
                else
                {
                    return otherTime.ulGPSMilliSeconds - ulGPSMilliSeconds;
                }
            }

            if (unGPSweek < otherTime.unGPSweek)
            {
                return MSECS_PER_WEEK - ulGPSMilliSeconds + (uint)(MSECS_PER_WEEK * (otherTime.unGPSweek - unGPSweek - 1)) + otherTime.ulGPSMilliSeconds;
            }

            return MSECS_PER_WEEK - otherTime.ulGPSMilliSeconds + (uint)(MSECS_PER_WEEK * (unGPSweek - otherTime.unGPSweek - 1)) + ulGPSMilliSeconds;
        }

        public void ConvertTo(out DateTime dtDateTime)
        {
            Convert(unGPSweek, ulGPSMilliSeconds, out dtDateTime);
        }

        public enum Type : int
        {
            GPSTime,
            UTCTime,
            LocalTime,
            // name of another version: the time the devices stamp positions with (GPS time, as the receivers' logs)
            STANDARD_TIME = GPSTime
        };
        /// <summary>
        /// Convert yields GPS time; other kinds subtract LEAP_SECONDS and mark the result Utc so
        /// that ToLocalTime converts it from UTC.
        /// </summary>
        public void ConvertTo(Type eType, out DateTime dtDateTime)
        {
            Convert(unGPSweek, ulGPSMilliSeconds, out dtDateTime);

            if (eType != Type.GPSTime)
            {
                //convert to UTC Time
                dtDateTime = new DateTime((dtDateTime - LEAP_SECONDS).Ticks, DateTimeKind.Utc);
                //to local time
                if (eType == Type.LocalTime)
                {
                    dtDateTime = dtDateTime.ToLocalTime();
                }
            }
        }

        public void ConvertTo(out double dMjd)
        {
            Convert(unGPSweek, ulGPSMilliSeconds, out dMjd);
        }

        public void ConvertFrom(DateTime dtDateTime)
        {
            Convert(dtDateTime, out unGPSweek, out ulGPSMilliSeconds);
        }

        public void ConvertFrom(double dMjd)
        {
            Convert(dMjd, out unGPSweek, out ulGPSMilliSeconds);
        }

        #region public static methods
        public static void Convert(DateTime dtDateTime, ref GNSSTime dtGNSSTime)
        {
            Convert(dtDateTime, out dtGNSSTime.unGPSweek, out dtGNSSTime.ulGPSMilliSeconds);
        }

        public static void Convert(UInt16 unGPSweek, UInt32 ulGPSMilliSeconds, out double dMjd)
        {
            double dblGPSSeconds = ulGPSMilliSeconds / 1000.0;

            // Base MJD plus whole weeks plus whole days held in the millisecond field.
            Int64 uDays = FIRST_GPSWEEK_MJD + (Int64)unGPSweek * DAYS_PER_GPSWEEK + (Int64)Math.Floor(dblGPSSeconds / SEC_PER_DAY);
            // IEEERemainder rounds the quotient to the nearest integer, so the remainder can be
            // negative: 50,000 s gives 50,000 - 86,400 = -36,400, and adding a day restores
            // 50,000.
            double dblTimeOfDay = Math.IEEERemainder(dblGPSSeconds, SEC_PER_DAY);
            if (dblTimeOfDay < 0)
                dblTimeOfDay += SEC_PER_DAY;
            dblTimeOfDay *= 1000.0;
            dMjd = uDays + dblTimeOfDay / MSEC_PER_DAY;
        }

        public static void Convert(UInt16 unGPSweek, UInt32 ulGPSMilliSeconds, out DateTime dtDateTime)
        {
            double dMjd;
            Convert(unGPSweek, ulGPSMilliSeconds, out dMjd);
            Convert(dMjd, out dtDateTime);
        }

        public static void Convert(double dMjd, out DateTime dtDateTime)
        {
            // Julian Date is MJD plus 2400000.5; the integer steps below are the standard
            // Julian-day-to-calendar conversion giving year, month and day.
            double d = dMjd + 2400000.5;
            double dblTimeOfDay = (dMjd - Math.Floor(dMjd)) * MSEC_PER_DAY;

            int iJ = (int)(d + 0.5) + 1537;
            int iY = (int)((iJ - 122.1) / 365.25);
            int iT = (int)(iY * 365.25);
            int iM = (int)((iJ - iT) / 30.6001);
            int iD = iJ - iT - (int)(iM * 30.6001);
            int uMonth = iM - 1 - 12 * (int)(iM / 14.0);
            int uYear = iY - 4715 - (7 + uMonth) / 10;

            // Fractional-day milliseconds become ticks at 10,000 per millisecond.
            dtDateTime = new DateTime(uYear, uMonth, iD) + new TimeSpan((long)(dblTimeOfDay * 10000));
        }

        public static void Convert(double dMjd, out UInt16 unGPSweek, out UInt32 ulGPSMilliSeconds)
        {
            // Example: FIRST_GPSWEEK_MJD + 15.5 gives 15 days, so week 2 with 1 day left, and
            // 86,400,000 + 43,200,000 = 129,600,000 ms.
            long uDays = (long)dMjd;
            double dblTimeOfDay = (dMjd - Math.Floor(dMjd)) * MSEC_PER_DAY;
            unGPSweek = (ushort)((uDays - FIRST_GPSWEEK_MJD) / DAYS_PER_GPSWEEK);
            double dblGPSSeconds = ((uDays - FIRST_GPSWEEK_MJD) % DAYS_PER_GPSWEEK * MSEC_PER_DAY + dblTimeOfDay) / MSEC_PER_SEC;
            // The cast truncates to whole milliseconds.
            ulGPSMilliSeconds = (uint)(dblGPSSeconds * MSEC_PER_SEC);
        }
        #endregion

        #region Private Functions
        public static void Convert(DateTime dtDateTime, out double dMjd)
        {
            int iYear = dtDateTime.Year;
            int iMonth = dtDateTime.Month;
            // January and February count as months 13 and 14 of the previous year so the 30.6001
            // month term works; iCorrection is the Gregorian century correction.
            if (iMonth <= 2)
            {
                iYear--;
                iMonth += 12;
            }
            long iCorrection = 2 - iYear / 100 + iYear / 400;

            long iDays = (long)(365.25 * iYear) + (long)(30.6001 * (iMonth + 1)) + dtDateTime.Day + iCorrection - MJD_DAY_OFFSET;
            // Milliseconds since midnight plus half a millisecond, so the later truncation to
            // whole milliseconds rounds to nearest.
            double dTimeOfDay = (dtDateTime.Ticks - new DateTime(dtDateTime.Year, dtDateTime.Month, dtDateTime.Day).Ticks) / 10000.0 + 0.5;
            dMjd = iDays + dTimeOfDay / MSEC_PER_DAY;//mjd  
        }

        public static  void Convert(DateTime dtDateTime, out UInt16 unGPSweek, out UInt32 ulGPSMilliSeconds)
        {
            double dMjd;
            Convert(dtDateTime, out dMjd);
            Convert(dMjd, out unGPSweek, out ulGPSMilliSeconds);
        }

        //Compare Time
        public static bool operator <(GNSSTime a, GNSSTime b)
        {
            // Orders by week first and milliseconds second; equal times return false.
            if (a.unGPSweek < b.unGPSweek)
            {
                return true;
            }
            else if (a.unGPSweek > b.unGPSweek)
            {
                return false;
            }
            else if (a.ulGPSMilliSeconds < b.ulGPSMilliSeconds)
	        {
	            return true;
	        }

            return false;
        }

        //Compare Time
        public static bool operator >(GNSSTime a, GNSSTime b)
        {
            return b < a;
        }
        #endregion
    }
}
