using System.Collections.Generic;
using System.Threading.Tasks;
using ALRINOR.Renvirio.DataExchange;

namespace ALRINOR.Renvirio.CloudStorage.GoogleDrive
{
    /// <summary>The GoogleDrive storage client; this version of the program has none: Instance is null and nothing derives from it.</summary>
    public abstract class GoogleDriveStorageClient : ICloudStorageClient, IFileTransferClient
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

        public abstract List<IFolder> GetFolders(string path);

        public abstract List<IFile> GetFiles(string path);

        public abstract bool DeleteFolder(string folder);

        public abstract bool DeleteFile(string path);

        public abstract IFileTransfer Download(string source, string targetDirectory, IFileTransferFilter filter);

        public abstract IFileTransfer CombineDownloads(IFileTransfer fileTransfer, IFileTransfer download);
    }
}
