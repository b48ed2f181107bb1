/*
 * Converts GPS week and milliseconds to DateTime and back, and measures elapsed time between two
 * GNSS times.
 */
using System;
using ALRINOR.Renvirio.GNSS;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class GNSSTimeTests
    {
        [Fact]
        public void WeekAndMillisecondsConvertToDateAndBack()
        {
            // 3600000 ms is one hour into week 2000; UTC is that time less LEAP_SECONDS.
            var t = new GNSSTime(2000, 3600000);
            t.ConvertTo(out DateTime gps);
            Assert.InRange((gps - new DateTime(2018, 5, 6, 1, 0, 0)).Duration(), TimeSpan.Zero, TimeSpan.FromMilliseconds(1));
            t.ConvertTo(GNSSTime.Type.UTCTime, out DateTime utc);
            Assert.Equal(gps - GNSSTime.LEAP_SECONDS, utc);

            var back = new GNSSTime();
            back.ConvertFrom(gps);
            Assert.Equal(2000, back.unGPSweek);
            Assert.Equal(3600000u, back.ulGPSMilliSeconds);
        }

        [Fact]
        public void SpanAcrossAWeekBoundaryIsTheElapsedTime()
        {
            // Worked example: 604799000 ms is one second before the week ends, so reaching 1000 ms
            // into week 2001 takes 2000 ms in either order.
            var start = new GNSSTime(2000, 604799000);
            var end = new GNSSTime(2001, 1000);
            Assert.Equal(2000u, start.TimeSpan(end));
            Assert.Equal(2000u, end.TimeSpan(start));
        }
    }
}
