/*
 * Extends TabHost so that each tab runs an MvvmCross view as an embedded activity, and the tab
 * strip can be swiped and scrolled. Init builds the layout in code and gives the strip and content
 * frame the framework ids that TabHost looks up in Setup. It also forwards the host activity's
 * lifecycle events to the LocalActivityManager that owns the tab activities. AddTab creates each
 * tab from a view model type and wires a gesture detector for that tab, while touches on the whole
 * control feed a fling detector unless they land on a Switch. Each tab change animates the switch,
 * limits the visible indicators to a window around the current tab, shows one scroll arrow and
 * moves the KeyUp relay to the new content.
 */
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.UIControls
{
    /// <summary>
    /// Preserve keeps every member from being removed by the linker, including the constructor that
    /// only the runtime calls.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    public class TabHostControl : TabHost, View.IOnLayoutChangeListener, IKeyEvents
    {
        /// <summary>
        /// Runs the tab content activities; its lifecycle must follow the host activity's
        /// lifecycle.
        /// </summary>
        private Android.App.LocalActivityManager m_activityManager;
        private GestureDetectorCompat m_gestureDetector;
        private GestureEventListener m_gestureEventListener;
        /// <summary>
        /// Index of the tab shown before the current change, used to pick the slide direction.
        /// </summary>
        private int m_activeIndex;
        private float m_oldX;
        private float m_oldY;
        private bool m_inScrollDelegatingMode;
        /// <summary>
        /// Views whose screen area is excluded from swipe detection; the list is rebuilt with all
        /// Switch views on each tab change.
        /// </summary>
        private List<View> m_ignoreMotionEventViews;
        private ImageView leftButton;
        private ImageView rightButton;

        /// <summary>
        /// Arrow box size (45 dp) and inset (5 dp), both in pixels, set in Init.
        /// </summary>
        private int arrowBoxSize;
        private int padding;
        public static class BundleParameters
        {
            public const string TITLE = "EXTRA_TITLE";
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void OnLayoutChangedEventHandler(
            int left, 
            int top, 
            int right, 
            int bottom, 
            int oldLeft,
            int oldTop,
            int oldRight,
            int oldBottom);

        /// <summary>
        /// Raised from OnLayoutChange with the control's new and old bounds.
        /// </summary>
        public event OnLayoutChangedEventHandler OnLayoutChanged;

        // Instantiate the class through the java interface
        public TabHostControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // The runtime uses this constructor when wrapping an existing Java object, which is
            // already set up, so the layout is not built again.
        }

        // Instantiate the class through java calls
        public TabHostControl(Context context) : base(context)
        {
            Init();
        }

        // Instantiate the class through xml declaration
        public TabHostControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        /// <summary>
        /// Content view of the current tab, replaced in OnTabChanged; its previous value receives
        /// the outgoing animation.
        /// </summary>
        public View ActiveView
        {
            get;
            set;
        }

        public event EventHandler<MotionEvent> Scroll;
        public event EventHandler<View.KeyEventArgs> KeyUp;

        public void Init()
        {
            // The cast requires the control's Context to be an Activity; the manager is moved into
            // the created state at once.
            m_activityManager = new Android.App.LocalActivityManager((Android.App.Activity)Context, true);
            var eventSourceActivity = Context as IMvxEventSourceActivity;
            m_ignoreMotionEventViews = new List<View>();
            m_activityManager.DispatchCreate(null);

            if (eventSourceActivity != null)
            {
                // Each lifecycle step of the MvvmCross host activity is forwarded so the embedded
                // tab activities pause, resume, stop and are destroyed with it. Without such an
                // activity nothing is forwarded.
                eventSourceActivity.CreateCalled += (sender, args) => m_activityManager.DispatchCreate(null);
                eventSourceActivity.PauseCalled += (sender, args) => m_activityManager.DispatchPause(false);
                eventSourceActivity.StopCalled += (sender, args) => m_activityManager.DispatchStop();
                eventSourceActivity.ResumeCalled += (sender, args) => m_activityManager.DispatchResume();
                eventSourceActivity.DestroyCalled += (sender, args) => m_activityManager.DispatchDestroy(false);
            }
            else
            {
                log.Warn("cannot attatch to essential create/resume/pause events! no IMvxEventSourceActivity available");
            }

            LinearLayout hostLayout = new LinearLayout(Context);
            hostLayout.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            hostLayout.Orientation = Orientation.Vertical;

            var density = Context.Resources.DisplayMetrics.Density;
            // Converts dp to pixels with rounding: at density 2, arrowBoxSize is 90 and padding is
            // 10, so each arrow is 70 by 90 px.
            arrowBoxSize = (int)(45 * density + 0.5f);
            padding = (int)(5 * density + 0.5f);

            leftButton = new ImageView(Context);
            leftButton.SetImageResource(Resource.Drawable.arrow_left);
            leftButton.SetScaleType(ImageView.ScaleType.FitStart);
            leftButton.LayoutParameters = new FrameLayout.LayoutParams(arrowBoxSize - 2 * padding, arrowBoxSize);
            leftButton.SetPadding(0, padding, 0, padding);
            leftButton.SetX(0);
            leftButton.SetY(0);
            leftButton.Visibility = ViewStates.Invisible;

            var scrollView = new ScrollView(Context);
            scrollView.FillViewport = true;
            scrollView.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            var tabWidget = new TabWidget(Context);
            tabWidget.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            tabWidget.SetBackgroundResource(Resource.Drawable.tabhost_background);
            tabWidget.SetLayerType(LayerType.Software, null);
            // TabHost.Setup finds the strip and the content frame by these framework ids, so both
            // must be set before Setup is called.
            tabWidget.Id = global::Android.Resource.Id.Tabs;
            tabWidget.SetPadding(padding, 0, padding, 0);

            var stackLayout = new FrameLayout(Context);
            stackLayout.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            stackLayout.Id = global::Android.Resource.Id.TabContent;
            stackLayout.SetBackgroundColor(Android.Graphics.Color.White);
            stackLayout.SetPadding(0, 0, 0, (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 0, this.Resources.DisplayMetrics));

            AddView(hostLayout);

            var tabLayout = new RelativeLayout(Context);
            tabLayout.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            tabLayout.AddView(tabWidget);

            rightButton = new ImageView(Context);
            rightButton.SetImageResource(Resource.Drawable.arrow_right);
            rightButton.SetScaleType(ImageView.ScaleType.FitEnd);
            rightButton.LayoutParameters = new FrameLayout.LayoutParams(arrowBoxSize - 2 * padding, arrowBoxSize);
            rightButton.SetPadding(0, padding, 0, padding);
            // Placed against the right screen edge: at a width of 1080 px and density 2, its x is
            // 1080 - 80 = 1000.
            rightButton.SetX(Context.Resources.DisplayMetrics.WidthPixels - (arrowBoxSize - padding));
            rightButton.SetY(0);
            rightButton.Visibility = ViewStates.Invisible;

            tabLayout.AddView(leftButton);
            tabLayout.AddView(rightButton);

            hostLayout.AddView(tabLayout);

            scrollView.AddView(stackLayout);

            hostLayout.AddView(scrollView);

            // Subscribed before Setup and before any AddTab, so tab changes raised while tabs are
            // being added also run OnTabChanged.
            TabChanged += OnTabChanged;
            Setup(m_activityManager);

            m_gestureEventListener = new GestureEventListener();
            m_gestureEventListener.Fling += (sender, args) =>
            {
                // Flings are ignored while tab index 2 is current.
                if (CurrentTab == 2)
                {
                    return; /* don't fling from Image tab */
                }
                if (args == Direction.RightToLeft)
                {
                    // A right-to-left fling moves to the following tab.
                    CurrentTab++;
                    CurrentTab = (CurrentTab > TabWidget.TabCount) ? TabWidget.TabCount : CurrentTab;
                }
                else if (args == Direction.LeftToRight)
                {
                    CurrentTab--;
                    CurrentTab = (CurrentTab > 0) ? CurrentTab : 0;
                }
            };
            m_gestureDetector = new GestureDetectorCompat(Context, m_gestureEventListener);
            this.AddOnLayoutChangeListener(this);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            try
            {
                Android.Graphics.Rect drawingRect = new Android.Graphics.Rect();
                int[] position = new int[2];
                // RawX and RawY are screen coordinates, so each excluded view's rectangle is
                // rebuilt from its on-screen position and full size rather than its visible clip.
                if (!m_ignoreMotionEventViews.Any(item =>
                {
                    item.GetGlobalVisibleRect(drawingRect);
                    item.GetLocationOnScreen(position);
                    drawingRect.Left = position[0];
                    drawingRect.Top = position[1];
                    drawingRect.Bottom = drawingRect.Top + item.Height;
                    drawingRect.Right = drawingRect.Left + item.Width;

                    if (drawingRect.Contains((int)e.RawX, (int)e.RawY))
                    {
                        return true;
                    }

                    return false;
                }))
                {
                    // Touches outside the excluded views feed the fling detector; every touch
                    // still reaches the base dispatch, so child views keep receiving it.
                    m_gestureDetector.OnTouchEvent(e);
                }
            }
            catch (Exception ex)
            {
                // Errors in hit-testing are logged, and the event is still dispatched.
                log.Error(ex);
            }

            return base.DispatchTouchEvent(e);
        }

        public void AddTab<T>(IMvxBundle bundle) where T : IMvxViewModel
        {
            TabHost.TabSpec spec = null;
            Intent intent = new Intent();
            intent.SetFlags(ActivityFlags.NewTask);

            // Looks up the Android view class that MvvmCross has registered for view model T; that
            // class is launched as the tab's activity.
            var mvxFragmentType =
                Java.Lang.Class.FromType(Mvx.Resolve<MvvmCross.Core.Views.IMvxViewsContainer>().GetViewType(typeof(T)));
            intent.SetClass(Context, mvxFragmentType);

            // Initial content
            intent.PutExtra(BundleParameters.TITLE, bundle.Data[BundleParameters.TITLE]);

            // The bundle's title serves as tab tag, indicator label, view tag and intent extra, so
            // the bundle must contain it.
            spec = NewTabSpec(bundle.Data[BundleParameters.TITLE]);
            spec.SetContent(intent);
            spec.SetIndicator(bundle.Data[BundleParameters.TITLE]);
            AddTab(spec);

            // AddTab appends, so the last child of the strip is the indicator just created.
            View tabView = TabWidget.GetChildAt(TabWidget.TabCount - 1);
            tabView.Tag = bundle.Data[BundleParameters.TITLE];

            // Hides the new indicator if it falls outside the window around the current tab.
            UpdateVisibility(tabView);

            // Fix margins of headers and single row
            TextView textview = tabView.FindViewById<TextView>(global::Android.Resource.Id.Title);
            // The indicator view may contain no title TextView, so the layout changes are applied
            // only when one is found.
            if (textview != null)
            {
                textview.SetSingleLine(true);
                textview.SetAllCaps(true);
                textview.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            }

            // Handle scroll events of tabs
            var gd = new GestureEventListener();
            var scrollDetector = new GestureDetectorCompat(Context, gd);
            // Captured for each tab so that each tap handler selects its own index.
            int tabIndex = TabWidget.TabCount - 1;
            // Scrolls on an indicator are raised again through the control's Scroll event for
            // outside listeners.
            gd.Scroll += (sender, args) =>
            {
                if (Scroll != null)
                {
                    Scroll(sender, args);
                }
            };

            gd.SingleTapUp += (sender, args) =>
            {
                CurrentTab = tabIndex;
            };

            // Every touch on this indicator goes to its own detector, which turns taps into tab
            // selection and drags into Scroll events.
            TabWidget.GetChildTabViewAt(tabIndex).Touch += (sender, args) =>
            {
                scrollDetector.OnTouchEvent(args.Event);
            };
        }

        public void RefreshTabVisibility()
        {
            // Reapplies the visibility window to every indicator after the current tab has moved.
            for (int i = 0; i < TabWidget.ChildCount; i++)
            {
                View childView = TabWidget.GetChildAt(i);
                UpdateVisibility(childView);
            }
        }

        private void OnTabChanged(object sender, TabChangeEventArgs e)
        {
            var newActiveView = CurrentView;
            // On the first change there is no previous view, so the new view receives both
            // animations.
            ActiveView = ActiveView ?? newActiveView;

            // Moving to a higher index slides the old view out to the left and the new one in from
            // the right; otherwise the directions are reversed.
            if (CurrentTab > m_activeIndex)
            {
                ActiveView.Animation = Animations.OutToLeftAnimation();
                newActiveView.Animation = Animations.InFromRightAnimation();
            }
            else
            {
                ActiveView.Animation = Animations.OutToRightAnimation();
                newActiveView.Animation = Animations.InFromLeftAnimation();
            }

            RefreshTabVisibility();


            // The KeyUp relay is detached from the old content before ActiveView changes, so each
            // content view has at most one subscription.
            var kv = SearchView(ActiveView);            
            if (kv != null)
            {
                kv.KeyUp -= InvokeKeyUp;
            }

            ActiveView = newActiveView;
            m_activeIndex = CurrentTab;

            kv = SearchView(ActiveView);
            if (kv != null)
            {
                kv.KeyUp += InvokeKeyUp;
            }

            ActiveView.Focusable = true;

            // The Switch list is rebuilt from the whole control, because the new content may add
            // or remove switches.
            m_ignoreMotionEventViews.Clear();
            FindViewsByType<Switch>(this, m_ignoreMotionEventViews);
        }

        /// <summary>
        /// Depth-first search that returns the Context of the first leaf view whose Context
        /// implements IKeyEvents. A group's own Context is never checked, so an empty group yields
        /// null.
        /// </summary>
        private IKeyEvents SearchView(View view)
        {
            if (view == null)
            {
                return null;
            }

            var group = view as ViewGroup;

            if (group != null)
            {
                IKeyEvents keyEvents = null;
                for (int i = 0; (i < group.ChildCount) && (keyEvents == null); i++)
                {
                    keyEvents = SearchView(group.GetChildAt(i));
                }

                return keyEvents;
            }

            return view.Context as IKeyEvents;
        }

        /// <summary>
        /// Exceptions from KeyUp subscribers are logged instead of propagating into key dispatch.
        /// </summary>
        private void InvokeKeyUp(object sender, View.KeyEventArgs args)
        {
            try
            {
                KeyUp?.Invoke(sender, args);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void UpdateVisibility(View child)
        {
            // The first two tabs show only the right arrow, re-anchored to the screen edge; later
            // tabs show only the left arrow.
            if (CurrentTab <= 1)
            {
                leftButton.Visibility = ViewStates.Invisible;
                rightButton.Visibility = ViewStates.Visible;
                rightButton.SetX(Context.Resources.DisplayMetrics.WidthPixels - (arrowBoxSize - padding));
            }
            else
            {
                leftButton.Visibility = ViewStates.Visible;
                rightButton.Visibility = ViewStates.Invisible;
            }

            // Distance in tab positions between this indicator and the current tab.
            var distance = Math.Abs(CurrentTab - TabWidget.IndexOfChild(child));

            // Because && binds before ||, an indicator stays visible within one position of the
            // current tab, or within two when the current tab is first or last. With five tabs,
            // tab 0 current shows tabs 0 to 2, and tab 2 current shows tabs 1 to 3.
            if (((CurrentTab == 0) || (CurrentTab == (TabWidget.TabCount - 1))) && distance <= 2 || distance <= 1)
            {
                child.Visibility = ViewStates.Visible;
            }
            else
            {
                child.Visibility = ViewStates.Gone;
            }
        }

        private void FindViewsByType<T>(View view, List<View> outList) where T : View
        {
            // Matches the exact runtime type only, so subclasses are not collected, and a matched
            // view's children are not searched.
            if (typeof(T) == view.GetType())
            {
                outList.Add(view);
                return;
            }
            if (view is ViewGroup)
            {
                ViewGroup group = (ViewGroup)view;
                for (int i = 0; i < group.ChildCount; i++)
                {
                    FindViewsByType<T>(group.GetChildAt(i), outList);
                }
            }
        }


        public void OnLayoutChange(
            View v, 
            int left, 
            int top, 
            int right, 
            int bottom, 
            int oldLeft, 
            int oldTop, 
            int oldRight, 
            int oldBottom)
        {
            try
            {
                // Listeners receive the new bounds before the arrows and indicator visibility are
                // refreshed.
                if (OnLayoutChanged != null)
                {
                    OnLayoutChanged(left, top, right, bottom, oldLeft, oldTop, oldRight, oldBottom);
                }

                // Recomputing after layout re-anchors the right arrow to the current screen width,
                // for example after rotation.
                UpdateVisibility(CurrentTabView);
            }
            catch (Exception e)
            {
                // Errors from listeners are logged so the layout pass is not interrupted.
                log.Error(e);
            }
        }
    }
}
