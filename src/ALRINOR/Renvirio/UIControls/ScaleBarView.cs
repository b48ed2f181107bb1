/*
 * Draws a map scale bar: an L-shaped line whose pixel length stands for a rounded distance, with
 * that distance and its unit printed as text. SetMeterPerPixel is the entry point. From the map
 * resolution and the screen DPI it finds the distance that 2 cm of screen covers, rounds it down
 * to 1, 2 or 5 times a power of ten, stores the display text and requests a new layout and redraw.
 * OnMeasure then sizes the view to fit both bar and text, and OnDraw turns the stored range back
 * into pixels using the same meters-per-pixel value. Changing Unit reruns the calculation with the
 * last stored resolution.
 */
using System;
using System.Globalization;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using log4net;

namespace ALRINOR.Renvirio.UIControls
{
    /// <summary>
    /// Draw a palette of scale bar with specified color represents a range of values
    /// </summary>
    public class ScaleBarView : View, IScaleBarView
    {
        /// <summary>
        /// Selected measurement system; FTUnit switches distances to feet or miles, and every other
        /// value is drawn as meters.
        /// </summary>
        private Units m_eUnit;
        /// <summary>
        /// Rounded bar length in the selected system: meters, or feet, since mile ranges are stored
        /// multiplied by 5280.
        /// </summary>
        private int m_iScaleValueRange;
        private string m_strDisplayUnit = "";
        private string m_strDisplayValue = "";
        private DisplayUnit m_eDisplayUnitEnum;

        private float m_fLineWidth;
        private float m_fCtrlHeight;
        private float m_fCtrlWidth;
        private float m_fTextSize;
        /// <summary>
        /// Map resolution. It is replaced only by a value that produced a visible bar, and it
        /// starts at 1 so the Unit setter can run before any resolution arrives.
        /// </summary>
        private double m_dMeterByPixels;
        /// <summary>
        /// Text origin computed in OnMeasure so the label is centred in the measured size.
        /// </summary>
        private int m_iValueStartX;
        private int m_iValueStartY;
        private Rect m_rectTextDimensions;

        private Paint m_paintLine;
        private Paint m_paintText;

        private const float c_fLineWidth = 2.0f;
        private const float c_fCtrlHeight = 24.0f;
        private const float c_fTextSize = 12.0f;

        /// <summary>
        /// This describes the width of the scale bar on the screen (0.02 m)
        /// </summary>
        private const double MAX_SCALEBAR_WIDTH = 0.02;

        /// <summary>
        /// For programmatically view generation.
        /// </summary>
        /// <param name="context">view context</param>
        public ScaleBarView(Context context) : base(context)
        {
            Initialize();
        }

        /// <summary>
        /// For inflating view from xml layout.
        /// </summary>
        /// <param name="context">view context</param>
        /// <param name="attrs">XML attributes</param>
        public ScaleBarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        /// <summary>
        /// For inflating view from XML layout.
        /// </summary>
        /// <param name="context">view context</param>
        /// <param name="attrs">XML attributes</param>
        /// <param name="defStyle">the default style to use (0 if no default style)</param>
        public ScaleBarView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Sets defaults before any measurement; OnDraw later replaces the line paint's style,
        /// width and color.
        /// </summary>
        private void Initialize()
        {
            m_eUnit = Units.MMUnit;
            m_dMeterByPixels = 1.0f;
            m_fTextSize = c_fTextSize;
            m_rectTextDimensions = new Rect();
            m_eDisplayUnitEnum = DisplayUnit.Meter;

            m_paintLine = new Paint();
            m_paintLine.SetStyle(Paint.Style.FillAndStroke);
            m_paintLine.StrokeCap = Paint.Cap.Round;
            m_paintLine.Color = Color.White;

            m_paintText = new Paint();
            m_paintText.Color = Color.Black;
            m_paintText.SetTypeface(Typeface.Default);
            m_paintText.Flags = PaintFlags.FakeBoldText;
        }

        /// <summary>
        /// Handle UI drawing
        /// </summary>
        /// <param name="canvas"></param>
        /// <seealso cref="View.OnDraw(Canvas)"/>
        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                base.OnDraw(canvas);

                // Turns the stored range back into pixels: 100 m at 0.5 m per pixel is 200 px.
                float fScaleBarWidth = (float)(m_iScaleValueRange / m_dMeterByPixels);
                if (m_eUnit == Units.FTUnit)
                {
                    // Converts feet to meters through 12 inches of 2.54 cm each: 200 ft is 60.96
                    // m, which at 0.5 m per pixel is about 122 px.
                    fScaleBarWidth = (float)(m_iScaleValueRange * 12 * 2.54 / 100.0 / m_dMeterByPixels);
                }

