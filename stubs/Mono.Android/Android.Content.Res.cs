// Stands in for the Android OS resources (Android.Content.Res): the stand-in has no framework
// resources, so lookups by name find nothing (identifier 0), as on a device that lacks them.
// The app's own resource files (images, raw files) are files in res/ beside the app (copied there by
// the app's project) and in the folder ANDROID_STANDIN_RES (default <storage>/res), as
// <type>/<name>.<ext>; an id is named by the app's Resource classes.
using System;
using System.IO;
using System.Linq;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public int GetIdentifier(string name, string defType, string defPackage) => 0;
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public int GetDimensionPixelSize(int id) => throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        public string GetString(int id) => throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        static readonly Resources system = new Resources();
        /// <summary>The system's resources.</summary>
        public static Resources System => system;
        public Configuration Configuration { get; } = new Configuration();

        public static string Folder => Android.App.StandInSettings.Get("RES", Path.Combine(Android.App.StandInSettings.StorageRoot, "res"));

        /// <summary>Type and name of a resource id, from the nested classes (Drawable, Raw...) of the loaded Resource classes.</summary>
        public static (string Type, string Name) NameOf(int id)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (global::System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types.Where(t => t.IsNested && t.DeclaringType.Name == "Resource"))
                    foreach (var f in t.GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static))
                        if (f.FieldType == typeof(int) && (f.IsLiteral || f.IsInitOnly || f.IsStatic) && (int)f.GetValue(null) == id)
                            return (t.Name.ToLowerInvariant(), f.Name);
            }
            return (null, null);
        }
        public string GetResourceEntryName(int resid) => NameOf(resid).Name ?? throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));

        /// <summary>Opens the resource's file; a missing one throws NotFoundException.</summary>
        public Stream OpenRawResource(int id)
        {
            var (type, name) = NameOf(id);
            if (name != null)
            {
                foreach (var res in new[] { Path.Combine(AppContext.BaseDirectory, "res"), Folder })
                {
                    var dir = Path.Combine(res, type);
                    var file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").OrderBy(f => f).FirstOrDefault() : null;
                    if (file != null) return File.OpenRead(file);
                }
            }
            throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Android.Graphics.Drawables.Drawable.FromResource(null, id);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        public partial class Theme : Java.Lang.Object { }

        public partial class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }
    }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public partial class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
    }

    public partial class AssetFileDescriptor : Java.Lang.Object
    {
        public AssetFileDescriptor(Java.IO.FileDescriptor fd) { FileDescriptor = fd; }
        public Java.IO.FileDescriptor FileDescriptor { get; }
        public long Length => new FileInfo(FileDescriptor.Path).Length;
        public void Close() { }
    }
}
