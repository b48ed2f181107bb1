/*
 * Base tab activity for the app's tab screens. It fixes portrait orientation and applies the app
 * theme. While it is alive, it registers itself with ThemeManager as the active view. It also
 * hides the soft keyboard and offers Up navigation to a parent activity. Subclasses override
 * ShowUpNavigation, ParentActivity and Theme to change these defaults.
 */
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using System;
using System.Reflection;

namespace ALRINOR.Renvirio.Framework
{
    public class RenvirioTabActivity : MvxTabActivity
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Type m_typeParentActivity = null;

        protected virtual bool ShowUpNavigation
        {
            get { return true; }
        }

        /// <summary>
        /// Null unless a subclass overrides it. With null, the Up button is still consumed but
        /// navigates nowhere.
        /// </summary>
        protected virtual Type ParentActivity
        {
            get { return m_typeParentActivity; }            
        }

        protected virtual int Theme
        {
            get { return ThemeManager.ActivityTheme; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                RequestedOrientation = ScreenOrientation.Portrait;
                
                // Set here and reset to null in OnDestroy if still set to this activity, so
                // ThemeManager refers to this activity only while it exists.
                ThemeManager.ActiveView = this;
                SetTheme(Theme);

                if (ShowUpNavigation)
                {
                    ActionBar.SetDisplayHomeAsUpEnabled(true);
                }

                this.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        protected override void OnDestroy()
        {
            try
            {
                base.OnDestroy();
                if (object.ReferenceEquals(ThemeManager.ActiveView, this))
                {
                    ThemeManager.ActiveView = null;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                // Returning true for Home keeps the base class from handling the item, even when
                // no parent activity is set. Any exception falls through to the base handling
                // instead.
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    if (null != ParentActivity)
                    {
                        NavUtils.NavigateUpTo(this, new Android.Content.Intent(this, ParentActivity));                        
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
