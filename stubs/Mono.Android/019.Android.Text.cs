// Part 019's Android.Text pieces (InputTypes, IInputFilter, ISpanned, DigitsKeyListener) and Java.Util.Locale
// are in Android.Text.cs and Java.Util.cs, one copy of each.
