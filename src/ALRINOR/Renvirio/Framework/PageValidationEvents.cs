/*
 * Holds one delegate type that reports a validation error as a message string.
 */
using System; 
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class PageValidationEvents
    {
        protected PageValidationEvents()
        {
        }

        public delegate void OnErrorEventHandler(String Message);
    }
}
