/*
 * Binds string values to text properties of Android views: the base binding writes TextView.Text,
 * and three subclasses reuse its stored view to write TextView.Hint, Switch.TextOn or
 * Switch.TextOff instead. Every binding reports string as its target type, turns a null value into
 * an empty string and calls ToString on anything else. A failed cast, such as a Switch property
 * bound to a view that is not a Switch, is caught and logged rather than thrown, so the view stays
 * unchanged.
 */
using System;
using System.Reflection;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Binding of a string resource to the Text property of a view.
	/// </summary>
    public class TextResourceBinding : MvxAndroidTargetBinding
    {   
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">View to bind to.</param>
        public TextResourceBinding(View view) : base(view)
        {
            // The view is stored in a protected field so each subclass can cast it to the widget
            // type whose property it writes.
            m_View = view;
        }

        /// <summary>
        /// Type of value to bind.
        /// </summary>
        public override Type TargetType
        {
            get
            {
                // All four bindings share this target type, since each of them writes a text
                // property.
                return typeof(string);
            }
        }

        /// <summary>
        /// Set the value.
        /// </summary>
        /// <param name="target">Target.</param>
        /// <param name="value">Value to set as text.</param>
        protected override void SetValueImpl(object target, object value)
        {
            try
            {
                // A null view drops the value without error. Example: a value of 42 is written as
                // "42", and null as "".
                if (m_View != null)
                {
                    ((TextView)m_View).Text = value == null ? "" : value.ToString();
                }
            }
            catch (Exception ex)
            {
                // A cast failure, for instance a view that is not a TextView, ends here and leaves
                // the text unchanged.
                log.Error(ex);
            }
        }
        /// <summary>
        /// Bound view.
        /// </summary>
        protected View m_View;
        #region Logging
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }

	/// <summary>
	/// HintResourceBinding is used in the TextViewHintTargetBinding as a child to bind the Text-Property of a TextView.
	/// </summary>
	public class HintResourceBinding : TextResourceBinding
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">The view to bind.</param>
		public HintResourceBinding(View view) : base(view)
		{

		}

		/// <summary>
		/// Is called in the TextViewHintTargetBinding after the value is found.
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="value">Hint value.</param>
		protected override void SetValueImpl(object target, object value)
		{
			// Same null and ToString rule as the base class, but the result goes to the hint that
			// Android shows while the field is empty.
			try
			{
				if (m_View != null)
				{
					((TextView)m_View).Hint = value == null ? "" : value.ToString();
				}
			}
			catch (Exception ex)
			{
				// Each subclass declares its own logger, so errors are logged under the subclass
				// type rather than the base type.
				log.Error(ex); 
			}
		}
		#region Logging
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
	}

	/// <summary>
	/// TextOnResourceBinding is used as a child binding to set the TextOn property of a Switch.
	/// </summary>
	public class TextOnResourceBinding : TextResourceBinding
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">The view to bind.</param>
		public TextOnResourceBinding(View view) : base(view)
		{

		}

		/// <summary>
		/// Is called after the value is found.
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="value">Text value.</param>
		protected override void SetValueImpl(object target, object value)
		{
			// The cast to Switch fails for any other view; that error is caught and logged below.
			try
			{
				if (m_View != null)
				{
					((Switch)m_View).TextOn = value == null ? "" : value.ToString();
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}
		#region Logging
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
	}

	/// <summary>
	/// TextOffResourceBinding is used in the TextViewOffTargetBinding as a child to bind the TextOff property of a Switch.
	/// </summary>
	public class TextOffResourceBinding : TextResourceBinding
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">The view to bind.</param>
		public TextOffResourceBinding(View view) : base(view)
		{

		}

		/// <summary>
		/// Is called in the TextViewOffTargetBinding after the value is found.
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="value">Off value.</param>
		protected override void SetValueImpl(object target, object value)
		{
			// Same rule as TextOn, but the text goes to the label shown for the off state.
			try
			{
				if (m_View != null)
				{
					((Switch)m_View).TextOff = value == null ? "" : value.ToString();
				}
			}
			catch (Exception ex)
			{
				log.Error(ex); 
			}
		}
		#region Logging
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
	}
}
