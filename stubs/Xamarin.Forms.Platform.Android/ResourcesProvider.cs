// Stands in for ResourcesProvider of Xamarin.Forms.Platform.Android: the system resources that every
// Xamarin.Forms Application takes at construction (the device text styles), registered with
// DependencyService by an assembly attribute, as the platform assembly registers it.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Dependency(typeof(Xamarin.Forms.Platform.Android.ResourcesProvider))]

namespace Xamarin.Forms.Platform.Android
{
    public class ResourcesProvider : ISystemResourcesProvider
    {
        ResourceDictionary m_dictionary;

        public IResourceDictionary GetSystemResources()
        {
            if (m_dictionary == null)
            {
                m_dictionary = new ResourceDictionary();
                m_dictionary[Device.Styles.TitleStyleKey] = TextStyle(22);
                m_dictionary[Device.Styles.SubtitleStyleKey] = TextStyle(16);
                m_dictionary[Device.Styles.BodyStyleKey] = TextStyle(14);
                m_dictionary[Device.Styles.CaptionStyleKey] = TextStyle(12);
                m_dictionary[Device.Styles.ListItemTextStyleKey] = TextStyle(16);
                m_dictionary[Device.Styles.ListItemDetailTextStyleKey] = TextStyle(14);
            }
            return m_dictionary;
        }

        static Style TextStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }
}
