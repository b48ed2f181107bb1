/*
 * The string provider that App registers (zc:Trans in XAML, resource lookups of the view models):
 * a key is looked up in the string tables of the app (AppCore, SurveyEngines, XForms, SurveyDevices
 * in that order); a key found in none of them is returned as it is.
 */
using System.Resources;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.XForms.Services
{
    public class StaticStringValueProvider : IStringValueProvider
    {
        private static readonly ResourceManager[] s_tables =
        {
            AppCore.Strings.ResourceManager,
            SurveyEngines.Strings.ResourceManager,
            XForms.Strings.ResourceManager,
            SurveyDevices.Strings.ResourceManager,
        };

        public string this[string key]
        {
            get
            {
                string result;
                return TryGetProperty(key, out result) ? result : key;
            }
        }

        public bool TryGetProperty(string name, out string result)
        {
            result = null;
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (var table in s_tables)
            {
                try
                {
                    result = table.GetString(name);
                }
                catch (MissingManifestResourceException)
                {
                    result = null;
                }
                if (result != null)
                    return true;
            }
            return false;
        }
    }
}
