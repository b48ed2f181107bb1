/*
 * Wrapper methods read or toggle Android view and activity properties; the private constructor
 * calls three of them in turn.
 */
using Android.App;
using Android.Views;
using Android.Widget;

namespace ALRINOR.Renvirio.AppCore
{
    internal class LinkerForceInclude
    {
        private bool m_isFocused;
        LinkerForceInclude(View view)
        {
            m_isFocused = IsFocused(view);

            Title(null, "text");

            ProgressBar(view as ProgressBar);
        }

        internal bool IsFocused(View view)
        {
            return view.IsFocused;
        }

        internal void Checked(Switch s)
        {
            s.Checked = !s.Checked;
        }

        internal void Title(Activity t, string text)
        {
            t.Title = text;
        }

        internal void ProgressBar(ProgressBar bar)
        {
            // bar.Max++ returns the old value after storing old+1, and that old value is then
            // assigned back, so Max ends where it started.
            bar.Max = bar.Max++;
            bar.Indeterminate = !bar.Indeterminate;
        }
    }
}
