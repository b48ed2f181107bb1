/*
 * Checks how GetUIData picks a unit and rounds a range, how ToUIString labels the unit, and when
 * ScaleBarView shows or hides itself and what value it displays.
 */
using System.Reflection;
using ALRINOR.Renvirio.UIControls;
using Android.Views;
using Xunit;

namespace RenvirioConnect.Tests
{
    // UIControls: the scale bar's unit choice, its rounded length, and the bar hidden when it would stand for more than 2000 km.
    public class UIControlsScaleBarTests
    {
        /// <summary>
        /// 2000 m is one or more kilometres and 10560 ft is 2 miles of 5280 ft, while 500 m and
        /// 5000 ft stay below the switch.
        /// </summary>
        [Theory]
        [InlineData(Units.MMUnit, 500, DisplayUnit.Meter, 500.0, "m")]
        [InlineData(Units.MMUnit, 2000, DisplayUnit.Kilometer, 2.0, "km")]
        [InlineData(Units.FTUnit, 5000, DisplayUnit.Foot, 5000.0, "ft")]
        [InlineData(Units.FTUnit, 10560, DisplayUnit.Mile, 2.0, "mi")]
        public void GetUIData_PicksTheLargerUnitFromOneKilometerOrMile(Units unit, int range, DisplayUnit expectedUnit, double expectedValue, string expectedText)
        {
            var data = Utilities.GetUIData(unit, range);
            Assert.Equal(expectedUnit, data.Unit);
            Assert.Equal(expectedValue, data.GetRoundedValue());
            Assert.Equal(expectedText, Utilities.ToUIString(data.Unit));
        }

        [Fact]
        public void SetMeterPerPixel_HidesABarOfMoreThan2000Kilometers()
        {
            // Built with a null context, so the view must cope without one.
            var view = new ScaleBarView(null);
            view.SetMeterPerPixel(0.5);
            Assert.Equal(ViewStates.Visible, view.Visibility);
            view.SetMeterPerPixel(100000);
            Assert.Equal(ViewStates.Gone, view.Visibility);
        }

        [Fact]
        public void SetMeterPerPixel_ShowsTheFullPowerOfTenWhen2CmSpanJustOverIt()
        {
            var view = new ScaleBarView(null);
            var metrics = view.Resources.DisplayMetrics;
            // Average dpi divided by 0.0254 m per inch gives pixels per metre, and times 0.02
            // gives pixels in 2 cm.
            double pixelsIn2Cm = (metrics.Xdpi + metrics.Ydpi) / 2.0 / 0.0254 * 0.02;
            // Makes 2 cm of screen stand for 105 m, just above 100.
            view.SetMeterPerPixel(105 / pixelsIn2Cm);
            // Reads the private display string through reflection, since it has no public
            // accessor.
            Assert.Equal("100", typeof(ScaleBarView).GetField("m_strDisplayValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view));
        }
    }
}
