/*
 * Shows the pole height measurement screen: on creation it sets the localized title and inflates
 * its dedicated layout, with no further behaviour.
 */
using Android.App;
using Android.Content;
using Android.OS;
using ALRINOR.Renvirio.Framework;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Locations;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [Activity(Icon = "@drawable/disto_settings")]
    public class DistoControlPoleMeasureHeightView : RenvirioActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.Title = Strings.DistoMeasureHeightTitle;
            SetContentView(Resource.Layout.dc_pole_measure_height);
        }
    }
}
