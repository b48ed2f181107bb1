using ALRINOR.SystemUtilities.PCL.SecureStore;

namespace ALRINOR.Renvirio.Framework
{
    public interface ISystemSettingsEvents
    {
        event SystemSettingsEvents.OnUserSettingsChanged OnUserSettingsChanged;
    }
}
