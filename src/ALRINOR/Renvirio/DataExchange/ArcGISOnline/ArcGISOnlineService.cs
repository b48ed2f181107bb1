using System.Threading.Tasks;
using ALRINOR.Renvirio.CloudStorage;

namespace ALRINOR.Renvirio.DataExchange.ArcGISOnline
{
    /// <summary>The ArcGIS Online sign-in service; this version of the program has none: Instance is null and nothing derives from it.</summary>
    public abstract class ArcGISOnlineService : ICloudStorageClient
    {
        public static ArcGISOnlineService Instance
        {
            get;
        }

        public abstract IAuthenticator Authenticator
        {
            get;
        }

        public abstract Task<bool> IsAuthenticated();
    }
}
