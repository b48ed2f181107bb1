/*
 * Lays out tool buttons in a single horizontal row of equal square slots. Slot size comes from a
 * 12.5 mm icon converted to pixels at the screen's dpi, then stretched so a whole number of slots
 * (or a quarter extra) fits the screen width. OnMeasure computes m_fToolSize and OnLayout places
 * the children with it, so a measure pass must precede layout. Hit tests and tool lookups walk the
 * children in order.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Reflection;
using Android.App;
using log4net;
using JavaObject = Java.Lang.Object;

namespace ALRINOR.Renvirio.Framework
{
    public class ToolLayoutCtrl : LinearLayout
    {
        private const float c_fmmPerInch = 25.4f;
        private const float c_fToolIconSize = 12.5f;
        /// <summary>
        /// Set in dp; Initialize converts it to pixels once, e.g. 2 * density 2.0 = 4 px.
        /// </summary>
        private int m_nToolIndent = 2;  //horizontal tool Indent
        protected float m_fToolSize;

        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ToolLayoutCtrl(Context context)
            : base(context)
        {
            Initialize();
        }

        public ToolLayoutCtrl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public ToolLayoutCtrl(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Context must be an Activity; the cast throws otherwise.
        /// </summary>
        private void Initialize()
        {
            DisplayMetrics displaymetrics = new DisplayMetrics();
            ((Activity)Context).WindowManager.DefaultDisplay.GetMetrics(displaymetrics);
            m_nToolIndent = (int)(m_nToolIndent * displaymetrics.Density);
        }

        public bool Contains(ITool tool)
        {
            bool bRet = false;
            for (int i = 0; i < ChildCount; i++)
            {
                View v = GetChildAt(i);
                if (v is ToolGroupCtrl)
                {
                    // A group child matches when its ToolGroup is the same reference as the tool.
                    bRet = (v as ToolGroupCtrl).ToolGroup == tool;
                }
                else if (v is ToolButtonCtrl)
                {
                    bRet = (v as ToolButtonCtrl).Tool == tool;
                }

                if (bRet)
                {
                    return bRet;
                }
            }

            return false;
        }


        public View GetChildAt(int x, int y)
        {
            int iNumChild = ChildCount;

            for (int i = 0; i < iNumChild; i++)
            {
                View v = GetChildAt(i);
                // ToolGroupCtrl derives from ToolButtonCtrl, so group buttons are hit-tested too;
                // the first child containing the point wins.
                if ((v is ToolButtonCtrl) && (v as ToolButtonCtrl).IsInside(x, y))
                {
                    return v;
                }
            }

            return null;
        }

        public override void AddView(View child)
        {
            base.AddView(child);
            // Remeasures with unspecified specs after each addition so the row width grows with
            // the child count.
            Measure(
                  MeasureSpec.MakeMeasureSpec(MeasuredWidth, MeasureSpecMode.Unspecified),
                  MeasureSpec.MakeMeasureSpec(MeasuredHeight, MeasureSpecMode.Unspecified));
        }

        /// <summary>
        /// The bounds passed in are ignored. Visible children are placed left to right in squares
        /// of m_fToolSize separated by the indent; Gone children take no slot.
        /// </summary>
        protected override void OnLayout(bool OnSizeChanged, int left, int top, int right, int bottom)
        {
            try
            {
                float fLeft = m_nToolIndent;
                float fTop = m_nToolIndent;
                for (int i = 0; i < ChildCount; i++)
                {
                    View v = GetChildAt(i);
                    if (v.Visibility != ViewStates.Gone)
                    {
                        v.Layout((int)fLeft, (int)fTop, (int)(fLeft + m_fToolSize), (int)(fTop + m_fToolSize));
                        fLeft += m_fToolSize + m_nToolIndent;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }


        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            try
            {
                DisplayMetrics displaymetrics = new DisplayMetrics();
                ((Activity)Context).WindowManager.DefaultDisplay.GetMetrics(displaymetrics);

                // Icon size in pixels = dpi * 12.5 / 25.4. Example: 320 dpi gives about 157.5 px.
                float iDpi = (SystemInfo.IsRenvirio20() ?
                                displaymetrics.Xdpi :
                                (int)displaymetrics.DensityDpi);

                float fToolIconSize = iDpi * c_fToolIconSize / c_fmmPerInch;

                float iNumTools = (displaymetrics.WidthPixels - m_nToolIndent) / (fToolIconSize + m_nToolIndent);

                int iNumTmpTools = this.ChildCount;
                // With 4 px indent on a 1080 px screen, (1080-4)/161.5 is about 6.66 slots. Seven
                // children (within ±1) snap to 7. Ten children give 6.25. Three children keep
                // 6.66.
                if (iNumTools > iNumTmpTools - 1 && iNumTools < iNumTmpTools + 1)
                {
                    iNumTools = iNumTmpTools;
                }
                else if (iNumTmpTools > iNumTools)
                {
                    iNumTools = (int)iNumTools + 0.25f;
                }

                // Example with 7 slots: (1080 - 4*8)/7 = 149.7, truncated to 149. With 6.25 slots:
                // (1080 - 29)/6.25 gives 168, so six buttons and a quarter of the next fill the
                // width.
                m_fToolSize = (int)((displaymetrics.WidthPixels - m_nToolIndent * (iNumTools + 1)) / iNumTools);

                // The row width covers all children plus indents, e.g. (149+4)*7 + 4 = 1075. The
                // height is one slot plus an indent above and below.
                SetMeasuredDimension((int)((m_fToolSize + m_nToolIndent) * this.ChildCount) + m_nToolIndent,
                    2 * m_nToolIndent + (int)m_fToolSize);
            }
            catch (Exception e)
            {
                log.Error(e);
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }

        public float ToolButtonSize
        {
            get { return m_fToolSize; }
        }
    }
}
