/*
 * Lists recently used coordinate systems through DataListViewBase and adds an action bar submenu
 * with one entry per data source the view model offers. OnCreate stores the base view model in its
 * typed form, which OnCreateOptionsMenu then reads to build the submenu.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
    using Android.Views;
    using Android.App;
    using Android.OS;
    using Android.Content.PM;
    using ALRINOR.Renvirio.Framework;
    using System;
    using System.Windows.Input;
    using ALRINOR.Renvirio.AppCore;

    [Activity(Icon = "@drawable/settings", ConfigurationChanges = (ConfigChanges.Orientation | ConfigChanges.ScreenSize))]
    public class LastUsedCoordinateSystemDialogView : DataListViewBase
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// New instance of LastUsedCoordinateSystemDialogView.
        /// </summary>
        public LastUsedCoordinateSystemDialogView()
           : base()
        {
            // Sets the platform add and delete icons in the action mode fields inherited from
            // DataListViewBase.
            m_actionModeAddDataIcon = Android.Resource.Drawable.IcMenuAdd;
            m_actionModeDeleteDataIcon = Android.Resource.Drawable.IcMenuDelete;
        }

        /// <summary>
        /// View model
        /// </summary>
        private LastUsedCoordinateSystemDialogViewModel ViewModel { get; set; }

        /// <summary>
        /// On create options
        /// </summary>
        /// <param name="menu"></param>
        /// <returns></returns>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            try
            {
                // A single submenu with an empty title and its own icon holds all entries and is
                // always shown in the action bar.
                ISubMenu submenuAdd = menu.AddSubMenu(0, 0, 1, "").SetIcon(Resource.Drawable.addcontent_dark);
                submenuAdd.Item.SetShowAsAction(Android.Views.ShowAsAction.Always);
                foreach (var sourceRef in ViewModel.AddDataSources)
                {
                    // Each entry is titled by the source's Key and runs its Value command with a
                    // null parameter. Returning true marks the click as handled.
                    submenuAdd.Add(0, 0, 1, sourceRef.Key).SetOnMenuItemClickListener(new MenuItemOnMenuItemClickListener(item =>
                    {
                        sourceRef.Value.Execute(null);
                            return true;
                    }));
                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
            // Runs even if building the submenu failed, for example with no typed view model, so
            // the base items are still added.
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// On Create
        /// </summary>
        /// <param name="bundle"></param>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                ShowUpNavigation = false;
         
                // If the view model has another type, the throw is caught at once and logged, and
                // the activity stays open with this property null.
                ViewModel = base.ViewModel as LastUsedCoordinateSystemDialogViewModel;
                if(ViewModel == null)
                {
                    throw new NullReferenceException("ViewModel is not of type LastUsedCoordinateSystemDialogViewModel");
                }
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
        }
    }
}
