using System;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Views;
using Android.Runtime;
using log4net;
using Android.Net;
using Android.Provider;
using Android.Text;
using Android.Content.PM;
using Android.Support.V4.App;
using MvvmCross.Core.ViewModels;
using Android.Widget;
using MvvmCross.Droid.FullFragging.Views;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Renvirio activity.
    /// </summary>
    public class RenvirioActivity: RenvirioActivity<MvvmCross.Core.ViewModels.MvxViewModel>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RenvirioActivity"/> class.
		/// </summary>
		public RenvirioActivity ()
		{
		}
	}

	/// <summary>
	///     A renvirio activity.
	/// </summary>
	/// <seealso cref="T:MvvmCross.Droid.FullFragging.Views.MvxActivity`1"/>
	/// <seealso cref="IKeyEvents"/>
	public class RenvirioActivity<T> : MvxActivity<T>, IKeyEvents where T : class, IMvxViewModel
	{
		#region PRIVATE STATIC FIELDS

		/// <summary>
		///     The logger.
		/// </summary>
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion PRIVATE STATIC FIELDS

		#region PRIVATE FIELDS

		/// <summary>
		///     The observer.
		/// </summary>
		RotationObserver observer;

		/// <summary>
		///     true if m show up navigation.
		/// </summary>
		bool m_bShowUpNavigation;

		/// <summary>
		///     Type of the m type parent activity.
		/// </summary>
		Type m_typeParentActivity;

		#endregion

		#region INTERNAL EVENTS

		/// <summary>
		/// Delegate to defines an event handler for processing key up events on the program.
		/// </summary>
		/// <remarks>
		/// <para>Provides a mechanism for program to handle keys (eg for control of macros)
		/// while the program UI has the focus. Typicall keys will either be function keys or
		/// some control key combination (Ctl, Alt or Shift) since the keys wont be passed to
		/// the application if the user is working with a keyboard.</para>
		/// <para>Handling implemented in each activity in method OnKeyUp.</para>
		/// </remarks>
		public event EventHandler<Android.Views.View.KeyEventArgs> KeyUp;
		#endregion

		#region CONSTRUCTORS

		#endregion CONSTRUCTORS

		#region PROPERTIES

		/// <summary>
		///     Gets or sets a value indicating whether the show up navigation.
		/// </summary>
		/// <value>
		///     true if show up navigation, false if not.
		/// </value>
		public bool ShowUpNavigation
		{
			get { return m_bShowUpNavigation; }
			set
			{
				m_bShowUpNavigation = value;
				if (ActionBar != null)
				{
					ActionBar.SetDisplayHomeAsUpEnabled(m_bShowUpNavigation);
				}
			}
		}

		/// <summary>
		///     Gets the Parent Activity.
		/// </summary>
		/// <value>
		///     The parent activity.
		/// </value>
		protected virtual Type ParentActivity
		{
			get { return m_typeParentActivity; }
		}

		protected virtual int Theme
		{
			get
			{
				return ThemeManager.ActivityTheme;
			}
		}

		#endregion

		#region PROTECTED METHODS

		/// <summary>
		/// Called when an activity you launched exits, giving you the requestCode you started it with,
		/// the resultCode it returned, and any additional data from it.
		/// </summary>
		/// <param name="requestCode">The integer request code originally supplied to
		/// startActivityForResult(), allowing you to identify who this result came from.</param>
		/// <param name="resultCode">The integer result code returned by the child activity
		/// through its setResult().</param>
		/// <param name="resultData">An Intent, which can return result data to the caller
		/// (various data can be attached to Intent "extras").</param>
		protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent resultData)
		{
			base.OnActivityResult(requestCode, resultCode, resultData);
		}

		/// <summary>
		///     Called when [create options menu].
		/// </summary>
		/// <param name="menu">
		///     The menu.
		/// </param>
		/// <returns>
		///     true if it succeeds, false if it fails.
		/// </returns>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			return base.OnCreateOptionsMenu(menu);
		}
        
		public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
		{
			var args = new Android.Views.View.KeyEventArgs(false, keyCode, e);

			if (this.KeyUp != null)
			{
				this.KeyUp(this, args);
			}

			if (args.Handled)
			{
				return true;
			}
            
#if !Debug
			// disable the F1 key, to avoid any malfunction of the software
			try
			{
				if (keyCode == Keycode.F1)
				{
					args.Handled = true;
				}
			}
			catch
			{
			}

#endif
			return args.Handled || base.OnKeyUp(keyCode, e);
		}
        
		/// <summary>
		///     Called when [options item selected].
		/// </summary>
		/// <param name="item">
		///     The item.
		/// </param>
		/// <returns>
		///     true if it succeeds, false if it fails.
		/// </returns>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			try
			{
				if (ShowUpNavigation && item.ItemId == Android.Resource.Id.Home)
				{
					if (ParentActivity != null)
					{
						NavUtils.NavigateUpTo(this, new Intent(this, ParentActivity));
					}
					else
					{
						this.Finish();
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
        
		/// <summary>
		///     Called when the activity is first created.
		/// </summary>
		/// <param name="bundle">
		///     The bundle.
		/// </param>
		protected override void OnCreate(Bundle bundle)
		{
			try
			{
				base.OnCreate(bundle);
				ThemeManager.ActiveView = this;
				SetTheme(Theme);
				ShowUpNavigation = true;
				Window.SetSoftInputMode(SoftInput.AdjustPan);
			}
			catch (Exception exc)
			{
				log.Debug(exc.Message, exc);
			}
		}

		/// <summary>
		///     Listen for orientation setting change.
		/// </summary>
		public void ListenForOrientationSettingChange()
		{
			Android.Net.Uri settingUri = Android.Provider.Settings.System.GetUriFor (Android.Provider.Settings.System.AccelerometerRotation);
			observer = new RotationObserver (settingUri, this, new Handler ());
			ContentResolver.RegisterContentObserver (settingUri, false, observer);
		}

		/// <summary>
		///     Called when the activity resumes; applies the orientation setting.
		/// </summary>
		protected override void OnResume()
		{
			base.OnResume();
			try
			{
				bool isAutoRotate = Android.Provider.Settings.System.GetInt(ContentResolver, Settings.System.AccelerometerRotation, 0) == 1;
				RequestedOrientation = ALRINOR.Renvirio.SystemInfo.IsRenvirio20() ? ScreenOrientation.Portrait : (isAutoRotate ? ScreenOrientation.FullSensor : ScreenOrientation.SensorPortrait);
				ListenForOrientationSettingChange();
			}
            catch (Exception exc)
            {
				log.Error (exc);
            }
		}

		/// <summary>
		///     Called when the activity is destroyed.
		/// </summary>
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
            catch (Exception exc)
            {
				log.Error (exc);
            }
		}

		/// <summary>
		///     Called when [pause].
		/// </summary>
		protected override void OnPause()
        {
			base.OnPause ();

			if (observer != null) {
				ContentResolver.UnregisterContentObserver (observer);
            }
        }

		#endregion PROTECTED METHODS
	}

	/// <summary>
	/// Rotation observer.
	/// </summary>
	public class RotationObserver : ContentObserver
	{
		#region FIELDS
		readonly Android.Net.Uri _uri;
		Android.App.Activity _activity;
		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the <see cref="RotationObserver"/> class.
		/// </summary>
		/// <param name="uri">URI.</param>
		/// <param name="activity">Activity.</param>
		/// <param name="handler">Handler.</param>
		public RotationObserver(Android.Net.Uri uri, Android.App.Activity activity, Handler handler) : base (handler)
		{
			_uri = uri;
			_activity = activity;
		}
		#endregion

		#region METHODS

		/// <summary>
		/// Raises the change event.
		/// </summary>
		/// <param name="selfChange">If set to <c>true</c> self change.</param>
		/// <param name="uri">URI.</param>
		public override void OnChange (bool selfChange, Android.Net.Uri uri)
		{
			base.OnChange (selfChange, uri);
			try
			{ 
                bool isAutoRotate = Android.Provider.Settings.System.GetInt(_activity.ContentResolver, Settings.System.AccelerometerRotation, 0) == 1;

                _activity.RequestedOrientation = ALRINOR.Renvirio.SystemInfo.IsRenvirio20() ? ScreenOrientation.Portrait : (isAutoRotate ? ScreenOrientation.FullSensor : ScreenOrientation.SensorPortrait);
			}
			catch (Exception)
			{
			}
		}        
		#endregion
	}
}
