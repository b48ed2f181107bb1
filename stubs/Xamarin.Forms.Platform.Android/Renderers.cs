// Stands in for the renderer bases of Xamarin.Forms.Platform.Android (VisualElementRenderer,
// ViewRenderer<TView, TNativeView>, ImageRenderer, ElementChangedEventArgs): a renderer is an Android
// view that follows one Xamarin.Forms element; SetElement tells OnElementChanged, and the element's
// property changes reach OnElementPropertyChanged.
using System;
using System.ComponentModel;
using Android.Content;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public abstract class VisualElementRenderer<TElement> : AView where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }

        public TElement Element { get; private set; }

        public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            Element = (TElement)element;
            if (Element != null)
                Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) => ElementChanged?.Invoke(this, e);

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
                SetElement(null);
            base.Dispose(disposing);
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context) { }

        /// <summary>The native view that shows the element.</summary>
        public TNativeView Control { get; private set; }

        /// <summary>
        /// The control is only stored here, not added to the renderer as a child view. The
        /// library's renderer also adds it to the Android view hierarchy.
        /// </summary>
        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    public class ImageRenderer : ViewRenderer<Image, global::Android.Widget.ImageView>
    {
        public ImageRenderer(Context context) : base(context) { }

        /// <summary>
        /// Only an empty ImageView is created; the element's Source is never loaded into it. The
        /// library's renderer loads and shows the image and follows later changes to Source.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            if (e.NewElement != null && Control == null)
                SetNativeControl(new global::Android.Widget.ImageView(Context));
            base.OnElementChanged(e);
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using AButton = global::Android.Widget.Button;
    using ASwitch = global::Android.Widget.Switch;

    public class ButtonRenderer : ViewRenderer<Button, AButton>
    {
        public ButtonRenderer(Context context) : base(context) { }

        /// <summary>
        /// Only Text is copied to the native button, and native clicks are not wired to the
        /// Button's Clicked event. The library's renderer does both and copies many more
        /// properties.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            if (e.NewElement != null)
            {
                if (Control == null)
                    SetNativeControl(new AButton(Context));
                Control.Text = e.NewElement.Text;
            }
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Button.TextProperty.PropertyName && Control != null)
                Control.Text = Element.Text;
        }
    }

    /// <summary>The native switch and the element's IsToggled follow each other.</summary>
    public class SwitchRenderer : ViewRenderer<Switch, ASwitch>
    {
        public SwitchRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    SetNativeControl(new ASwitch(Context));
                    Control.CheckedChange += (s, a) => { if (Element != null) Element.IsToggled = a.IsChecked; };
                }
                Control.Checked = e.NewElement.IsToggled;
            }
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Switch.IsToggledProperty.PropertyName && Control != null)
                Control.Checked = Element.IsToggled;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using AEditText = global::Android.Widget.EditText;

    public class EntryRenderer : ViewRenderer<Entry, AEditText>
    {
        public EntryRenderer(Context context) : base(context) { }

        /// <summary>
        /// Text flows only from the element to the EditText. Typing in the native view does not
        /// update Entry.Text here, unlike the library's renderer, which writes edits back.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            if (e.NewElement != null)
            {
                if (Control == null)
                    SetNativeControl(new AEditText(Context));
                Control.Text = e.NewElement.Text;
            }
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Entry.TextProperty.PropertyName && Control != null)
                Control.Text = Element.Text;
        }
    }
}
