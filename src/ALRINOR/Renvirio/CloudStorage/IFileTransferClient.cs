using System.Collections.Generic;
using ALRINOR.Renvirio.DataExchange;

namespace ALRINOR.Renvirio.CloudStorage
{
    /// <summary>Lists, deletes and downloads the files of a storage.</summary>
    public interface IFileTransferClient
    {
        List<IFolder> GetFolders(string path);

        List<IFile> GetFiles(string path);

        bool DeleteFolder(string folder);

        bool DeleteFile(string path);

        /// <summary>
        /// A transfer of the files of the source folder that the filter takes into the target
        /// directory (not started yet), or null when there are none.
        /// </summary>
        IFileTransfer Download(string source, string targetDirectory, IFileTransferFilter filter);

        /// <summary>One transfer that does both.</summary>
        IFileTransfer CombineDownloads(IFileTransfer fileTransfer, IFileTransfer download);
    }
}
