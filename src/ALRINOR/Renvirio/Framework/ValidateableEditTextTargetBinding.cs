/*
 * Two-way MvvmCross target binding for a ValidatableEditText. It listens to the inner edit text's
 * TextChanged event, forwards each new text to the binding as a value change, and removes that
 * handler on disposal.
 */
using Android.OS;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;

using MvvmCross;

using MvvmCross.Core;

using MvvmCross.Binding;

using ALRINOR.Renvirio.DataSources;

namespace ALRINOR.Renvirio.Framework
{
    public class ValidateableEditTextTargetBinding : MvvmCross.Binding.Bindings.Target.MvxPropertyInfoTargetBinding<ValidatableEditText>
    {
        public ValidateableEditTextTargetBinding(object target, System.Reflection.PropertyInfo targetPropertyInfo) : base(target, targetPropertyInfo)
        {
            // The handler is attached once, here; there is no later retry.
            SubscribeToEvents();
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }
        
        public void SubscribeToEvents()
        {
            // With no view at construction, no handler is attached, so edits in the control never
            // reach the source.
            if (View == null)
                return;

            View.m_editText.TextChanged += OnTextChanged;
        }

        void OnTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Pushes the edit text's new text back to the bound source property.
            FireValueChanged(e.Text);       
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            // Detaching only on explicit disposal stops the edit text from keeping this binding
            // alive through the handler.
            if (isDisposing && View != null)
            {
                View.m_editText.TextChanged -= OnTextChanged;
            }
        }
    }
}
