/*
 * Holds the delegate type for handlers told of a changed settings set.
 */
namespace ALRINOR.Renvirio.Framework
{
    public abstract class SystemSettingsEvents
    {
        protected SystemSettingsEvents()
        {
        }

        public delegate void OnUserSettingsChanged(IPropertySet settings);
    }
}
