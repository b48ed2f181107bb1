
/*
 * Creates property sets and looks them up by name, exposes the active user settings, and tests a
 * set for being the defaults.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ISettingsManager
    {
        IPropertySet ActiveUserSettings
        {
            get;
        }

        IPropertySet Create(string strName);

        IPropertySet GetPropertySetByName(string strName);

        bool IsDefaultSettings(IPropertySet settings);
    }
}
