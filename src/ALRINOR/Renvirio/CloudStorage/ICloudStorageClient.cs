using System.Threading.Tasks;

namespace ALRINOR.Renvirio.CloudStorage
{
    /// <summary>A cloud storage service the user signs in to.</summary>
    public interface ICloudStorageClient
    {
        IAuthenticator Authenticator
        {
            get;
        }

        Task<bool> IsAuthenticated();
    }
}
