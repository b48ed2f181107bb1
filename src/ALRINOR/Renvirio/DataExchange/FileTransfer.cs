using System;
using System.Collections.Generic;
using ALRINOR.Renvirio.CloudStorage;

namespace ALRINOR.Renvirio.DataExchange
{
    /// <summary>A file that a file transfer client lists.</summary>
    public interface IFile
    {
        string Name { get; }
        string FullName { get; }
        string Path { get; }
        bool Delete();
    }

    /// <summary>A folder that a file transfer client lists.</summary>
    public interface IFolder
    {
        string Name { get; }
        string Path { get; }
        bool Delete();
    }

    /// <summary>A file that a file transfer client lists by name and path; deleting it asks that client.</summary>
    public class File : IFile
    {
        public File(IFileTransferClient client)
        {
            m_client = client;
        }

        public string Name { get; set; }
        public string FullName => Path;
        public string Path { get; set; }

        public bool Delete()
        {
            return m_client.DeleteFile(Path);
        }

        private readonly IFileTransferClient m_client;
    }

    /// <summary>Picks the files of a folder that a transfer takes.</summary>
    public interface IFileTransferFilter
    {
        bool Accept(string fileName);
    }

    /// <summary>Takes the one file of the given name.</summary>
    public class FileNameTransferFilter : IFileTransferFilter
    {
        public FileNameTransferFilter(string fileName, bool ignoreCase)
        {
            m_fileName = fileName;
            m_ignoreCase = ignoreCase;
        }

        public bool Accept(string fileName)
        {
            return string.Equals(fileName, m_fileName, m_ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        private readonly string m_fileName;
        private readonly bool m_ignoreCase;
    }

    /// <summary>A running transfer of files into a local folder.</summary>
    public interface IFileTransfer
    {
        /// <summary>The local path of the file being transferred.</summary>
        string DestinationPath { get; }
        void Start();
        void Stop();
        void Resume();
    }

    /// <summary>
    /// The events of a transfer. A failure pauses it (OnTransferPaused with a
    /// FileTransferErrorEventArgs); Resume goes on from the file that failed.
    /// </summary>
    public interface IFileTransferEvents
    {
        event Action<FileTransferEventArgs> OnTransferStarted;
        event Action<FileTransferEventArgs> OnTransferProgress;
        event Action<FileTransferEventArgs> OnTransferPaused;
        event Action<FileTransferEventArgs> OnTransferStopped;
        event Action<FileTransferEventArgs> OnTransferDone;
    }

    public class FileTransferEventArgs : EventArgs
    {
        public FileTransferEventArgs(IFileTransfer fileTransfer)
        {
            FileTransfer = fileTransfer;
        }

        public IFileTransfer FileTransfer { get; }
    }

    public class FileTransferProgressEventArgs : FileTransferEventArgs
    {
        public FileTransferProgressEventArgs(IFileTransfer fileTransfer, long bytesRead) : base(fileTransfer)
        {
            BytesRead = bytesRead;
        }

        /// <summary>Bytes transferred so far.</summary>
        public long BytesRead { get; }
    }

    public class FileTransferErrorEventArgs : FileTransferEventArgs
    {
        public FileTransferErrorEventArgs(IFileTransfer fileTransfer, Exception exception) : base(fileTransfer)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class FileTransferDoneEventArgs : FileTransferEventArgs
    {
        public FileTransferDoneEventArgs(IFileTransfer fileTransfer, Dictionary<string, string> filePaths) : base(fileTransfer)
        {
            FilePaths = filePaths;
        }

        /// <summary>Source path to local path of each file transferred.</summary>
        public Dictionary<string, string> FilePaths { get; }
    }
}
