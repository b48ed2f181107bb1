/*
 * Holds one delegate type for a close notification carrying a DialogViewResult.
 */
namespace ALRINOR.Renvirio.Framework
{
    public abstract class DialogEvents
    {
        protected DialogEvents()
        {
        }

        public delegate void OnClosedEventHandler(DialogViewResult result);
    }
}
