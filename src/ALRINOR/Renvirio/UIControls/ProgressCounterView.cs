/*
 * Draws a ring-shaped progress indicator: a thin full circle, a thicker arc that grows clockwise
 * from the top in proportion to Value, and Value as text in the centre. OnMeasure converts the dp
 * constants to pixels, applies them to the paints and fixes the view at a 160 dp square. OnDraw
 * reads those sizes, so it relies on a measure pass having run first. Setting Min, Max or Value
 * only stores the number, and the ring shows it on the next redraw.
 */
using System;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using log4net;

namespace ALRINOR.Renvirio.UIControls
{
    /// <summary>
    /// Progress counter to show the processing progress
    /// </summary>
    class ProgressCounterView : View
    {
        /// <summary>
        /// Sizes in dp; OnMeasure multiplies them by the display density to get the pixel fields
        /// below.
        /// </summary>
        private const int c_iLineWidth = 2;
        private const int c_iValueLineWidth = 10;
        private const int c_iTextSize = 30;

        private int m_iMax;
        private int m_iMin;
        private int m_iValue;

        /// <summary>
        /// Pixel sizes filled in by OnMeasure; they stay zero until the first measure pass.
        /// </summary>
        private int m_iLineWidth;
        private int m_iTextSize;
        private int m_iValueLineWidth;

        private Paint m_paintBaseLine;
        private Paint m_paintText;
        private Paint m_paintValueLine;

        /// <summary>
        /// For programmatically view generation.
        /// </summary>
        /// <param name="context">view context</param>
        public ProgressCounterView(Context context) : base(context)
        {
            Initialize(context);
        }

        /// <summary>
        /// For inflating view from xml layout.
        /// </summary>
        /// <param name="context">view context</param>
        /// <param name="attrs">XML attributes</param>
        public ProgressCounterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        /// <summary>
        /// For inflating view from XML layout.
        /// </summary>
        /// <param name="context">view context</param>
        /// <param name="attrs">XML attributes</param>
        /// <param name="defStyle">the default style to use (0 if no default style)</param>
        public ProgressCounterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        /// <summary>
        /// Creates the three paints once; stroke widths and text size are left unset here and are
        /// applied in OnMeasure.
        /// </summary>
        private void Initialize(Context context)
        {
            m_paintBaseLine = new Paint(PaintFlags.AntiAlias);
            m_paintBaseLine.SetStyle(Paint.Style.Stroke);
            m_paintBaseLine.Color = Color.Black;
            m_paintValueLine = new Paint(PaintFlags.AntiAlias);
            m_paintValueLine.SetStyle(Paint.Style.Stroke);
            m_paintValueLine.Color = Color.ParseColor("#FF33B5E5");
            m_paintText = new Paint(PaintFlags.AntiAlias);
            m_paintText.Color = Color.Black;
        }

        public int Max
        {
            get
            {
                return m_iMax;
            }

            set
            {
                m_iMax = value;
            }
        }

        public int Min
        {
            get
            {
                return m_iMin;
            }

            set
            {
                m_iMin = value;
            }
        }

        public int Value
        {
            get
            {
                return m_iValue;
            }

            set
            {
                m_iValue = value;
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                base.OnDraw(canvas);

                // Uses the shorter canvas side as the ring's diameter so the circle fits a canvas
                // that is not square.
                int iDiameter = canvas.Width;
                if (canvas.Height < canvas.Width)
                {
                    iDiameter = canvas.Height;
                }

                // Subtracting the arc's stroke width keeps the thick arc, which is centred on the
                // circle line, inside the canvas: a 320 px side with a 20 px stroke gives a radius
                // of 150 px.
                int iCircleRadius = (iDiameter - m_iValueLineWidth) / 2;
                canvas.DrawCircle(canvas.Width / 2, canvas.Height / 2, iCircleRadius, m_paintBaseLine);

                // Bounding square of the circle, which DrawArc needs so the arc follows the base
                // circle exactly.
                RectF oRecF = new RectF();
                oRecF.Top = (canvas.Height / 2) - iCircleRadius;
                oRecF.Bottom = oRecF.Top + 2 * iCircleRadius;
                oRecF.Left = (canvas.Width / 2) - iCircleRadius;
                oRecF.Right = oRecF.Left + 2 * iCircleRadius;

                // Stays at three quarters of a turn when Max is not above Min, which also avoids
                // dividing by zero.
                int iSweepAngle = 270;
                if (m_iMax - m_iMin > 0)
                {
                    // Integer arithmetic truncates the angle: Min 0, Max 50 and Value 20 give
                    // 20*360/50 = 144 degrees.
                    iSweepAngle = (((m_iValue - m_iMin) * 360) / (m_iMax - m_iMin)) % 360;
                    // At Value == Max the modulo yields 0, which would draw no arc, so 359 draws
                    // an almost closed ring instead.
                    if (m_iValue == m_iMax)
                    {
                        iSweepAngle = 359;
                    }
                }

                // Android measures angles clockwise from three o'clock, so a start angle of 270
                // puts the arc's beginning at twelve o'clock.
                canvas.DrawArc(oRecF, 270, iSweepAngle, false, m_paintValueLine);

                Rect oTextBounds = new Rect();
                m_paintText.GetTextBounds(m_iValue.ToString(), 0, m_iValue.ToString().Length, oTextBounds);
                // Centres the text: x leaves equal space on both sides of its width, and the
                // baseline sits half the text height below the vertical centre.
                canvas.DrawText(m_iValue.ToString(), (canvas.Width - oTextBounds.Width()) / 2, (canvas.Height + oTextBounds.Height()) / 2, m_paintText);
            }
            catch (Exception ex)
            {
                // Drawing errors are logged and swallowed so one failed frame does not end the
                // app.
                log.Error(ex);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            try
            {
                DisplayMetrics metrics = Resources.DisplayMetrics;
                m_iTextSize = (int)(metrics.Density * c_iTextSize);
                m_iLineWidth = (int)(metrics.Density * c_iLineWidth);
                m_iValueLineWidth = (int)(metrics.Density * c_iValueLineWidth);

                m_paintBaseLine.StrokeWidth = m_iLineWidth;
                m_paintValueLine.StrokeWidth = m_iValueLineWidth;
                m_paintText.TextSize = m_iTextSize;

                // The measure specs passed in are ignored; the view always asks for 160 dp by 160
                // dp, for example 320 px at density 2.
                int iSize = (int)(metrics.Density * 160);
                SetMeasuredDimension(iSize, iSize);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Android requires OnMeasure to set a measured size, so on failure the base
                // implementation supplies one.
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
