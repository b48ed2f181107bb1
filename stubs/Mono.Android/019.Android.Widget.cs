// Part 019's Android.Widget pieces (ImageView.ImageAlpha, TextView, Button, CompoundButton, RadioButton, Switch)
// are in Android.Widget.cs, one copy of each.
