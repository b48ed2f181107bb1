// Stand-in for Android.Runtime.ResourceIdManager (Mono.Android): UpdateIdValues lets the app's Resource class refresh library resource ids, once.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        private static bool s_updated;

        public static void UpdateIdValues()
        {
            if (s_updated) return;
            s_updated = true;
            var asm = Assembly.GetEntryAssembly();
            var resource = asm?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static) != null);
            resource?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
        }
    }
}