                // Draws a short vertical tick at the left edge from a third of the height down,
                // then the horizontal bar along the bottom. The 2 px offsets keep the round-capped
                // stroke away from the view's edges.
                Path pScaleBar = new Path();
                pScaleBar.MoveTo(2, m_fCtrlHeight / 3.0f + 2);
                pScaleBar.LineTo(2, m_fCtrlHeight - 2);
                pScaleBar.LineTo(fScaleBarWidth + 2, m_fCtrlHeight - 2);

                // Stroke is set on every draw to 1 dp in black, replacing the values from
                // Initialize and OnMeasure.
                m_paintLine.StrokeWidth = 1.0f * Resources.DisplayMetrics.Density;
                m_paintLine.SetStyle(Paint.Style.Stroke);
                m_paintLine.Color = new Color(System.Drawing.Color.Black.R, System.Drawing.Color.Black.G, System.Drawing.Color.Black.B, System.Drawing.Color.Black.A);

                canvas.DrawPath(pScaleBar, m_paintLine);

                // Maps the display unit chosen in SetMeterPerPixel to its abbreviation; any other
                // value leaves the previous unit text in place.
                switch (m_eDisplayUnitEnum)
                {
                    case DisplayUnit.Meter:
                        m_strDisplayUnit = "m";
                        break;
                    case DisplayUnit.Foot:
                        m_strDisplayUnit = "ft";
                        break;
                    case DisplayUnit.Kilometer:
                        m_strDisplayUnit = "km";
                        break;
                    case DisplayUnit.Mile:
                        m_strDisplayUnit = "mi";
                        break;
                }

                // The following is the code to show the scale values
                string strVal = string.Format("{0} {1}", m_strDisplayValue, m_strDisplayUnit);
                m_paintText.GetTextBounds(strVal, 0, strVal.Length, m_rectTextDimensions);
                // Uses the text origin computed by the most recent OnMeasure.
                canvas.DrawText(strVal, m_iValueStartX, m_iValueStartY, m_paintText);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Handle view measurement
        /// </summary>
        /// <param name="widthMeasureSpec"></param>
        /// <param name="heightMeasureSpec"></param>
        /// <seealso cref="View.OnMeasure(int, int)"/>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            try
            {
                DisplayMetrics metrics = Resources.DisplayMetrics;
                m_fTextSize = metrics.Density * c_fTextSize; // Translate DIP into pixel
                m_fLineWidth = metrics.Density * c_fLineWidth;
                // Height is fixed at 24 dp; the width depends on the current range and label.
                m_fCtrlHeight = metrics.Density * c_fCtrlHeight;

                // Scalebar width
                m_fCtrlWidth = (float)(m_iScaleValueRange / m_dMeterByPixels);
                if (m_eUnit == Units.FTUnit)
                {
                    m_fCtrlWidth = (float)(m_iScaleValueRange * 12 * 2.54 / 100.0 / m_dMeterByPixels);
                }

                m_paintLine.StrokeWidth = c_fLineWidth;
                m_paintText.TextSize = m_fTextSize;

                // Measure scale bar values text width
                int iTextWidth, iTextHeight;
                // Measured with whatever unit text is stored at this moment, which
                // SetMeterPerPixel fills and OnDraw later rewrites.
                string strVal = string.Format("{0} {1}", m_strDisplayValue, m_strDisplayUnit);
                m_paintText.GetTextBounds(strVal, 0, strVal.Length, m_rectTextDimensions);
                iTextWidth = m_rectTextDimensions.Width();
                iTextHeight = m_rectTextDimensions.Height();

                // Measure unit text width
                m_paintText.GetTextBounds(m_strDisplayUnit, 0, m_strDisplayUnit.Length, m_rectTextDimensions);
                // The unit's width plus 5 px is added on top of the full label width, giving the
                // text extra room.
                iTextWidth += 5 + m_rectTextDimensions.Width();

                // Widens the view to at least the text plus 20 dp so a short bar does not cut off
                // the label: 100 px of text at density 2 needs 140 px.
                if (iTextWidth + 20 * metrics.Density > m_fCtrlWidth)
                    m_fCtrlWidth = iTextWidth + 20 * metrics.Density;

                // Centres the label horizontally in the final width and places its baseline so the
                // text is vertically centred in the control height.
                m_iValueStartX = (int)((m_fCtrlWidth - iTextWidth) / 2.0f);
                m_iValueStartY = (int)((m_fCtrlHeight + iTextHeight) / 2.0f);

                SetMeasuredDimension((int)m_fCtrlWidth, (int)m_fCtrlHeight);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Android requires a measured size even after an error, so the base implementation
                // provides one.
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }
        }

