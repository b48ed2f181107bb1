/*
 * Shows a toolbar button that stands for a group of tools. The face is the active tool's bitmap
 * with a small triangle drawn under it. Dragging the finger vertically off the button opens a
 * ToolGroupContainerView popup listing the group's tools, and that popup is added to ParentView.
 * OnClick on a popup button makes that tool active; in customizing mode it shows a tooltip dialog
 * instead. ToolGroup, ParentView and ToolBarCtrl must be set before the popup opens. Edits to the
 * tool list are applied to the backing IToolGroup and also to the popup while it is open, so both
 * stay index-aligned.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using ALRINOR.Renvirio.AppCore;
using log4net;
using JavaObject = Java.Lang.Object;
using System.Timers;

namespace ALRINOR.Renvirio.Framework
{
    public class ToolGroupCtrl : ToolButtonCtrl, View.IOnClickListener, IToolGroup, IToolContainer
    {
        private const int c_iTimerMs = 1000;

        /// <summary>
        /// Backing tool list that most members delegate to; ToolGroup must be assigned before any
        /// of them, since none check it for null.
        /// </summary>
        private IToolGroup m_toolGroup;
        private bool m_bCustomizingMode;
        private System.Timers.Timer m_timerLongClick;
        /// <summary>
        /// Set only by long-click handling; when true, the next Up is consumed without a click.
        /// </summary>
        private bool m_bLongClickDone;
        /// <summary>
        /// Bounds from the last changed layout; SetImageBitmap sizes the composed face from it, so
        /// its width and height are 0 until OnLayout has run.
        /// </summary>
        private readonly Rect m_rcBtnLayout = new Rect();
        /// <summary>
        /// Marks a gesture that opened the popup by leaving the button vertically, so the following
        /// Up does not also fire a click.
        /// </summary>
        private bool m_bTouchEventIsMove;
        /// <summary>
        /// True between OpenGroup and CloseGroup; guards against adding the container twice.
        /// </summary>
        private bool m_bShowGroup;
        /// <summary>
        /// Popup view, created fresh by each OpenGroup and set to null by CloseGroup; members that
        /// mirror edits to it skip it while it is null.
        /// </summary>
        private ToolGroupContainerView m_container;
        private ViewGroup m_viewGroupParent;
        private ToolBarCtrl m_toolBarCtrl;
        private IToolGroupEventListener m_eventListener;

        /// <summary>
        /// Set by WillDisplayToolTip; the next Up is swallowed without a click and the flag is
        /// reset.
        /// </summary>
        private bool m_bDisplayToolTip;

        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ToolGroupCtrl(Context context)
            : base(context)
        {
            Initialize();
        }

        public ToolGroupCtrl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public ToolGroupCtrl(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
        }

        public ToolGroupContainerView Container
        {
            get { return m_container; }
        }

        public IToolGroup ToolGroup
        {
            get { return m_toolGroup; }
            // Requires a non-null group. With at least one tool, the group's active tool becomes
            // the displayed one; an empty group leaves the current image unchanged.
            set
            {
                m_toolGroup = value;

                if (m_toolGroup.NumberOfTools > 0)
                {
                    m_Tool = m_toolGroup.ActiveTool;
                    SetImageBitmap(m_Tool.Bitmap);
                }
            }
        }

        /// <summary>
        /// Composes a new face bitmap the size of the laid-out button. A filled triangle is drawn
        /// with the default paint: apex at (w/2, h-5), base at y = h-15 from x = w/2-20 to w/2+20.
        /// The icon is scaled to (w-15)x(h-15) and drawn on top. Example for a 100x100 layout: the
        /// icon is 85x85 at (7,0), and the triangle spans x 30..70 between y 85 and 95. A null bmp
        /// passes null to the base, which clears the image.
        /// </summary>
        public override void SetImageBitmap(Bitmap bmp)
        {
            Bitmap bitmap = null;

            if (bmp != null && m_rcBtnLayout != null)
            {
                int iWidth = m_rcBtnLayout.Width();
                if (iWidth == 0)
                    iWidth = 1;
                int iHeight = m_rcBtnLayout.Height();
                if (iHeight == 0)
                    iHeight = 1;

                int iArrowWidth = (int)(1.0f * iWidth);
                if (iArrowWidth == 0)
                    iArrowWidth = 1;
                int iArrowHeight = (int)(1.0f * iHeight);
                if (iArrowHeight == 0)
                    iArrowHeight = 1;

                iArrowWidth -= 15;
                iArrowHeight -= 15;
                if (iArrowWidth < 1)
                    iArrowWidth = 1;
                if (iArrowHeight < 1)
                    iArrowHeight = 1;

                bitmap = Bitmap.CreateBitmap(iWidth, iHeight, bmp.GetConfig());
                Canvas canvas = new Canvas(bitmap);
                Path path = new Path();
                int top = 0;
                // The horizontal offset is computed from heights: (h - (h-15))/2, which is 7 in
                // integer division.
                int left = (iHeight - iArrowHeight) / 2;

                path.MoveTo(iWidth / 2, iHeight - 5);
                path.LineTo(iWidth / 2 - 20, iHeight - 15);
                path.LineTo(iWidth / 2 + 20, iHeight - 15);
                path.Close();

                Paint pt = new Paint();
                pt.SetStyle(Paint.Style.Fill);
                canvas.DrawPath(path, pt);

                Bitmap bmpArrow = Bitmap.CreateScaledBitmap(bmp, iArrowWidth, iArrowHeight, true);
                canvas.DrawBitmap(bmpArrow, left, top, pt);
            }

            base.SetImageBitmap(bitmap);
        }

        /// <summary>
        /// Runs only when bounds change and are non-empty. The rectangle is stored before
        /// SetImageBitmap because that call reads it. The background is then a rounded black
        /// rectangle (radius 10, 1 px black stroke) sized to the button.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (changed)
            {
                if (m_Tool != null)
                {
                    if ((r - l) > 0 && (b - t) > 0)
                    {
                        DisplayMetrics dm = new DisplayMetrics();
                        ((Activity)Context).WindowManager.DefaultDisplay.GetMetrics(dm);

                        m_rcBtnLayout.Set(l, t, r, b);
                        SetImageBitmap(m_Tool.Bitmap);

                        int[] colors = { Color.Black, Color.Black };

                        var gradient = new GradientDrawable(GradientDrawable.Orientation.TopBottom, colors);
                        gradient.SetCornerRadius(10);
                        gradient.SetStroke(1, Color.Black);

                        gradient.SetBounds(0, 0, r - l, b - t);
                        gradient.SetShape(ShapeType.Rectangle);
                        this.SetBackgroundDrawable(gradient);
                    }

                }
            }
        }

        public override bool OnTouchEvent(MotionEvent mEvent)
        {
            try
            {
                // Measuring with zero (unspecified) specs refreshes MeasuredWidth and
                // MeasuredHeight for the bounds checks below.
                Measure(0, 0);

                switch (mEvent.ActionMasked)
                {
                    case MotionEventActions.Down:
                        // Each new touch first closes a popup left open and resets the gesture
                        // flags, then consumes Down so Move and Up follow.
                        CloseGroup();
                        m_bTouchEventIsMove = false;
                        m_bLongClickDone = false;
                        return true;

                    case MotionEventActions.Move:
                        // The && binds tighter than ||. A touch left of the button always returns
                        // false, while a touch beyond its right edge returns false only outside
                        // customizing mode.
                        if (mEvent.GetX() < 0 || mEvent.GetX() > MeasuredWidth && !m_bCustomizingMode)
                            return false;

                        // Leaving the button above or below opens the popup. The gesture is marked
                        // as a move so Up does not click.
                        if (mEvent.GetY() >= MeasuredHeight || mEvent.GetY() < 0)
                        {
                            OpenGroup();
                            m_bTouchEventIsMove = true;
                            return true;
                        }

                        // Moving back inside the button while the popup is shown closes it again.
                        if (m_bShowGroup)
                        {
                            CloseGroup();
                            return true;
                        }

                        // Inside the button, the event is consumed only outside customizing mode.
                        return m_bCustomizingMode ? false : true;

                    case MotionEventActions.Up:
                        if (m_timerLongClick != null)
                            m_timerLongClick.Stop();

                        // Up after a drag, after a long click, or after WillDisplayToolTip
                        // produces no click; only the tooltip case resets its flag.
                        if (m_bTouchEventIsMove)
                            return true;

                        if (m_bLongClickDone)
                            return true;

                        if (!m_bDisplayToolTip)
                            return PerformClick();

                        m_bDisplayToolTip = false;
                        return false;

                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and the event falls through to the base handler.
                log.Error(e);
            }

            return base.OnTouchEvent(mEvent);
        }

        public bool CustomizingMode
        {
            get { return m_bCustomizingMode; }
            // Pushes the mode to every button in an open popup. It assumes each child is a
            // ToolButtonCtrl, and a closed popup picks up the mode from OpenGroup.
            set
            {
                m_bCustomizingMode = value;
                if (m_container != null)
                {
                    for (int i = 0; i < m_container.ToolCount; i++)
                    {
                        var toolBtn = (m_container.GetToolChildAt(i) as ToolButtonCtrl);
                        toolBtn.CustomizingMode = value;
                    }
                }
            }
        }

        public View GetChildAt(int index)
        {
            if (m_container != null)
                return m_container.GetToolChildAt(index);

            return null;
        }

        /// <summary>
        /// Only valid while the popup is open; m_container is dereferenced without a check.
        /// </summary>
        public int GetToolIndex(ITool tool)
        {
            return m_container.GetToolIndex(tool);
        }

        public void OpenGroup()
        {
            // Any long-click timer is stopped and disposed on every call, even when the popup is
            // already shown.
            if (m_timerLongClick != null)
            {
                m_timerLongClick.Stop();
                m_timerLongClick.Close();
                m_timerLongClick.Dispose();
            }

            if (!m_bShowGroup)
            {
                m_container = new ToolGroupContainerView(Context);

                // add the view to the screen
                if (m_bCustomizingMode)
                    m_viewGroupParent.AddView(m_container, 1);
                else
                    m_viewGroupParent.AddView(m_container);

                DisplayMetrics dm = new DisplayMetrics();
                ((Activity)Context).WindowManager.DefaultDisplay.GetMetrics(dm);

                // The container receives whether the toolbar's top lies in the upper half of the
                // screen, plus the toolbar height; ToolBarCtrl must be set before this.
                m_container.SetRegion((m_toolBarCtrl.Top < dm.HeightPixels / 2), m_toolBarCtrl.MeasuredHeight);

                // Parent.Parent must be a HorizontalScrollView. Its scroll offset turns this
                // button's Left/Right into on-screen X positions, e.g. Left 600 with ScrollX 400
                // gives 200.
                int scrollX = ((View)(Parent.Parent as HorizontalScrollView)).ScrollX;

                m_container.CustomizingMode = m_bCustomizingMode;
                m_container.Tools = m_toolGroup.Tools;
                m_container.SetCoordinate(Left - scrollX, Right - scrollX);
                m_container.Group = this;
                m_bShowGroup = true;
                m_viewGroupParent.Invalidate();

                // OnOpen fires only after the container is added, filled and positioned.
                if (m_eventListener != null)
                {
                    m_eventListener.OnOpen(this);
                }

            }
        }

        /// <summary>
        /// Does nothing unless the popup is shown and both parent and container exist. It removes
        /// the popup, nulls the container and deletes the first FakeTool found in the group, then
        /// fires OnClose.
        /// </summary>
        public void CloseGroup()
        {
            if (m_bShowGroup && m_viewGroupParent != null && m_container != null)
            {
                m_viewGroupParent.RemoveView(m_container);
                m_viewGroupParent.Invalidate();

                m_bShowGroup = false;
                m_container = null;

                //remove FakeTool (used to display tooltip in customizing mode)
                for (int i = 0; i < m_toolGroup.NumberOfTools; i++)
                {
                    if (m_toolGroup.GetTool(i) is FakeTool)
                    {
                        m_toolGroup.RemoveTool(i);
                        break;
                    }
                }

                if (m_eventListener != null)
                {
                    m_eventListener.OnClose(this);
                }
            }
        }

        protected void ShowToolTip(View v)
        {
            // Read before CloseGroup, which nulls m_container; with no popup the indent is 0.
            int nButtonIndent = m_container != null ? (int)m_container.ToolButtonSize : 0;

            //close for inserting faketool
            CloseGroup();

            DisplayMetrics displayMetrics = new DisplayMetrics();
            ((Activity)Context).WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

            // Example at density 2 on a 1080x1920 screen with 150 px buttons: height = 1920 -
            // 2*(150+20) - 50 = 1530 and width = 1080 - 40 = 1040.
            int nHeight = displayMetrics.HeightPixels - 2 * (nButtonIndent + (int)(10 * displayMetrics.Density)) - (int)(25 * displayMetrics.Density);
            int nWidth = displayMetrics.WidthPixels - (int)(20 * displayMetrics.Density);

            ITool tool;
            // ToolGroupCtrl derives from ToolButtonCtrl, so group buttons also take this branch.
            if (v is ToolButtonCtrl)
            {
                tool = (v as ToolButtonCtrl).Tool;
            }
            else
            {
                tool = (v as ToolGroupCtrl).Tool;
            }

            var newFragment = new ToolTipFragment();
            newFragment.Width = nWidth;
            newFragment.Height = nHeight;
            newFragment.Text = tool.Tooltip;
            newFragment.Name = tool.Name;
            newFragment.Bitmap = tool.Bitmap;

            FragmentManager ft = ((Activity)Context).FragmentManager;
            FragmentTransaction tt = ft.BeginTransaction();
            Android.App.Fragment prev = ft.FindFragmentByTag("dialog");
            if (prev != null)
            {
                tt.Remove(prev);
            }
            tt.AddToBackStack(null);

            // The dialog is shown through the transaction above, which also commits the removal,
            // under the tag "dialog", the same tag searched for above.
            newFragment.Show(tt, "dialog");

            
        }

        /// <summary>
        /// Running a tool here only shows a short toast with its name.
        /// </summary>
        private void ExecuteTool(ITool tool)
        {
            Toast.MakeText(Context, tool.Name, ToastLength.Short).Show();
        }

        public IToolGroupEventListener EventListener
        {
            get { return m_eventListener; }
            set { m_eventListener = value; }
        }

        public ViewGroup ParentView
        {
            get { return m_viewGroupParent; }
            set { m_viewGroupParent = value; }
        }

        public ToolBarCtrl ToolBarCtrl
        {
            set { m_toolBarCtrl = value; }
        }

        /// <summary>
        /// Compares by reference. A matching index is removed from the group and, while the popup
        /// is open, from the container at the same index.
        /// </summary>
        public void Remove(ITool tool)
        {
            int iNumTool = m_toolGroup.NumberOfTools;
            for (int i = 0; i < iNumTool; i++)
            {
                if (m_toolGroup.GetTool(i) == tool)
                {
                    m_toolGroup.RemoveTool(i);
                    if (m_bShowGroup && m_container != null)
                    {
                        m_container.RemoveTool(i);
                    }
                    break;
                }
            }
        }

        public void Remove(ToolButtonCtrl toolView)
        {
            Remove(toolView.Tool);
        }

        public int GetCoordCorrX()
        {
            if (m_container == null)
            {
                return 0;
            }
            else
            {
                return m_container.GetCoordCorrX();
            }
        }

        public int GetCoordCorrY()
        {
            if (m_container == null)
            {
                return 0;
            }
            else
            {
                return m_container.GetCoordCorrY();
            }
        }

        public void WillDisplayToolTip()
        {
            m_bDisplayToolTip = true;
        }

        /// <summary>
        /// Hides base.Tool; the setter also redraws the face from the new tool's bitmap.
        /// </summary>
        private ITool Tool
        {
            get { return base.Tool; }
            set { base.Tool = value; SetImageBitmap(base.Tool.Bitmap); }
        }

        /// <summary>
        /// In customizing mode, a click on a group or a tool button opens its tooltip. Otherwise, a
        /// click on a popup button closes the popup, makes that tool the displayed one, redraws and
        /// runs it.
        /// </summary>
        public void OnClick(View v)
        {
            if (m_bCustomizingMode)
            {
                if (v is ToolGroupCtrl || v is ToolButtonCtrl)
                {
                    log.Debug("ToolTip: onClick customizing mode");
                    ShowToolTip(v);
                }
            }
            else
            {
                if (v is ToolButtonCtrl)
                {
                    CloseGroup();
                    m_Tool = (v as ToolButtonCtrl).Tool;
                    SetImageBitmap(m_Tool.Bitmap);
                    ExecuteTool(m_Tool);
                }
            }
        }

        #region IToolGroup

        public ITool ActiveTool
        {
            get { return m_Tool; }
            // A tool not yet in the group is appended to the backing group before becoming active;
            // the popup container is not updated here.
            set
            {
                if (!m_toolGroup.Tools.Contains(value))
                {
                    m_toolGroup.AddTool(value);
                }

                m_Tool = value;
            }
        }

        public void Clear()
        {
            m_toolGroup.Clear();

            if (m_container != null)
                m_container.RemoveAllViews();
        }

        public ITool GetTool(int index)
        {
            return m_toolGroup.GetTool(index);
        }

        public ITool FindTool(Guid ID)
        {
            return m_toolGroup.FindTool(ID);
        }

        public void RemoveTool(int index)
        {
            m_toolGroup.RemoveTool(index);

            if (m_container != null)
            {
                m_container.RemoveTool(index);
            }
        }

        public void InsertTool(int index, ITool tool)
        {
            m_toolGroup.InsertTool(index, tool);

            if (m_container != null)
            {
                m_container.InsertTool(index, tool);
            }
        }

        public void AddTool(ITool tool)
        {
            // Appending is an insert at the current count, so the popup container is mirrored the
            // same way.
            InsertTool(m_toolGroup.NumberOfTools, tool);
        }

        public IEnumerable<ITool> Tools
        {
            get
            {
                return m_toolGroup.Tools;
            }
            // Appends every given tool to the group (and to an open popup); it never replaces
            // existing tools.
            set
            {
                foreach (var tool in value)
                {
                    m_toolGroup.AddTool(tool);

                    if (m_container != null)
                    {
                        m_container.AddTool(tool);
                    }
                }
            }
        }

        /// <summary>
        /// Checks only the buttons of an open popup; with the popup closed it returns false even
        /// when the group holds the tool.
        /// </summary>
        public bool Contains(ITool tool)
        {
            if (m_container != null)
            {
                int iNumTools = m_container.ToolCount;
                for (int i = 0; i < iNumTools; i++)
                {
                    if ((m_container.GetToolChildAt(i) as ToolButtonCtrl).Tool == tool)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public int NumberOfTools
        {
            get { return m_toolGroup.NumberOfTools; }
        }

        #endregion

        /// <summary>
        /// OnOpen is called after the popup is added and filled; OnClose after it is removed and
        /// the FakeTool cleanup.
        /// </summary>
        public interface IToolGroupEventListener
        {
            void OnOpen(ToolGroupCtrl toolGroupView);

            void OnClose(ToolGroupCtrl toolGroupView);
        }
    }
}
