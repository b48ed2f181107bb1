/*
 * An Android activity that, when created, takes its title from the shared string table and
 * inflates its layout resource; it defines no behaviour of its own beyond that.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using log4net;

using ALRINOR.Renvirio.Framework;

using ALRINOR.Renvirio.SurveyEngines;

namespace ALRINOR.Renvirio.GNSS
{
    [Activity(Icon = "@drawable/settings")]
    public class AntennaSettingsView : RenvirioActivity
    {
        #region Fields
        /// <summary>
        /// The logger is looked up through reflection on the declaring type.
        /// </summary>
        static private readonly ILog log = LogManager.GetLogger(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gives the base activity the type of AntennaSearchView.
        /// </summary>
        override protected Type ParentActivity
        {
            get
            {
                return typeof(AntennaSearchView);
            }
        }
        #endregion Properties

        #region Methods
        protected override void OnCreate(Bundle bundle)
        {
            // Runs before Title and SetContentView, because Android requires the base OnCreate to
            // be called first.
            base.OnCreate(bundle);
            Title = Strings.AntennaSettings;
            SetContentView(SurveyEngines.Resource.Layout.antenna_settings_view);
        }
        #endregion Methods
    }
}
