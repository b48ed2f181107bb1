/*
 * Wraps a single text field in a vertical layout that also holds a validation message and an error
 * icon, all inflated from one layout resource by every public constructor. Most properties pass
 * straight through to the inner EditText. IsValid is the exception: it shows or hides the message
 * and the icon together. Marking the field valid also wipes the message text, so a caller must set
 * ValidationMessage again each time it marks the field invalid. If initialization throws, the
 * error is logged and the inner view fields stay null.
 */
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.Framework
{
    using System;
    using System.Reflection;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Java.Lang;
    
    using log4net;

    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using MvvmCross.Platform.Platform;

    using AlertDialog = Android.App.AlertDialog;
    using View = Android.Views.View;

    public class ValidatableEditText : LinearLayout
    {
        #region member

        private Context m_context;

        public EditText m_editText;

        internal TextView m_validationView;

        private ImageView m_errorMark;

        private bool m_isValid;

        #endregion

        #region constructors

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java peer; it does not call
        /// Initialize, so the inner views are not looked up here.
        /// </summary>
        protected ValidatableEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ValidatableEditText(Context context) : base(context)
        {
            Initialize(context);
        }

        public ValidatableEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public ValidatableEditText(Context context, IAttributeSet attrs, int defStyle) : base(
            context,
            attrs,
            defStyle)
        {
            this.Initialize(context);
        }

        #endregion

        #region methods

        /// <summary>
        /// All public constructors share this method. The layout is inflated with this control as
        /// its root, so the three child views are found among this control's own children.
        /// </summary>
        private void Initialize(Context context)
        {
            try
            {
                this.Orientation = Orientation.Vertical;
                this.m_context = context;

                // Inflate layout
                var root = Inflate(context, AppCore.Resource.Layout.validatable_edittext, this);

                this.m_editText = root.FindViewById<EditText>(AppCore.Resource.Id.textToValidate);
                this.m_validationView = root.FindViewById<TextView>(AppCore.Resource.Id.validationMessage);
                this.m_errorMark = root.FindViewById<ImageView>(AppCore.Resource.Id.errorMark);

                // The field starts valid, which keeps the message and error icon hidden until a
                // caller marks it invalid.
                this.IsValid = true;
                // Turns off keyboard suggestions. The setter assigns the whole value and does not
                // combine flags, so any later InputType assignment replaces this one.
                this.InputType = Android.Text.InputTypes.TextFlagNoSuggestions;
            }
            catch (System.Exception ex)
            {
                log.Error(null, ex);
            }
        }

        #endregion

        #region properties

        public Android.Text.InputTypes InputType
        {
            get => this.m_editText.InputType;
            set => this.m_editText.InputType = value;
        }

        public string ValidationMessage
        {
            get => this.m_validationView.Text;

            set
            {
                this.m_validationView.Text = value;
            }
        }

        public bool Enabled
        {
            get => this.m_editText.Enabled;
            set => this.m_editText.Enabled = value;
        }

        /// <summary>
        /// Setting false shows the message and icon but leaves the message text untouched. Setting
        /// true empties the text and uses Gone, so the hidden views take no layout space.
        /// </summary>
        public bool IsValid
        {
            get => this.m_isValid;

            set
            {
                this.m_isValid = value;

                if (!this.m_isValid)
                {
                    this.m_validationView.Visibility = ViewStates.Visible;
                    this.m_errorMark.Visibility = ViewStates.Visible;

                    return;
                }

                this.m_validationView.Text = "";
                this.m_validationView.Visibility = ViewStates.Gone;
                this.m_errorMark.Visibility = ViewStates.Gone;
            }
        }

        public string Text
        {
            get => this.m_editText.Text;

            set
            {
                // The field is written only when the value differs, so a binding that writes back
                // the same text raises no further text-change notifications.
                if (this.m_editText.Text != value)
                {
                    this.m_editText.Text = value;
                }
            }
        }


        public string Hint
        {
            get => this.m_editText.Hint;

            set
            {
                if (this.m_editText.Hint != value)
                {
                    this.m_editText.Hint = value;
                }
            }
        }

        #endregion

        #region logger

        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
