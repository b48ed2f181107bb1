// Stands in for the Android OS resources (Android.Content.Res): the stand-in has no framework
// resources, so lookups by name find nothing (identifier 0), as on a device that lacks them.
using System;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public int GetIdentifier(string name, string defType, string defPackage) => 0;
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public int GetDimensionPixelSize(int id) => throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        public string GetString(int id) => throw new NotFoundException("String resource ID #0x" + id.ToString("x"));

        public partial class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }
    }
}
