/*
 * Shows a floating list of feature entries next to a touched point inside a parent ViewGroup,
 * draws a small triangle toward that point, and hides itself after five idle seconds. Items live
 * only in m_lstItems, and TagListAdapter reads them back through the IFeatureTag indexer and Count
 * to fill the ListView. Every add or remove refreshes the adapter and re-runs the sizing and
 * placement in Show. Show sizes the box from the name with the most characters, places it above or
 * below the point, redraws the triangle bitmap and starts a timer whose Elapsed handler calls
 * Hide, which moves the visual change onto the UI thread. Taps on rows, the add button and the
 * per-row remove buttons become the OnClicked, OnAddItem and OnRemoveItem events carrying the
 * matching item, and hiding the view raises OnClosed.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using log4net;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// Show reads m_vgParent, which only the ViewGroup constructor sets, and Initialize casts the
    /// layout params the parent assigns to RelativeLayout.LayoutParams.
    /// </summary>
    public class FeatureTagView : RelativeLayout, IFeatureTag, IFeatureTagEvents
    {
        private const int c_nTimer = 5000;                  // Hide the tagview after 5 seconds of being idle
        private const int c_nTextSize = 18;                 // Textsize of the entries
        private const int c_nTriangleWidth = 10;            // Triangle points up or down on TagView
        private const int c_nTriangleHeight = 10;
        /// <summary>
        /// 55 dp per row; Show scales it by density and by 1, 2 or 2.6 rows depending on the item
        /// count.
        /// </summary>
        private const int c_nTagHeight = 55;               // Maximum height of a single row in DP
        private const int c_nAnimDuration = 300;            // Animation duration in ms
        private const int c_nImgViewWidth = 32;             // Width of image icon to the left
        private const int c_nListItemMargin = 55;           // Width images inside a single row

        /// <summary>
        /// Created lazily by Show and set back to null by Hide, so every Show after a Hide gets a
        /// fresh timer. AutoReset keeps its default, so Elapsed would fire every 5000 ms on a pool
        /// thread until Hide stops it.
        /// </summary>
        private System.Timers.Timer m_timer;                // Timer for hiding the TagView
        private int m_nMaxWidth;                            // The maximum width of the TagView
        private Paint m_paintText;                          // Paint object for the text
        private Context m_context;                          // Keep the context here

        Point m_ptOnCanvas;                                 // Position where the Triangle is drawn
        private Point m_ptLocation;                         // Location of the FeatureTagView
        private bool m_bPointUpwards;                       // Triangle points if the FeatureTagView is below
        private ViewGroup m_vgParent;                       // Control to which we want to attach the TagView
        private float m_fDispDensity;                       // Scaling px per dp

        private Paint m_paintTriangle = null;                // Paint for the triangle on the canvas
        /// <summary>
        /// Triangle size in pixels, 10 dp times density; at density 2.0 that is 20 by 20 px, which
        /// is also the size of m_bitmapTriangle.
        /// </summary>
        float m_fTriangleWidth;
        float m_fTriangleHeight;
        /// <summary>
        /// Redrawn by every Show for the current direction, drawn by OnDraw and recycled in
        /// Dispose.
        /// </summary>
        private Bitmap m_bitmapTriangle;

        private ImageButton m_ibtnAdd;                      // Add feature button on the bottom
        private ListView m_lvFeatureTags;                   // Container of the TagView Items
        private TagListAdapter m_tagAdapter;                  // Adapter that connects the view to data
        /// <summary>
        /// The only store of items; TagListAdapter keeps no copy and reads Count and entries back
        /// through this view.
        /// </summary>
        private List<IFeatureTagItem> m_lstItems;           // List of TagView Items

        private LayoutInflater m_layoutInflater;            // Object to inflate views
        /// <summary>
        /// The params the parent assigned when the view was added; Show writes the width and
        /// margins into them to size and place the overlay.
        /// </summary>
        private RelativeLayout.LayoutParams m_layoutParams; // Layout with margins
        private ScaleAnimation m_animShow;                  // Animation when showing the TagView
        private ScaleAnimation m_animHide;                  // Animation when hiding the TagView
        /// <summary>
        /// Turned off only for the Hide and Show pair in OnItemCountChanged, so a list change
        /// re-lays out the overlay without animating.
        /// </summary>
        private bool m_bEnableAnimOnShowHide;               // Animations for show and hide
        /// <summary>
        /// Created on the first add-button click and reused afterwards.
        /// </summary>
        private ScaleAnimation m_animAddButton;

        private bool m_bAddButtonVisible = true;            // Add Button in Tag Overlay visible
        private bool m_bRemoveButtonVisible = true;         // Remove Button in Tag Overlay visible

        #region Constructors

        public FeatureTagView(ViewGroup parent) : base(parent.Context)
        {
            m_vgParent = parent;
            // The view is added before Initialize runs because Initialize reads
            // this.LayoutParameters, which the parent fills in when the view is added. With a
            // RelativeLayout parent these are RelativeLayout.LayoutParams, as the cast there
            // expects.
            m_vgParent.AddView(this);
            Initialize(parent.Context);
        }
        
        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java peer; it skips Initialize, so
        /// none of the fields are set up.
        /// </summary>
        public FeatureTagView(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership) { }

        /// <summary>
        /// These constructors leave m_vgParent unset, and Show needs it for sizing and placement.
        /// </summary>
        public FeatureTagView(Context context) : base(context) { Initialize(context); }

        public FeatureTagView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context); }

        public FeatureTagView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize(context); }
        #endregion


        /// <summary>
        /// Standard Destructor
        /// </summary>
        ~FeatureTagView()
        {
            // Passes false so finalization never touches the triangle bitmap; only an explicit
            // Dispose(true) recycles it.
            Dispose(false);
        }

        #region Private Functions
        /// <summary>
        /// Initialize the FeatureTagView by setting the necessary settings and inflate its child views
        /// </summary>
        /// <param name="context"></param>
        private void Initialize(Context context)
        {
            // Any failure is logged and leaves the view partly set up, because the later fields
            // are never assigned.
            try
            {
                // initially make the view invisible
                this.Visibility = ViewStates.Gone;

                m_context = context;

                m_lstItems = new List<IFeatureTagItem>();
                
                // in canvas coordinates
                m_ptOnCanvas = new Point();

                // animations for show and hide
                m_bEnableAnimOnShowHide = true;

                // Layout params for the Feature Tag View
                m_layoutParams = (RelativeLayout.LayoutParams)this.LayoutParameters;
                
                // Create adapter for the TagView
                m_tagAdapter = new TagListAdapter(m_context, this);
                // Remove taps come back from the adapter as a row index, which
                // TagAdapter_OnItemRemoveClicked turns into an item.
                m_tagAdapter.OnItemRemoveClicked += TagAdapter_OnItemRemoveClicked;
                
                // get the density scale
                m_fDispDensity = Android.Content.Res.Resources.System.DisplayMetrics.Density;

                // width and height of the triangle in px
                m_fTriangleWidth = c_nTriangleWidth * m_fDispDensity;
                m_fTriangleHeight = c_nTriangleHeight * m_fDispDensity;

                // Text paint
                m_paintText = new Paint(PaintFlags.AntiAlias);
                // 18 dp text scaled to pixels, for example 36 px at density 2.0; this paint only
                // measures the longest name in Show.
                m_paintText.TextSize = m_fDispDensity * c_nTextSize;
                m_paintText.Color = Color.White;
                m_paintText.FakeBoldText = true;

                // Layout Inflater
                m_layoutInflater = m_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;

                // Inflate the Tag View
                View view = View.Inflate(m_context, Resource.Layout.tagview, this);

                // If you want to draw a custom shape on a view, you must remove the background 
                this.SetWillNotDraw(false);

                // Feature Tag List View
                m_lvFeatureTags = view.FindViewById<ListView>(Resource.Id.lvFeatures);
                m_lvFeatureTags.ItemClick += ListViewFeatureTags_ItemClick;
                // Each touch down on the list restarts the idle timer.
                m_lvFeatureTags.Touch += m_lvFeatureTags_Touch;

                // Add feature button
                m_ibtnAdd = view.FindViewById<ImageButton>(Resource.Id.ibtnAdd);
                m_ibtnAdd.Click += AddTag_Click;
                // Invisible rather than Gone keeps the button's space, so the width computed in
                // Show still fits whether the button shows or not.
                m_ibtnAdd.Visibility = m_bAddButtonVisible ? ViewStates.Visible : ViewStates.Invisible;

                m_lvFeatureTags.Adapter = m_tagAdapter;

                // Create Paint Objects
                m_paintTriangle = new Paint(PaintFlags.AntiAlias);
                // Black fill for the triangle; the shape itself comes from the path that Show
                // draws into m_bitmapTriangle.
                m_paintTriangle.Color = new Android.Graphics.Color(0, 0, 0);
                m_paintTriangle.SetStyle(Paint.Style.FillAndStroke);
                // Blank ARGB bitmap the size of the triangle; Show clears it and draws the current
                // triangle into it.
                m_bitmapTriangle = Bitmap.CreateBitmap((int)m_fTriangleWidth, (int)m_fTriangleHeight, Bitmap.Config.Argb8888);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Restart the hide timer when the list is touched
        /// </summary>
        private void m_lvFeatureTags_Touch(object sender, View.TouchEventArgs e)
        {
            try
            {
                // The touch is left unhandled so the ListView still scrolls and raises ItemClick.
                e.Handled = false;
                // Only a touch down resets the countdown. Stop followed by Start gives a
                // System.Timers.Timer a full 5000 ms again, so the overlay stays up while the user
                // works in the list.
                if (e.Event.Action == MotionEventActions.Down)
                {
                    // The timer is null once Hide has run, so touches on a hidden list do nothing
                    // here.
                    if (m_timer != null)
                    {
                        m_timer.Stop();
                        m_timer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
           
        }

        private void ListViewFeatureTags_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // The row position indexes m_lstItems directly because the adapter builds row n
                // from item n.
                OnClicked?.Invoke(m_lstItems[e.Position]);

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// Click trigger for Add Button
        /// </summary>
        private void AddTag_Click(object sender, EventArgs e)
        {
            try
            {

                if (m_animAddButton == null)
                {
                    // Grows the button to 120% for 10 ms as tap feedback.
                    m_animAddButton = new ScaleAnimation(1.0f, 1.2f, 1.0f, 1.2f);
                    m_animAddButton.Duration = 10;
                }
                
                m_ibtnAdd.StartAnimation(m_animAddButton);

                // Always reports the first item, whatever row was touched last. With an empty list
                // the index throws, the catch logs it and no event is raised.
                OnAddItem?.Invoke(m_lstItems[0]);

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Event handler for remove item event coming from the list
        /// </summary>
        /// <param name="Index">List index</param>
        private void TagAdapter_OnItemRemoveClicked(int Index)
        {
            try
            {
                // Only raises the event. The list changes only if a handler calls RemoveItem,
                // which refreshes the adapter and re-lays out the overlay.
                OnRemoveItem?.Invoke(m_lstItems[Index]);

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Hide the tag view (set invisible) after a certain time stop the timer
        /// </summary>
        private void Timer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a timer thread. Hide posts the visual change to the UI thread and stops and
            // drops the timer, so this normally fires once per Show.
            Hide();
        }

        /// <summary>
        /// Item count of the list has changed
        /// </summary>
        private void OnItemCountChanged()
        {
            m_tagAdapter.NotifyDataSetChanged();
            // Only a visible overlay is re-laid out; a hidden one picks up the new count on its
            // next Show.
            if (this.Visibility == ViewStates.Visible)
            {
                m_bEnableAnimOnShowHide = false;
                // Hide then Show with animations off re-runs the width, height and placement in
                // Show for the new count. For example, going from 2 to 3 items grows the list from
                // 110 to 143 dp. It also restarts the idle timer, because Hide drops the timer and
                // Show creates a new one.
                Hide(); Show(m_ptLocation);
                m_bEnableAnimOnShowHide = true;
            }
        }
        #endregion

        #region Protected Functions

        /// <summary>
        /// Custom Drawing for the triangle on the bottom or top
        /// </summary>
        /// <param name="canvas">Canvas on which to draw</param>
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            try
            {
                // Converts the touch X from parent coordinates to view coordinates; a touch at X
                // 400 with a left margin of 250 puts the triangle centre at 150.
                m_ptOnCanvas.X = m_ptLocation.X - m_layoutParams.LeftMargin;

                // No triangle is drawn near the left edge. Pointing up, this happens when the
                // parent X is below the add button's measured width plus the triangle width;
                // pointing down, when X is at most 30. The test uses the parent X, not the
                // converted value.
                if ((m_bPointUpwards && m_ptLocation.X < m_ibtnAdd.MeasuredWidth + m_bitmapTriangle.Width) ||
                    (!m_bPointUpwards && m_ptLocation.X <= 30))    // not exactly 0 due padding in tagview
                {
                    // the arrow would be outside the view !
                    return;
                }
                
                if (m_bPointUpwards)
                {
                    m_ptOnCanvas.Y = 3;  // so that it is visible even if value is zero
                }
                else
                {
                    // Pointing down, the triangle sits flush with the bottom edge, just above the
                    // touched point.
                    m_ptOnCanvas.Y = canvas.Height - m_bitmapTriangle.Height;
                }
                
                // Shifting left by half the bitmap width lines the tip up with the touch X.
                canvas.DrawBitmap(m_bitmapTriangle, m_ptOnCanvas.X - m_bitmapTriangle.Width / 2, m_ptOnCanvas.Y, m_paintTriangle);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            try
            {
                base.OnVisibilityChanged(changedView, visibility);

                if(OnClosed != null)
                {
                    if (visibility == ViewStates.Gone || visibility == ViewStates.Invisible)
                    {
                        // Only this view's own change counts; when an ancestor is hidden,
                        // changedView is that ancestor and OnClosed is not raised. Both Gone and
                        // Invisible count, so the animated Hide, which ends in Gone, raises it.
                        if (changedView == this)
                        {
                            OnClosed.Invoke();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the bitmap's native memory only on an explicit Dispose, and the IsRecycled
            // check keeps a second call from recycling it again.
            if (disposing && m_bitmapTriangle != null && !m_bitmapTriangle.IsRecycled)
                m_bitmapTriangle.Recycle();
            base.Dispose(disposing);
        }

        #endregion

        #region IFeatureTag

        #region Interface Functions

        /// <summary>
        /// Retuns whether the FeatureTagWitem is visible
        /// </summary>
        /// <returns>Visibility</returns>
        public bool IsVisible()
        {
            return this.Visibility == ViewStates.Visible;
        }

        /// <summary>
        /// Number of IFeatureTagItems
        /// </summary>
        public int Count { get { return m_lstItems.Count; } }

        /// <summary>
        /// Get an IFeatureTagItem from the TagView via an indexer
        /// </summary>
        /// <param name="index">Index from 0 to Count-1</param>
        /// <returns>IFeatureTagItem</returns>
        public IFeatureTagItem this[int index]
        {
            get
            {
                return m_lstItems[index];
            }
        }

        /// <summary>
        /// Add a TagItem to the TagList
        /// </summary>
        /// <param name="featureTag">IFeatureTagItem</param>
        public void AddItem(IFeatureTagItem featureTag)
        {
            m_lstItems.Add(featureTag);
            OnItemCountChanged();
        }

        /// <summary>
        /// Add a list of FeatureTagItems to the TagView
        /// </summary>
        /// <param name="featureTags">List of IFeatureTagItems</param>
        public void AddItems(List<IFeatureTagItem> featureTags)
        {
            m_lstItems.AddRange(featureTags);
            OnItemCountChanged();
        }

        /// <summary>
        /// Remove an IFeatureTagItem from the TagList
        /// </summary>
        /// <param name="featureTag">IFeatureTagItem</param>
        public void RemoveItem(IFeatureTagItem featureTag)
        {
            // List.Remove drops the first equal item and does nothing when the item is absent; the
            // refresh runs either way.
            m_lstItems.Remove(featureTag);
            OnItemCountChanged();
        }

        /// <summary>
        /// Remove an IFeatureTagItem from the TagList via an index
        /// </summary>
        /// <param name="index"></param>
        public void RemoveItem(int index)
        {
            // A bad index throws ArgumentOutOfRangeException before any refresh happens.
            m_lstItems.RemoveAt(index);
            OnItemCountChanged();
        }

        /// <summary>
        /// Clear the TagView and reset it
        /// </summary>
        public void Clear()
        {
            // Unlike the add and remove methods, this only refreshes the rows and does not re-run
            // the sizing in Show, so a visible overlay keeps its old size.
            m_lstItems.Clear();
            m_tagAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Show the FeatureTagView on a point on the screen
        /// </summary>
        /// <param name="point">Display Cordinate</param>
        public void Show(Android.Graphics.Point point)
        {
            try
            {
                // Stored for OnDraw and for the re-layout in OnItemCountChanged.
                m_ptLocation = point;

                // Hide sets the timer to null, so a Show after Hide builds a new one, while
                // repeated Shows reuse the running one.
                if (m_timer == null)
                {
                    m_timer = new System.Timers.Timer(c_nTimer);
                    // Hook up the Elapsed event for the timer. 
                    m_timer.Elapsed += Timer_Elapsed;
                }

                this.Visibility = ViewStates.Visible;

                // Reset Max Width needed in case the screen orientation changes
                int nMaxStringLen = 0;
                string strMaximum = "";
                // Picks the name with the most characters, not the widest one in pixels; with no
                // items only the fixed part of the width applies.
                for (int i = 0; i < m_lstItems.Count; ++i)
                {
                    if (m_lstItems[i].Name.Length > nMaxStringLen)
                    {
                        nMaxStringLen = m_lstItems[i].Name.Length;
                        strMaximum = m_lstItems[i].Name;
                    }
                }

                Rect rectBounds = new Rect();
                m_paintText.GetTextBounds(strMaximum, 0, strMaximum.Length, rectBounds);

                // width of widest string based on subclass, 2*10 margins, arrows etc.
                m_nMaxWidth = rectBounds.Right + (int)(m_fDispDensity * 119.0f);

                // Make sure that TagView doesn't stick out of the parent window
                if (m_nMaxWidth > m_vgParent.Width)
                    m_nMaxWidth = m_vgParent.Width;

                // The width is the text's right edge plus 119 dp for the icon, margins and
                // buttons, capped at the parent width. For example, 300 px of text at density 2.0
                // gives 300 + 238 = 538 px, and anything wider than a 1080 px parent becomes 1080.
                m_layoutParams.Width = m_nMaxWidth;

                // Height of List is one row when 1 item
                // 2 rows when 2 items and 3 rows when more than 2 (i.e., there will be a scrollbar)
                int nTagLVHeight = (int)(c_nTagHeight * m_fDispDensity);
                // At density 2.0, one item (or none) gives 110 px, two give 220 px, and three or
                // more give 286 px, where the extra 0.6 of a row leaves the next entry partly in
                // view.
                if (m_lstItems.Count == 2)
                    nTagLVHeight = (int)(2 * c_nTagHeight * m_fDispDensity);
                else if (m_lstItems.Count > 2)
                    nTagLVHeight = (int)(2.6f * c_nTagHeight * m_fDispDensity);

                nTagLVHeight++;

                // The list height set here and the width set below feed Measure, and its
                // MeasuredWidth centres the box on the touch X. For example, X 900 with width 538
                // on a 1080 px parent gives a margin of 631, which overflows, so it becomes 1080 -
                // 538 - 10 = 532; a negative margin is clamped to 0.
                m_lvFeatureTags.LayoutParameters.Height = nTagLVHeight;

                //This allows GetView to allocate correct space for the text
                m_lvFeatureTags.LayoutParameters.Width = m_nMaxWidth - c_nTriangleWidth;

                //Measure the size of this plugin view
                Measure(m_vgParent.Width, m_vgParent.Height);

                //Center the arrow to be above the finger
                m_layoutParams.LeftMargin = m_ptLocation.X - MeasuredWidth / 2;

                //Sometimes the tagview fills the whole width, therefore the arrow is outside the view,
                //in such cases follow instinct in positioning the tag view
                if (m_layoutParams.LeftMargin < 0) //left space is not enough
                    m_layoutParams.LeftMargin = 0;

                //right space is not enough
                else if (m_layoutParams.LeftMargin + m_layoutParams.Width > m_vgParent.Width)
                   
                    m_layoutParams.LeftMargin = Math.Max(0, m_vgParent.Width - m_layoutParams.Width - c_nTriangleWidth);

                //Create the triangle Path
                Path path = new Path();
                // A point in the lower half gets the box above it with a downward triangle at the
                // bottom; a point in the upper half gets the box below it with an upward triangle
                // on top.
                if (point.Y > m_vgParent.Height / 2)    // on lower half of the MapView
                {
                    m_bPointUpwards = false;
                    // The path starts at the origin, so it runs top-left, top-right, then to the
                    // tip at bottom centre.
                    path.LineTo(m_fTriangleWidth, 0);
                    path.LineTo(m_fTriangleWidth / 2, m_fTriangleHeight);
                    // The bottom edge of the box sits on the touch Y.
                    m_layoutParams.TopMargin = m_ptLocation.Y - MeasuredHeight;
                }
                else
                {
                    m_bPointUpwards = true;
                    // Base along the bottom of the bitmap, tip at top centre.
                    path.MoveTo(0, m_fTriangleHeight);
                    path.LineTo(m_fTriangleWidth, m_fTriangleHeight);
                    path.LineTo(m_fTriangleWidth / 2, 0);
                    // The top edge of the box sits on the touch Y.
                    m_layoutParams.TopMargin = m_ptLocation.Y;
                }

                path.Close();

                Canvas canvasTriangle = new Canvas(m_bitmapTriangle);
                // Clears the old triangle first; otherwise a triangle from an earlier Show
                // pointing the other way would stay in the bitmap.
                canvasTriangle.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
                canvasTriangle.DrawPath(path, m_paintTriangle);

                // Handle Show animation
                if (m_bEnableAnimOnShowHide)
                {
                    // Built once and reused. It scales from nothing to full size around half of
                    // m_layoutParams.Width and Height as they were on that first show.
                    if (m_animShow == null)
                    {
                        m_animShow = new ScaleAnimation(0.0f, 1.0f, 0.0f, 1.0f,
                            m_layoutParams.Width / 2, m_layoutParams.Height /2);
                        m_animShow.Duration = c_nAnimDuration;
                        m_animShow.AnimationStart += (sender, e) =>
                        {
                            base.Visibility = ViewStates.Visible;
                        };

                    }
                    this.StartAnimation(m_animShow);
                }
                else
                {
                    // The unanimated path taken during OnItemCountChanged.
                    this.Visibility = ViewStates.Visible;
                }

                // Start the timer
                m_timer.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Hide the FeatureTagView by setting it invisible
        /// </summary>
        public void Hide()
        {
            try
            {
                // Only a visible overlay is taken down; the timer is stopped and dropped in every
                // case.
                if (this.Visibility == ViewStates.Visible)
                {
                    ((Android.App.Activity)m_context).RunOnUiThread(() =>
                    {
                        // Runs through RunOnUiThread, which Hide needs when the timer's pool
                        // thread calls it.
                        try
                        {
                            // Handle Hide animation
                            if (m_bEnableAnimOnShowHide)
                            {
                                // Built once. It shrinks to nothing around the centre of the
                                // view's size at that time, and its end handler sets the view
                                // Gone, which raises OnClosed through OnVisibilityChanged.
                                if (m_animHide == null)
                                {
                                    m_animHide = new ScaleAnimation(1.0f, 0.0f, 1.0f, 0.0f,
                                        base.Width / 2, base.Height / 2);
                                    m_animHide.Duration = c_nAnimDuration;
                                    m_animHide.AnimationEnd += (sender, e) =>
                                    {
                                        base.Visibility = ViewStates.Gone;
                                    };
                                }
                                this.StartAnimation(m_animHide);
                            }
                            else
                            {
                                // The immediate hide used during OnItemCountChanged.
                                this.Visibility = ViewStates.Gone;
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    });
                }

                // stop the timer for hiding
                if (m_timer != null)
                    m_timer.Stop();
                // Nulling the timer makes the next Show create a fresh one and stops touches on
                // the list from restarting it.
                m_timer = null;

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        #endregion
        #endregion

        #region IFeatureTagView
        /// <summary>
        /// Returns whether the Add Button should be visible
        /// </summary>
        /// <returns>Visibility of Add Button</returns>
        public bool IsAddButtonVisible()
        {
            return m_bAddButtonVisible;
        }

        /// <summary>
        /// Returns whether the Remove Button in the Tagview should be visible
        /// </summary>
        /// <returns>Visibility of Remove Button</returns>
        public bool IsRemoveButtonVisible()
        {
            return m_bRemoveButtonVisible;
        }

        /// <summary>
        /// Set the Add Button visibility
        /// </summary>
        /// <param name="bVisible">Visibility Setting</param>
        public void SetAddButtonVisible(bool bVisible)
        {
            // Does nothing when the value is unchanged.
            if (bVisible != m_bAddButtonVisible)
            {
                m_bAddButtonVisible = bVisible;
                m_ibtnAdd.Visibility = m_bAddButtonVisible ? ViewStates.Visible : ViewStates.Invisible;

                this.Invalidate();
            }
        }
        /// <summary>
        /// Set the Remove Button in the Tagview visibility
        /// </summary>
        /// <param name="bVisible">Visibility Setting</param>
        public void SetRemoveButtonVisible(bool bVisible)
        {
            if (bVisible != m_bRemoveButtonVisible)
            {
                // The flag is read in TagListAdapter.GetView, so it takes effect when rows are
                // next built; Invalidate does not refresh the adapter.
                m_bRemoveButtonVisible = bVisible;
                this.Invalidate();
            }
        }

        #endregion
        #region IFeatureTagEvents
        public event FeatureTagEvents.OnClosed OnClosed;
        public event FeatureTagEvents.OnClicked OnClicked;
        public event FeatureTagEvents.OnAddItem OnAddItem;
        public event FeatureTagEvents.OnRemoveItem OnRemoveItem;
        #endregion

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

    /// <summary>
    /// Adapter to connect the data with the Listview of the TagView
    /// </summary>
    class TagListAdapter : BaseAdapter<string>
    {
        private Context m_context;
        /// <summary>
        /// Count, the indexer and IsRemoveButtonVisible are read live from the tag view, so changes
        /// appear after NotifyDataSetChanged.
        /// </summary>
        private IFeatureTag m_tagView;
        private LayoutInflater m_layoutInflater;

        public event OnItemClickedEventHandler OnItemClicked;
        /// <summary>
        /// Raised with the row index stored in the remove button's Tag.
        /// </summary>
        public event OnItemRemoveClickedEventHandler OnItemRemoveClicked;

        /// <summary>
        /// Standard constructor to initialize
        /// </summary>
        /// <param name="context">Activity Context</param>
        /// <param name="tagView">FeatureTagView</param>
        public TagListAdapter(Context context, IFeatureTag tagView)
        {
            m_context = context;
            m_tagView = tagView;
            m_layoutInflater = m_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
        }

        /// <summary>
        /// Handle remove item Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                View v = sender as View;

                if (v != null)
                {
                    if (v.Tag != null)
                    {
                        // GetView stores the row position as a Java.Lang.Integer in the button's
                        // Tag, so reading it at click time gives the row that a recycled button
                        // currently shows.
                        int nIndex = ((Java.Lang.Integer)v.Tag).IntValue();
                        OnItemRemoveClicked?.Invoke(nIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Indexer to enable access to the TagList via indexes
        /// </summary>
        /// <param name="position">Index from 0 to Count-1</param>
        /// <returns>The TagItem name</returns>
        public override string this[int position]
        {
            get
            {
                // Rows show the item names, which is why the adapter's element type is string.
                return m_tagView[position].Name;
            }
        }

        /// <summary>
        /// Count of TagItems in the TagView
        /// </summary>
        public override int Count
        {
            get
            {
                return m_tagView.Count;
            }
        }

        /// <summary>
        /// The List IDs
        /// </summary>
        /// <param name="position">Index</param>
        public override long GetItemId(int position)
        {
            // The row id equals its position, so ids change when items are inserted or removed.
            return position;
        }

        /// <summary>
        /// Inflate a View
        /// </summary>
        /// <param name="position">Index</param>
        /// <param name="convertView">View container that contains the tag graphic and name</param>
        /// <param name="parent">The FeatureTagView container</param>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView; // re-use
            try
            {
                ImageButton ibtnFeatureTagRemove = null;
                // Only a freshly inflated row gets the Click handler; recycled rows already have
                // it, so handlers never pile up.
                if (view == null)
                {
                    view = m_layoutInflater.Inflate(Resource.Layout.tagview_item, null);

                    ibtnFeatureTagRemove = view.FindViewById<ImageButton>(Resource.Id.ibtnRemove);
                    ibtnFeatureTagRemove.Click += RemoveButton_Clicked;
                }
                else
                {
                    ibtnFeatureTagRemove = view.FindViewById<ImageButton>(Resource.Id.ibtnRemove);
                }

                // associated DAL.FeatureTag
                IFeatureTagItem tag = m_tagView[position];

                // make the callout index available for callout deletion
                view.Tag = new Java.Lang.Integer(position);

                ImageView ivSymbol = view.FindViewById<ImageView>(Resource.Id.ivSymbol);
                ivSymbol.SetImageBitmap(tag.Bitmap);    //Overlay image (Overlay.png)

                // Set again on every bind because a recycled button may have shown another row.
                ibtnFeatureTagRemove.Tag = new Java.Lang.Integer(position);
                // The X is hidden when remove buttons are off overall, when there is only one row,
                // or when the item's ShowRemoveButton is false; with two items both rows can show
                // an X, and with one item neither does.
                ibtnFeatureTagRemove.Visibility = (!m_tagView.IsRemoveButtonVisible() || (Count == 1) || 
                    (!m_tagView[position].ShowRemoveButton)) ? ViewStates.Invisible : ViewStates.Visible;   //Red small X, remove Overlay

                TextView txtName = view.FindViewById<TextView>(Resource.Id.tvName);
                txtName.Text = tag.Name;

            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
             
            return view;
        }

        /// <summary>
        /// Passes straight to the base; FeatureTagView calls it after every list change.
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        public delegate void OnItemClickedEventHandler(int Index);

        public delegate void OnItemRemoveClickedEventHandler(int Index);

        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
