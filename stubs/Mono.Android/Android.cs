// Stands in for the Android framework's resource ids (Android.Resource, android.R): the ids the app names.
namespace Android
{
    public sealed partial class Resource
    {
        public sealed partial class Id
        {
            public const int TabContent = 16908305;
            public const int Tabs = 16908307;
            public const int Title = 16908310;
            public const int Home = 16908332;
        }

        public sealed partial class Drawable
        {
            public const int IcMenuAdd = 17301555;
            public const int IcMenuDelete = 17301564;
        }
    }
}