        /// <summary>
        /// Unit for displayed value
        /// </summary>
        public Units Unit
        {
            get
            {
                return m_eUnit;
            }
            set
            {
                m_eUnit = value;
                // Recomputes the range and text for the new unit using the last accepted
                // resolution.
                SetMeterPerPixel(m_dMeterByPixels);
            }
        }

        /// <summary>
        /// Set scalebar mater perpixel value
        /// </summary>
        /// <param name="dMeterPerPixel"></param>
        public void SetMeterPerPixel(double dMeterPerPixel)
        {
            // A zero or negative resolution is rejected with an exception before any state
            // changes.
            if (dMeterPerPixel <= 0)
                throw new ArgumentOutOfRangeException();

            DisplayMetrics metrics = Resources.DisplayMetrics;
            // Average of the horizontal and vertical physical DPI, so pixels per meter below is
            // DPI / 0.0254.
            double dDpi = (metrics.Xdpi + metrics.Ydpi) / 2.0;
            bool bIsMile = false;

            // Get the meter value of scale bar
            // the meter per pixel when DPI=163 
            // The scalebar width will be 0.02*DPI/39.7
            // The resolution of displayers may vary, therefore we use the screen density dpi
            // 25.4mm/in, 25.4mm * dDpi/inch /25.4 
            double dScaleValue = dMeterPerPixel * (dDpi / 0.0254) * MAX_SCALEBAR_WIDTH;
            // In feet mode, a distance under one mile (1609.344 m) is converted to feet; a longer
            // one is converted to miles, and bIsMile marks that case.
            if (m_eUnit == Units.FTUnit)
            {
                // if the scale is less then a mile we display it in feet 
                if (dScaleValue < 1609.344)
                {
                    dScaleValue /= 0.3048;
                }
                // else we display it in miles
                else
                {
                    bIsMile = true;
                    dScaleValue /= 1609.344;
                }
            }

            // Counts the digits after the first. At 400 DPI and 0.5 m per pixel, 2 cm spans about
            // 315 px, or 157.5 m; i goes 157, 15, 1, so iLength is 2. Since 157.5 is above neither
            // 500 nor 200, the range becomes 100.
            int iLength = 0;
            for (int i = (int)dScaleValue; i >= 10; i /= 10)
            {
                ++iLength;
            }
            // Get a number < 10 but > 1
            if (dScaleValue > 5.0 * Math.Pow(10, iLength))
                m_iScaleValueRange = (int)(5.0 * Math.Pow(10, iLength));
            else if (dScaleValue > 2.0 * Math.Pow(10, iLength))
                m_iScaleValueRange = (int)(2.0 * Math.Pow(10, iLength));
            else
                m_iScaleValueRange = (int)(Math.Pow(10, iLength));

            // in some cases the iScaleValueRange is 0
            // in meter there are source pixels that generate more than 2.000.000 m
            if (m_iScaleValueRange == 0 ||
                (m_eUnit == Units.MMUnit || bIsMile) && m_iScaleValueRange > 2000000)
            {
                // A zero range, or a metric or mile range above 2,000,000, hides the bar and keeps
                // the previous resolution and text.
                Visibility = ViewStates.Gone;
                return;
            }

            Visibility = ViewStates.Visible;
            // Stored only once the bar will be shown, so the Unit setter replays either the last
            // accepted resolution or the initial 1.
            m_dMeterByPixels = dMeterPerPixel;

            if (bIsMile)
            {
                // Mile ranges are stored in feet so OnDraw's feet-to-pixel conversion covers both
                // cases: 2 mi becomes 10560.
                m_iScaleValueRange *= 5280;
            }

            // The range and unit go to Utilities, whose result supplies the unit shown and the
            // rounded number, formatted in the current culture.
            Utilities.UiData uiParams = Utilities.GetUIData(m_eUnit, m_iScaleValueRange);
            m_strDisplayUnit = Utilities.ToUIString(uiParams.Unit);

            m_strDisplayValue = uiParams.GetRoundedValue().ToString(System.Globalization.CultureInfo.CurrentCulture);
            m_eDisplayUnitEnum = uiParams.Unit;

            // The label width may change, so a new layout is requested before the redraw.
            RequestLayout();
            Invalidate();
        }

        /// <summary>
        /// Logger
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
