// Stand-in for the MvvmCross 5 File and DownloadCache plugins: their loaders, which the app's bootstrap actions load.
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.File
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();
        public bool IsLoaded { get; private set; }
        public void EnsureLoaded() => IsLoaded = true;
    }
}

namespace MvvmCross.Plugins.DownloadCache
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();
        public bool IsLoaded { get; private set; }
        public void EnsureLoaded() => IsLoaded = true;
    }
}

namespace MvvmCross.Plugins.File.Droid
{
    /// <summary>The Android part of the File plugin: loading it loads the plugin.</summary>
    public class Plugin
    {
        public void Load() => MvvmCross.Plugins.File.PluginLoader.Instance.EnsureLoaded();
    }
}
