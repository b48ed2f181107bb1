/*
 * Three handlers turn the values in e.ParentValues into display text in e.Result. A null array
 * leaves Result untouched. Otherwise Result is first cleared to an empty string and is only
 * replaced when the expected type sits in the expected slot. For a method code, the int at index 0
 * is looked up on the measurement at index 2. For a target, the Code at index 0 gives its full
 * attribute name. For an attribute, the CodeAttributeValue at index 0 gives its name, starred when
 * required.
 */
#define TRACE

namespace ALRINOR.Renvirio.SurveyEngines
{
    using System;
    using Utilities;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class CommonResources : ResourceDictionary
    {
        private void ConvertMethodCodeToDisplayString(object sender, ConvertCodeEventArgs e)
        {
            var root = this;

            object[] parentValues = e.ParentValues;

            if (parentValues == null)
            {
                return;
            }

            // Clearing Result before the type checks means any mismatch shows an empty string
            // rather than an earlier value.
            e.Result = string.Empty;

            if (parentValues[0] is int)
            {
                var measurementData = parentValues[2] as MeasurementResult;

                if (measurementData == null)
                {
                    return;
                }

                // Index 2 is read only when index 0 holds an int, and the measurement's method
                // string for that code becomes the result.
                e.Result = measurementData.Measurement.GetMethodString((int)parentValues[0]);
            }
        }

        private void ConvertTargetCodeToDisplayString(object sender, ConvertCodeEventArgs e)
        {
            object[] parentValues = e.ParentValues;

            if (parentValues == null)
            {
                return;
            }

            e.Result = string.Empty;
            var code = parentValues[0] as Code;

            if (code == null)
            {
                return;
            }

            e.Result = code.GetFullAttributeName(0);
        }

        private void ConvertNameToEditableName(object sender, ConvertCodeEventArgs e)
        {
            object[] parentValues = e.ParentValues;

            if (parentValues == null)
            {
                return;
            }

            e.Result = string.Empty;
            var attribute = parentValues[0] as CodeAttributeValue;

            if (attribute == null)
            {
                return;
            }

            // A required attribute named "Height" displays as "Height*", and an optional one
            // displays as "Height".
            e.Result = attribute.IsRequired ? attribute.Name + "*" : attribute.Name;
        }

        #region Nested type: ConvertCodeEventArgs
        /// <summary>
        /// Carries the bound values in and the display string out; a handler that returns early
        /// leaves Result as it was.
        /// </summary>
        public class ConvertCodeEventArgs : EventArgs
        {
            private object[] parentValues;

            public object[] ParentValues
            {
                get
                {
                    return this.parentValues;
                }

                set
                {
                    this.parentValues = value;
                }
            }

            public string Result { get; set; }
        }
        #endregion
    }

}
