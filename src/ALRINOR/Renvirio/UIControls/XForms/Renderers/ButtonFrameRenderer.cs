/*
 * Renders a ButtonFrame as a rounded, outlined frame that reacts to touch. Touch and generic
 * motion events from the native view go to a GestureDetector. Its listener calls back into the
 * renderer's OnDown, OnUp and OnLongPress. OnDown tints the background with TouchColor when a
 * click command exists. A confirmed single tap or a long press runs the matching command with the
 * element's BindingContext and restores BackgroundColor. Each background change installs a new
 * FrameDrawable, which paints a cached bitmap of the fill and outline.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ALRINOR.Renvirio.XForms;
using Math = System.Math;
using ViewExtensions = Xamarin.Forms.Platform.Android.ViewExtensions;
using ElementEventArgs = Android.Views.View.GenericMotionEventArgs;
using DroidTouchEventArgs = Android.Views.View.TouchEventArgs;
using Color = Xamarin.Forms.Color;
using ColorExtensions = Xamarin.Forms.Platform.Android.ColorExtensions;
using ContextExtensions = Xamarin.Forms.Platform.Android.ContextExtensions;
using Point = Xamarin.Forms.Point;
using ButtonFrame = ALRINOR.Renvirio.XForms.ButtonFrame;
using Paint = Android.Graphics.Paint;
using Path = Android.Graphics.Path;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    public class ButtonFrameRenderer : FrameRenderer
    {
        /// <summary>
        /// Null when the new element is not a ButtonFrame, because it is assigned with an "as"
        /// cast.
        /// </summary>
        private ButtonFrame m_Element;
        readonly MyGestureListener _listener;
        readonly GestureDetector _detector;
        /// <summary>
        /// Keeps the two event lambdas from being added again when the element changes a second
        /// time.
        /// </summary>
        bool _handlersAttached;

        public ButtonFrameRenderer(Context ctx) : base(ctx)
        {
            _listener = new MyGestureListener();
            _detector = new GestureDetector(ctx, _listener);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                m_Element = e.NewElement as ButtonFrame;
                UpdateEventHandlers();
            }
        }

        private void UpdateEventHandlers()
        {
            // Set before the early return so the listener always calls back into this renderer,
            // even on later element changes.
            _listener.MyFrame = this;
            if (_handlersAttached) return;
            _handlersAttached = true;
            // Both generic motion and touch events go to the same detector, which turns them into
            // down, tap and long-press callbacks.
            GenericMotion += (s, a) =>
            {
                _detector.OnTouchEvent(a.Event);
            };
            Touch += (s, a) =>
            {
                _detector.OnTouchEvent(a.Event);
            };
        }
        
        /// <summary>
        /// Replaces the whole background drawable on every call. Exceptions are swallowed, so a
        /// failed redraw keeps the previous background.
        /// </summary>
        private void UpdateBackground(Color background)
        {
            try
            {
                this.SetBackground(new FrameDrawable(background, m_Element.OutlineColor));
            }
            catch (Exception)
            {
            }
        }

        public void OnDown()
        {
            // The touch tint appears only for frames with a click command. A long press still
            // resets the background either way.
            if (m_Element.ClickCommand is null) return;
            
            UpdateBackground(m_Element.TouchColor);
        }

        public void OnLongPress()
        {
            // The command gets the element's BindingContext as its parameter, and runs only when
            // CanExecute allows it.
            if (!(m_Element.LongClickCommand is null) && m_Element.LongClickCommand.CanExecute(m_Element.BindingContext))
            {
                m_Element.LongClickCommand.Execute(m_Element.BindingContext);
            }

            UpdateBackground(m_Element.BackgroundColor);
        }

        public void OnUp()
        {
            // Runs on a confirmed single tap. The detector reports this only once a double tap is
            // ruled out, so the command fires after that delay.
            if (!(m_Element.ClickCommand is null) && m_Element.ClickCommand.CanExecute(m_Element.BindingContext))
            {
                m_Element.ClickCommand.Execute(m_Element.BindingContext);
            }

            UpdateBackground(m_Element.BackgroundColor);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private class FrameDrawable : Drawable
        {
            /// <summary>
            /// Colors are converted to Android colors once, when the drawable is created. Each
            /// color change therefore needs a new FrameDrawable.
            /// </summary>
            readonly Android.Graphics.Color _background;
            bool _isDisposed;
            /// <summary>
            /// Cached rendering at the current bounds size. It is recreated only when the size
            /// changes.
            /// </summary>
            Bitmap _normalBitmap;
            readonly Android.Graphics.Color _outline;

            public FrameDrawable(Color background, Color outline)
            {
                _background = background.ToAndroid();
                _outline = outline.ToAndroid();
            }

            public override bool IsStateful
            {
                get { return false; }
            }

            public override int Opacity
            {
                get { return 0; }
            }

            /// <summary>
            /// With empty bounds, the cached bitmap is released and nothing is drawn. For example,
            /// bounds of 200x80 create the bitmap once. Later draws at 200x80 reuse it. A resize to
            /// 220x80 disposes it and renders a new one.
            /// </summary>
            public override void Draw(Canvas canvas)
            {
                var width = Bounds.Width();
                var height = Bounds.Height();

                if (width <= 0 || height <= 0)
                {
                    if (_normalBitmap != null)
                    {
                        _normalBitmap.Dispose();
                        _normalBitmap = null;
                    }
                    return;
                }

                // Ensure the bitmaps exist and are the correct size
                if (_normalBitmap == null || _normalBitmap.Height != height || _normalBitmap.Width != width)
                {
                    if (_normalBitmap != null)
                    {
                        _normalBitmap.Dispose();
                        _normalBitmap = null;
                    }

                    // Always renders the unpressed look. The pressed look comes from the renderer
                    // installing a drawable with TouchColor.
                    _normalBitmap = CreateBitmap(false, width, height);
                }

                using (var p = new Paint())
                    canvas.DrawBitmap(_normalBitmap, 0, 0, p);
            }

            /// <summary>
            /// Alpha changes and color filters do not affect the drawable. It always paints its
            /// cached bitmap as is.
            /// </summary>
            public override void SetAlpha(int alpha)
            {
            }

            public override void SetColorFilter(ColorFilter cf)
            {
            }

            protected override void Dispose(bool disposing)
            {
                // The flag makes repeated Dispose calls release the bitmap only once.
                if (disposing && !_isDisposed)
                {
                    if (_normalBitmap != null)
                    {
                        _normalBitmap.Dispose();
                        _normalBitmap = null;
                    }

                    _isDisposed = true;
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// Returns false so view state changes never trigger a redraw here.
            /// </summary>
            protected override bool OnStateChange(int[] state)
            {
                return false;
            }

            /// <summary>
            /// Creates an ARGB_8888 bitmap of the full bounds size, then paints the fill and the
            /// outline over it, in that order.
            /// </summary>
            private Bitmap CreateBitmap(bool pressed, int width, int height)
            {
                Bitmap bitmap;
                using (var config = Bitmap.Config.Argb8888)
                {
                    bitmap = Bitmap.CreateBitmap(width, height, config);
                }
                using (var canvas = new Canvas(bitmap))
                {
                    DrawBackground(canvas, width, height, pressed);
                    DrawOutline(canvas, width, height);
                }

                return bitmap;
            }

            private void DrawBackground(Canvas canvas, int width, int height, bool pressed)
            {
                using (var p = new Paint { AntiAlias = true })
                using (var path = new Path())
                using (var direction = Path.Direction.Cw)
                using (var style = Paint.Style.Fill)
                using (var frame = new RectF(0, 0, width, height))
                {
                    // The corner radius is 5 density-independent units converted to pixels, so the
                    // rounding looks the same across screen densities.
                    var radiusX = Forms.Context.ToPixels(5.0);
                    var radiusY = Forms.Context.ToPixels(5.0);
                    
                    path.AddRoundRect(frame, (float)radiusX, (float)radiusY, direction);
                    p.SetStyle(style);
                    p.Color = _background;
                    canvas.DrawPath(path, p);
                }

            }

            private void DrawOutline(Canvas canvas, int width, int height)
            {
                using (var p = new Paint { AntiAlias = true })
                using (var path = new Path())
                using (var direction = Path.Direction.Cw)
                using (var style = Paint.Style.Stroke)
                using (var frame = new RectF(0, 0, width, height))
                {
                    var radiusX = Forms.Context.ToPixels(5.0);
                    var radiusY = Forms.Context.ToPixels(5.0);

                    path.AddRoundRect(frame, (float)radiusX, (float)radiusY, direction);
                    // A 1-pixel stroke on a path that lies on the bitmap edge. The stroke is
                    // centered on the path, so part of it falls outside the bitmap.
                    p.StrokeWidth = 1;
                    p.SetStyle(style);
                    p.Color = _outline;
                    canvas.DrawPath(path, p);
                }

            }
        }
        
        /// <summary>
        /// Bridges GestureDetector callbacks to the renderer. Events arriving before MyFrame is set
        /// are ignored.
        /// </summary>
        internal class MyGestureListener : GestureDetector.SimpleOnGestureListener
        {
            public ButtonFrameRenderer MyFrame { private get; set; }

            public override bool OnDown(MotionEvent e)
            {
                base.OnDown(e);
                if (MyFrame != null)
                {
                    MyFrame.OnDown();
                }
                // Returns true so the detector treats the down event as consumed.
                return true;
            }
            
            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                base.OnSingleTapConfirmed(e);
                if (MyFrame != null)
                {
                    MyFrame.OnUp();
                }
                return true;
            }

            public override void OnLongPress(MotionEvent e)
            {
                base.OnLongPress(e);
                if (MyFrame != null)
                {
                    MyFrame.OnLongPress();
                }
            }
        }
    }
}
