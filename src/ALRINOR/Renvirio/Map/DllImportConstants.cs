/*
 * Names the native library that the Map namespace's P/Invoke declarations load by name.
 */
namespace ALRINOR.Renvirio.Map
{
    public static class DllImportConstants
    {
        public const string dllFileName = "RenderEngine";
    }
}
