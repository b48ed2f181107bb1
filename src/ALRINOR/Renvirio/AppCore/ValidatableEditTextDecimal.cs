/*
 * Wraps a decimal edit field together with a validation message and an error mark, all inflated
 * from one layout into this vertical LinearLayout. Almost every public property, and the
 * ValueChanged event, forwards to the inner EditTextDecimal, so consumers talk to the composite
 * while the inner field holds the state. IsValid is the only state kept here: false shows the
 * message and the mark, true clears the message and hides both. ValidationMessage can be set
 * before or after flagging the value invalid, but a later valid state wipes that text.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Runtime;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// Edit field to enter a double value. Does allow negativ values.
    /// </summary>
    public class ValidatableEditTextDecimal : LinearLayout
    {
        #region Events

        /// <summary>
        /// Occurs when value changed.
        /// </summary>
        public event EventHandler ValueChanged
        {
            // The accessors forward straight to the inner field, so handlers are stored there; if
            // Initialize failed and m_editText is null, subscribing throws.
            add { m_editText.ValueChanged += value; }
            remove { m_editText.ValueChanged -= value; }
        }
        #endregion

        #region Protected Constructors

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java object; it skips Initialize,
        /// so on this path the child views are not looked up.
        /// </summary>
        protected ValidatableEditTextDecimal(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Context.</param>
        public ValidatableEditTextDecimal(Context context) :
            base(context)
        {
            // All three public constructors run the same Initialize, so the layout is inflated
            // whether the widget is created in code or from XML.
            Initialize(context);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="attrs">Attributes.</param>
        public ValidatableEditTextDecimal(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Initialize(context);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="attrs">Attributes.</param>
        /// <param name="defStyle">Def style.</param>
        public ValidatableEditTextDecimal(Context context, IAttributeSet attrs, int defStyle) :
            base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        /// <summary>
        /// Initialize the widget.
        /// </summary>
        /// <param name="context">Context.</param>
        private void Initialize(Context context)
        {
            try
            {
                Orientation = Orientation.Vertical;
                m_context = context;

                // Passing this as the root attaches the inflated children to this layout, so
                // dialogView is the widget itself and the lookups below search its own children.
                var dialogView = View.Inflate(context, Resource.Layout.validatable_edittext_decimal, this);

                m_editText = dialogView.FindViewById<EditTextDecimal>(Resource.Id.textToValidate);
                m_validationView = dialogView.FindViewById<TextView>(Resource.Id.validationMessage);
                m_errorMark = dialogView.FindViewById<ImageView>(Resource.Id.errorMark);

                // Going through the property rather than the field also hides the message and the
                // error mark, so a fresh widget shows no error.
                IsValid = true;
            }
            catch (Exception ex)
            {
                // A failure here leaves later child fields null, and property calls that reach
                // them then throw outside this catch.
                log.Error(null, ex);
            }
        }
        #endregion

        /// <summary>
        /// Placeholder.
        /// </summary>
        public string Hint
        {
            get
            {
                return m_editText.Hint;
            }
            set
            {
                // Only a differing hint is passed on; an equal value leaves the inner field
                // untouched.
                if (m_editText.Hint != value)
                {
                    m_editText.Hint = value;
                }
            }
        }

        /// <summary>
        /// Validation state of the data.
        /// </summary>
        public bool IsValid
        {
            get { return m_isValid; }
            set
            {
                m_isValid = value;
                // Hiding uses Gone rather than Invisible, so the message and the mark take no
                // space while the value is valid.
                if (!m_isValid)
                {
                    m_validationView.Visibility = ViewStates.Visible;
                    m_errorMark.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Because the message is cleared here, a later invalid state shows an empty
                    // message unless ValidationMessage is set again.
                    m_validationView.Text = "";
                    m_validationView.Visibility = ViewStates.Gone;
                    m_errorMark.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Indicates if trailing zeros are displayed.
        /// </summary>
        public bool ShowTrailingZeros
        {
            get
            {
                return m_editText.ShowTrailingZeros;
            }
            set
            {
                m_editText.ShowTrailingZeros = value;
            }
        }

        /// <summary>
        /// Number of decimals to display.
        /// </summary>
        public int NumberOfDecimals
        {
            get { return m_editText.NumberOfDecimals; }
            set { m_editText.NumberOfDecimals = value; }
        }
        /// <summary>
        /// Valiadtion message to display next to the edit field.
        /// </summary>
        public string ValidationMessage
        {
            get { return m_validationView.Text; }
            // Setting the text does not make it visible; it only appears while IsValid is false.
            set { m_validationView.Text = value; }
        }
        /// <summary>
        /// The value contained in the edit field.
        /// </summary>
        public double? Value
        {
            get
            {
                return m_editText.Value;
            }
            set
            {
                // Null is passed on as Double.NaN and any other value is unwrapped; example: null
                // stores NaN, 2.5 stores 2.5.
                m_editText.Value = (value != null) ? (double)value : Double.NaN;
            }
        }
        /// <summary>
        /// Sets whether the text box is editable.
        /// </summary>
        public new bool Enabled
        {
            // This property hides the base Enabled with new, so it only reaches the inner field
            // when called through this type; code that holds the widget as a View sets the
            // layout's own flag.
            get
            {
                return m_editText.Enabled;
            }
            set
            {
                m_editText.Enabled = value;
            }
        }
        /// <summary>
        /// Input type of the edit field.
        /// </summary>
        public InputTypes InputType
        {
            get { return m_editText.InputType; }
            set { m_editText.InputType = value; }
        }
        /// <summary>
        /// context of the current activity
        /// </summary>
        private Context m_context;
        /// <summary>
        /// The decimal edit text widget
        /// </summary>
        public EditTextDecimal m_editText;
        /// <summary>
        /// Error image view
        /// </summary>
        private ImageView m_errorMark;
        /// <summary>
        /// Value if the edit text content is valid.
        /// </summary>
        private bool m_isValid;
        /// <summary>
        /// The view to show any validation message next to the edit field.
        /// </summary>
        internal TextView m_validationView;
        #region Logging
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
