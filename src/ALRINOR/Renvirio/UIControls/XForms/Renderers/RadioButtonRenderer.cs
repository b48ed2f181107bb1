/*
 * Backs a Forms RadioButton with a native Android RadioButton and keeps the two in sync both ways.
 * A native check change is written to the element, and checking one button unchecks its sibling
 * RadioButtons in the same parent layout. Element property changes for Checked and Text are copied
 * back to the native control. Exceptions during syncing are written to Trace instead of being
 * thrown.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidRadioButton = Android.Widget.RadioButton;
using RadioButton = ALRINOR.Renvirio.XForms.RadioButton;
using ALRINOR.Renvirio.XForms;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity")]
    public class RadioButtonRenderer : ViewRenderer<RadioButton, AndroidRadioButton>
    {
        public RadioButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<RadioButton> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Unsubscribes from the old element so it no longer updates a control it does not
                // own.
                e.OldElement.PropertyChanged -= ElementOnPropertyChanged;
            }

            if (e.NewElement == null)
            {
                return;
            }

            // The native button is created once and reused for later elements. Only its text and
            // checked state are refreshed.
            if (Control == null)
            {
                var radButton = new AndroidRadioButton(Context);
                radButton.CheckedChange += radButton_CheckedChange;
                SetNativeControl(radButton);
            }

            Control.Text = e.NewElement.Text;
            Control.Checked = e.NewElement.Checked;

            // Subscribed after the initial copy, so the assignments above do not go through the
            // handler.
            Element.PropertyChanged += ElementOnPropertyChanged;
        }

        private void radButton_CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            // A false state is written too. Unchecking only propagates to the element here, and it
            // never touches siblings.
            Element.Checked = e.IsChecked;

            // the group is the element's layout: checking one button unchecks the others in it
            if (e.IsChecked && Element.Parent is Layout<View> group)
            {
                try
                {
                    // Setting Checked to false on a sibling raises that sibling's property change.
                    // Its renderer then copies the value to its own native button.
                    foreach (var other in group.Children)
                        if (other != Element && other is RadioButton radio)
                            radio.Checked = false;
                }
                catch(Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }

        private void ElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                switch (e.PropertyName)
                {
                    case nameof(Element.Checked):
                        // Copies element state to the native control. Setting Control.Checked can
                        // raise CheckedChange, which writes the value back to the element.
                        Control.Checked = Element.Checked;
                        break;
                    case nameof(Element.Text):
                        Control.Text = Element.Text;
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }
    }
}
