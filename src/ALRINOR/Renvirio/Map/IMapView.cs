using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
    /// <summary>
    /// A map view: turns a pixel of the view into a map point.
    /// </summary>
    public interface IMapView
    {
        IPoint ToMapPoint(int x, int y);
    }
}
