
/*
 * System settings property set that exposes user settings and persists through Save.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ISystemSettings : IPropertySet
    {
        ISettingsManager UserSettings
        {
            get;
        }

        void Save();
    }
}
