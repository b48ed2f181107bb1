// Stand-in for Android.OS.Build (Mono.Android) as part 005 calls it: the CPU ABI the device reports, from the stand-in settings.
namespace Android.OS
{
    public static partial class Build
    {
        public static string CpuAbi => Android.App.StandInSettings.Get("CPU_ABI", "x86_64");
    }
}
