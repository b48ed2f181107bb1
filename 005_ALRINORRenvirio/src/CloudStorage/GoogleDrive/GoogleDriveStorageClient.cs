using System.Threading.Tasks;

namespace ALRINOR.Renvirio.CloudStorage.GoogleDrive
{
    /// <summary>The GoogleDrive storage client; this version of the program has none: Instance is null and nothing derives from it.</summary>
    public abstract class GoogleDriveStorageClient : ICloudStorageClient
    {
        public static GoogleDriveStorageClient Instance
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
