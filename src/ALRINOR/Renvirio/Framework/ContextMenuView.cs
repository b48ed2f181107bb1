/*
 * Draws a ring of round buttons centred on the screen and turns short taps on them into item
 * clicks, sub-menu changes or closing the menu. Show attaches the view full-size to a
 * RelativeLayout parent and scales it in. OnDraw then lays the items clockwise round the ring,
 * starting at the left, and DrawBubble paints each one and records a circular hit area in a list
 * kept in the same order as the items. OnTouchEvent matches a tap against those hit areas by
 * index, so a draw must follow any change to the items before taps map correctly. Index 0 starts
 * as the private back item, which also lends its colours to items that have none, and opening a
 * sub-menu hides this view and listens to the child's OnMenuExecuted.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ALRINOR.SystemUtilities;
using RectF = Android.Graphics.RectF;

namespace ALRINOR.Renvirio.Framework
{

    /// <summary>
    /// implements a circular context menu for renvirio
    /// maximum 5-6 circular menu items 
    /// any item can have a submenu
    /// </summary>
    public class ContextMenuView : Android.Views.View, IContextMenu, IContextMenuEvents
    {
        #region Constructors

        /// <summary>
        /// Every constructor ends in Initialize, so the paints, sizes and back item exist however
        /// the view is created or inflated.
        /// </summary>
        public ContextMenuView(Context context) : base(context)
        {
            Initialize();
        }

        public ContextMenuView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ContextMenuView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Overrides the onDraw method to
        /// draw the menu
        /// </summary>
        /// <param name="canvas"></param>
        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                base.OnDraw(canvas);

                // Geometry comes from the display size, not the view's own size, and is moved up
                // by the status bar height; with a 1080 by 1920 screen, a 400 px circle and a 60
                // px status bar, the ring spans x 340–740 and y 700–1100.
                DisplayMetrics displaymetrics = Resources.DisplayMetrics;
                int left = (displaymetrics.WidthPixels - m_iCircleDiameter) / 2;
                int right = (displaymetrics.WidthPixels + m_iCircleDiameter) / 2;
                int top = (displaymetrics.HeightPixels - m_iCircleDiameter) / 2 - m_nStatusbarHeight;
                int bottom = (displaymetrics.HeightPixels + m_iCircleDiameter) / 2 - m_nStatusbarHeight;
                // The bounding box is kept because OnTouchEvent uses it to decide whether a tap
                // missed the menu.
                m_rectCircle = new RectF(left, top, right, bottom);
                canvas.DrawOval(m_rectCircle, m_paintCircle);

                double angle = 0;
                // Hit areas are rebuilt on every draw; DrawBubble appends one per item, so index i
                // here matches index i in m_listMenuItems.
                m_listTouchSurfaces = new List<TouchSurface>();
                PointF center = new PointF(displaymetrics.WidthPixels / 2, displaymetrics.HeightPixels / 2 - m_nStatusbarHeight);
                for (int i = 0; i < m_listMenuItems.Count; i++)
                {
                    // Angles step by 2π/n and are negated; with DrawBubble's cos/sin signs, item 0
                    // lands at the left, and for four items the order is left, top, right, bottom,
                    // which is clockwise on screen.
                    angle = -i * 2 * Math.PI / m_listMenuItems.Count;
                    DrawBubble(canvas, center, angle, i);
                }
            }
            catch (Exception e)
            {
                // Drawing errors are logged and swallowed, leaving the frame partly drawn.
                log.Error(e);
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            try
            {
                // Claiming the Down event is what makes Android deliver the matching Up to this
                // view.
                if (e.ActionMasked == MotionEventActions.Down)
                {
                    return true;
                }

                // Only an Up within c_iTimeThreshold ms of its Down counts as a tap; slower
                // presses and all other actions fall through to base.OnTouchEvent.
                if (e.ActionMasked == MotionEventActions.Up && e.EventTime - e.DownTime < c_iTimeThreshold)
                {
                    float x = e.GetX();
                    float y = e.GetY();
                    // Hit areas are checked before the outer box because bubbles are centred on
                    // the ring and stick out past its bounding box; a tap on that outer half must
                    // still hit the bubble.
                    for (int i = 0; i < m_listTouchSurfaces.Count; i++)
                    {
                        IContextMenuItem item = m_listMenuItems[i];
                        if (m_listTouchSurfaces[i].IsInside(new Point((int)x, (int)y)))
                        {
                            // An item with a sub-menu hides this menu, which stays attached to its
                            // parent, and shows the child in the same parent; the subscription
                            // lets ContextMenuView_OnMenuItemExecuted either re-show this menu or
                            // pass the result on.
                            if (item.SubMenu != null)
                            {
                                HideMenu();
                                m_ChildContextMenu = item.SubMenu;
                                ((IContextMenuEvents)m_ChildContextMenu).OnMenuExecuted += ContextMenuView_OnMenuItemExecuted;
                                m_ChildContextMenu.Show(m_viewParent, m_nAnimationDuration);
                            }
                            else if (item is ReturnContextMenuItem)
                            {
                                // The back item closes its own menu and raises OnMenuExecuted
                                // itself, so nothing more is done here.
                                item.OnClick();
                            }
                            else if (item.IsClickable())
                            {
                                // A normal item closes the menu at once, without animation, before
                                // its action runs, and listeners are told afterwards; a throwing
                                // listener is logged and the tap is still consumed.
                                CloseMenu(false);
                                item.OnClick();
                                if (OnMenuExecuted != null)
                                {
                                    try
                                    {
                                        OnMenuExecuted(item);
                                    }
                                    catch (Exception exHandler)
                                    {
                                        log.Error(exHandler);
                                    }
                                }
                            }
                            // Any tap on a bubble is consumed, including a tap on a disabled item,
                            // which does nothing.
                            return true;
                        }
                    }

                    // The miss test uses the ring's square bounding box, not the circle: a tap
                    // outside the box closes the menu, while a tap inside it but between bubbles
                    // is not handled and returns false.
                    if (x < m_rectCircle.Left || x > m_rectCircle.Right || y < m_rectCircle.Top || y > m_rectCircle.Bottom)
                    {
                        CloseMenu(false);
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // After a logged exception the event goes to the base handler.
                log.Error(ex);
            }

            return base.OnTouchEvent(e);
        }

        private void Initialize()
        {
            DisplayMetrics displayMetrics = Resources.DisplayMetrics;

            // The c_ sizes are in dp and are multiplied by the screen density to get pixels; at
            // density 2 the ring is 400 px across, bubbles are 180 px, text ranges from 26 to 32
            // px, and the text area inside a bubble is 140 px.
            m_iCircleDiameter = (int)(displayMetrics.Density * c_iCircleDiameter);
            m_iCircleWidth = (int)(displayMetrics.Density * c_iCircleWidth);
            m_paintCircle = new Paint(PaintFlags.AntiAlias);
            m_paintCircle.SetStyle(Paint.Style.Stroke);
            m_paintCircle.Color = Color.Black;
            m_paintCircle.StrokeWidth = m_iCircleWidth;

            m_iBubbleDiameter = (int)(displayMetrics.Density * c_iBubbleDiameter);
            m_paintBubble = new Paint(PaintFlags.AntiAlias);
            m_paintBubble.SetStyle(Paint.Style.FillAndStroke);
            m_paintBubble.StrokeWidth = m_iCircleWidth;
            m_paintBubble.Color = Color.Black;

            m_fTextBaseSize = displayMetrics.Density * c_iTextBaseSize;
            m_fTextBaseSizeMin = displayMetrics.Density * c_iTextBaseSizeMin;
            m_paintText = new Paint(PaintFlags.AntiAlias);
            m_paintText.Color = Color.White;
            m_paintText.TextSize = m_fTextBaseSize;
            m_paintText.SetTypeface(Typeface.DefaultBold);
            // Text is fitted into this smaller inner diameter, which is the bubble diameter minus
            // c_iBubbleMargin, so letters keep clear of the bubble edge.
            m_fBubbleTextDiameter = displayMetrics.Density * (c_iBubbleDiameter - c_iBubbleMargin);

            if (m_listMenuItems == null)
            {
                m_listMenuItems = new List<IContextMenuItem>();
            }
            // The list is emptied and the back item is put at index 0; Clear and
            // RemoveItem(IContextMenuItem) leave it there, and DrawBubble borrows its black
            // colours for items without their own.
            m_listMenuItems.Clear();

            ReturnContextMenuItem item = new ReturnContextMenuItem(this);
            item.BackgroundColors = new[] { Color.Black, Color.Black };
            m_listMenuItems.Add(item);

            // The status bar height is needed because drawing and hit testing work in screen-size
            // coordinates.
            m_nStatusbarHeight = SysUtil.GetStatusBarHeight(Resources);
        }

        private void HideMenu()
        {
            // Scales the whole view down to nothing about the parent's centre and then makes it
            // invisible; unlike CloseMenu it keeps m_viewParent, so a later Show reuses the
            // existing attachment.
            m_ContextMenuAnimation = new ScaleAnimation(1.0f, 0.0f, 1.0f, 0.0f, 
                                                        m_viewParent.MeasuredWidth / 2,
                                                        m_viewParent.MeasuredHeight / 2);
            m_ContextMenuAnimation.Duration = m_nAnimationDuration;
            StartAnimation(m_ContextMenuAnimation);

            m_ContextMenuAnimation.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) =>
            {
                Visibility = ViewStates.Invisible;
            };
        }

        private void CloseMenu(bool bAnimated)
        {
            // Without animation the view leaves its parent at once; with animation it is removed
            // when the scale-down ends. Either way m_viewParent ends up null, so the next Show
            // adds the view again.
            if (!bAnimated)
            {
                if (m_viewParent != null)
                {
                    m_viewParent.RemoveView(this);
                    m_viewParent = null;
                }
            }
            else
            {
                m_ContextMenuAnimation = new ScaleAnimation(1.0f, 0.0f, 1.0f, 0.0f,
                                                            m_viewParent.MeasuredWidth / 2,
                                                            m_viewParent.MeasuredHeight / 2);
                m_ContextMenuAnimation.Duration = m_nAnimationDuration;
                StartAnimation(m_ContextMenuAnimation);

                m_ContextMenuAnimation.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) =>
                {
                    if (m_viewParent != null)
                    {
                        m_viewParent.RemoveView(this);
                        m_viewParent = null;
                    }
                };
            }
            // In both cases visibility is set and OnMenuClosed is raised straight away, before any
            // animation has ended; a throwing listener is only logged.
            Visibility = ViewStates.Invisible;
            if (OnMenuClosed != null)
            {
                try
                {
                    OnMenuClosed(this);
                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
        }

        /// <summary>
        /// Helper method to drow the individual bubbles 
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="center"></param>
        /// <param name="angle"></param>
        /// <param name="index"></param>
        private void DrawBubble(Canvas canvas, PointF center, double angle, int index)
        {
            // The bubble centre lies on the ring at the given angle, at half the ring diameter
            // from the centre; at angle 0 it is center.X minus that radius, which is the ring's
            // leftmost point.
            double x = center.X - m_iCircleDiameter * Math.Cos(angle) / 2;
            double y = center.Y + m_iCircleDiameter * Math.Sin(angle) / 2;

            // The hit area is a circle with the bubble's radius around the same centre, appended
            // in draw order so its index matches the item index.
            m_listTouchSurfaces.Add(new TouchSurface(new Point((int)x, (int)y), m_iBubbleDiameter / 2));

            float left = (float)(x - m_iBubbleDiameter / 2);
            float right = (float)(x + m_iBubbleDiameter / 2);
            float top = (float)(y - m_iBubbleDiameter / 2);
            float bottom = (float)(y + m_iBubbleDiameter / 2);
            RectF rectf = new RectF(left, top, right, bottom);

            IContextMenuItem item = m_listMenuItems[index];

            int[] colors;
            // Disabled items are drawn grey with light grey text whatever their own colours are;
            // enabled items use their own BackgroundColors, or those of item 0 when none are set.
            if (!item.IsClickable())
            {
                m_paintText.Color = Color.LightGray;
                colors = new[] {(int)Color.DarkGray, (int)Color.DarkGray};
            }
            else
            {
                m_paintText.Color = Color.White;
                if (item.BackgroundColors == null)
                {
                    colors = ColorsToInt(m_listMenuItems[0].BackgroundColors);
                }
                else
                {
                    colors = ColorsToInt(item.BackgroundColors);
                }
            }

            // The colours form a vertical gradient from the bubble's top to its bottom, evenly
            // spaced because the positions are null; the shared bubble paint gets a new shader for
            // each bubble.
            Shader shader = new LinearGradient(left, top, left, bottom, colors, null, Shader.TileMode.Clamp);
            m_paintBubble.SetShader(shader);

            canvas.DrawOval(rectf, m_paintBubble);

            // An image takes precedence over text and is centred on the bubble at its own pixel
            // size, without scaling.
            if (item.Image != null)
            {
                Bitmap bmp = item.Image;
                float ix = (float)(x - bmp.Width / 2);
                float iy = (float)(y - bmp.Height / 2);
                canvas.DrawBitmap(bmp, ix, iy, m_paintBubble);
            }
            else if (item.Text != null)
            {
                // Text with no space is fitted on one line; any space sends it to the two-line
                // layout below.
                String[] sLine = item.Text.Split(' ');
                Rect rectText = new Rect();
                // equal with longest character in English language alphabetly 
                String sEnAlphabet = "abcdefghijklmnopqrstuvwxyz";

                // Text is first measured at the minimum size, and the diagonal of its bounds is
                // used as its diameter so the whole box fits inside the round text area.
                m_paintText.TextSize = m_fTextBaseSizeMin;
                m_paintText.GetTextBounds(item.Text, 0, item.Text.Length, rectText);
                double dTextDiameter = Math.Sqrt(Math.Pow(rectText.Width(), 2) + Math.Pow(rectText.Height(), 2));

                // handle 1 word element
                if (sLine.Length == 1)
                {
                    if (dTextDiameter < m_fBubbleTextDiameter)
                    {
                        // The text grows by the ratio of available to used diameter, capped at the
                        // base size: with a 70 px diagonal at 26 px and a 140 px area the factor
                        // is 2, giving 52 px, which is capped to 32 px.
                        double dZoomFactor = m_fBubbleTextDiameter / dTextDiameter;
                        m_paintText.TextSize = (float)(m_fTextBaseSizeMin * dZoomFactor);
                        if (m_paintText.TextSize > m_fTextBaseSize)
                        {
                            m_paintText.TextSize = m_fTextBaseSize;
                        }

                        m_paintText.GetTextBounds(item.Text, 0, item.Text.Length, rectText);
                        // The text is centred horizontally, and the baseline is put half the text
                        // height below the centre so the glyphs sit roughly centred vertically.
                        float textx = (float)(x - rectText.Width() / 2);
                        float texty = (float)(y + rectText.Height() / 2);
                        canvas.DrawText(item.Text, textx, texty, m_paintText);

                        log.Debug("Text: " + item.Text +" | size: " + m_paintText.TextSize);
                    }
                    else
                    {
                        // text is too long, needs to shorten it with "..."
                        int nTextLength = (int)(Math.Sqrt(Math.Pow(m_fBubbleTextDiameter, 2) - Math.Pow(rectText.Height(), 2)) * item.Text.Length / rectText.Width()) - 1;
                        // The kept length is the chord width at the text's height divided by the
                        // width per character, less one for the ellipsis: with a 140 px area and
                        // text 20 px high and 200 px wide for 10 characters, sqrt(140² − 20²) ≈
                        // 138.6, times 10/200 gives 6, so 5 characters plus … are drawn at the
                        // minimum size.
                        StringBuilder text = new StringBuilder();
                        text.Append(item.Text.Substring(0, nTextLength));
                        text.Append('…');

                        m_paintText.GetTextBounds(text.ToString(), 0, text.Length, rectText);
                        float textx = (float)(x - rectText.Width() / 2);
                        float texty = (float)(y + rectText.Height() / 2);
                        canvas.DrawText(text.ToString(), textx, texty, m_paintText);

                        log.Debug("Text: " + item.Text + " | size: " + m_paintText.TextSize);
                    }
                }
                else
                {
                    // handle 2 words elements
                    m_paintText.GetTextBounds(sEnAlphabet, 0, sEnAlphabet.Length, rectText);
                    // For two lines, the character budget per line comes from the alphabet
                    // measured at the minimum size, allowing 2.2 line heights for the block; the
                    // square root of the squared ratio is just the ratio. With the alphabet 260 px
                    // wide and 20 px high the diagonal is about 263.7 and the factor is 140/263.7
                    // ≈ 0.53, so each line gets 13 characters.
                    dTextDiameter = Math.Sqrt(Math.Pow(rectText.Width(), 2) + Math.Pow(rectText.Height() * 2.2, 2));
                    double dZoomFactor = Math.Sqrt(Math.Pow(m_fBubbleTextDiameter, 2) / Math.Pow(dTextDiameter, 2));
                    int nTextLength = (int)(dZoomFactor * sEnAlphabet.Length);

                    int nIndex1 = 0; // first line
                    StringBuilder sBuilder1 = new StringBuilder(); // first line
                    int nSplitIndex = 0; // split position
                    StringBuilder sBuilder2 = new StringBuilder(); // second line
                    int nSplitIndex2 = 0; // split position
                    while (nIndex1 < sLine.Length && nSplitIndex + nSplitIndex2 < sLine.Length)
                    {
                        // The length is checked before a word is added, so a line can end up
                        // longer than the budget; when both lines are full, the remaining middle
                        // words are skipped.
                        if (sBuilder1.Length < nTextLength)
                        {
                            if (sBuilder1.Length > 0)
                            {
                                sBuilder1.Append(" ");
                            }
                            sBuilder1.Append(sLine[nIndex1]);
                            nSplitIndex++;
                        }

                        if (sBuilder2.Length < nTextLength && nSplitIndex + nSplitIndex2 < sLine.Length)
                        {
                            if (sBuilder2.Length > 0)
                            {
                                sBuilder2.Insert(0, " ");
                            }
                            sBuilder2.Insert(0, sLine[sLine.Length - nIndex1 - 1]);
                            nSplitIndex2++;
                        }
                        nIndex1++;
                    }
                    log.Debug("Line1: " + sBuilder1 + " | Line2: " + sBuilder2);

                    Rect rect1 = new Rect();
                    m_paintText.GetTextBounds(sBuilder1.ToString(), 0, sBuilder1.Length, rect1);
                    Rect rect2 = new Rect();
                    m_paintText.GetTextBounds(sBuilder2.ToString(), 0, sBuilder2.Length, rect2);

                    dTextDiameter = Math.Sqrt(Math.Pow(Math.Max(rect1.Width(), rect2.Width()), 2) + Math.Pow(rect1.Height() * 2.2, 2));
                    if (dTextDiameter <= m_fBubbleTextDiameter)
                    {
                        dZoomFactor = m_fBubbleTextDiameter / dTextDiameter;
                        m_paintText.TextSize = (float)(m_fTextBaseSizeMin * dZoomFactor);
                        if (m_paintText.TextSize > m_fTextBaseSize)
                        {
                            m_paintText.TextSize = m_fTextBaseSize;
                        }

                        m_paintText.GetTextBounds(sBuilder1.ToString(), 0, sBuilder1.Length, rect1);
                        m_paintText.GetTextBounds(sBuilder2.ToString(), 0, sBuilder2.Length, rect2);

                        canvas.DrawText(sBuilder1.ToString(), (float)(x - rect1.Width() / 2), (float)(y - 0.2 * rect1.Height()), m_paintText);
                        canvas.DrawText(sBuilder2.ToString(), (float)(x - rect2.Width() / 2), (float)(y + 1.1 * rect2.Height()), m_paintText);
                        log.Debug("2 lines shrink, text size: " + m_paintText.TextSize);
                    }
                    else
                    {
                        nTextLength--; // ellipsize
                        if (sBuilder1.Length > nTextLength)
                        {
                            sBuilder1.Remove(nTextLength, sBuilder1.Length - nTextLength);
                            sBuilder1.Append('…');
                        }
                        
                        m_paintText.GetTextBounds(sBuilder1.ToString(), 0, sBuilder1.Length, rect1);
                        float textx = (float)(x - rect1.Width() / 2);
                        float texty = (float)(y - 0.2 * rect1.Height());
                        canvas.DrawText(sBuilder1.ToString(), textx, texty, m_paintText);

                        if (sBuilder2.Length > nTextLength)
                        {
                            sBuilder2.Remove(0, sBuilder2.Length - nTextLength);
                            sBuilder2.Insert(0, '…');
                        }
                        m_paintText.GetTextBounds(sBuilder2.ToString(), 0, sBuilder2.Length, rect2);
                        textx = (float)(x - rect2.Width() / 2);
                        texty = (float)(y + 1.1 * rect1.Height());
                        canvas.DrawText(sBuilder2.ToString(), textx, texty, m_paintText);
                    }
                }
            }
        }

        private void ContextMenuView_OnMenuItemExecuted(IContextMenuItem menuItem)
        {
            // Raised by the child menu. Its back item means the child has closed, so this menu is
            // shown again in the same parent and stops listening; any other item means an action
            // ran, so this menu is removed and the item is passed on to its own listeners.
            if (menuItem is ReturnContextMenuItem)
            {
                Show(m_viewParent, m_nAnimationDuration);
                ((IContextMenuEvents)m_ChildContextMenu).OnMenuExecuted -= ContextMenuView_OnMenuItemExecuted;
            }
            else
            {
                ((IContextMenuEvents)m_ChildContextMenu).OnMenuExecuted -= ContextMenuView_OnMenuItemExecuted;
                CloseMenu(false);
                if (OnMenuExecuted != null)
                {
                    // Exceptions from listeners are logged here.
                    try
                    {
                        OnMenuExecuted(menuItem);
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                    }
                }
            }
        }

        private int[] ColorsToInt(Color[] colors)
        {
            // Null is passed through unchanged; otherwise each Color becomes its packed ARGB int,
            // the form that LinearGradient takes.
            if (colors == null)
            {
                return null;
            }
            int[] result = new int[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                result[i] = colors[i].ToArgb();
            }
            return result;
        }
        #endregion Methods

        #region Properties
        public string Name 
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// The setter swaps in the given list as it is and redraws; more than five items throws.
        /// Whatever the new list holds at index 0 is then the item Clear keeps and the source of
        /// DrawBubble's fallback colours.
        /// </summary>
        public List<IContextMenuItem> MenuItems {
            get => m_listMenuItems;
            set
            {
                if (value.Count > 5)
                {
                    throw new OverflowException("Menu can't handle more than 5 external items");
                }
                m_listMenuItems = value;
                Invalidate();
            }
        }

        public IContextMenuItem this[int Index]
        {
            get
            {
                // Returns null only when there is no list; an index outside the list throws.
                if (m_listMenuItems == null)
                {
                    return null;
                }
                if (Index < 0 || Index >= m_listMenuItems.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return m_listMenuItems[Index];
            }
        }

        #endregion Properties

        #region IContextMenu interface implementations

        public event ContextMenuEvents.OnMenuClosedEventHandler OnMenuClosed;
        public event ContextMenuEvents.OnMenuExecutedEventHandler OnMenuExecuted;

        public bool IsVisible()
        {
            return (Visibility == ViewStates.Visible);
        }

        /// <summary>
        /// Only a RelativeLayout is accepted. On the first show, or after CloseMenu has cleared the
        /// parent, the view is added and set to fill the parent, centred; after HideMenu it is
        /// already attached and is only made visible. It then scales up from nothing about the
        /// parent's measured centre, and the duration is kept for later hide, close and sub-menu
        /// animations.
        /// </summary>
        public void Show(ViewGroup ParentView, int nAnimationDuration)
        {
            m_nAnimationDuration = nAnimationDuration;
            if (!(ParentView is RelativeLayout))
            {
                throw new Exception("ParentView must be a Relativelayout");
            }

            if (m_viewParent == null)
            {
                m_viewParent = ParentView;
                m_viewParent.AddView(this);
                // AddView gives the view default layout parameters of the parent's type, and these
                // are then changed in place.
                RelativeLayout.LayoutParams layoutParam = LayoutParameters as RelativeLayout.LayoutParams;
                layoutParam.AddRule(LayoutRules.CenterInParent);
                layoutParam.Width = ViewGroup.LayoutParams.MatchParent;
                layoutParam.Height = ViewGroup.LayoutParams.MatchParent;
            }

            Visibility = ViewStates.Visible;


            m_ContextMenuAnimation = new ScaleAnimation(0.0f, 1.0f, 0.0f, 1.0f,
                                                        m_viewParent.MeasuredWidth / 2,
                                                        m_viewParent.MeasuredHeight / 2);
            m_ContextMenuAnimation.Duration = m_nAnimationDuration;
            StartAnimation(m_ContextMenuAnimation);
        }

        /// <summary>
        /// The limit of six counts the back item, so five other items fit.
        /// </summary>
        public void AddItem(IContextMenuItem Item)
        {
            // max 6 items only because of android ui design
            if (m_listMenuItems.Count == 6)
            {
                throw new OverflowException("Menu can't support more than 6 items");
            }

            m_listMenuItems.Add(Item);
            Invalidate();
        }

        public void RemoveItem(IContextMenuItem Item)
        {
            // The back item is ignored here, so it cannot be removed by reference.
            if (!(Item is ReturnContextMenuItem))
            {
                m_listMenuItems.Remove(Item);
                Invalidate();
            }
        }

        public void RemoveItem(int Index)
        {
            // Removal by index checks the range first, then removes the item found there and
            // redraws.
            if (Index < 0 || Index >= m_listMenuItems.Count)
            {
                throw new IndexOutOfRangeException();
            }
            IContextMenuItem Item = m_listMenuItems[Index];
            if (Item != null)
            {
                m_listMenuItems.Remove(Item);
            }
            Invalidate(); 
        }

        /// <summary>
        /// Walks down to index 1 and stops there, so index 0 is kept; a redraw is then requested.
        /// </summary>
        public void Clear()
        {
            // the first item is the back, it cant be removed
            for (int i = m_listMenuItems.Count - 1; i > 0; i--)
            {
                m_listMenuItems.RemoveAt(i);
            }
            Invalidate();
        }

        #endregion IContextMenu interface implementations

        #region class TouchSurface
        /// <summary>
        /// A circular hit area made of a bubble's centre and radius in view pixels.
        /// </summary>
        private class TouchSurface
        {
            #region Constructors
            public TouchSurface(Point Center, int Radius)
            {
                m_pointCenter = Center;
                m_radius = Radius;
            }
            #endregion Constructors

            #region Properties
            public Point Center
            {
                get { return m_pointCenter; }
                set { m_pointCenter = value; }
            }

            public int Radius
            {
                get { return m_radius; }
                set { m_radius = value; }
            }
            #endregion Properties

            #region Methods
            public bool IsInside(Point TouchPoint)
            {
                // The distance is truncated to an int and must be strictly less than the radius,
                // so with centre (100,100) and radius 90 a touch at (189,100) is inside and one at
                // (190,100) is not.
                int x = m_pointCenter.X - TouchPoint.X;
                int y = m_pointCenter.Y - TouchPoint.Y;
                return ((int)Math.Sqrt(x*x + y*y) < m_radius);
            }
            #endregion Methods

            #region Member variables
            private Point m_pointCenter;
            private int m_radius;
            #endregion Member variables
        }
        #endregion class TouchSurface

        #region class ReturnContextMenuItem
        /// <summary>
        /// The back button kept at index 0: it shows the back icon, has empty text and no sub-menu,
        /// and is always clickable.
        /// </summary>
        private class ReturnContextMenuItem : IContextMenuItem, IReturnContextMenuItem
        {
            #region Constructors
            public ReturnContextMenuItem(ContextMenuView menu)
            {
                Initialize();
                m_menu = menu;
            }
            #endregion Constructors

            #region Methods
            private void Initialize()
            {
                // The icon is loaded from the application's resources, not from the menu's
                // context.
                m_bitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, ALRINOR.Renvirio.AppCore.Resource.Drawable.ic_menu_back);
            }
            #endregion Methods

            #region Properties
            public string Text
            {
                get
                {
                    return "";
                }
                set
                {
                    // NOP
                }
            }

            public Bitmap Image
            {
                get
                {
                    return m_bitmap;
                }
                set
                {
                    m_bitmap = value;
                }
            }

            public Color TextColor
            {
                get;
                set;
            }

            public Color[] BackgroundColors
            {
                get
                {
                    return m_colorsBackground;
                }
                set
                {
                    m_colorsBackground = value;
                }
            }
            public IContextMenu SubMenu
            {
                get
                {
                    return null;
                }
            }
            #endregion Properties

            #region Methods
            
            /// <summary>
            /// Closes the owning menu with animation and raises that menu's OnMenuExecuted with
            /// itself; a parent menu listening through ContextMenuView_OnMenuItemExecuted then
            /// shows itself again.
            /// </summary>
            public void OnClick()
            {
                try
                {
                    m_menu.CloseMenu(true);
                    if (m_menu.OnMenuExecuted != null)
                    {
                        m_menu.OnMenuExecuted(this);
                    }
                }
                catch(Exception e)
                {
                    log.Error(e);
                }
            }

            public bool IsClickable()
            {
                return true;
            }
            #endregion Methods

            #region Member variables
            private Bitmap m_bitmap;
            private ContextMenuView m_menu;
            private Color[] m_colorsBackground;
            #endregion Member variables
        }
        #endregion class ReturnContextMenuItem

        #region Member variables
        /// <summary>
        /// One logger for the class, shared by the nested types.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ViewGroup m_viewParent;
        private List<IContextMenuItem> m_listMenuItems;
        private IContextMenu m_ChildContextMenu;

        private ScaleAnimation m_ContextMenuAnimation;
        /// <summary>
        /// The sizes below are in dp and are turned into pixels in Initialize; c_iTimeThreshold is
        /// in milliseconds and is compared with the event's down-to-up time.
        /// </summary>
        private int c_iCircleWidth = 2;
        private int c_iCircleDiameter = 200;
        private int c_iBubbleDiameter = 90;
        private int c_iTextBaseSize = 16;
        private int c_iTextBaseSizeMin = 13;
        private int c_iBubbleMargin = 20;  // draw the text inside bubble by small a margin to bubble border
        private int c_iTimeThreshold = 300; // millisecond to tell the got down and up event is due to a click event


        private int m_iCircleDiameter;
        private int m_iCircleWidth;
        /// <summary>
        /// Set by Show and reused for hiding, closing and the child menu's Show.
        /// </summary>
        private int m_nAnimationDuration;
        private Paint m_paintCircle;
        private Paint m_paintText;
        private float m_fTextBaseSize;
        private float m_fTextBaseSizeMin;  // minimum text size
        private float m_fBubbleTextDiameter;  // max length of text allowed, if exceeds then fake the size
        private int m_iBubbleDiameter;
        private int m_nStatusbarHeight;
        private Paint m_paintBubble;
        /// <summary>
        /// Set in OnDraw and read by OnTouchEvent for the outside-tap test.
        /// </summary>
        private RectF m_rectCircle;
        /// <summary>
        /// Null until the first draw; afterwards it holds one entry per item, in item order.
        /// </summary>
        private List<TouchSurface> m_listTouchSurfaces;
        private string m_name;
        #endregion Member variables
    }


}
