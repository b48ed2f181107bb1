using Android.App;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Class ThemeManager.
    /// </summary>
    public class ThemeManager
    {
        /// <summary>
        /// The m_activity current
        /// </summary>
        private static Activity m_activityCurrent;

        /// <summary>
        /// Gets the activity theme.
        /// </summary>
        /// <value>The activity theme.</value>
        public static int ActivityTheme => AppCore.Resource.Style.RenvirioTheme;

        /// <summary>
        /// Gets the dialog theme.
        /// </summary>
        /// <value>The dialog theme.</value>
        public static int DialogTheme => AppCore.Resource.Style.RenvirioTheme_Dialog;

        /// <summary>
        /// Gets the view model popup theme.
        /// </summary>
        /// <value>The view model popup theme.</value>
        public static int ViewmModelPopUpTheme => AppCore.Resource.Style.RenvirioTheme_ViewModelPopup;

        /// <summary>
        /// Gets or sets the current activity.
        /// </summary>
        /// <value>The current activity.</value>
        public static Activity ActiveView
        {
            get
            {
                return m_activityCurrent;
            }
            set
            {
                m_activityCurrent = value;
            }
        }
    }
}
