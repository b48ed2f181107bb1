/*
 * Abstract base for the app's dialog fragments. On creation it switches the hosting activity to
 * the dialog theme and retains the fragment instance. On destruction it restores the activity
 * theme from ThemeManager.
 */
using Android.OS;
using Android.Content;
using Android.Views;
using log4net;
using MvvmCross.Droid.FullFragging.Fragments;
using System;
using System.Reflection;
using Android.Content.PM;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class RenvirioDialog : MvxDialogFragment
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected virtual int Theme
        {
            get { return ThemeManager.DialogTheme; }
        }

        public override void OnDestroyView()
        {
            // While the instance is retained, the dialog's dismiss message is cleared before the
            // view is torn down, so tearing down the view does not send that message.
            if (null != Dialog && RetainInstance)
            {
                Dialog.SetDismissMessage(null);
            }
            base.OnDestroyView();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            try
            {                
                Activity.SetTheme(Theme);
                
                RetainInstance = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            try
            {
                Activity.SetTheme(ThemeManager.ActivityTheme);
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
