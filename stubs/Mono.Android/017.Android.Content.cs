// Stands in for the Android OS intents (Android.Content.Intent.SetComponent/SetPackage): an explicit
// target component, and the package an implicit intent is restricted to.
namespace Android.Content
{
    public partial class Intent
    {
        public string Package { get; private set; }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }
    }
}
