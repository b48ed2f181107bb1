namespace ALRINOR.Renvirio.DataExchange.ArcGISOnline.AoLayer
{
    /// <summary>Description of an ArcGIS Online layer: whether its geometries carry Z and M values.</summary>
    public interface Info
    {
        bool HasZ
        {
            get;
        }

        bool HasM
        {
            get;
        }
    }
}
