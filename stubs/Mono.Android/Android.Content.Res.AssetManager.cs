// Stands in for Android.Content.Res.AssetManager (the files packed into the app as assets) and for
// Context.Assets, which this stand-in lacked (added for the app: CoordUtil opens its grid model
// archive there, CustomDecimalEntryRenderer a font). The assets are the files in assets/ beside the app
// (copied there by the app's project) and in the folder that ANDROID_STANDIN_ASSETS names (default: <storage>/assets).
using System.IO;

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        public static string Folder => Android.App.StandInSettings.Get("ASSETS", Path.Combine(Android.App.StandInSettings.StorageRoot, "assets"));

        /// <summary>Opens an asset for reading; a missing asset throws (as Android's IOException).</summary>
        public Stream Open(string fileName)
        {
            string beside = Path.Combine(System.AppContext.BaseDirectory, "assets", fileName);
            return File.OpenRead(File.Exists(beside) ? beside : Path.Combine(Folder, fileName));
        }
    }
}

namespace Android.Content
{
    public static class ContextAssetsExtensions
    {
        extension(Context context)
        {
            /// <summary>The app's assets (Context.getAssets()).</summary>
            public Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.Instance;
        }
    }
}
