using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.MapRenderEngine
{
    /// <summary>
    /// Device frame in pixels, laid out as the native RECT (four 32-bit edges).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
