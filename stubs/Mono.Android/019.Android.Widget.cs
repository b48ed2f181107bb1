// Stands in for Android widgets this stand-in lacked (added for part 019's renderers): ImageView.ImageAlpha
// (the opacity, 0 to 255, the image is drawn with), TextView (text and its gravity), Button, and the
// two-state buttons CompoundButton, RadioButton and Switch, which tell CheckedChange when Checked changes.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class ImageView
    {
        public int ImageAlpha { get; set; } = 255;
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public abstract class CompoundButton : Button
    {
        bool m_checked;

        protected CompoundButton(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => m_checked;
            set
            {
                if (m_checked == value)
                    return;
                m_checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        /// <summary>A checked radio button stays checked when touched again.</summary>
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
    }
}
