using System.Threading.Tasks;

namespace ALRINOR.Renvirio.CloudStorage.DropBox
{
    /// <summary>The DropBox storage client; this version of the program has none: Instance is null and nothing derives from it.</summary>
    public abstract class DropBoxStorageClient : ICloudStorageClient
    {
        public static DropBoxStorageClient Instance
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
