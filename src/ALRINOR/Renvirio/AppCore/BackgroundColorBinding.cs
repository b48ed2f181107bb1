/*
 * Sets a view's background to a bound Color. SetValue unboxes the value, keeps it in m_color,
 * applies it to the view held since construction and logs any failure.
 */
using Android.Views;
using Android.Content;
using MvvmCross.Binding;
using System;
using System.Reflection;
using MvvmCross.Binding.Droid.Target;
using Android.Graphics;
using Android.Graphics.Drawables;
using log4net;

namespace ALRINOR.Renvirio.AppCore
{
    public class BackgroundColorBinding : MvxAndroidTargetBinding
    {
        private View m_view;
        private Color m_color;

        public BackgroundColorBinding(View view) : base(view)
        {
            m_view = view;
        }

        /// <summary>
        /// Left empty because SetValue below applies the colour itself.
        /// </summary>
        protected override void SetValueImpl(object target, object value) { }

        public override void SetValue(object value)
        {
            try
            {
                // Unboxing needs an exact boxed Color. Null or any other type throws here, the
                // error is logged and the background stays unchanged.
                m_color = (Color)(value);

                m_view.SetBackgroundColor(m_color);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public override Type TargetType
        {
            get
            {
                return typeof(Color);
            }
        }

        public override MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.TwoWay;
            }
        }

        /// <summary>
        /// Named after the declaring class, which is found by reflection.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
