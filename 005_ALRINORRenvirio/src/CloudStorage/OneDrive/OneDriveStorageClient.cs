using System.Threading.Tasks;

namespace ALRINOR.Renvirio.CloudStorage.OneDrive
{
    /// <summary>The OneDrive storage client; this version of the program has none: Instance is null and nothing derives from it.</summary>
    public abstract class OneDriveStorageClient : ICloudStorageClient
    {
        public static OneDriveStorageClient Instance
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
