using ALRINOR.SystemUtilities.PCL.SecureStore;

namespace ALRINOR.Renvirio.Framework
{
    public interface ISystemSettings
    {
        ISettingsManager UserSettings
        {
            get;
        }
    }
}
