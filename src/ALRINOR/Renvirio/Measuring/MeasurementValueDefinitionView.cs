/*
 * Shows the measurement value definition screen: after the base setup, it takes the title from its
 * view model, which must be a MeasurementValueDefinitionViewModel, and then inflates the layout.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using ALRINOR.Renvirio.Framework;
using log4net;
using System.Reflection;

namespace ALRINOR.Renvirio.Measuring
{
    [Activity(Label = "", Icon = "@drawable/settings")]
    public class MeasurementValueDefinitionView : RenvirioActivity
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Title = (ViewModel as MeasurementValueDefinitionViewModel).Title;
            SetContentView(ALRINOR.Renvirio.SurveyEngines.Resource.Layout.measurement_value_definiton);
        }
    }
}
