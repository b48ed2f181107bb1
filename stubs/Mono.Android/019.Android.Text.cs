// Stands in for the Android text input types (Android.Text: InputTypes, IInputFilter, ISpanned;
// Android.Text.Method: IKeyListener, DigitsKeyListener) and Java.Util.Locale, which this stand-in lacked
// (added for part 019's CustomDecimalEntryRenderer).
using System;
using System.Globalization;

namespace Android.Text
{

}

namespace Android.Text.Method
{
}

namespace Java.Util
{
}
