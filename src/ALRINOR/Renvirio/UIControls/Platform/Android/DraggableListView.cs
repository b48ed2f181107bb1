/*
 * Lets the user long-press a row of an MvvmCross list and drag it to a new place. A long press
 * records the row and renders two bordered images of it, a plain one and a grey-filled "snapped"
 * one. DispatchDraw paints the current image above the rows. Move events shift that image by the
 * finger's distance from the Down point, snap it onto a neighbouring row when a drop target is
 * known, and scroll at the edges. HandleCellSwitch then either animates a swap with a neighbour
 * and asks the Reorderable controller to allow it, or asks whether the row under the image can
 * accept a drop. On Up, TouchEventsEnded either completes the drop or moves the item back, then
 * animates the image to its final row. HandleHoverAnimationEnd resets the shared ids and bounds
 * and ends the reorder. m_IsAnimationRunning allows only one swap at a time.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using log4net;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using static Android.Animation.ValueAnimator;

namespace ALRINOR.Renvirio.UIControls.Platform.Android
{
    /// <summary>
    /// Implements ITypeEvaluator so the view itself can interpolate the Rect bounds that the return
    /// animation in TouchEventsEnded sets on the hover drawable.
    /// </summary>
    public class DraggableListView : MvxListView, ITypeEvaluator
    {
        /// <summary>
        /// Used both as the stroke width of the border and as the inset of the grey fill in
        /// GetBitmapWithBorder.
        /// </summary>
        const int LINE_THICKNESS = 2;
        /// <summary>
        /// Marks "no item"; GetPositionForID also returns it when the requested row is not on
        /// screen.
        /// </summary>
        const int INVALID_ID = -1;
        /// <summary>
        /// While mActivePointerId holds this value, Move events are ignored until the next Down.
        /// </summary>
        const int INVALID_POINTER_ID = -1;

        public event EventHandler IsPressedBeforeDraggingChanged;
        /// <summary>
        /// Raised from HandleHoverAnimationEnd, after the drag state has been reset, whether the
        /// drag ended through a drop target or through the return animation.
        /// </summary>
        public event EventHandler DragEnded;
        static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The context is cast to Activity, so the view must be inflated with an Activity context.
        /// Passing a DraggableListAdapter is what lets later casts of Adapter to
        /// DraggableListAdapter succeed.
        /// </summary>
        public DraggableListView(Context context, IAttributeSet attrs) : base(context, attrs, new DraggableListAdapter((Activity)context))
        {
            init(context);
        }

        public void init(Context context)
        {
            ItemLongClick += HandleItemLongClick;
            ItemClick += DraggableListView_ItemClick;

            // Converts 5 dp into pixels, e.g. a density of 3.0 gives a limit of 15 px before
            // StartReorder is called.
            m_nDraggingLimit = (int)(5.0f * this.Resources.DisplayMetrics.Density);
        }

        void DraggableListView_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The row's view model comes from the item view when it has one, otherwise from the
            // items source at the clicked position.
            var dataContext = (e.View as MvxBaseListItemView)?.DataContext;
            if (dataContext == null)
            {
                dataContext = ((Adapter as MvxAdapter).ItemsSource as IList)[e.Position];
            }
            Reorderable?.Poke(dataContext);
        }

        void HandleItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // OnLongPress locates the row from mDownX/mDownY, which the preceding Down event in
            // OnTouchEvent stored.
            OnLongPress();
        }

        void HandleHoverAnimatorUpdate(object sender, AnimatorUpdateEventArgs e)
        {
            // The hover image is not a child view, so each animation frame must force a redraw for
            // DispatchDraw to paint its new bounds.
            Invalidate();
        }
        void HandleHoverAnimationStart(object sender, EventArgs e)
        {
            // Disables the list while the image glides back, so taps cannot start a new drag
            // mid-animation.
            Enabled = false;
        }

        /// <summary>
        /// Nulling both drawables makes HoverCell null, so DispatchDraw stops painting the floating
        /// image. TouchEventsEnded also calls this directly when a drop target ends the drag
        /// without any animation.
        /// </summary>
        void HandleHoverAnimationEnd(object sender, EventArgs e)
        {
            mAboveItemId = INVALID_ID;
            mMobileItemId = INVALID_ID;
            mMobileItemIdOnDragStart = INVALID_ID;
            mBelowItemId = INVALID_ID;
            mSnappedCell = null;
            mValidHoverCell = null;
            Enabled = true;
            Invalidate();
            if (mobileView != null)
            {
                mobileView.Visibility = ViewStates.Visible;
            }

            DragEnded?.Invoke(this, EventArgs.Empty);
            if (mSelectedItem is IReorderableItem)
            {
                (mSelectedItem as IReorderableItem).IsReordering = false;
            }

            Reorderable?.EndReorder();
        }

        /// <summary>
        /// Listens for long clicks on any items in the listview. When a cell has
        /// been selected , the item is long pressed
        /// </summary>
        public void OnLongPress()
        {
            try
            {
                DraggableListAdapter adapter = Adapter as DraggableListAdapter;

                //Make sure we're not getting an index that is out of bounds.
                int position = this.PointToPosition(mDownX, mDownY);
                // GetChildAt counts only on-screen children, so the adapter position is converted
                // to an index relative to the first visible row.
                int index = position - FirstVisiblePosition;
                View selectedView = GetChildAt(index);

                var item = (selectedView as MvxBaseListItemView)?.DataContext ??
                           ((Adapter as MvxAdapter).ItemsSource as IList)[position];
                // If the controller refuses, or none is set (null ?? false gives false), the drag
                // never starts. TouchEventsEnded then only resets state, because mCellIsMobile is
                // still false.
                if (!((Reorderable?.CanStartReorder(item)) ?? false))
                {
                    //ReorderDisable
                    TouchEventsEnded();
                    return;
                }
                else
                {
                    Reorderable?.Poke(item);
                }
                // PointToPosition returns a negative value when the press is not on a row. A list
                // with fewer than two items has nothing to reorder. Poke has already been sent in
                // both cases.
                if (position < 0 || !LongClickable || (ItemsSource as IList)?.Count < 2)
                {
                    return;
                }

                mLineHeight = GetChildAt(1).Top - GetChildAt(0).Top;

                // Item ids and list positions are used interchangeably from here on: this id
                // indexes ItemsSource below, and later swaps store a position in mMobileItemId.
                mMobileItemId = Adapter.GetItemId(position);

                // Kept unchanged for the whole drag so that a rejected move can be returned to the
                // starting slot.
                mMobileItemIdOnDragStart = mMobileItemId;
                mIsCurrentCellPositionValid = true;

                // Builds both floating images from how the row looks right now, positioned at its
                // current place in list coordinates.
                SetHoverViews(selectedView);
                selectedView.Visibility = ViewStates.Visible;
                mSelectedView = selectedView;
                mSelectedItem = (adapter.ItemsSource as IList)[(int)mMobileItemId];
                if (mSelectedItem is IReorderableItem)
                {
                    (mSelectedItem as IReorderableItem).IsReordering = true;
                }
                // From now on Move events drive the drag. StartReorder is held back until the
                // finger passes m_nDraggingLimit, so a long press without movement never begins a
                // reorder.
                mCellIsMobile = true;
                UpdateNeighborViewsForID(this.mMobileItemId);
                m_IsPressedBeforeDragging = true;
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Every call goes through a null check, but without a controller CanStartReorder counts as
        /// false, so no drag can start.
        /// </summary>
        public IReorderable Reorderable { get; set; }



        /// <summary>
        /// The grey-filled image is shown while snapped onto a neighbour's slot, the plain one
        /// otherwise. The result is null after a reset.
        /// </summary>
        Drawable HoverCell
        {
            get
            {
                if (m_bSnapped == false)
                    return mValidHoverCell;
                else
                    return mSnappedCell;
            }
        }

        void SetHoverViews(View v)
        {
            int width = v.Width;
            int height = v.Height;
            int top = v.Top;
            int left = v.Left;

            mHoverCellOriginalBounds = new Rect(left, top, left + width, top + height);
            // A copy is taken so that the original bounds stay fixed as the reference for every
            // deltaY offset.
            mHoverCellCurrentBounds = new Rect(mHoverCellOriginalBounds);

            Bitmap b = GetBitmapWithBorder(v, 0);
            mValidHoverCell = new BitmapDrawable(this.Resources, b);
            mValidHoverCell.SetBounds(left, top, left + width, top + height);

            // Index 1 adds the translucent grey fill that marks the snapped state.
            b = GetBitmapWithBorder(v, 1);
            mSnappedCell = new BitmapDrawable(this.Resources, b);
            mSnappedCell.SetBounds(left, top, left + width, top + height);
        }

        /// <summary>
        /// Draws the view bitmap onto a canvas backed by that same bitmap, then strokes a black
        /// border. A positive index fills the inset area at half alpha: index 1 gives
        /// Argb(128,128,128,128), grey, and any other positive index gives half-transparent black.
        /// </summary>
        Bitmap GetBitmapWithBorder(View v, int index)
        {
            Bitmap bitmap = GetBitmapFromView(v);
            Canvas can = new Canvas(bitmap);

            Rect rect = new Rect(0, 0, bitmap.Width, bitmap.Height);
       
            Paint paint = new Paint();
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = LINE_THICKNESS;
            paint.Color = Color.Black;

            can.DrawBitmap(bitmap, 0, 0, null);
            can.DrawRect(rect, paint);

            if (index > 0)
            {
                rect = new Rect(LINE_THICKNESS, LINE_THICKNESS, bitmap.Width - LINE_THICKNESS, bitmap.Height - LINE_THICKNESS);
                paint.SetStyle(Paint.Style.Fill);
                paint.Color = Color.Argb(128, index == 1 ? 128 : 0, index == 1 ? 128 : 0, index == 1 ? 128 : 0);
                can.DrawRect(rect, paint);
            }

            return bitmap;
        }

        /// <summary>
        /// Renders the view into an ARGB_8888 bitmap of the view's size. Bitmap.CreateBitmap throws
        /// for a zero width or height, which is logged, and null is returned.
        /// </summary>
        static Bitmap GetBitmapFromView(View v)
        {
            try
            {
                Bitmap bitmap = Bitmap.CreateBitmap(v.Width, v.Height, Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(bitmap);
                v.Draw(canvas);
                return bitmap;
            }
            catch(Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        /// <summary>
        /// Records the ids of the rows directly above and below the item's current position. These
        /// are the only rows HandleCellSwitch can swap with.
        /// </summary>
        private void UpdateNeighborViewsForID(long itemID)
        {
            int position = GetPositionForID(itemID);
            mAboveItemId = Adapter.GetItemId(position - 1);
            mBelowItemId = Adapter.GetItemId(position + 1);
        }

        /// <summary>
        /// Scans only the visible children, so an id whose row is scrolled off screen yields null.
        /// Any exception is logged and also yields null.
        /// </summary>
        public View GetViewForID(long itemID)
        {
            try
            {
                for (int childIndex = 0; childIndex < ChildCount; childIndex++)
                {
                    View v = GetChildAt(childIndex);
                    int position = FirstVisiblePosition + childIndex;
                    if (Adapter.GetItemId(position) == itemID)
                    {
                        return v;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        public int GetPositionForID(long itemID)
        {
            View v = GetViewForID(itemID);
            if (v == null)
            {
                return INVALID_ID;
            }
            return GetPositionForView(v);
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // Children are drawn first, so the hover image always appears above the rows.
            base.DispatchDraw(canvas);
            if (HoverCell != null)
            {
                HoverCell.Draw(canvas);
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            try
            {
                switch (e.Action)
                {
                    // The Down point anchors deltaY for the whole drag, and OnLongPress also reads
                    // it.
                    case MotionEventActions.Down:
                        mDownX = (int)e.GetX();
                        mDownY = (int)e.GetY();
                        mActivePointerId = e.GetPointerId(0);
                        break;
                    case MotionEventActions.Move:
                        if (mActivePointerId == INVALID_POINTER_ID)
                        {
                            break;
                        }
                        int pointerIndex = e.FindPointerIndex(mActivePointerId);
                        mLastEventY = (int)e.GetY(pointerIndex);
                        // The delta is measured from the Down point, not from the previous move.
                        // E.g. Down at y=200 and now y=260 gives 60, placing the image at original
                        // top + 60.
                        int deltaY = mLastEventY - mDownY;

                        // Positions are not updated while a swap animation is running, so views
                        // settle before the next comparison.
                        if (mCellIsMobile && !m_IsAnimationRunning)
                        {
                            Enabled = false;
                            m_bSnapped = false;
                            // Snapping happens only when the previous HandleCellSwitch stored an
                            // accepted drop target.
                            if (m_DropTarget != null)
                            {
                                // E.g. original bounds 100..160 give a centre of 130. With deltaY
                                // 80 the centre is 210, below a mobile row spanning 100..160, so
                                // the image snaps to the row below: deltaY becomes 160 - 100 = 60
                                // and the image lies exactly on that row.
                                int yCenter = mHoverCellOriginalBounds.CenterY() + deltaY;
                                View mobileView = GetViewForID(mMobileItemId);

                                if (mobileView != null)
                                {
                                    if (yCenter < mobileView.Top)
                                    {
                                        // top snap
                                        View aboveView = GetViewForID(mAboveItemId);

                                        if (aboveView != null)
                                        {
                                            m_bSnapped = true;
                                            deltaY = aboveView.Top - mHoverCellOriginalBounds.Top;
                                        }
                                    }
                                    else if (yCenter > mobileView.Bottom)
                                    {
                                        // bottom snap
                                        View belowView = GetViewForID(mBelowItemId);

                                        if (belowView != null)
                                        {
                                            m_bSnapped = true;
                                            deltaY = belowView.Top - mHoverCellOriginalBounds.Top;
                                        }
                                    }
                                }
                            }


                            // OffsetTo keeps the width and height and moves only the position. The
                            // drawable that is currently active receives the new bounds.
                            mHoverCellCurrentBounds.OffsetTo(mHoverCellOriginalBounds.Left, mHoverCellOriginalBounds.Top + deltaY);
                            HoverCell.SetBounds(mHoverCellCurrentBounds.Left, mHoverCellCurrentBounds.Top, mHoverCellCurrentBounds.Right, mHoverCellCurrentBounds.Bottom);
                            Invalidate();

                            HandleMobileCellScroll(mHoverCellCurrentBounds);

                            // Neighbours are refreshed before HandleCellSwitch, because scrolling
                            // or an earlier swap may have changed which rows are adjacent.
                            UpdateNeighborViewsForID(mMobileItemId);
                            HandleCellSwitch();
                            if (m_IsPressedBeforeDragging)
                            {
                                // Fires StartReorder only once per drag, the first time the
                                // (possibly snapped) offset exceeds the limit.
                                if (Math.Abs(deltaY) > m_nDraggingLimit)
                                {
                                    m_IsPressedBeforeDragging = false;
                                    Reorderable?.StartReorder(mSelectedItem);
                                }
                            }
                            // Returning before base.OnTouchEvent keeps the list's own scrolling
                            // from reacting to this move.
                            return false;
                        }
                        break;
                    case MotionEventActions.Up:
                        // TouchEventsEnded is async void and may still be awaiting, so the reset
                        // runs here only once the drag is no longer mobile.
                        TouchEventsEnded();
                        if (!mCellIsMobile)
                            TouchEventsCancelled();
                        break;
                    case MotionEventActions.Cancel:
                        // A cancelled gesture only resets; it asks no controller and does not move
                        // the item back.
                        TouchEventsCancelled();
                        break;
                    default:
                        break;
                }
            }
            catch(Exception x)
            {
                // Errors are logged, and the event still reaches the base list.
                log.Error(x);
            }
            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Determines whether this listview is in a scrolling state invoked
        /// by the fact that the hover cell is out of the bounds of the listview;
        /// </summary>
        void HandleMobileCellScroll(Rect rect)
        {
            // Bounds are in list coordinates, so a top at or above 0 means the image touches the
            // upper edge. The list then scrolls by one image height over 100 ms, again on each
            // move while the image stays at the edge.
            if (rect.Top <= 0)
            {
                SmoothScrollBy(-rect.Height(), 100);
            }

            if (rect.Bottom >= this.Height)
            {
                SmoothScrollBy(rect.Height(), 100);
            }
        }

        /// <summary>
        /// This method is in charge of determining if we have slide the hover
        /// cell above or below the bounds of the neighboring cell. If this is the
        /// case, an animation is created to switch the places of the two cells
        /// and the neighboring cell (which is featured in the boolean switchCell)
        /// is updated and changed.
        /// </summary>
        void HandleCellSwitch()
        {
            // Only one swap may run at a time; its end handler clears the flag.
            if (m_IsAnimationRunning)
            {
                return;
            }

            // The drop target and validity are cleared on every call and restored only if the
            // overlap check below accepts a target. This decides whether the next move snaps.
            m_DropTarget = null;
            if (mSelectedItem is IReorderableItem)
            {
                (mSelectedItem as IReorderableItem).IsValidPosition = true;
            }
            try
            {
                int deltaY = mLastEventY - mDownY;
                int top = this.mHoverCellOriginalBounds.Top + deltaY;

                View belowView = GetViewForID(mBelowItemId);
                View mobileView = GetViewForID(mMobileItemId);
                View aboveView = GetViewForID(mAboveItemId);
                // A swap triggers once the image's top passes a neighbour's top. E.g. below row
                // top 160, original top 100, deltaY 61: top 161 > 160, so the row below is
                // swapped.
                bool isBelow = belowView != null && (top > belowView.Top);
                bool isAbove = aboveView != null && (top < aboveView.Top);

                if (isAbove || isBelow)
                {
                    var switchView = isBelow ? belowView : aboveView;
                    // Slides the neighbour into the mobile row's slot. E.g. mobile top 100 and
                    // below top 160 give diff -60, so the row below moves up 60 px.
                    var diff = mobileView != null && switchView != null ? mobileView.Top - switchView.Top : 0;
                    ObjectAnimator animator = ObjectAnimator.OfFloat(
                        switchView,
                        "TranslationY",
                        switchView.TranslationY,
                        switchView.TranslationY + diff);

                    animator.SetDuration(100);
                    // The new slot is recorded before the animation ends, so the neighbour ids
                    // computed next already describe the new place.
                    mMobileItemId = GetPositionForView(switchView);

                    mSelectedView = switchView;

                    UpdateNeighborViewsForID(mMobileItemId);


                    animator.AnimationEnd += delegate (Object sender, EventArgs e) {
                        try
                        {
                            // Undoing the translation and swapping the adapter items puts the
                            // swapped content into the rows' normal layout positions.
                            mobileView.Visibility = ViewStates.Visible;

                            switchView.TranslationY -= diff;
                            (Adapter as IDraggableListAdapter).SwapItems(GetPositionForView(mobileView), GetPositionForView(switchView));
                            // The item now directly above the moved one is passed to TryReorder,
                            // e.g. slot 3 gives the item at index 2. At slot 0 null is passed.
                            var actionItem = (mMobileItemId > 0 ? ((Adapter as MvxAdapter).ItemsSource as IList)[(int)mMobileItemId - 1] : null);
                            bool reorderResult = true;
                            if (Reorderable != null)
                            {
                                reorderResult = Reorderable.TryReorder(mSelectedItem, actionItem);
                            }

                            if (mSelectedItem is IReorderableItem)
                            {
                                (mSelectedItem as IReorderableItem).IsValidPosition = reorderResult;
                            }
                            mIsCurrentCellPositionValid = reorderResult;
                        }
                        catch (Exception x)
                        {
                            log.Error(x);
                        }
                        finally
                        {
                            // Cleared even when the swap or the controller throws, so later moves
                            // are not blocked forever.
                            m_IsAnimationRunning = false;
                        }
                    };
                    // Set before Start so that Move events arriving during the 100 ms animation
                    // skip snapping and switching.
                    m_IsAnimationRunning = true;
                    animator.Start();
                }
                else if (RectOverlapsView(HoverCell.Bounds, aboveView, belowView))
                {
                    // Finds the row under the image's centre line, at the image's left edge.
                    int position = PointToPosition(mHoverCellCurrentBounds.Left, mHoverCellOriginalBounds.CenterY() + deltaY);
                    MvxTrace.Trace(string.Format(">>>>> Above: {0}, This: {1}, Below: {2} <<<<<<", aboveView?.Top, HoverCell.Bounds.Top, belowView?.Top));
                    var mobileId = (int)Adapter.GetItemId(position);
                    // A target is considered only when the centre is over a different, valid row.
                    // Without a controller the move counts as invalid, and only accepted targets
                    // are stored.
                    if (mMobileItemId != mobileId && mobileId >= 0)
                    {
                        var dropTarget = ((Adapter as MvxAdapter).ItemsSource as IList)[mobileId];
                        bool bValid = Reorderable?.CanAccept(mSelectedItem, dropTarget) ?? false;

                        if (mSelectedItem is IReorderableItem)
                        {
                            (mSelectedItem as IReorderableItem).IsValidPosition = bValid;
                        }
                        if (bValid)
                        {
                            m_DropTarget = dropTarget;
                        }
                    }
                }
            }
            catch(Exception x)
            {
                log.Error(x);
            }
        }


        /// <summary>
        /// For each non-null view, computes 100*|v.Top - bounds.Top| / height in integer math; a
        /// result under 10 means the tops are within 10% of the image height. E.g. height 60: an
        /// offset of 5 gives 8 (overlap), an offset of 6 gives 10 (none). Results are ORed; with
        /// only null views the answer is false.
        /// </summary>
        bool RectOverlapsView(Rect bounds, params View[] views)
        {
            //ignore frequent movement interrupted by the switch
            Func<bool, View, bool> delg = (b, v) => v != null ?
            (((100 * (Math.Abs(v.Top - bounds.Top)) / bounds.Height()) < 10) | b) : false;
            return views.Aggregate(false, delg);
        }

        /// <summary>
        /// Resets all the appropiate fields to a default state while also animating
        /// the hover cell back to its correct location.
        /// </summary>
        async void TouchEventsEnded()
        {
            // Without an active drag there is nothing to drop, so only a reset happens.
            if (!mCellIsMobile)
            {
                TouchEventsCancelled();
                return;
            }
            long endId = mMobileItemId;

            bool moveBack = false;

            // If the last TryReorder or CanAccept marked the position invalid, the image returns
            // to the starting slot and the item is moved back.
            if (mSelectedItem is IReorderableItem && !(mSelectedItem as IReorderableItem).IsValidPosition)
            {
                endId = mMobileItemIdOnDragStart;
                moveBack = true;
                (mSelectedItem as IReorderableItem).IsValidPosition = true;
            }

            // When the target row is off screen, the list scrolls to it and polls every 50 ms
            // until that row is laid out.
            mobileView = GetViewForID(endId);
            if (mobileView == null)
            {
                SmoothScrollToPosition((int)endId);
                while ((mobileView = GetViewForID(endId)) == null)
                {
                    await Task.Delay(50);
                }
            }
            if (!moveBack && m_DropTarget != null && Reorderable != null)
            {
                // The controller's verdict on dropping onto the target is awaited; a rejection
                // moves the item back.
                var accepted = await Reorderable.Accept(mSelectedItem, m_DropTarget);
                moveBack = !accepted;
            }
            if (moveBack)
            {
                (Adapter as DraggableListAdapter).MoveItem((int)mMobileItemId, (int)mMobileItemIdOnDragStart);
                InvalidateViews();

            }
            // A drop onto a target finishes at once, without the return animation.
            if (m_DropTarget != null)
            {
                m_DropTarget = null;
                mCellIsMobile = false;
                mActivePointerId = INVALID_POINTER_ID;
                HandleHoverAnimationEnd(this, EventArgs.Empty);
            }
            else
            {

                mCellIsMobile = false;
                mActivePointerId = INVALID_POINTER_ID;
                (Adapter as DraggableListAdapter).MobileCellPosition = Int32.MinValue;
                // The end bounds align the image with the final row's top. ObjectAnimator.OfObject
                // with a single value reads the drawable's current Bounds as the start value and
                // uses this view's Evaluate between them.
                mHoverCellCurrentBounds.OffsetTo(mHoverCellOriginalBounds.Left, mobileView.Top);
                ObjectAnimator hoverBoundsAnimator = ObjectAnimator.OfObject(
                                HoverCell,
                                "Bounds",
                                this,
                                mHoverCellCurrentBounds);
                hoverBoundsAnimator.Update += HandleHoverAnimatorUpdate;
                hoverBoundsAnimator.AnimationStart += HandleHoverAnimationStart;
                hoverBoundsAnimator.AnimationEnd += HandleHoverAnimationEnd;
                hoverBoundsAnimator.Start();
            }
        }

        /// <summary>
        /// Interpolates each edge linearly. E.g. start top 220, end top 160 and fraction 0.5 give a
        /// top of 190.
        /// </summary>
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            Rect start = startValue as Rect;
            Rect end = endValue as Rect;
            return new Rect(Interpolate(start.Left, end.Left, fraction), Interpolate(start.Top, end.Top, fraction),
                    Interpolate(start.Right, end.Right, fraction), Interpolate(start.Bottom, end.Bottom, fraction));
        }
        public int Interpolate(int start, int end, float fraction)
        {
            // The int cast truncates toward zero, e.g. start 0, end 7, fraction 0.5 gives 3.
            return (int)(start + fraction * (end - start));
        }



        /// <summary>
        /// Resets all the appropiate fields to a default state.
        /// </summary>
        private void TouchEventsCancelled()
        {
            // The row view is looked up before the ids are cleared, so it can still be made
            // visible afterwards.
            mobileView = GetViewForID(mMobileItemId);
            if (mCellIsMobile)
            {
                mAboveItemId = INVALID_ID;
                mMobileItemId = INVALID_ID;
                mBelowItemId = INVALID_ID;
                mSnappedCell = null;
                mValidHoverCell = null;
                Invalidate();
            }
            if (mobileView != null)
            {
                mobileView.Visibility = ViewStates.Visible;
            }
            // Always re-enables the list and clears the pointer, so Move events are ignored until
            // the next Down.
            Enabled = true;
            mCellIsMobile = false;
            mActivePointerId = INVALID_POINTER_ID;
        }

        bool _reorderingEnabled = true;

        bool mCellIsMobile = false;
        /// <summary>
        /// The row the drag ends on; it is made visible again by the end and cancel handlers.
        /// </summary>
        View mobileView;
        View mSelectedView;
        object mSelectedItem;
        /// <summary>
        /// The item CanAccept approved. While it is set, OnTouchEvent snaps the image and
        /// TouchEventsEnded takes the Accept path.
        /// </summary>
        object m_DropTarget;
        int mLastEventY = INVALID_POINTER_ID;
        int mDownY = INVALID_POINTER_ID;
        int mDownX = INVALID_POINTER_ID;
        Rect mHoverCellCurrentBounds;
        int mLineHeight;
        /// <summary>
        /// Where the pressed row sat when the drag began, in list coordinates; every offset is
        /// applied to it.
        /// </summary>
        Rect mHoverCellOriginalBounds;
        int mActivePointerId = INVALID_POINTER_ID;
        BitmapDrawable mSnappedCell;
        BitmapDrawable mValidHoverCell;
        bool m_bSnapped = false;
        long mAboveItemId = INVALID_ID;
        /// <summary>
        /// The current slot of the dragged item, updated on each swap. mMobileItemIdOnDragStart
        /// keeps the starting slot for moving back.
        /// </summary>
        long mMobileItemId = INVALID_ID;
        long mMobileItemIdOnDragStart = INVALID_ID;
        long mBelowItemId = INVALID_ID;
        /// <summary>
        /// init replaces this with the density-scaled value.
        /// </summary>
        int m_nDraggingLimit = 5;
        bool mIsCurrentCellPositionValid = false;
        bool m_IsPressedBeforeDragging = false;

        /// <summary>
        /// True from the start of a swap animation until its end handler runs.
        /// </summary>
        bool m_IsAnimationRunning = false;

    }
}
