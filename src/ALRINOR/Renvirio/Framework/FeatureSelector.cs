/*
 * A scrolling picker that shows feature tags as a short vertical wheel: the selected item in the
 * middle, with its neighbours above and below drawn on a curve and shaded at the top and bottom.
 * Each added tag gets a bitmap of its icon and name, stored in m_listBmp at the same index as the
 * tag in m_listTags, so every add and remove must change both lists together. Show sets the
 * selected index and places the view near a point. Vertical drags step the selection and raise
 * OnItemChanged. A confirmed single tap, when a click handler is attached, raises OnItemClicked
 * and hides the view. The view becoming Gone or Invisible raises OnClosed.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;
using Android.Util;
using System.Reflection;
using log4net;
using Android.OS;

namespace ALRINOR.Renvirio.Framework
{
    public class FeatureSelector : RelativeLayout, IFeatureSelector, IFeatureSelectorEvents
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constants
        /// </summary>
        private const int c_fRoundRectRadius = 5;
        /// <summary>
        /// Base sizes in density-independent units, multiplied by the display density in
        /// Initialize; at density 2 the 35 unit row height becomes 70 pixels.
        /// </summary>
        private const int c_iTextHeight = 35;
        private const int c_iMargin = 5;
        private const int c_iFrameWidth = 2;
        private const int c_iRectRadius = 5;

        /// <summary>
        /// Attributes
        /// </summary>
        private bool m_bEndless;
        private Context m_context;
        private GestureDetector m_GestureDetector;
        private RelativeLayout m_layoutParent;
        /// <summary>
        /// Tags and their rendered bitmaps; every add and remove method keeps index i in one list
        /// matching index i in the other.
        /// </summary>
        private List<IFeatureTagItem> m_listTags;
        private List<Bitmap> m_listBmp;
        private ViewGroup m_vgParent;

        /// <summary>
        /// Screen elements.
        /// </summary>
        private int m_iMargin;
        private int m_iFrameWidth;
        private int m_iRectRadius;
	    /// <summary>
	    /// Height is refreshed in OnDraw, and width is refreshed by GetDimension.
	    /// </summary>
	    private int m_iHeight;
	    private int m_iWidth;	

	    private Paint m_paintText;
	    private int m_iTextMaxWidth;
	    /// <summary>
	    /// Row height in pixels, used as every item bitmap's height and as the icon's square size.
	    /// </summary>
	    private int m_iTextHeight;

	    private Paint m_paintRect;
	    private Paint m_paintRectInternal;
	    private Paint m_paintShader;

        /// <summary>
        /// Drag and move.
        /// </summary>        
        private float m_fStartX;
        /// <summary>
        /// Y of the touch reference point. During a drag it moves by one row height each time the
        /// selection steps, so the offset restarts from the new item.
        /// </summary>
        private float m_fStartY;
        /// <summary>
        /// Current drag offset from m_fStartY in pixels; a positive value means the finger moved
        /// down. OnDraw divides it by the row height to turn the wheel.
        /// </summary>
        private float m_fMoveY;
        private int m_iIndexSelected;
        /// <summary>
        /// Vertical centre of the wheel, set by GetDimension to rowHeight*(√2+1)/2; for a 70 pixel
        /// row that is about 84.5.
        /// </summary>
        private float m_fRollRadius;        

        #region Constructors

        /// <summary>
        /// Adds itself to the parent at once. m_vgParent is also the container whose Right edge
        /// Show uses to keep the picker on screen.
        /// </summary>
        public FeatureSelector(ViewGroup parent) : base(parent.Context)
        {
            m_vgParent = parent;
            m_vgParent.AddView(this);

            Initialize(parent.Context);
        }

        private void Initialize(Context context)
        {
            m_context      = context;
            m_listTags = new List<IFeatureTagItem>();
            m_listBmp      = new List<Bitmap>();

            // A ViewGroup skips OnDraw by default; clearing this flag makes OnDraw run.
            this.SetWillNotDraw(false);

            DisplayMetrics displaymetrics = Resources.DisplayMetrics;
            m_iTextHeight = (int)(c_iTextHeight * displaymetrics.Density);
            m_iMargin     = (int)(c_iMargin * displaymetrics.Density);
            m_iFrameWidth = (int)(c_iFrameWidth * displaymetrics.Density);
            m_iRectRadius = (int)(c_iRectRadius * displaymetrics.Density);
		    // The widest an item bitmap may be: screen width minus margin, frame and corner radius
		    // on both sides. At density 2 on a 1080 pixel screen that is 1080 - (10+4+10)*2 =
		    // 1032.
		    m_iTextMaxWidth = displaymetrics.WidthPixels - (m_iMargin + m_iFrameWidth + m_iRectRadius) * 2;

		    m_paintText = new Paint(PaintFlags.AntiAlias);
		    m_paintText.Color = Color.Black;
		    // Text size is 20 units scaled by density, so 40 pixels at density 2.
		    m_paintText.TextSize = 20 * displaymetrics.Density;
		    m_paintText.SetTypeface(Typeface.DefaultBold);

		    m_paintRect = new Paint(PaintFlags.AntiAlias);
		    m_paintRect.Color = Color.Black;

		    m_paintRectInternal = new Paint(PaintFlags.AntiAlias);
		    m_paintRectInternal.Color = Color.White;

            // The detector sees only events forwarded from OnTouchEvent, and uses them to
            // recognise single taps.
            m_GestureDetector = new GestureDetector(Context, new GestureListener(this));
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Uses the size from GetDimension whatever the measure specs say; base measuring is used
        /// only if that throws.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            try
            {
                Rect rectDimension = GetDimension();
                SetMeasuredDimension(rectDimension.Width(), rectDimension.Height());
            }
            catch (Exception e)
            {
                log.Error(e);
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            }                        
        }

        /// <summary>
        /// Tracks a vertical drag. Down records the start point. Move steps the selection once the
        /// offset exceeds one row, then shifts the reference point by a row, so the next step needs
        /// another full row. Up snaps to the neighbouring item if the remaining offset is over half
        /// a row. Handled events then go to the gesture detector, and true is returned for them.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            try
            {
                // Saved before any step, so OnItemChanged can report both the previous and the new
                // tag.
                int iLastSelected = m_iIndexSelected;
                switch (e.ActionMasked)
                {
                    case MotionEventActions.Down:
                        {
                            m_fStartX = e.GetX();
                            m_fStartY = e.GetY();

                            m_fMoveY = 0.0f;
                            break;
                        }
                    case MotionEventActions.Move:
                        {
                            float fY = e.GetY();
                            m_fMoveY = fY - m_fStartY;

                            {
                                // Make sure not move the start or the end.
                                if (!m_bEndless)
                                {
                                    // Without endless mode, dragging down at the first item or up
                                    // at the last keeps resetting the start point, so the offset
                                    // stays near zero and no step happens.
                                    if (m_iIndexSelected == 0 && m_fMoveY > 0
                                        || m_iIndexSelected == m_listTags.Count - 1 && m_fMoveY < 0)
                                    {
                                        m_fStartY = e.GetY();
                                    }
                                }
                                    

                                // Math.Sign(x)*x is the absolute value. The threshold is the first
                                // bitmap's height, which equals the row height because every item
                                // bitmap is created m_iTextHeight tall. With an empty list this
                                // indexing throws, and the catch below logs it.
                                if (Math.Sign(m_fMoveY) * m_fMoveY > m_listBmp[0].Height)
                                {
                                    if (m_fMoveY > 0)
                                    {
                                        // Moving the finger down selects the previous item,
                                        // wrapping from the first to the last; with 4 items, index
                                        // 0 becomes 3.
                                        if (m_iIndexSelected == 0)
                                        {
                                            m_iIndexSelected = m_listTags.Count;
                                        }
                                        m_iIndexSelected--;
                                        m_fStartY += m_iTextHeight;
                                    }
                                    else
                                    {
                                        // Moving up selects the next item, and the modulo wraps
                                        // it; with 4 items, index 3 becomes 0.
                                        m_iIndexSelected = (m_iIndexSelected + 1) % m_listTags.Count;
                                        m_fStartY -= m_iTextHeight;
                                    }

                                    if (OnItemChanged != null)
                                    {
                                        OnItemChanged(m_listTags[iLastSelected], m_listTags[m_iIndexSelected]);
                                    }
                                }

                                // The offset is recomputed against the shifted start point, so a
                                // redraw shows only the rest of the drag.
                                m_fMoveY = e.GetY() - m_fStartY;
                                // Redraws only once the offset exceeds 5 density units, so tiny
                                // movements do not trigger a redraw.
                                if (m_fMoveY * Math.Sign(m_fMoveY) > 5 * Context.Resources.DisplayMetrics.Density)
                                {
                                    Invalidate();
                                }
                            }

                            break;
                        }
                    case MotionEventActions.Up:
                        {
                            // On release, an offset beyond half a row moves one more item in the
                            // drag direction. With a 70 pixel row, a 36 pixel drag down exceeds 35
                            // and moves from index 2 to 1.
                            if (m_fMoveY * Math.Sign(m_fMoveY) > m_iTextHeight / 2)
                            {
                                m_iIndexSelected -= Math.Sign(m_fMoveY);
                                // In C#, % keeps the sign of the left operand, so -1 stays -1; the
                                // check below then maps it to the last index.
                                m_iIndexSelected %= m_listTags.Count;
                                if (m_iIndexSelected < 0)
                                {
                                    m_iIndexSelected = m_listTags.Count - 1;
                                }
                                
                                if (OnItemChanged != null)
                                {
                                    OnItemChanged(m_listTags[iLastSelected], m_listTags[m_iIndexSelected]);
                                }
                            }
                            // Resetting the offset makes the redraw show the wheel at rest on the
                            // selected item.
                            m_fMoveY = 0;
                            Invalidate();
                            break;
                        }
                    case MotionEventActions.Cancel:
                        break;
                    default:
                        // Other actions, such as a second pointer, go to the base view and are not
                        // passed to the gesture detector.
                        return base.OnTouchEvent(e);
                }

                if (m_GestureDetector != null)
                {
                    m_GestureDetector.OnTouchEvent(e);
                }
            }
            catch(Exception exc)
            {
                log.Error(exc);
            }
            return true;
        }

        /// <summary>
        /// Draws a black rounded rectangle with a white one inset by the frame width. It then draws
        /// up to three item bitmaps for the selected index and its neighbours, and finally a
        /// vertical gradient that darkens the top and bottom edges.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                base.OnDraw(canvas);

                Rect rectDimension = GetDimension();
                m_iWidth = rectDimension.Width();
                m_iHeight = rectDimension.Height();

                // Draw background.
                RectF rectBorder = new RectF(rectDimension);
                canvas.DrawRoundRect(rectBorder, m_iRectRadius, m_iRectRadius, m_paintRect);

                // Offset left, right, top and bottom.
                rectBorder.Left += m_iFrameWidth;
                rectBorder.Right -= m_iFrameWidth;
                rectBorder.Top += m_iFrameWidth;
                rectBorder.Bottom -= m_iFrameWidth;
                canvas.DrawRoundRect(rectBorder, m_iRectRadius, m_iRectRadius, m_paintRectInternal);

                // Check if scrlled relatively.
                float fRelScrolled = m_fMoveY / m_listBmp[0].Height;

                // Draw items.
                int iPos = 0;

                RectF rect = new RectF();
                RectF rectCurDraw;
                Rect rectScr = new Rect(0, 0, 0, m_listBmp[0].Height);
                int i = 0;

                // i runs -1, 0 and 1 for the items above, at and below the selection. Without
                // endless mode, an index outside the list is not drawn.
                for (i = -1; i <= 1; i++)
                {
                    iPos = m_iIndexSelected + i;
                    if (m_bEndless)
                    {
                        iPos = iPos % m_listTags.Count;
                        if (iPos < 0)
                        {
                            iPos = iPos + m_listTags.Count;
                        }
                    }

                    // Each row sits 60 degrees further round the wheel, shifted by the drag as a
                    // fraction of a row. At rest the rows are at -60, 0 and 60 degrees, and a drag
                    // of half a row adds 30 degrees to each.
                    double dAngle = (i + fRelScrolled) * Math.PI / 3;
                    // Rows turned past 90 degrees either way lie behind the wheel; they get the
                    // empty rect and so draw nothing.
                    if (dAngle * Math.Sign(dAngle) <= Math.PI / 2 && iPos >= 0 && iPos < m_listTags.Count)
                    {
                        // The drawn height is rowHeight*cos(angle), and the row's centre lies
                        // rowHeight*sin(angle) from the wheel centre. For a 70 pixel row at 60
                        // degrees, that is 35 pixels tall, centred about 60.6 pixels below the
                        // centre.
                        double dXp = m_listBmp[0].Height * Math.Cos(dAngle);
                        double dYp = m_listBmp[0].Height * Math.Sin(dAngle) + m_fRollRadius;

                        rectCurDraw = new RectF();
                        rectCurDraw.Left = m_iFrameWidth;
                        rectCurDraw.Right = rectCurDraw.Left + m_listBmp[iPos].Width;
                        rectCurDraw.Top = (float)(dYp - dXp / 2);
                        rectCurDraw.Bottom = rectCurDraw.Top + (float)dXp;
                    }
                    else
                    {
                        rectCurDraw = rect;
                    }

                    if(iPos >= 0 && iPos < m_listTags.Count)
                    {
                        // The source rectangle covers the whole bitmap, so the full item is scaled
                        // into the computed rectangle.
                        rectScr.Right = m_listBmp[iPos % m_listTags.Count].Width;
                        canvas.DrawBitmap(m_listBmp[iPos % m_listTags.Count], rectScr, rectCurDraw, m_paintRect);
                    }
                    
                }

                // Draw Shader
                Rect rectShader = new Rect();
                // The gradient runs from black at alpha 200 at the top to transparent in the two
                // middle stops, and back to black at alpha 200 at the bottom. With null positions,
                // the four colours are spaced evenly.
                rectShader.Top = m_iFrameWidth;
                rectShader.Bottom = rectShader.Top + m_iHeight - 2 * m_iFrameWidth;
                rectShader.Left = rectShader.Top;
                rectShader.Right = rectShader.Left + m_iWidth - 2 * m_iFrameWidth;
                Color clr1 = Color.Argb(200, 0, 0, 0);
                Color clr2 = Color.Argb(0, 0, 0, 0);
                int[] ints = new int[4] { clr1.ToArgb(), clr2.ToArgb(), clr2.ToArgb(), clr1.ToArgb() };
                LinearGradient lg = new LinearGradient(rectShader.Left, rectShader.Top, rectShader.Left, rectShader.Bottom, ints, null, Shader.TileMode.Clamp);
                m_paintShader= new Paint(PaintFlags.AntiAlias);
                m_paintShader.SetShader(lg);
                
                canvas.DrawRect(rectShader, m_paintShader);
            }
            catch(Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Raises OnClosed only when this view itself becomes Gone or Invisible, not when an
        /// ancestor changes; Hide therefore triggers it.
        /// </summary>
        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            try
            {
                base.OnVisibilityChanged(changedView, visibility);

                if (OnClosed != null)
                {
                    if ((visibility == ViewStates.Gone || visibility == ViewStates.Invisible)
                        && changedView == this)
                    {
                        OnClosed();
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }        

        /// <summary>
        /// Renders one tag as a bitmap one row tall: the icon squeezed into a row-height square at
        /// the left, then the bold name after a margin. The width is the text width plus half of
        /// it, plus icon and margin, capped at m_iTextMaxWidth. When the cap applies, the name is
        /// cut and ended with an ellipsis.
        /// </summary>
        private Bitmap GenerateTagBmp(IFeatureTagItem tag)
        {
            Rect rectT = new Rect();
            m_paintText.GetTextBounds(tag.Name, 0, tag.Name.Length, rectT);
            // For a 200 pixel name at density 2, the width is 200 + 100 + 70 + 10 = 380 pixels.
            int iExtend = (int)(0.5 * rectT.Width());
            rectT.Left -= m_iTextHeight + m_iMargin;
            rectT.Right += iExtend;

            Bitmap bmp;
            bool bMaxWidth = false;
            if (rectT.Width() > m_iTextMaxWidth)
            {
                // Argb4444 uses two bytes per pixel, half the memory of Argb8888.
                bmp = Bitmap.CreateBitmap(m_iTextMaxWidth, m_iTextHeight, Bitmap.Config.Argb4444);
                bMaxWidth = true;
            }
            else
            {
                bmp = Bitmap.CreateBitmap(rectT.Width(), m_iTextHeight, Bitmap.Config.Argb4444);
            }            
            Canvas canvas = new Canvas(bmp);

            if (tag.Bitmap!=null)
            {
                Rect rectSrc = new Rect();
                rectSrc.Top = rectSrc.Left = 0;
                rectSrc.Bottom = tag.Bitmap.Height;
                rectSrc.Right = tag.Bitmap.Width;
                Rect rectDst = new Rect();
                rectDst.Top = rectDst.Left = 0;
                rectDst.Top = rectDst.Top+3;
                rectDst.Bottom = rectDst.Top + m_iTextHeight;
                rectDst.Right = m_iTextHeight;
                canvas.DrawBitmap(tag.Bitmap, rectSrc, rectDst, m_paintRect);
            }

            string strName = tag.Name;
            float left = m_iTextHeight + m_iMargin;
            // This baseline centres the text vertically: half the spare height above the text plus
            // the text height. A 70 pixel row with 28 pixel text gives 21 + 28 = 49.
            float top = (m_iTextHeight - rectT.Height()) / 2f + rectT.Height();
            if (bMaxWidth)
            {                
                int iMaxWidth = m_iTextMaxWidth - (m_iTextHeight + m_iMargin);
                m_paintText.GetTextBounds(tag.Name, 0, tag.Name.Length, rectT);
                // Estimates how many characters fit by assuming equal character widths, minus two.
                // With 1000 pixels free and a 50 character name measuring 2000 pixels, that is
                // 1000*50/2000-2 = 23.
                int iPreChar = iMaxWidth * tag.Name.Length / rectT.Width()-2;
                // The clamp keeps Substring within the name's length.
                if (iPreChar > tag.Name.Length)
                {
                    iPreChar = tag.Name.Length;
                }
                strName = tag.Name.Substring(0, iPreChar) + "…";
            }
            canvas.DrawText(strName, left, top, m_paintText);

            return bmp;
        }

        /// <summary>
        /// Width is the widest item bitmap plus three frame widths. Height is rowHeight*(2*sin 45°
        /// + 1) plus two frame widths: room for the centre row and the visible parts of its
        /// neighbours. For a 70 pixel row and a 4 pixel frame, that is (int)(168.99 + 8) = 176. It
        /// also sets m_iWidth and m_fRollRadius, which OnDraw relies on, so OnDraw calls it first.
        /// </summary>
        private Rect GetDimension()
        {
            int frameWidth = m_iFrameWidth;
            m_iWidth = 0;

            //获取左侧图片最宽值
            foreach (Bitmap bmp in m_listBmp)
            {
                if (bmp.Width > m_iWidth)
                {
                    m_iWidth = bmp.Width;
                }
            }

            m_iWidth += 3 * frameWidth;


            int height = 0;
            m_fRollRadius = (float)(m_iTextHeight * (Math.Sqrt(2) + 1) / 2);
            height = (int)(m_iTextHeight * (2 * Math.Sin(Math.PI / 4) + 1) + 2 * frameWidth);
            return new Rect() { Left=0, Right=m_iWidth, Top=0, Bottom=height };
        }

        #endregion Methods

        #region IFeatureSelector Members

        /// <summary>
        /// Moves the picker from its previous RelativeLayout to the new one; assigning null throws
        /// at AddView.
        /// </summary>
        public RelativeLayout ParentView
        {
            set
            {
                ViewGroup currentParent = Parent as ViewGroup;
                if (currentParent != null)
                {
                    currentParent.RemoveView(this);
                }

                m_layoutParent = value;
                m_layoutParent.AddView(this);
            }
        }

        /// <summary>
        /// Returns null instead of throwing for an empty list or an out-of-range index.
        /// </summary>
        public IFeatureTagItem this[int index]
        {
            get
            { 
                if (m_listTags == null || m_listTags.Count == 0)
                {
                    return null;
                }

                if (index >= m_listTags.Count || index < 0)
                {
                    return null;
                }

                return m_listTags[index];
            }
        }

        public int Count
        {
            get
            {
                if (m_listTags == null)
                {
                    return 0;
                }
                return m_listTags.Count;
            }
        }

        public bool Endless
        {
            set 
            {
                m_bEndless = value;
            }
            get
            {
                return m_bEndless;
            }
        }

        public bool IsVisible()
        {
            return Visibility == ViewStates.Visible;
        }

        /// <summary>
        /// The bitmap is rendered right away, so the tag's Name must be non-null. Later changes to
        /// the tag show only after it is removed and added again.
        /// </summary>
        public void AddItem(IFeatureTagItem featureTag)
        {
            m_listTags.Add(featureTag);
            m_listBmp.Add(GenerateTagBmp(featureTag));

            Invalidate();
        }

        public void AddItems(List<IFeatureTagItem> featureTags)
        {
            foreach (IFeatureTagItem tag in featureTags)
            {
                m_listTags.Add(tag);
                m_listBmp.Add(GenerateTagBmp(tag));
            }

            Invalidate();
        }

        /// <summary>
        /// Finds the tag's position by reference so the bitmap at that index is removed. A tag not
        /// in the list leaves both lists unchanged and skips the redraw.
        /// </summary>
        public void RemoveItem(IFeatureTagItem featureTag)
        {
            int iIndex = 0;
            foreach (IFeatureTagItem tag in m_listTags)
            {
                if (tag == featureTag)
                {
                    break;
                }
                iIndex++;
            }
            if(iIndex < m_listTags.Count)
            {
                 m_listBmp.RemoveAt(iIndex);
            }

            if (m_listTags.Remove(featureTag))
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored without error.
        /// </summary>
        public void RemoveItem(int index)
        {
            if (index >= 0 && index < m_listTags.Count)
            {
                m_listTags.RemoveAt(index);
                m_listBmp.RemoveAt(index);

                Invalidate();
            }            
        }

        public void Clear()
        {
            m_listTags.Clear();
            m_listBmp.Clear();

            Invalidate();
        }

        /// <summary>
        /// Centres the picker horizontally on pt and places it 60 density units above it, or below
        /// when that would go past the top. At density 2, with pt.Y 100 and height 176, top would
        /// be 100-120-176 &lt; 0, so it becomes 220. Near the left edge it is placed 20 units in,
        /// and near the right edge it ends 20 units short of the parent's right.
        /// </summary>
        public void Show(Point pt, int index)
        {
            try
            {
                // Stored as given, so it must be a valid list position for drawing and touch
                // handling to use it.
                m_iIndexSelected = index;

                DisplayMetrics displaymetrics = Resources.DisplayMetrics;
                Rect rectDimension = GetDimension();

                int left = pt.X - rectDimension.Width() / 2;
                if (left < 0)
                {
                    left = (int)(20 * displaymetrics.Density);
                }
                else if (left + rectDimension.Width() > m_vgParent.Right)
                {
                    left = m_vgParent.Right - (rectDimension.Width() + (int)(20 * displaymetrics.Density));
                }

                int iOffset = (int)(60 * displaymetrics.Density);
                int top = pt.Y - iOffset - rectDimension.Height();
                if (top < 0)
                {
                    top = pt.Y + iOffset;
                }

                // Top and left alignment with these margins places the view at the computed offset
                // inside its RelativeLayout parent.
                RelativeLayout.LayoutParams lp = this.LayoutParameters as RelativeLayout.LayoutParams;
                lp.AddRule(LayoutRules.AlignParentTop);
                lp.AddRule(LayoutRules.AlignParentLeft);
                lp.TopMargin = top;
                lp.LeftMargin = left;

                Visibility = ViewStates.Visible;
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Posts the change to the UI thread, so Hide can be called from any thread; m_context must
        /// be an Activity for the cast to work.
        /// </summary>
        public void Hide()
        {
            try
            {
                if (Visibility == ViewStates.Visible)
                {
                    ((Android.App.Activity)m_context).RunOnUiThread(() =>
                    {
                        Visibility = ViewStates.Gone;
                    });
                }
            }
            catch(Exception e)
            {
                log.Error(e);
            }
        }
        #endregion

        #region IFeatureSelectorEvents Members

        public event FeatureSelectorEvent.OnClosed OnClosed;
        public event FeatureSelectorEvent.OnItemClicked OnItemClicked;
        /// <summary>
        /// Raised with the previous and the new tag each time the selection steps during a drag or
        /// snaps on release.
        /// </summary>
        public event FeatureSelectorEvent.OnItemChanged OnItemChanged;
        #endregion

        /// <summary>
        /// Receives single taps confirmed as not part of a double tap and passes them on to the
        /// picker.
        /// </summary>
        private class GestureListener : GestureDetector.SimpleOnGestureListener
        {
            private FeatureSelector m_ftSelector;
            public GestureListener(FeatureSelector ftSelector)
            {
                m_ftSelector = ftSelector;
            }

            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                try
                {
                    if (m_ftSelector.OnItemClicked != null)
                    {
                        // Reports the tag at the current selection; the picker is hidden only when
                        // a click handler is attached.
                        m_ftSelector.OnItemClicked(m_ftSelector.m_listTags[m_ftSelector.m_iIndexSelected]);
                    m_ftSelector.Hide();
                    }
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                }
                // OnTouchEvent ignores the detector's result, so returning false does not change
                // touch handling.
                return false;
            }
        }
    }
}
