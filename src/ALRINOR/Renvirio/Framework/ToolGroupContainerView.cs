/*
 * Full-size RelativeLayout overlay that shows a ToolGroupCtrl's tools as a horizontally scrolling
 * row of ToolButtonCtrl. The child views of m_toolContainer are the only list of tools: count,
 * index, get, insert and remove all work on them directly. When attached to a RelativeLayout
 * parent, the overlay stretches over that parent and listens for clicks on itself, so a tap beside
 * the buttons closes the group. SetCoordinate places the row horizontally next to the owning
 * control, and SetRegion pins it to the top or bottom. Taps on a button either select the tool
 * into the group or, in customizing mode, show its tooltip; long presses show the tooltip.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using ALRINOR.Renvirio.Framework;
using Android.Content.Res;
using ALRINOR.Renvirio.AppCore;
using Android.App;
using log4net;
using Android.Graphics;

namespace ALRINOR.Renvirio.Framework
{
    public class ToolGroupContainerView : RelativeLayout, IToolContainer, View.IOnClickListener, View.IOnLongClickListener
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private ToolGroupCtrl m_group;
        private bool m_bCustomizingMode;

        private HorizontalScrollView m_toolScroller;
        private ToolLayoutCtrl m_toolContainer;

        /// <summary>
        /// These four report the scroller's bounds in this view's coordinates, not the bounds of
        /// the full-size overlay.
        /// </summary>
        public int GetTop()
        {
            return m_toolScroller.Top;
        }
        public int GetBottom()
        {
            return m_toolScroller.Bottom;
        }
        public int GetLeft()
        {
            return m_toolScroller.Left;
        }
        public int GetRight()
        {
            return m_toolScroller.Right;
        }

        public ToolGroupContainerView(Context context)
            : base(context)
        {
            Initialize();
        }
        public ToolGroupContainerView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }
        public ToolGroupContainerView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }
        void Initialize()
        {
            // Every constructor runs this, so m_toolScroller and m_toolContainer are never null
            // after construction.
            m_toolScroller = new HorizontalScrollView(this.Context);
            this.AddView(m_toolScroller);
            m_toolScroller.HorizontalScrollBarEnabled = false;

            m_toolContainer = new ToolLayoutCtrl(this.Context);
            m_toolContainer.Orientation = Android.Widget.Orientation.Horizontal;
            m_toolScroller.AddView(m_toolContainer);
        }
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Sizing and the click listener are only set up under a RelativeLayout parent; under
            // any other parent the container does not close on outside taps.
            if (this.Parent is RelativeLayout)
            {
                // The scroller is a direct child of this RelativeLayout, so its params are
                // RelativeLayout.LayoutParams.
                RelativeLayout.LayoutParams toolScroller_param = m_toolScroller.LayoutParameters as RelativeLayout.LayoutParams;
                toolScroller_param.Width = ViewGroup.LayoutParams.WrapContent;
                toolScroller_param.Height = ViewGroup.LayoutParams.WrapContent;
                m_toolScroller.LayoutParameters = toolScroller_param;

                RelativeLayout.LayoutParams param = this.LayoutParameters as RelativeLayout.LayoutParams;
                param.AddRule(LayoutRules.AlignParentLeft);
                param.AddRule(LayoutRules.AlignParentTop);
                param.Width = ViewGroup.LayoutParams.MatchParent;
                param.Height = ViewGroup.LayoutParams.MatchParent;
                this.LayoutParameters = param;

                // Clicks on the empty overlay reach OnClick with v == this, which closes the
                // group.
                this.SetOnClickListener(this);
                
                Invalidate();

            }

        }
        /// <summary>
        /// Only vertical placement is set here; the horizontal placement comes from SetCoordinate.
        /// </summary>
        public void SetRegion(bool isOnScreenTop, int margin)
        {

            RelativeLayout.LayoutParams toolcontainer_params = (Android.Widget.RelativeLayout.LayoutParams)m_toolScroller.LayoutParameters;
            if (isOnScreenTop)
            {
                toolcontainer_params.TopMargin = margin;
                toolcontainer_params.AddRule(LayoutRules.AlignParentTop);
            }
            else
            {
                toolcontainer_params.BottomMargin = margin;
                toolcontainer_params.AddRule(LayoutRules.AlignParentBottom);
            }
            m_toolScroller.LayoutParameters = toolcontainer_params;
          
            Invalidate();
        }
        //PARAM: customizing mode
        //when customizing mode is on, user can't execute any tool
        public bool CustomizingMode { set { m_bCustomizingMode = value; } }

        /// <summary>
        /// The tooltip is nearly full screen. Height is the screen height minus two rows of (button
        /// size + 10 dp), minus 25 dp; width is the screen width minus 20 dp. For example, a
        /// 1080×1920 screen at density 2 with 96 px buttons gives 1920 − 2·(96+20) − 50 = 1638 high
        /// and 1040 wide.
        /// </summary>
        void ShowToolTip(View v)
        {
            int toolButtonSize = (int)m_toolContainer.ToolButtonSize;

            Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics();
            ((Android.App.Activity)this.Context).WindowManager.DefaultDisplay.GetMetrics(metrics);   
            int ttHeight = metrics.HeightPixels - 2 * (toolButtonSize + (int)(10 * metrics.Density)) - (int)(25 * metrics.Density);
        
            int ttWidth = metrics.WidthPixels - (int)(20 * metrics.Density);

            ITool tool;
            // v must be a ToolButtonCtrl or a ToolGroupCtrl; for any other view the cast yields
            // null and reading Tool throws.
            if (v is ToolButtonCtrl)
                tool = (v as ToolButtonCtrl).Tool;
            else
                tool = (v as ToolGroupCtrl).Tool;

            ALRINOR.Renvirio.AppCore.ToolTipFragment frgToolTip = new ALRINOR.Renvirio.AppCore.ToolTipFragment();
            frgToolTip.Width = ttWidth;
            frgToolTip.Height = ttHeight;
            frgToolTip.Text = tool.Tooltip;
            frgToolTip.Name = tool.Name;
            frgToolTip.Bitmap = tool.Bitmap;

            Android.App.FragmentManager fm = ((Android.App.Activity)this.Context).FragmentManager;
            FragmentTransaction ft = fm.BeginTransaction();
            Fragment dlgtoolTip = fm.FindFragmentByTag("dialog");
            if (dlgtoolTip != null)
                ft.Remove(dlgtoolTip);

            ft.AddToBackStack(null);
            // Create and show the dialog.
            frgToolTip.Show(ft, "dialog");
        }
        /// <summary>
        /// Only shows a short toast with the tool's name, and v must be a ToolButtonCtrl.
        /// </summary>
        void ExecuteTool(View v)
        {
            
            Toast.MakeText(
                this.Context, (v as ToolButtonCtrl).Tool.Name, ToastLength.Short).Show();
        }
        //PARAM: group - parent controller of container
        public ToolGroupCtrl Group { set { m_group = value; } }
        //
        public int GetToolIndex(ITool tool)
        {
            // The == on ITool compares references, so the result is the position of that exact
            // instance, or -1 if it is absent.
            int numOfItems = m_toolContainer.ChildCount;
            for (int i = 0; i < numOfItems; i++)
            {
                if ((m_toolContainer.GetChildAt(i) as ToolButtonCtrl).Tool == tool) return i;
            }
            return -1;
        }
        //PARAM: the number of tools

        public int ToolCount { get { return m_toolContainer.ChildCount; } }
        public View GetToolChildAt(int index)
        {
            return m_toolContainer.GetChildAt(index);
        }
        public float ToolButtonSize
        {
            get
            {
                return m_toolContainer.ToolButtonSize;
            }
        }
        public View GetToolChildAt(int x, int y)
        {
           
            // Converts from this view's coordinates to the scrolled content's coordinates:
            // subtract the scroller's origin and add its horizontal scroll. For example, x 300,
            // Left 40 and ScrollX 120 give 380.
            return m_toolContainer.GetChildAt(x - m_toolScroller.Left + m_toolScroller.ScrollX, y - m_toolScroller.Top);
        }
        public int GetCoordCorrX()
        {
            // These corrections are the scroller origin plus its current scroll offset.
            return m_toolScroller.Left + m_toolScroller.ScrollX;
        }
        public int GetCoordCorrY()
        {
            return m_toolScroller.Top + m_toolScroller.ScrollY;
        }
        // compute the horizontal and vertical position of the toolcontainer
        public void SetCoordinate(int ctrlLeft, int ctrlRight)
        {
            // The width estimate below is proportional to ToolCount, so an empty container can't
            // be placed.
            if (ToolCount == 0)
                throw new InvalidOperationException("You must first set tools in this view");

            Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics();
            (this.Context as Android.App.Activity).WindowManager.DefaultDisplay.GetMetrics(metrics);

            // The control's span is clamped to the screen before it is used.
            if (ctrlLeft < 0) ctrlLeft = 0;
            if (ctrlRight > metrics.WidthPixels) ctrlRight = metrics.WidthPixels;

            // Each tool is assumed to be as wide as the owning control, plus 5 dp. For example, 4
            // tools, a control from 100 to 220 and density 2 give 4·120 + 40 = 520 px.
            int toolContainerWidth = ToolCount * (ctrlRight - ctrlLeft) + (int)(ToolCount * 5 * metrics.Density);
          
            log.Debug("Width: " + toolContainerWidth +
                " | Left: " + (ctrlLeft + toolContainerWidth) + " | Right: " + (ctrlRight - toolContainerWidth));

            LayoutParams tc_param = m_toolScroller.LayoutParameters as LayoutParams;

            // Placement rules, with a 1080 px screen: a row wider than the screen fills the width
            // (MatchParent) and scrolls. A control in the left half starts the row at
            // ctrlLeft if it fits; otherwise the row is shifted left so its right edge meets the
            // screen edge (width 900, ctrlLeft 300 gives LeftMargin 180). A control in the right
            // half ends the row at ctrlRight when it fits (ctrlRight 1000, width 520 gives
            // RightMargin 80); otherwise the row starts at 0.
            if (toolContainerWidth > metrics.WidthPixels)
            {
                tc_param.Width = ViewGroup.LayoutParams.MatchParent;
                tc_param.AddRule(LayoutRules.AlignParentLeft);
            }
            else if (ctrlLeft < metrics.WidthPixels / 2)
            {
                tc_param.AddRule(LayoutRules.AlignParentLeft);
                if (toolContainerWidth < metrics.WidthPixels - ctrlLeft)
                    (tc_param as RelativeLayout.LayoutParams).LeftMargin = ctrlLeft;
                else (tc_param as RelativeLayout.LayoutParams).LeftMargin = metrics.WidthPixels - toolContainerWidth;
            }
            else
            {
                log.Debug("Align Right");
                if (toolContainerWidth < ctrlRight)
                {
                    tc_param.AddRule(LayoutRules.AlignParentRight);
                    (tc_param as RelativeLayout.LayoutParams).RightMargin = metrics.WidthPixels - ctrlRight;
                }
                else
                {
                    (tc_param as RelativeLayout.LayoutParams).LeftMargin = 0;
                    tc_param.AddRule(LayoutRules.AlignParentLeft);
                }
               
            } 
  
            m_toolScroller.LayoutParameters = tc_param;
        }
  
        //PARAM: the number of tools
        public int NumberOfTools { get { return m_toolContainer.ChildCount; } }
        public IEnumerable<ITool> Tools
        {
            get
            {
                // The getter returns a new list built from the current buttons, so later changes
                // to the container don't show in it.
                List<ITool> lisTools = new List<ITool>(m_toolContainer.ChildCount);
                
                for (int i = 0; i < m_toolContainer.ChildCount; i++)
                {
                    
                    lisTools.Add((m_toolContainer.GetChildAt(i) as ToolButtonCtrl).Tool);
                }
                return lisTools;

            }
            set
            {               
                // Tools are added one by one after clearing; a rejected tool throws partway,
                // leaving the tools added before it in place.
                Clear();
                foreach (ITool tool in value) AddTool(tool);
            }
        }
        public ITool GetTool(int index)
        {
            if (index < 0 || index >= m_toolContainer.ChildCount)
                throw new IndexOutOfRangeException();

            return (m_toolContainer.GetChildAt(index) as ToolButtonCtrl).Tool;
        }
        public void AddTool(ITool Tool)
        {
            InsertTool(m_toolContainer.ChildCount, Tool);
        }
        /// <summary>
        /// Out-of-range indexes are clamped to the ends instead of throwing, but null or IToolGroup
        /// tools throw ArgumentException. Each new button sends its click and long click to this
        /// container.
        /// </summary>
        public void InsertTool(int Index, ITool Tool)
        {
            // Don't allow out-of-bound indexes
            if (Index < 0)
                Index = 0;
            if (Index > m_toolContainer.ChildCount)
                Index = m_toolContainer.ChildCount;
            // No subgroups are allowed -- the MapToolGroup control does not
            // support displaying them.
            if (Tool is IToolGroup || Tool == null)
                throw new ArgumentException();

            // Insert a new tool control into as our subcontrol
            ToolButtonCtrl ctrl = new ToolButtonCtrl(this.Context);
            ctrl.Tool = Tool;
            ctrl.SetOnClickListener(this);
            ctrl.SetOnLongClickListener(this);
           
            m_toolContainer.AddView(ctrl, Index);
            // A FakeTool button is Invisible, not Gone, so it still takes up its slot and index.
            if (Tool is FakeTool) ctrl.Visibility = ViewStates.Invisible;
        }
        public void RemoveTool(int Index)
        {
            // Unlike InsertTool, an out-of-range index here throws.
            if (Index < 0 || Index >= m_toolContainer.ChildCount)
                throw new IndexOutOfRangeException();

            m_toolContainer.RemoveViewAt(Index);
        }
        public void Clear()
        {
            m_toolContainer.RemoveAllViews();
        }

        public bool OnLongClick(View v)
        {
            // Returning false in customizing mode leaves the long press unconsumed.
            if (m_bCustomizingMode) return false;

            log.Debug("ToolTip: OnLongClick");
            ShowToolTip(v);
            return true;
        }
        public void OnClick(View v)
        {
            // Three cases: a tap on the overlay closes the group; in customizing mode a tap on a
            // button only shows its tooltip; otherwise the tool is selected.
            if (v == this) //Container. group is each viewCtrl (in group preview is not ToolGroupCtrl)
            {
                m_group.CloseGroup();
            }
            else
            {
                if (m_bCustomizingMode)
                {
                    ShowToolTip(v);
                }
                else
                {
                    // m_group must have been set through Group before any click. The chosen tool
                    // becomes the group's tool before the group image is taken from it, and the
                    // tool runs last, after the group has closed.
                    m_group.Tool = (v as ToolButtonCtrl).Tool;
                    m_group.CloseGroup();
                    m_group.SetImageBitmap(m_group.Tool.Bitmap);
                    m_group.Invalidate();
                    ExecuteTool(v);
                }
            }
        }
    }
}
