namespace ALRINOR.Renvirio.Map
{
    /// <summary>
    /// Constants used for importing the native library.
    /// </summary>
    public static class MapGraphicsDllImportConstants
    {
        /// <summary>Name of the native library.</summary>
        public const string dllFileName = "MapGraphics";
    }
}
