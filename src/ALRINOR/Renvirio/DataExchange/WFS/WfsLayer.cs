using System.Xml.Linq;

namespace ALRINOR.Renvirio.DataExchange.WFS
{
    /// <summary>A feature type of a web feature service, as needed to write its features as GML.</summary>
    public interface WfsLayer
    {
        string Name
        {
            get;
        }

        string WorkspaceName
        {
            get;
        }

        string WfsLayerWorkspaceUrl
        {
            get;
        }

        string GmlUrl
        {
            get;
        }

        string GeometryFieldName
        {
            get;
        }

        string DefaultCRS
        {
            get;
        }

        XElement XGeometryFieldElement
        {
            get;
        }
    }
}
