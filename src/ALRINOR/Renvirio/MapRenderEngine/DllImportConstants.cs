/*
 * Gives the MapRenderEngine namespace its own library-name constant, with the same value as Map's.
 */
namespace ALRINOR.Renvirio.MapRenderEngine
{
    public static class DllImportConstants
    {
        public const string dllFileName = "RenderEngine";
    }
}
