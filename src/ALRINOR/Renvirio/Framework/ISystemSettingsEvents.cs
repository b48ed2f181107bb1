
/*
 * Single event raised when the user settings change.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ISystemSettingsEvents
    {
        event SystemSettingsEvents.OnUserSettingsChanged OnUserSettingsChanged;
    }
}
