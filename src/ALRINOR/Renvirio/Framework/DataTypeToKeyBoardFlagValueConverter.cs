using Android.Text;
using ALRINOR.Renvirio.GeoDatabase;
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
namespace ALRINOR.Renvirio.Framework
{
    public sealed class DataTypeToKeyBoardFlagValueConverter : MvxValueConverter<alrinorFieldType, InputTypes>
    {
        /// <summary>
        /// Converts a field type to the keyboard <see cref="InputTypes"/> used to edit it.
        /// </summary>
        /// <param name="value">The field type.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Culture to use for conversion.</param>
        /// <returns>The keyboard input type flags for the field type.</returns>
        protected override InputTypes Convert(alrinorFieldType value, Type targetType, object parameter, CultureInfo culture)
        {
            int flags = (int)InputTypes.Null;
            switch (value)
            {
                case alrinorFieldType.alrinorFieldTypeBoolean:
                case alrinorFieldType.alrinorFieldTypeSmallInt:
                case alrinorFieldType.alrinorFieldTypeInteger:
                    flags = (int)(InputTypes.ClassNumber | InputTypes.NumberFlagSigned);
                    break;
                case alrinorFieldType.alrinorFieldTypeSingle:
                case alrinorFieldType.alrinorFieldTypeDouble:
                    flags = (int)(InputTypes.ClassNumber | InputTypes.NumberFlagDecimal);
                    flags |= (int)InputTypes.NumberFlagSigned;
                    break;
                case alrinorFieldType.alrinorFieldTypeDate:
                case alrinorFieldType.alrinorFieldTypeTime:
                case alrinorFieldType.alrinorFieldTypeDateTime:
                    flags = (int)(InputTypes.ClassText | InputTypes.TextFlagNoSuggestions);
                    break;
                default:
                    flags = (int)InputTypes.ClassText;
                    break;
            }


            return (InputTypes)flags;
        }
    }
}
